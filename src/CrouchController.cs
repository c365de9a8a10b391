/*
 * Pressing C sets the CharacterController's height to the downSpeed value; Start fetches that
 * controller from this same object.
 */
using UnityEngine;

public class CrouchController : MonoBehaviour {
	public GUITexture but;
	public CharacterController characterController;
	public float downSpeed;
	
	void Start () {
		characterController = gameObject.GetComponent<CharacterController>();
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.C))
		{
			characterController.height = downSpeed;
		}
	}
}
