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
		 // The flag is cleared after use, so the water stays in its end pose only on frames that
		 // follow a trigger-stay contact with the player.
		 Active = false;
	}
	void OnTriggerStay(Collider col){
		if (col.CompareTag("Player")) {
			Active = true;
		}
	}
}
