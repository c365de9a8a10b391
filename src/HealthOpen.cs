/*
 * Enables the Health component on a touching Player, then destroys obj.
 */
using UnityEngine;

public class HealthOpen : MonoBehaviour
{
		public GameObject obj;

		void Start ()
		{
	
		}

		void Update ()
		{
	
		}


		void OnTriggerStay (Collider col)
		{
				if (col.CompareTag ("Player")) {

            col.GetComponent<Health>().enabled = true;
						Destroy (obj);

				}
				
		}
}
