/*
 * Checks for the player inside the trigger but does nothing when it is there.
 */
using UnityEngine;

public class waterfog : MonoBehaviour 
{
	void OnTriggerStay (Collider col) 
	{
		if(col.CompareTag("Player"))
		{
		}
		
	}
}
