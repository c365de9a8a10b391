using UnityEngine;

public class inventory : MonoBehaviour {
	public GUITexture fonarik; // кнопка включения выключения фонарика
	public GUITexture fono; // кнопка от задника
	public AudioClip audio1; //включение 
	public AudioClip audio2; //выключение
	
	void Update () {
		
		
		int c = Input.touchCount;
		// A touch on fono toggles once, on the frame it begins.
		for (int i=0; i < c; i++) {
		Touch t = Input.GetTouch (i);
		if(t.phase == TouchPhase.Began && fono.HitTest(t.position)){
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
