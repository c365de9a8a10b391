/*
 * Plays a random clip from sound when the object moved this frame, something lies within 2 units
 * below it, and timeStep, which accumulates only over moving frames, exceeds timeStepSound, then
 * resets timeStep.
 */
using UnityEngine;

public class physTolkanie : MonoBehaviour
{
		private Vector3 oldPos;
		public AudioClip[] sound; 
		public float timeStepSound;
		public bool phys;
		public RaycastHit hit;
		public float timeStep;
		void Start ()
		{
				oldPos = transform.position;
	
		}
	
		void Update ()
		{
				if (oldPos != transform.position) {
						phys = true;
						timeStep += Time.deltaTime;
						oldPos = transform.position;
				} else {
						phys = false;
				}
				if (Physics.Raycast (transform.position, -Vector3.up, out hit, 2) && phys == true &&	timeStep > timeStepSound) {
						audio.PlayOneShot (sound [Random.Range (0, sound.Length)]);	
						timeStep=0;
				}
	
	
		}
}
