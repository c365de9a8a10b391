/*
 * Shows inv only while OpenProgress is exactly 1; any other value hides it and resets OpenProgress
 * to 0 in the same frame.
 */
using UnityEngine;

public class InventoryToggle : MonoBehaviour {
	public GameObject inv;
	public float OpenProgress;
	// Update is called once per frame
	void Update () {
		if(OpenProgress> 1){
			inv.SetActive(false);
			OpenProgress = 0;
		}
		if(OpenProgress < 1){
			inv.SetActive(false);
			OpenProgress = 0;
		}
		if(OpenProgress == 1){
			inv.SetActive(true);
		}
	}
}
