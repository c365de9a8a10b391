using UnityEngine;
public class PlayerWater : MonoBehaviour
{
		public GlobalFog WaterFog;
		public GlobalFog WaterFogSecondary;
		public float Distance = 100f;
		void Start ()
		{
		}

		void Update ()
		{
				Ray ray = new Ray (transform.position, transform.up);
				RaycastHit hit;
				// Fog turns on when the ray up hits the "water" surface, and off when it hits
				// anything else or nothing.
				if (Physics.Raycast (ray, out hit, Distance)) {
						if (hit.collider.name == "water") {
								WaterFog.enabled = true;
								WaterFogSecondary.enabled = true;
								Global.stats = true;
						}
						if (hit.collider.name != "water") {
								WaterFog.enabled = false;
								WaterFogSecondary.enabled = false;
								Global.stats = false;
						}
				} else {
						WaterFog.enabled = false;
						WaterFogSecondary.enabled = false;
						Global.stats = false;
				}
		}
}
