/*
 * Slides a pair of doors open while PlayerObject is inside the trigger and closed once it leaves.
 * Update steps the left door by +speed and the right by -speed while open, the reverse while
 * closed, and snaps each door to its open or closed position once all three coordinates have
 * passed it. Only the left door's endpoints control sound: arriving turns the opening source off
 * and sets cls, which enables the closing source at the end of the frame.
 */
using UnityEngine;

public class doorTrigger : MonoBehaviour
{
		public GameObject PlayerObject;
		public GameObject LeftDoor;
		public GameObject RightDoor;
		public Vector3 LeftDoorClosedPosition;
		public Vector3 RightDoorClosedPosition;
		public Vector3 LeftDoorOpenPosition;
		public Vector3 RightDoorOpenPosition;
		public Vector3 speed;
		public float time;
		public bool open;
		public AudioSource opn;
		public AudioSource close;
		public bool cls = false;
	
		void OnTriggerEnter (Collider col)
		{
				// Only PlayerObject entering or leaving drives the door.
				if (col.gameObject == PlayerObject) {
						open = true;
				}
		}

		void OnTriggerExit (Collider col)
		{
				if (col.gameObject == PlayerObject) {
						open = false;
				}
		}

		void Update ()
		{
				if (open) {
						LeftDoor.transform.position += speed;
						RightDoor.transform.position -= speed;
						opn.GetComponent<AudioSource>().enabled = true;
						cls = false;
				}
		
				// Both endpoint checks run every frame, so a door already at its endpoint is
				// pushed by speed and snapped back in each frame.
				if (LeftDoor.transform.position.x >= LeftDoorOpenPosition.x) {
						if (LeftDoor.transform.position.y >= LeftDoorOpenPosition.y) {
								if (LeftDoor.transform.position.z >= LeftDoorOpenPosition.z) {	
										LeftDoor.transform.position = LeftDoorOpenPosition;
										opn.GetComponent<AudioSource>().enabled = false;
										cls=true;
								}
						}
				}
		
				if (RightDoor.transform.position.x <= RightDoorOpenPosition.x) {
						if (RightDoor.transform.position.y <= RightDoorOpenPosition.y) {
								if (RightDoor.transform.position.z <= RightDoorOpenPosition.z) {	
										RightDoor.transform.position = RightDoorOpenPosition;
								}
						}
				}
		
				if (open == false) {
						LeftDoor.transform.position -= speed;
						RightDoor.transform.position += speed;
						opn.GetComponent<AudioSource>().enabled = true;
						cls = false;
				}
		
				if (LeftDoor.transform.position.x <= LeftDoorClosedPosition.x) {
						if (LeftDoor.transform.position.y <= LeftDoorClosedPosition.y) {
								if (LeftDoor.transform.position.z <= LeftDoorClosedPosition.z) {	
										LeftDoor.transform.position = LeftDoorClosedPosition;
										opn.GetComponent<AudioSource>().enabled = false;
										cls=true;
								}
						}
				}
		
				if (RightDoor.transform.position.x >= RightDoorClosedPosition.x) {
						if (RightDoor.transform.position.y >= RightDoorClosedPosition.y) {
								if (RightDoor.transform.position.z >= RightDoorClosedPosition.z) {	
										RightDoor.transform.position = RightDoorClosedPosition;
								}
						}
				}		
		

				// Every frame's move step clears cls, and it is set again only when the left door
				// hits an endpoint, so the close source is on exactly in frames that end with the
				// left door snapped.
				if (cls) {
						close.GetComponent<AudioSource>().enabled = true;
				} else {
						close.GetComponent<AudioSource>().enabled = false;
				}	
		}
}
