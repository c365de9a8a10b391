using UnityEngine;

public class CameraRotConst : MonoBehaviour {
	public GameObject cameraPlayer;
	public float rotateX;
	// Use this for initialization
	void Start () {
		Screen.SetResolution(1280,720,false);
		rotateX = 100;
	}
	
	// Update is called once per frame
	void Update () {
		cameraPlayer.GetComponent<CameraFollowExampleSingle> ().RotationSpeed = rotateX;
	}
	void OnGUI () {
	// The slider runs from 0 to 1000 and starts at 100. Update copies the value to the camera, so
	// a change takes effect on the next frame.
	rotateX = GUI.HorizontalSlider(new Rect(350, 50, 460, 15), rotateX, 00, 1000 );
		GUI.Box(new Rect(820, 51, 70, 20), string.Empty + rotateX );
		}

}
