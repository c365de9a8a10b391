/*
 * Holds name-value parameters and draws a fifth-size cube gizmo at its position.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseEntity : MonoBehaviour {

	public List<Parametr> Parametrs = new List<Parametr>();

	void OnDrawGizmos()
	{
		Gizmos.DrawCube(this.transform.position, Vector3.one/5);
	}
}
