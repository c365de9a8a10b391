/*
 * Adds Damage to a touching Player's GP below 100, then destroys obj.
 */
using UnityEngine;

public class HealthGP : MonoBehaviour
{
		public GameObject obj;
		public float Damage = 1f;
		void OnTriggerStay (Collider col)
		{
				if(col.CompareTag ("Player")&&col.GetComponent<Health>().GP<100){
						col.GetComponent<Health> ().GP += Damage;
						Destroy(obj);
				}
		}
}
