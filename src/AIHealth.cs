using UnityEngine;

public class AIHealth : MonoBehaviour {
public float HP;
	public GameObject obj;
	public GameObject regdoll;
	
	// Update is called once per frame
	void Update () {
		// Destroys obj, which may be a different object from the one holding this script.
		if (HP <= 0) {
			Destroy (obj);
		}
		
	}
}
