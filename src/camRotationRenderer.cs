using UnityEngine;

/// <summary>
/// Only holds player and camera references. Update does nothing.
/// </summary>
public class camRotationRenderer : MonoBehaviour {
	public GameObject player;
	public Camera camera;
	
	// Update is called once per frame
	void Update () {
		
	}
}
