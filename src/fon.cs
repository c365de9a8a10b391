using UnityEngine;

public class fon : MonoBehaviour {
	public Light fonarik;//свет задний фонарь
	public GUISkin Gamepad;// гуи

// Use this for initialization
void Start () {

	
	Screen.SetResolution(1280,720,false); // расширение игры
	
}

void Update () {
	// The joystick button or F flips the light once per press.
	if((Input.GetKeyDown(KeyCode.JoystickButton3))||(Input.GetKeyDown(KeyCode.F)))  { // кнопка джойстика или клавиша F
		 Toggle();
		}
}

// переключатель
void Toggle () {
this.fonarik.enabled = !this.fonarik.enabled; // включение
	
}

// gui Управлением
void OnGUI () {
	GUI.skin = Gamepad;
	// A fixed pixel position meant for the 1280x720 set in Start, using style 0 from Gamepad.
	if (GUI.Button (new Rect(1077, 50 , 100 , 100),string.Empty,GUI.skin.customStyles[0])){
		Toggle();
	}
}
}
