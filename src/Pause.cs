/*
 * On Escape, switches from the control camera to the menu camera, frees the cursor and disables
 * the player's CameraFollowExampleSingle.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public GameObject cameraMenu;
	public GameObject cameraControl;
	public GameObject cameraPlayer;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			cameraControl.SetActive(false);
			cameraMenu.SetActive(true);
			Screen.lockCursor = false;
			cameraPlayer.GetComponent<CameraFollowExampleSingle>().enabled = false;
		}

	}
}
