using UnityEngine;

/// <summary>
/// Pistol with single and double-round fire, a spare-round pool in Magazine, and on-screen counters
/// for both.
/// </summary>
public class PistolController : MonoBehaviour  {
	public CNButton ButtonFire;
	public CNButton ButtonFireB;
	public CNButton ButtonReload;
	public  float Ammo = 17;
	public  float AmmoMax = 17;
	public float Magazine = 255;
	public float MagazineMin = 17;
	public GameObject Bullet;
	public Transform Gun;
	public float impulse = 50f;
	public float Damage1;
	public float Damage2;
	float Shoot = -10f;
	private float Vsal;
	private float Shortfall;
	public float reloadt = 0.55f;
	public AudioClip fire;
	public AudioClip reload; 
	public AudioClip nofire;
	public AnimationClip DRAW;
	public AnimationClip FIRE;
	public AnimationClip FIREA;
	public AnimationClip RELOAD;
	public AnimationClip IDLE;
	public GUISkin skin ;
	private bool onoff = false;
	public GameObject inv;
	public bool fireA;
	public bool fireB;
	public bool reloadA;
	public float reloadT;
	private RaycastHit Hit;
	void Start (){
		// Only the += handlers stay attached, so button movement sets the flags to true; the -=
		// lines remove new lambdas that were never added.
		ButtonFire.ControllerMovedEvent += (vector3, controller) => { 
			fireA = true;
		};
		ButtonFire.ControllerMovedEvent -= (vector3, controller) => { 
			fireA = false;
		};
		ButtonFireB.ControllerMovedEvent += (vector3, controller) => { 
			fireB = true;
		};
		ButtonFireB.ControllerMovedEvent -= (vector3, controller) => { 
			fireB = false;
		};
		ButtonReload.ControllerMovedEvent += (vector3, controller) => { 
			reloadA = true;
		};
		ButtonReload.ControllerMovedEvent -= (vector3, controller) => { 
			reloadA = false;
		};
		Screen.SetResolution (1280,720,false);
	}
	void Update () {
		// normal fire
		Shortfall = AmmoMax - Ammo;
		if(Magazine < Shortfall ){
			Shortfall = Magazine;
		}
		// Shots are spaced at least reloadt seconds apart, measured from the last shot time in
		// Shoot.
		if (fireA && Time.time > reloadt + Shoot && Ammo > 0 && !reloadA ){
			animation.CrossFade(FIRE.name);
			audio.PlayOneShot(fire);
			Ammo -= 1;
			Shoot = Time.time;
			reloadT = 0;
			// Setting fireB here lets the alternate branch below also fire in the same frame, but
			// only once reloadt has passed since Shoot.
			fireB = true;
			Vector3 fwd = Gun.TransformDirection(Vector3.forward);
			if (Physics.Raycast (Gun.position , fwd,out Hit, impulse)){
				if (Hit.collider){
					if (!networkView.isMine){
						// Only a hit that carries Health takes damage, and only when this
						// networkView is not owned locally.
						Health target = Hit.collider.GetComponent<Health>();
						if (target != null)
						target.HP -= Damage1;
					}
				}
			}
		}else{
			fireA = false;
		}
		// alternative fire
		if (fireB && Time.time > reloadt + Shoot && Ammo > 0 && !reloadA   ){
			animation.CrossFade(FIREA.name);
			audio.PlayOneShot(fire);
			// With one round left this takes Ammo to -1, and the auto reload below then fills the
			// clip from that value.
			Ammo -= 2;
			Shoot = Time.time;
			reloadT = 0;
			fireB = true;
			Vector3 fwd = Gun.TransformDirection(Vector3.forward);
			Physics.Raycast (Gun.position , fwd,out Hit, impulse);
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
		// The reload stays active until about 2.3 seconds have built up in reloadT, and reloadT
		// gains time twice per frame while ammo is short and Magazine has rounds.
		if (reloadT >=2.3f){
			reloadA =false;
		}
	}
	
	/// <summary>
	/// Rounds move only while reloadA is set. The sound plays on every call, and Update makes a
	/// call each frame of an active reload while Magazine has rounds.
	/// </summary>
	public void Reload(){
		audio.PlayOneShot(reload);
		if (reloadA == true) {
			Ammo = Ammo + Shortfall;
			Magazine = Magazine - Shortfall;
			animation.CrossFade(RELOAD.name);
		}
		
	}
	void OnGUI(){
		GUI.skin = skin;
		// The zero-size rects mean position and size come from the skin's custom styles, so the
		// skin needs at least two of them.
		GUI.Box(new Rect(0,0, 0, 0),""+Ammo, GUI.skin.customStyles[0]);
		GUI.Box(new Rect(0,0, 0, 0),""+Magazine, GUI.skin.customStyles[1]);
	}
}
