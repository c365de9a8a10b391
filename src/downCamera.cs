/*
 * Pressing C moves this object to cameraPos in its parent's local space.
 */
using UnityEngine;

public class downCamera : MonoBehaviour {
	public GUITexture but;
	public Transform camera;
	public Vector3 cameraPos;
 
	void Update() {
		if (Input.GetKeyDown(KeyCode.C))
		{
			transform.localPosition = cameraPos;
		}
	}
}
