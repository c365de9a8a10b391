/*
 * Turns toward the object tagged Player and casts a ray forward up to 200 units. When the cooldown
 * allows and the ray hits the player, it flags the shoot animation, plays fire and takes 3 from
 * HP.
 */
using UnityEngine;

public class CombineAtt : MonoBehaviour {
	public CombineAnim Anim;
	public Transform target;
	public AudioClip fire;
	private RaycastHit Hit;
	public Health HP;
	
	// Use this for initialization
	void Start () {
	target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	public float reloadt = 0.55f;
	private float Shoot = -10;
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position),Time.deltaTime * 6);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,0,0);
		if(Physics.Raycast(transform.position,transform.forward,out Hit, 200)){
			// Shoot starts at -10, so the first shot is immediate. The timestamp updates on any
			// ray hit, even when it is not the player.
			if(Time.time > reloadt + Shoot){
							Shoot = Time.time;
				if(Hit.transform.CompareTag("Player")){
					Anim.shoot = true;
					audio.PlayOneShot(fire);
					Debug.Log("Попал");
					HP.HP -= 3; 
				}
				else{
					Anim.shoot = false;
				}
	}

		}
	}
}
