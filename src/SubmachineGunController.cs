/*
 * Primary fire is hitscan: a ray from Gun, up to impulse units long, takes Damage off any AIHealth
 * it hits, with at most one shot per reloadt seconds. Alternate fire spawns BulletA with velocity
 * impulseA and draws on its own AmmoA count. The reserve lives in the magaz component on pistola:
 * Update copies it into Magazine each frame, and Reload writes the reduced count back. OnGUI shows
 * the three counters.
 */
using UnityEngine;

public class SubmachineGunController : MonoBehaviour {
	public CNButton ButtonFire;
	public CNButton ButtonReload;
	public CNButton ButtonGravity;
	public  float Ammo = 17;
	public  float AmmoA = 3;
	public  float AmmoMax = 17;
	public float Magazine; 
	public float MagazineMin = 17;
	public GameObject Bullet;
	public GameObject BulletA;
	public Transform Gun;
	public float impulse = 50f;
	public float impulseA = 50f;
	public GameObject pistola;
	public float Damage;
	float Shoot = -10f;
	private float Vsal;
	private float Shortfall;
	public float reloadt = 0.55f;
	public float reloadtA = 0.55f;
	public AudioClip fire;
	public AudioClip fireAA;
	public AudioClip reload; 
	public AudioClip nofire;
	public AnimationClip DRAW;
	public AnimationClip FIRE;
	public AnimationClip FIREA;
	public AnimationClip RELOAD;
	public AnimationClip IDLE;
	public GUISkin skin ;
	private bool onoff = false;
	public bool fireA;
	public bool fireB;
	public bool reloadA;
	public float reloadT;
	private RaycastHit Hit;
	
	void Start (){
		ButtonFire.ControllerMovedEvent += (vector3, controller) => { 
			fireA = true;
		};
		ButtonFire.ControllerMovedEvent -= (vector3, controller) => { 
			fireA = false;
		};
		ButtonReload.ControllerMovedEvent += (vector3, controller) => { 
			reloadA = true;
		};
		ButtonReload.ControllerMovedEvent -= (vector3, controller) => { 
			reloadA = false;
		};
		ButtonGravity.ControllerMovedEvent += (vector3, controller) => { 
			fireB = true;
		};
		ButtonGravity.ControllerMovedEvent -= (vector3, controller) => { 
			fireB = false;
		};
		Screen.SetResolution (1280,720,false);
	}
	void Update () {
		// normal fire
		Magazine = pistola.GetComponent<magaz>().roundsLeft;
		// Shortfall is what a reload adds, capped by the reserve: AmmoMax 17 and Ammo 5 give 12,
		// cut to 8 if Magazine is 8.
		Shortfall = AmmoMax - Ammo;
		if(Magazine < Shortfall ){
			Shortfall = Magazine;
		}
		// Shoot starts at -10, so the cooldown never holds back the first shot.
		if (fireA && Time.time > reloadt + Shoot && Ammo > 0 && !reloadA ){
			animation.CrossFade(FIRE.name);
			audio.PlayOneShot(fireAA);
			Ammo -= 1;
			Shoot = Time.time;
			reloadT = 0;
			// Shoot was just set to Time.time, so for any reloadtA of 0 or more the alternate
			// check below fails this frame and clears fireB.
			fireB = true;
			Vector3 fwd = Gun.TransformDirection(Vector3.forward);
			if (Physics.Raycast (Gun.position , fwd, out Hit, impulse)){ 
				if (Hit.collider){
					AIHealth target = Hit.collider.GetComponent<AIHealth>();
					if (target != null)
					target.HP -= Damage;
				}
			}
		}
		else{
			// A frame with no shot clears fireA, so firing continues only while
			// ControllerMovedEvent keeps setting it.
			fireA = false;
		}
		// alternative fire
		if (fireB && Time.time > reloadtA + Shoot && AmmoA > 0 && !reloadA   ){
			animation.CrossFade(FIREA.name);
			audio.PlayOneShot(fire);
			GameObject bullet;
			bullet = (GameObject)Instantiate(BulletA,Gun.position,Gun.rotation);
			bullet.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulseA );
			AmmoA -= 1;
			Shoot = Time.time;
			reloadT = 0;
		}
		else{
			fireB = false;
		}
		// Auto reload
		if(Magazine > 0 && Ammo <=0){
			reloadA = true;
			Reload();
		}
	// Reload
		else if (reloadA && Ammo < AmmoMax && Magazine > 0){
			Reload();
			reloadT += Time.deltaTime;
		}
		if (reloadA){
			reloadT += Time.deltaTime;
		}
		// Once reloadT reaches 2.3, reloadA drops and firing is allowed again; the next shot
		// resets reloadT to 0.
		if (reloadT >=2.3f){
			reloadA =false;
		}

	}
	public void Reload(){
		audio.PlayOneShot(reload);
		if (reloadA == true) {
			Ammo = Ammo + Shortfall;
			pistola.GetComponent<magaz>().roundsLeft = pistola.GetComponent<magaz>().roundsLeft - Shortfall;
			animation.CrossFade(RELOAD.name);
		}
	}
	void OnGUI(){
		GUI.skin = skin;
		GUI.Box(new Rect(0,0, 0, 0),""+Ammo, GUI.skin.customStyles[0]);
		GUI.Box(new Rect(0,0, 0, 0),""+Magazine, GUI.skin.customStyles[1]);
		GUI.Box(new Rect(0,0, 0, 0),""+AmmoA, GUI.skin.customStyles[2]);
	}
}
