/*
 * Call button for a lift: while bttn is true the two door objects sit at doorLeftV and doorRightV
 * and the material at index numberTexrure shows ActiveTexture, otherwise they sit at doorLeftVC
 * and doorRightVC with IdleTexture. bttn is set by a click while a Player-tagged collider is in
 * the trigger, or by another script, and clears itself after more than 5 seconds.
 */
using UnityEngine;

public class bottonLift : MonoBehaviour
{
		public GameObject doorLeft;
		public GameObject doorRight;
		public Texture IdleTexture;
		public Texture ActiveTexture; 
		public int numberTexrure;
		public Vector3 doorLeftV;
		public Vector3 doorRightV;
		public Vector3 doorLeftVC;
		public Vector3 doorRightVC;
		public bool bttn = false;

		public float time = 0;
		public bool colu = false;

		void Start ()
		{
		}

		void Update ()
		{
				if (bttn == false) {
						doorLeft.transform.position = doorLeftVC;
						doorRight.transform.position = doorRightVC;
						renderer.materials [numberTexrure].mainTexture = IdleTexture;
				}
				if (bttn == true) {
						doorLeft.transform.position = doorLeftV;
						doorRight.transform.position = doorRightV;
						time += Time.deltaTime;
						renderer.materials [numberTexrure].mainTexture = ActiveTexture;
				}
				// time grows only while bttn is set, so this reset ends each active period at
				// about 5 seconds.
				if (time > 5) {

						time = 0;
						bttn = false;
				}
		}

		/// <summary>
		/// Any other collider staying in the trigger clears colu, so a click can be ignored while
		/// the player is still inside.
		/// </summary>
		void OnTriggerStay (Collider col)
		{
				if (col.CompareTag ("Player")) {
						colu = true;
				} else {
						colu = false;
				}
		}

		void OnTriggerExit (Collider col)
		{
				if (col.CompareTag ("Player")) {
						colu = false;
				}
		}
	
		void OnMouseDown ()
		{
				if (colu == true) {
						bttn = true;
				}
		}
}
