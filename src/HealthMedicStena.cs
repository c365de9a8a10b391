/*
 * Wall healer: while a Player with HP under 100 stays in the trigger, each frame with E held or
 * axis "Gamepads2" above 0 adds Damage and spends one Charge, twice if both are active. Once
 * Charge is 0, Update zeroes Damage and turns off fonarik.
 */
using UnityEngine;

public class HealthMedicStena : MonoBehaviour
{
		public float Charge;
		public Light fonarik;
		public float Damage = 1f;

		void Update ()
		{
				if (Charge <= 0) {
						Damage = 0;
						fonarik.enabled = false;
				}
		}


		void OnTriggerStay (Collider col)
		{
				if (col.CompareTag ("Player") && col.GetComponent<Health> ().HP < 100) {
						if (Input.GetKey (KeyCode.E)) {
								col.GetComponent<Health> ().HP += Damage;
								if (Charge > 0) {
										Charge--;
								}
						}
						if (Input.GetAxis ("Gamepads2") > 0) {
								col.GetComponent<Health> ().HP += Damage;
								if (Charge > 0) {
										Charge--;
								}
						}
				
					
				}

		}


}
