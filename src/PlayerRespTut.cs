/*
 * On start, network-instantiates playera at a random spawn point with this object's rotation,
 * enables every camera under the new instance and unlocks the cursor. Random.Range excludes
 * spawn.Length, so any index is valid, but an empty array throws.
 */
using UnityEngine;
public class PlayerRespTut : MonoBehaviour
{
		public Transform playera;
		public Transform[] spawn;
		public float timeSpawn;
		public Camera[] cams;

		void Start ()
		{
				Spawn ();
		}

		void Update ()
		{

		}

		void Spawn ()
		{
				int spawnr = Random.Range (0, spawn.Length);
				Transform Pl = Network.Instantiate (playera, spawn [spawnr].position, transform.rotation, 0) as Transform;
				cams = Pl.transform.GetComponentsInChildren<Camera> ();
				foreach (Camera cm in cams) {
						cm.enabled = true;
				}
				Screen.lockCursor = false;
		}
}
