using UnityEngine;

/// <summary>
/// Empty behaviour. The remoteCharge slot in inventar toggles a GameObject, not this script.
/// </summary>
public class RemoteCharge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
