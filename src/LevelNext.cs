/*
 * Loads scene index level while a Player-tagged collider stays inside.
 */
using UnityEngine;

public class LevelNext : MonoBehaviour
{
		public int level;

		void OnTriggerStay (Collider col)
		{
				if (col.CompareTag ("Player")) {
						Application.LoadLevel (level);
				}
		}
}
