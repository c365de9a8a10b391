using UnityEngine;

public class cameraRotate : MonoBehaviour {
	public GameObject player; // игрок целиком
	public GameObject camera; // камера игрока
	public float LookX; //поворот камеры
	public float LookY; //поворот камеры


	// Use this for initialization
	void Start () {
	// Sets windowed 1280x720. Update and OnGUI are empty, so this is the only effect.
	Screen.SetResolution(1280,720,false); // расширение игры
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI (){
		
	}
}
