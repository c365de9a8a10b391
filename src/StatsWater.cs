using UnityEngine;

public class StatsWater : MonoBehaviour {
	public  GameObject WaterObject;
	public Vector3 start;
	public Vector3 end;
	public bool Active;
	public GameObject sound;
	void Update () {
		if (Active == true) {
			WaterObject.transform.localEulerAngles = (end); 
			sound.SetActive(true);
		} 
		else {
			WaterObject.transform.localEulerAngles = (start);  
			sound.SetActive(false);
		}
	}
	// The flag is cleared before each physics step, so the water stays in its end pose while a
	// trigger-stay contact with the player goes on.
	void FixedUpdate () {
		Active = false;
	}
	void OnTriggerStay(Collider col){
		if (col.CompareTag("Player")) {
			Active = true;
		}
	}
}
