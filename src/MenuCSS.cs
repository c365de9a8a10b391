/*
 * This is an immediate-mode GUI main menu driven by the windows state. The states are 1 main, 2 a
 * cancel-only screen, 3 the load panel, 4 settings, 5 quit confirmation and 6 a loading label.
 * Update copies the settings values into CameraFollowExampleSingle components every frame, so
 * slider and toggle changes apply immediately. Escape locks the cursor and hands control back to
 * the camera. Button sounds use the component's AudioSource through the audio shortcut.
 */
using UnityEngine;

public class MenuCSS : MonoBehaviour {
	public GUISkin MenuSkin;
	
	/// <summary>
	/// This selects which panel OnGUI draws. Start sets it to 1.
	/// </summary>
	public int windows;

	public AudioClip soundFire;
	
	public GameObject controller;
	public GameObject cameraRotateObject;
	public GameObject cameraControl;
	public GameObject cameraPlayer;
	
	public GameObject menu;
	public GameObject fpsCamera;
	
	/// <summary>
	/// The settings slider sets this in the range 0 to 1000, and Update pushes it into
	/// RotationSpeed.
	/// </summary>
	public float rotateX;
	public float Difficulty = 1f;
	
	/// <summary>
	/// These strings only hold the text captured from Input.inputString by the matching "Настроить"
	/// button. The shown code uses them for display.
	/// </summary>
	public string fire;
	public string AltKey;
	public string light;
	public string jump;
	public string crouch;
	public string use;
	public string InventoryKey1;
	public string InventoryKey2;
	public string InventoryKey3;
	public string InventoryKey4;
	
	/// <summary>
	/// The settings on/off button flips this, and Update copies it into mouseM.
	/// </summary>
	public bool MouseEnabled;
	
	void Start () {
		// The GUI rects are absolute pixels, so the layout assumes this fixed 1280x720 windowed
		// size.
		Screen.SetResolution(1280,720,false);
		windows = 1;
	}
	
	void Update () {
		// GetComponent is called every frame, so both camera objects must carry
		// CameraFollowExampleSingle or this throws.
		cameraRotateObject.GetComponent<CameraFollowExampleSingle>().RotationSpeed = rotateX;
		cameraPlayer.GetComponent<CameraFollowExampleSingle>().mouseM = MouseEnabled;
		// Escape works regardless of which panel is open.
		if (Input.GetKeyDown (KeyCode.Escape)){
			Screen.lockCursor = true;
			cameraControl.SetActive(true);
			menu.SetActive(false);
			cameraPlayer.GetComponent<CameraFollowExampleSingle>().enabled = true;
		}
	}
	
	void OnGUI() {
		if (windows == 1){
			
			GUI.skin = MenuSkin;
			// The two boxes share one rect but use different styles, so their text overlays.
			GUI.Box (new Rect (220, 110, 50, 50), "HALF LIFE", GUI.skin.customStyles[1]);
			GUI.Box (new Rect (220, 110, 50, 50), "2", GUI.skin.customStyles[2]);
			GUI.Box (new Rect (220, 190, 50, 50), "LOST     COAST", GUI.skin.customStyles[4]);
			GUI.Box (new Rect (400, 250, 50, 50), "MOBILE", GUI.skin.customStyles[4]);
			// This draws an empty styled box as the backdrop behind the five main buttons.
			GUI.Box (new Rect (60 , 340, 158, 190), string.Empty, GUI.skin.customStyles[2]);

			GUI.skin = MenuSkin;
			// The menu camera is disabled after its object is deactivated. GetComponent still
			// finds it on the inactive object.
			if (GUI.Button(new Rect(80 , 350, 128, 35), "Новая игра", GUI.skin.customStyles[0])) {
				audio.PlayOneShot(soundFire);					
				controller.SetActive (true);
				menu.SetActive (false);
				menu.GetComponent<Camera>().enabled = false;
				cameraControl.SetActive (true);
				Screen.lockCursor = true;
			}
			
			GUI.skin = MenuSkin;
			if (GUI.Button(new Rect(80 , 385, 128, 35), "Загрузить", GUI.skin.customStyles[0]))
            {
				windows = 3;
				audio.PlayOneShot(soundFire);
			}
			
			GUI.skin = MenuSkin;
			if (GUI.Button(new Rect(80, 420, 128, 35), "Настройки", GUI.skin.customStyles[0]))
            {
				windows = 4;
				audio.PlayOneShot(soundFire);
			}
			
            GUI.skin = MenuSkin;
            // This switches straight to the FPS camera object without playing a sound or locking
            // the cursor.
            if (GUI.Button(new Rect(80 , 455, 128, 35), "Тест FPS", GUI.skin.customStyles[0]))
            {
				fpsCamera.SetActive (true);
				menu.SetActive (false);
			}
			
			GUI.skin = MenuSkin;
			if (GUI.Button(new Rect(80 , 490, 128, 35), "Выход", GUI.skin.customStyles[0]))
            {
				windows = 5;
				audio.PlayOneShot(soundFire);
			}
		}
		
		if (windows == 2){	
			if (GUI.Button(new Rect (695, 520, 95, 25), "Отмена", GUI.skin.customStyles[3]))
            {
				windows = 1;
                audio.PlayOneShot(soundFire);
			}
		}
		
		if (windows == 3){
				
			GUI.skin = MenuSkin;
			GUI.Box (new Rect (440, 120, 400, 400), string.Empty, GUI.skin.customStyles[5]);
				
			// This button only plays the click sound.
			if (GUI.Button(new Rect(720, 470, 90, 25), "Загрузить")){
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(630, 470, 90, 25), "Отмена")){
				windows = 1;
				audio.PlayOneShot(soundFire);
			}

			}
		
		if (windows == 4) {
			GUI.skin = MenuSkin;
			GUI.Box (new Rect (310, 170, 600, 400), string.Empty, GUI.skin.customStyles[8]);
			// Slider moves are written straight into rotateX. The box beside it shows the value,
			// turned to text by concatenating it with an empty string.
			rotateX = GUI.HorizontalSlider(new Rect(350 , 225, 460, 15), rotateX, 0, 1000);
				
			GUI.Box (new Rect (820 , 226, 70, 20), string.Empty + rotateX);
			
			// These empty-bodied buttons act as styled labels, and clicking them does nothing.
			if (GUI.Button(new Rect(350 , 190, 95, 10), "Чувствительность сенсора/мыши/геймпада :", GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 280, 95, 25), "Назначение клавиш на геймпад/клавиатуру :", GUI.skin.customStyles[3])){
			}
			
			if (GUI.Button(new Rect(350 , 250, 25, 25), "Активировать мышку = " + MouseEnabled, GUI.skin.customStyles[3])){
			}
			
			// Each click inverts MouseEnabled, and the label above shows the current value.
			if (GUI.Button(new Rect(620, 250, 95, 25), "вкл/выкл")){
				if (MouseEnabled == false){
					MouseEnabled = true;
				}else{
					MouseEnabled = false;
				}
			}
				
			
			if (GUI.Button(new Rect(800, 530, 90, 25), "Отмена")){
				windows = 1;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(350 , 310, 95, 25), "Огонь = " + fire, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 332, 95, 25), "Альтернативный = " + AltKey, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 354, 95, 25), "Прыжок = " + jump, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 376, 95, 25), "Присесть = " + crouch, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 398, 95, 25), "Фонарик = " + light, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 422, 95, 25), "Действие = " + use, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 444, 95, 25), "Инвентарь 1 = " + InventoryKey1, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 466, 95, 25), "Инвентарь 2 = " + InventoryKey2, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 488, 95, 25), "Инвентарь 3 = " + InventoryKey3, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(350 , 512, 95, 25), "Инвентарь 4 = " + InventoryKey4, GUI.skin.customStyles[3])){
			}
				
			if (GUI.Button(new Rect(550 , 313, 95, 20), "Настроить")){
				// Input.inputString holds only the characters typed during the click's frame. If
				// no key was typed in that frame, the binding becomes empty.
				fire = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 335, 95, 20), "Настроить")){
				AltKey = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 357, 95, 20), "Настроить")){
				jump = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 379, 95, 20), "Настроить")){
				crouch = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 401, 95, 20), "Настроить")){
				light = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 423, 95, 20), "Настроить")){
				use = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 445, 95, 20), "Настроить")){
				InventoryKey1 = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 467, 95, 20), "Настроить")){
				InventoryKey2 = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 489, 95, 20), "Настроить")){
				InventoryKey3 = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
				
			if (GUI.Button(new Rect(550 , 511, 95, 20), "Настроить")){
				InventoryKey4 = Input.inputString;
				audio.PlayOneShot(soundFire);
			}
		}
		
		if (windows == 5){
			
            GUI.skin = MenuSkin;
			GUI.Box(new Rect(534, 340, 218, 78), "Выход?", GUI.skin.customStyles[10]);
				
			if (GUI.Button (new Rect(644, 380, 80, 30), "Да")){
				// Application.Quit has no effect when running inside the editor.
				Application.Quit();
			}
				
			if (GUI.Button (new Rect(564, 380, 80, 30), "Нет")){
				windows = 1;
			}
		}
		
		// This state only draws a label and offers no button to leave it.
		if (windows == 6){
			GUI.skin = MenuSkin;
			GUI.Box(new Rect(534, 300, 218, 78), "Загрузка", GUI.skin.customStyles[20]);
		}
	}
}
