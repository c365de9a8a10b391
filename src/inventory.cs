using UnityEngine;

public class inventory : MonoBehaviour {
	public GUITexture fonarik; // кнопка включения выключения фонарика
	public GUITexture fono; // кнопка от задника
	public AudioClip audio1; //включение 
	public AudioClip audio2; //выключение
	
	void Update () {
		
		
		int c = Input.touchCount;
		// Every frame a touch rests on fono toggles again, so a held finger flips the state each
		// frame.
		for (int i=0; i < c; i++) {
		Touch t = Input.GetTouch (i);
		if(fono.HitTest(t.position)){
				Toggle();
			}
			}
		
		if(Input.GetKeyDown(KeyCode.I))  {// если буква I нажата в английской раскладке
			Toggle();
		}
	}
	
	// переключатель
	void Toggle () {
		this.fonarik.enabled = !this.fonarik.enabled; // включение
		
		// The new state picks the clip: on plays audio1, off plays audio2.
		if(this.fonarik.enabled){
			audio.PlayOneShot(audio1);
		}
		if(!this.fonarik.enabled){
			audio.PlayOneShot(audio2);
		}
	}
}
