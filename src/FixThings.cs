/*
 * This script shows the camera, audio listener and first-person model only for the locally owned
 * network view, and shows the third-person model for the others. It then disables itself.
 */
using UnityEngine;

public class FixThings : MonoBehaviour {
	public NetworkView NetView;
	public Camera ViewCamera;
	public AudioListener listener;
	public GameObject FirstPersonObject;
	public GameObject ThirdPersonObject;
	
	void Start () {
		// The object survives scene loads, such as the network-triggered level load.
		DontDestroyOnLoad(this.gameObject);
		if(NetView.isMine){
			ViewCamera.enabled = true;
			listener.enabled = true;
			FirstPersonObject.SetActive(true);
			ThirdPersonObject.SetActive(false);
		}else{	
			ViewCamera.enabled = false;
			listener.enabled = false;
			FirstPersonObject.SetActive(false);
			ThirdPersonObject.SetActive(true);
		}
		// Disabling the component here stops Update from running. Update repeats the same setup
		// only if the component is re-enabled.
		enabled = false;
		
	}

	void Update () {
		if(NetView.isMine){
			ViewCamera.enabled = true;
			listener.enabled = true;
			FirstPersonObject.SetActive(true);
			ThirdPersonObject.SetActive(false);
		}else{	
			ViewCamera.enabled = false;
			listener.enabled = false;
			FirstPersonObject.SetActive(false);
			ThirdPersonObject.SetActive(true);
		}
		enabled = false;
	}
}
