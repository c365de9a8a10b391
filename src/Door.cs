using UnityEngine;

public class Door : MonoBehaviour {

	public int angle;
	public float lip;
	public float Dir;

	// Use this for initialization
	void Start () {
		// A new collider is added to this object. GetComponentInChildren searches this object
		// first, so it can return the new collider.
		gameObject.AddComponent<BoxCollider>();
		// Dir is the negative depth of that collider's bounds. The door slides along its right
		// axis until its world z passes that value.
		Dir = -GetComponentInChildren<BoxCollider>().bounds.size.z;
	}
	
	// Update is called once per frame
	void Update () {
		if (this.transform.position.z <= Dir) this.transform.position += transform.right*Time.deltaTime;
	}
}
