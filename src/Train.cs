/*
 * Follows a chain of trackPatch nodes: each frame it turns toward firstTrack by a Slerp fraction
 * of deltaTime times speedPovorot, moves forward by speed, and takes nextTrack once within dist,
 * stopping when the chain ends in null.
 */
using UnityEngine;

public class Train : MonoBehaviour
{
		public trackPatch firstTrack;
		public float speed;
		public float speedPovorot;
		public float dist;

		void Update ()
		{
	
				if (firstTrack != null) {
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation	
								(firstTrack.transform.position - transform.position), Time.deltaTime * speedPovorot);
			
						transform.position += transform.forward * speed;
			

						if (Vector3.Distance (firstTrack.transform.position, transform.position) <= dist) {
								firstTrack = firstTrack.GetComponent<trackPatch> ().nextTrack;
						}
				}
		}
}
