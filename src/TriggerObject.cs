using UnityEngine;

public class TriggerObject : MonoBehaviour {
	public GameObject Plr; // объект куда запускается 
	public GameObject obj; // объект со скриптом
	public GameObject anim; // аниматор со скриптом 
	public GameObject sound; // звук со скриптом
	public GameObject collider; // объект с коллайдером
	public GameObject timeSound; // скрипт для временной шкалы звука
	
	/// <summary>
	/// Runs every physics step while a "Player"-tagged collider stays inside. Each referenced
	/// object must carry the named component, and everything is only ever enabled.
	/// </summary>
	void OnTriggerStay (Collider col){
		if(col.CompareTag("Player")){
		obj.SetActive(true);
		anim.GetComponent<timeAnimation>().enabled =true ;
		sound.GetComponent<AudioSource>().enabled =true ;
		collider.GetComponent<BoxCollider>().enabled =true ;
		timeSound.GetComponent<TimeSound>().enabled =true ;
		}
	}
}
