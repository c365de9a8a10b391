/*
 * Chases the player once spotted, stops at distWalk to attack on a reloadt cooldown with a ray
 * from Gun, and drives ZombieAnimations through its walkBool and attackBool flags. Detection is
 * decided at the end of Update, so a change takes effect on the next frame.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
public GameObject player;
	public GameObject zombie;
	public Transform Gun;
	public float speed;
	public float distWalk;
	public bool playerNashol;
	public float playerNasholDistance;
	public float Distance;
	public float[] Damage;
	public Quaternion rotate;
	private RaycastHit Hit;
	public float reloadt = 1f;
	private float Shoot = -10;

	// Use this for initialization
	void Start () {
	playerNashol = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(player.transform.position,transform.position) >= distWalk && playerNashol == true){
			// The step is speed units per frame, so speed 0.05 at 60 frames per second covers 3
			// units a second.
			transform.position += transform.forward * speed;
			zombie.GetComponent<ZombieAnimations>().walkBool = true;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position),Time.deltaTime * 6);
			// Only yaw is kept, so the zombie stays upright while it faces the player.
			transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y,0);
			zombie.GetComponent<ZombieAnimations>().attackBool = false;
		}
		else{
			zombie.GetComponent<ZombieAnimations>().walkBool = false;
		}
		// At exactly distWalk both this block and the chase block above run in the same frame.
		// Because Shoot starts at -10, the first attack is immediate, and after that there is at
		// most one per reloadt seconds.
		if(Vector3.Distance(player.transform.position,transform.position) <= distWalk){
			if(Time.time > reloadt + Shoot){
				Shoot = Time.time;
				zombie.GetComponent<ZombieAnimations>().attackBool = true;
				Vector3 forward = Gun.TransformDirection(Vector3.forward);
				
				if (Physics.Raycast(Gun.position, forward, out Hit, Distance)) {
					if (Hit.collider) {
						// Only a hit that carries Health takes damage. Damage is a random entry
						// from Damage, so that array must not be empty.
						Health target = Hit.collider.GetComponent<Health>();
						if (target != null)
						target.HP -= Damage[Random.Range(0, Damage.Length)];
					}
				}
			}

		}
		if(Vector3.Distance(player.transform.position,transform.position) <= playerNasholDistance){
			playerNashol = true;
		}
		else{
			playerNashol = false;
		}
	}
}
