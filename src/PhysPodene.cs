/*
 * Plays Sound when obj's x changed since the last LateUpdate, which records its position after
 * every Update.
 */
using UnityEngine;

public class PhysPodene : MonoBehaviour
{
		public AudioClip Sound;
		public GameObject obj;
		public Vector3 objV;

		void LateUpdate ()
		{
				objV = obj.transform.position;		
		}

		void Update ()
		{			
				if (objV.x > obj.transform.position.x || objV.x < obj.transform.position.x) {
						audio.PlayOneShot (Sound);
				}	
		}
}
