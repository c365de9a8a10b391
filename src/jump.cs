using UnityEngine;

public class jump : MonoBehaviour {
	public GUISkin skin;
	public GameObject player; // игрок
	public GameObject camera; // камера
	public bool jmp; // позвал ли прыжок
	public float jmpSpeed; // скорость прыжка
	public bool crouch; // проверяем присели ли мы 
	public float down; // пределы вниз
	public float up; // пределы вверх
	public float downC; // показатели камеры для присяди
	public float upC; // показатели камеры для присяди
	public float jmpA; // контрольная переменная прыжка
	public float CrouchStep; // шаг приседания
	public float JumpDuration; // длительность прыжка
	private float jumpTime; // номер контрольной точки
	// Use this for initialization
	void Start () {
	
		
	Screen.SetResolution(1280,720,false); // расширение игры
		}
	
	// Update is called once per frame
	void Update () {
		// Each frame of a jump adds jmpSpeed to the height and 0.1 to jumpTime. JumpDuration 1.0
		// gives about 10 frames rising 10×jmpSpeed, so the jump depends on frame rate.
		if(jmp){
			player.transform.position += new Vector3(0,jmpSpeed,0);
			jumpTime+=0.1f;
			}
			if(jumpTime >= JumpDuration){
				jmp = false;
				jumpTime =0;
			}


		
	// Приседание
		if(crouch){
			// Height shrinks by CrouchStep per frame until it is clamped at down.
			player.GetComponent<CharacterController>().height -= CrouchStep;
			}
		if(player.GetComponent<CharacterController>().height < down)
		
		{
			player.GetComponent<CharacterController>().height = down;
			camera.transform.localPosition = new Vector3(0 , downC , 0);// смена камеры
		}
		if(!crouch){
			player.GetComponent<CharacterController>().height += CrouchStep;
			}
		// While standing up with height at or below up, the player is also raised by CrouchStep
		// each frame.
		if(!crouch && player.GetComponent<CharacterController>().height <= up){ // когда встаём поднимаемся
		player.transform.position += new Vector3(0,CrouchStep,0);
		}
		if(player.GetComponent<CharacterController>().height > up)
		
		{
			player.GetComponent<CharacterController>().height = up;
			camera.transform.localPosition = new Vector3(0 , upC , 0);// смена камеры
		}

		
		}
	
	// gui Управлением
	void OnGUI () {
		GUI.skin = skin;
		// Pressing during a jump only keeps jmp true; jumpTime is not reset, so the jump is not
		// lengthened.
		if (GUI.Button (new Rect(1100,100,100,100),string.Empty,GUI.skin.customStyles[3])){
			jmp = true;
		}
		GUI.skin = skin;
		if (GUI.Button (new Rect(1100,600,100,100),string.Empty,GUI.skin.customStyles[4])){
			if(!crouch){ // если объект стоит
				crouch = true;
			}
			else{ // если объект присел
				crouch = false;
			}
		}
		}
	}
