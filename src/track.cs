using UnityEngine;

/// <summary>
/// A node in a path chain. nextTrack is linked by entReader after all entities exist.
/// </summary>
public class track : MonoBehaviour {
	
	public track nextTrack;
		// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void OnDrawGizmos () 
	{
		// Draws a half-unit cube at the node and a yellow line to the next node.
		Gizmos.DrawCube (transform.position,Vector3.one/2);
		
		Gizmos.color = Color.yellow;
		if(nextTrack != null)
		{
		 Gizmos.DrawLine(transform.position,nextTrack.transform.position);
		}
		
	}
	

	
}
