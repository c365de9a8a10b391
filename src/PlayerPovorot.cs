/*
 * For the locally owned network view, sets player's yaw to the camera's yaw plus 180, keeping its
 * other angles.
 */
using UnityEngine;

public class PlayerPovorot : MonoBehaviour {
	public GameObject camera;
	public GameObject player;
	
	// Update is called once per frame
	void Update () {
	if (networkView.isMine) {
		player.transform.localEulerAngles = new Vector3(player.transform.localEulerAngles.x,camera.transform.localEulerAngles.y +180,player.transform.localEulerAngles.z);
		}
	}
	
}
