using UnityEngine;

public class combineAI : MonoBehaviour {
	public GameObject player;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns toward the player at any distance and then moves forward by speed every frame,
		// with no deltaTime scaling.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position),Time.deltaTime * 6);
		transform.position += transform.forward * speed;
	}
}
