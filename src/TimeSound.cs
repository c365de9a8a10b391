using UnityEngine;

public class TimeSound : MonoBehaviour {
	public GameObject time1; // 1 аудио
	public float timeT1; // вермя звука 1
	public GameObject time2; // 2 аудио
	public float timeT2; // вермя звука 2
	public GameObject time3; // 3 аудио
	public float timeT3; // вермя звука 3
	public GameObject time4; // 4 аудио
	public float timeT4; // вермя звука 4
	public GameObject time5; // 5 аудио
	public float timeT5; // вермя звука 5
	public GameObject time6; // 6 аудио
	public float timeT6; // вермя звука 6
	public GameObject time7; // 7 аудио
	public float timeT7; // вермя звука 7
	public GameObject time8; // 8 аудио
	public float timeT8; // вермя звука 8
	public GameObject time9; // 9 аудио
	public float timeT9; // вермя звука 9
	public bool loop; // зацикливание звука
	public float time; // время контрольное для всех
	public float timedelete; // время удаления
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	// With loop set, the timer restarts at 0 once past timedelete; without it, the timer stops
	// just past timedelete.
	if(loop){
		if(time > timedelete){
		time = 0;
		}
		}
		// The timer overshoots timedelete by at most one frame, so a timeT beyond that never
		// fires.
		if(time <= timedelete){
		time +=Time.deltaTime;
		}
		// All nine slots are checked every frame, and each timeN must be assigned. Objects are
		// only activated here, never deactivated.
		if(timeT1 <time){
			time1.SetActive(true);
			}
		if(timeT2 <time){
			time2.SetActive(true);
			}
		if(timeT3 <time){
			time3.SetActive(true);
			}
		if(timeT4 <time){
			time4.SetActive(true);
			}
		if(timeT5 <time){
			time5.SetActive(true);
			}
		if(timeT6 <time){
			time6.SetActive(true);
			}
		if(timeT7 <time){
			time7.SetActive(true);
			}
		if(timeT8 <time){
			time8.SetActive(true);
			}
		if(timeT9 <time){
			time9.SetActive(true);
			}
	}
}
