using UnityEngine;

/// <summary>
/// Clamps HP to 100. Once HP reaches 0, it destroys obj and shows obj1, and this repeats every
/// frame while HP stays at 0 or below.
/// </summary>
public class Health : MonoBehaviour {
	public GUISkin Hlth; // инвентарь с управлением
	public float HP = 100f; // жизни игрока
	public float GP; // броня игрока
	public GameObject obj;
	public GameObject obj1;
	bool onoff;
	
	// Use this for initialization
	void Start () {
	Screen.SetResolution(1280,720,false); 
		
	}
	
	// Update is called once per frame
	void Update () {
		if(HP > 100){HP =100;}
		if(HP <= 0){  Destroy(obj);
		obj1.SetActive(true);

		}
	}
	// инвентарь
	void OnGUI () {
		
		// Fixed pixel rects fit the 1280x720 set in Start. The Hlth skin must have customStyles 0
		// to 5.
		GUI.skin = Hlth;
		GUI.Box(new Rect(0,0,0,0), HP+string.Empty,GUI.skin.customStyles[0]); // жизни
		GUI.skin = Hlth;
		GUI.Box(new Rect(0,0,0,0), GP+string.Empty,GUI.skin.customStyles[1]); // броня
	// инвентарь
		GUI.skin = Hlth;
		GUI.Box(new Rect(50,600,200,80), string.Empty,GUI.skin.customStyles[2]); // гранаты
		GUI.skin = Hlth;
		GUI.Box(new Rect(280,600,200,80), string.Empty,GUI.skin.customStyles[3]); // взрывчатка
		GUI.skin = Hlth;
		GUI.Box(new Rect(900,600,245,80), string.Empty,GUI.skin.customStyles[4]); // тестовый режим хита
		GUI.skin = Hlth;
		GUI.Box(new Rect(1150,600,80,80), string.Empty,GUI.skin.customStyles[5]); // ключ от дома
		
		
		
		}
}
