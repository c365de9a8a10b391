using UnityEngine;

public class controller : MonoBehaviour {
	public GUISkin gui;
	public GUITexture texture;
	public GameObject player;
	public GameObject camera;
	public Vector2 zone;
	public Rect rect;
	public float TouchX;
	public float TouchY;
	public float xPad;
	public float yPad;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI () {

		// The click result is not read.
		GUI.skin = gui;
		GUI.Button (new Rect(50,350,128,35),"Новая игра",GUI.skin.customStyles[0]);
	}
}
