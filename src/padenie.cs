/*
 * While the player stays inside the trigger, this drains Health.HP by Damage and turns the sound
 * on. Any other collider turns it off.
 */
using UnityEngine;

public class padenie : MonoBehaviour {
	
	public GameObject sound;
	public float Damage =1;
	void OnTriggerStay (Collider col) 
	{
		if(col.CompareTag("Player"))
		{
			col.GetComponent<Health>().HP-=Damage;
		    sound.SetActive(true);
		}
		else{sound.SetActive(false);}
		
	}
}
