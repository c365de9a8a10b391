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
				// Fog turns on only when the ray hits something not named "water"; a "water" hit
				// leaves fog as it was.
				if (Physics.Raycast (ray, out hit, Distance)) {
						if (hit.collider.name == "water") {
								Global.stats = true;
						}
						if (hit.collider.name != "water") {
								WaterFog.enabled = true;
								WaterFogSecondary.enabled = true;
								Global.stats = false;
						}
				} else {
						WaterFog.enabled = false;
						WaterFogSecondary.enabled = false;
						Global.stats = false;
				}
		}
}
