/*
 * Moves a lift between vector0 and vector1 from a button that works only when clicked while a
 * Player-tagged collider is in its trigger. Each click adds one to active and flips down, so
 * clicks alternate raising and lowering. While active is 1, Update steps the lift by speed each
 * frame, sets bttn on the bottonLift components of buttonA and buttonB, and counts elapsedTime
 * until timeActive returns active to 0, which restores IdleTexture and the closed door positions.
 */
using UnityEngine;
public class Button : MonoBehaviour
{
		public Vector3 vectorLift;
		public GameObject button;
		public GameObject lift;
		public GameObject doorLeft;
		public GameObject doorRight;
		public Vector3 doorLeftV;
		public Vector3 doorRightV;
		public Vector3 doorLeftVC;
		public Vector3 doorRightVC;
		public Vector3 vector0;
		public Vector3 vector1;
		public Vector3 speed;
		public int numberTexrure;
		public float timeActive;
		public float active;
		float elapsedTime = 0;
		public float PressCount = 1;
		public float Timer;
		public Texture IdleTexture;
		public Texture RaisedTexture;
		public Texture LoweredTexture;
		public AudioClip soundOpen;
		public AudioClip soundClose;
		public bool down = false;
		public GameObject buttonA;
		public GameObject buttonB;
		public Texture2D txtr;
		public bool colu = false;
				
		void Start ()
		{
		}

		void Update ()
		{
				vectorLift = lift.transform.position;
				if (active == 0) {
						button.renderer.materials [numberTexrure].mainTexture = IdleTexture;
						Timer = 0;
						doorLeft.transform.position = doorLeftVC;
						doorRight.transform.position = doorRightVC;
				}
				// The lift moves only in this state, and when the timeout sets active to 0 the
				// movement below still runs once more in that frame.
				if (active == 1) {
						buttonA.GetComponent<bottonLift>().bttn = true;
						buttonB.GetComponent<bottonLift>().bttn = true;
						doorLeft.transform.position = doorLeftV;
						doorRight.transform.position = doorRightV;
						elapsedTime += Time.deltaTime;
						if (elapsedTime > timeActive) {
								active = 0;
								elapsedTime = 0;
						}
						if (down == false) {
								lift.transform.position += speed;
								button.renderer.materials [numberTexrure].mainTexture = RaisedTexture;
								// Snapping to vector1 needs every axis to have reached it, so
								// speed must carry each coordinate up to vector1.
								if (lift.transform.position.x >= vector1.x) {
										if (lift.transform.position.y >= vector1.y) {
												if (lift.transform.position.z >= vector1.z) {
														lift.transform.position = vector1;
														doorLeft.transform.position = doorLeftVC + doorLeftV;
														doorRight.transform.position = doorRightVC - doorRightV;
												}
										}
								}
						}
						if (down == true) {
								lift.transform.position -= speed;
								button.renderer.materials [numberTexrure].mainTexture = LoweredTexture;
								if (lift.transform.position.x <= vector0.x) {
										if (lift.transform.position.y <= vector0.y) {
												if (lift.transform.position.z <= vector0.z) {
														lift.transform.position = vector0;
														doorLeft.transform.position = doorLeftVC - doorLeftV;
														doorRight.transform.position = doorRightVC + doorRightV;
												}
										}
								}
						}
				} 
				// A second click before the timeout makes active 2, and the next Update counts it
				// in PressCount and stops the lift without resetting elapsedTime.
				if (active > 1) {
						PressCount++;
						active = 0;
				}
		}

		void OnTriggerStay (Collider col)
		{
				if (col.CompareTag ("Player"))
			colu = true;
				else
						colu = false;
		}

		void OnTriggerExit (Collider col)
		{
				if (col.CompareTag ("Player"))
						colu = false;
		}

		void OnMouseDown ()
		{
				if (colu) {
						active++;
						if (down == false) {
								down = true;
						} else {
								down = false;
						}
				}
		}
}
