using UnityEngine;

/// <summary>
/// Turns the player camera by the look input times RotationSpeed: the mouse while mouseM is on,
/// otherwise the first touch's movement.
/// </summary>
public class CameraFollowExampleSingle : MonoBehaviour {
	public float RotationSpeed;
	public bool mouseM;

	void Update () {
		Vector2 look = new Vector2(0, 0);
		if (mouseM) {
			look = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		} else if (Input.touchCount > 0) {
			look = Input.GetTouch(0).deltaPosition;
		}
		// Yaw follows the horizontal input, pitch the vertical.
		transform.localEulerAngles += new Vector3(-look.y, look.x, 0) * RotationSpeed * Time.deltaTime;
	}
}
