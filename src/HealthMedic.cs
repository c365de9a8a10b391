/*
 * Adds Damage to a touching Player's HP below 100, then destroys obj.
 */
using UnityEngine;

public class HealthMedic : MonoBehaviour
{
		public GameObject obj;
		public float Damage = 1f;


		void OnTriggerStay (Collider col)
		{
				if(col.CompareTag ("Player")&&col.GetComponent<Health>().HP<100){
						col.GetComponent<Health> ().HP += Damage;
						Destroy(obj);
				}
		}
		

}
