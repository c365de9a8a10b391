/*
 * Draws an on-screen health indicator whose look is picked from skin by HP in bands of ten, then
 * draws a second box from skinWeap beside it.
 */
using UnityEngine;

public class HPCROSS : MonoBehaviour {
	
	public GUISkin skin;
	public GUISkin skinWeap;
	public Health hp;
	public float TextureWidth;
	public float TextureHeight;
	public Screen scren;
	public float width;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		GUI.skin = skin;
		// HP at or below 0 uses style 0, and each band (10k-10, 10k] uses style k, so HP 35 falls
		// in (30, 40] and draws style 4. HP above 100 matches no band and draws no health box.
		// skin needs at least 11 custom styles.
		if(hp.HP <= 00){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[0]);
		}
		if(hp.HP <= 10 && hp.HP > 00){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[1]);
		}
		if(hp.HP <= 20 && hp.HP > 10){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[2]);
		}
		if(hp.HP <= 30 && hp.HP > 20){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[3]);
		}
		if(hp.HP <= 40 && hp.HP > 30){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[4]);
		}
		if(hp.HP <= 50 && hp.HP > 40){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[5]);
		}
		if(hp.HP <= 60 && hp.HP > 50){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[6]);
		}
		if(hp.HP <= 70 && hp.HP > 60){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[7]);
		}
		if(hp.HP <= 80 && hp.HP > 70){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[8]);
		}
		if(hp.HP <= 90 && hp.HP > 80){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[9]);
		}
		if(hp.HP <= 100 && hp.HP > 90){
			GUI.Box(new Rect(Screen.width / 2 - 30, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[10]);
		}

		// The weapon box sits 80 pixels right of centre, 110 pixels right of the health box, and
		// always uses the first custom style of skinWeap.
		GUI.skin = skinWeap;
		GUI.Box(new Rect(Screen.width / 2 + 80, Screen.height / 2 - 25, 40, 100), string.Empty, GUI.skin.customStyles[0]);
		
	}
}
