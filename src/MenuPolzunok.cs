/*
 * Each frame, the script reads SelectedItem from the mnu component on menu and moves polzunok by a
 * fixed per-frame vector that is not scaled by deltaTime, so speed depends on frame rate. Only y
 * is checked against the stop, and overshooting snaps to the full stop vector.
 */
using UnityEngine;

/// <summary>
/// Slides polzunok toward the stop for mnu.SelectedItem; items 1 to 4 move by +speed, item 5
/// by -speed, other values leave it still.
/// </summary>
public class MenuPolzunok : MonoBehaviour {
	public GameObject polzunok;
	public GameObject menu;
	
	public int State;
	
	public Vector3 Stop1;
	public Vector3 Stop2;
	public Vector3 Stop3;
	public Vector3 Stop4;
	public Vector3 Stop5;
    public Vector3 speed;
	
	public bool IsLocked;
	
	void Start () {
		polzunok.transform.position = Stop1;
	}
	
	void Update () {
		// Any value outside 1 to 5 matches no branch and leaves the slider where it is.
		State = menu.GetComponent<mnu>().SelectedItem;
		if (State == 1){
			polzunok.transform.position += speed;
			// Example: with speed = (0, 0.1, 0) and Stop1.y = 2, y = 1.95 becomes 2.05, which is
			// greater than 2, so the slider snaps to Stop1. If it starts above the stop, the first
			// step snaps it down at once.
			if (polzunok.transform.position.y > Stop1.y){
				polzunok.transform.position = Stop1;
			}
		}
		if (State == 2){
			polzunok.transform.position += speed;
			if (polzunok.transform.position.y > Stop2.y){
				polzunok.transform.position = Stop2;
			}
		}
		if (State == 3){
			polzunok.transform.position += speed;
			if (polzunok.transform.position.y > Stop3.y){
				polzunok.transform.position = Stop3;
			}
		}
		if (State == 4){
			polzunok.transform.position += speed;
			if (polzunok.transform.position.y > Stop4.y){
				polzunok.transform.position = Stop4;
			}
		}
		if (State == 5){
			polzunok.transform.position -= speed;
			if (polzunok.transform.position.y < Stop5.y){
				polzunok.transform.position = Stop5;
			}
		}
}
}
