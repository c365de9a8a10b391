/*
 * Track node linked to nextTrack; in the editor it draws a 0.1-unit cube at its position and, when
 * nextTrack is set, a green line to it.
 */
using UnityEngine;

public class trackPatch : MonoBehaviour
{

		public trackPatch nextTrack;

		void OnDrawGizmos ()
		{
	
				Gizmos.color = new Color32 (209, 0, 255, 255);
				Gizmos.DrawCube (transform.position, new Vector3 (0.1f, 0.1f, 0.1f));		
		
				Gizmos.color = Color.green;
				if (nextTrack != null) {
						Gizmos.DrawLine (transform.position, nextTrack.transform.position);
				}
		
		}
}
