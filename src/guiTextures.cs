/*
 * Sets this GUITexture's pixel inset once from the screen height; at 720 pixels the inset is
 * (-120, 360, 102, 102).
 */
using UnityEngine;

public class guiTextures : MonoBehaviour {

 
	// Use this for initialization
	void Start () {
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.height/6, Screen.height/2 , Screen.height/7, Screen.height/7);
	}
}
