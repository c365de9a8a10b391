/*
 * Takes Damage off the player's Health.HP on each trigger-stay call.
 */
using UnityEngine;

public class waterDrop : MonoBehaviour {
	
	public float Damage = 1;
	void OnTriggerStay (Collider col) 
	{
		if(col.CompareTag("Player"))
		{
			col.GetComponent<Health>().HP-=Damage;
		    
		}
		
	}
}
