/*
 * Opens a pair of sliding doors when the button is clicked while PlayerObject is inside the
 * trigger, and closes them after a hold. Each frame Update steps the doors by speed toward open or
 * closed, then snaps each door to its endpoint once all three coordinates have passed it. While
 * the right door sits at its open position it drives the hold counter time, which flips open back
 * to false. The left door reaching either endpoint switches the opening sound off and the closing
 * sound on.
 */
using UnityEngine;

public class ButtonDoor : MonoBehaviour
{
		public GameObject PlayerObject;
		public GameObject button;
		public int numberTexture;
		public GameObject LeftDoor;
		public GameObject RightDoor;
		public Vector3 LeftDoorClosedPosition;
		public Vector3 RightDoorClosedPosition;
		public Vector3 LeftDoorOpenPosition;
		public Vector3 RightDoorOpenPosition;
		public Vector3 speed;
		public float time;
		public float timeC;
		public float speedTime;
		public bool open;
		public bool player;
		public AudioSource opn;
		public AudioSource close;
		public bool cls;
		public Texture OpenTexture;
		public Texture ClosedTexture;

		void OnTriggerEnter (Collider col)
		{
				// Only PlayerObject entering or leaving the trigger sets or clears player.
				if (col.gameObject == PlayerObject) {
						player = true;
				}
		}

		void OnTriggerExit (Collider col)
		{
				if (col.gameObject == PlayerObject) {
						player = false;
				}
		}

		void Update ()
		{
				if (open) {
						LeftDoor.transform.position += speed;
						RightDoor.transform.position -= speed;
						opn.GetComponent<AudioSource>().enabled = true;
						cls = false;
						button.renderer.materials [numberTexture].mainTexture = OpenTexture;
				}

				// These endpoint checks run every frame in either state, so the move step
				// re-enables opn and this check disables it again in the same frame.
				if (LeftDoor.transform.position.x >= LeftDoorOpenPosition.x) {
						if (LeftDoor.transform.position.y >= LeftDoorOpenPosition.y) {
								if (LeftDoor.transform.position.z >= LeftDoorOpenPosition.z) {	
										LeftDoor.transform.position = LeftDoorOpenPosition;
										opn.GetComponent<AudioSource>().enabled = false;
										cls = true;
								}
						}
				}

				if (RightDoor.transform.position.x <= RightDoorOpenPosition.x) {
						if (RightDoor.transform.position.y <= RightDoorOpenPosition.y) {
								if (RightDoor.transform.position.z <= RightDoorOpenPosition.z) {
										RightDoor.transform.position = RightDoorOpenPosition;
										// time grows by speedTime per frame, not per second, so
										// with speedTime 0.1 and timeC 5 the door stays open about
										// 50 frames before closing.
										time += speedTime;
								}
						}
				}

				if (open == false) {
						LeftDoor.transform.position -= speed;
						RightDoor.transform.position += speed;
						opn.GetComponent<AudioSource>().enabled = true;
						cls = false;
						button.renderer.materials [numberTexture].mainTexture = ClosedTexture;
				}

				if (LeftDoor.transform.position.x <= LeftDoorClosedPosition.x) {
						if (LeftDoor.transform.position.y <= LeftDoorClosedPosition.y) {
								if (LeftDoor.transform.position.z <= LeftDoorClosedPosition.z) {	
										LeftDoor.transform.position = LeftDoorClosedPosition;
										opn.GetComponent<AudioSource>().enabled = false;
										cls = true;
								}
						}
				}

				if (RightDoor.transform.position.x >= RightDoorClosedPosition.x) {
						if (RightDoor.transform.position.y >= RightDoorClosedPosition.y) {
								if (RightDoor.transform.position.z >= RightDoorClosedPosition.z) {	
										RightDoor.transform.position = RightDoorClosedPosition;
										// Reaching the closed position clears the hold counter, so
										// the next opening starts a full hold.
										time = 0;
								}
						}
				}


				if (cls) {
						close.GetComponent<AudioSource>().enabled = true;
				} else {
						close.GetComponent<AudioSource>().enabled = false;
				}

				if (time > timeC) {
						open = false;
				}
		}

		void OnMouseDown ()
		{
				if (player == true) {
						open = true;
				}
		}
}
