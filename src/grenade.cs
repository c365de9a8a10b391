using UnityEngine; 

public class grenade : MonoBehaviour { 
	public CNButton ButtonFire; // кнопка стрельбы
public GameObject Bullet;//Граната
public Transform Gun;//Оружие
public int Ammo; // кол-во гранат
public float impulse = 50;// Сила выстрела
public AnimationClip FIREA; // анимация выстрела
public AnimationClip FIREB; // тоже самое
float Shoot = -10;// время последнего броска
public float reloadt = 0.55f;// время выстрала
public GUISkin skin;
public bool fire;
// Use this for initialization
void Start () {
		ButtonFire.ControllerMovedEvent += delegate(Vector3 vector3,CNAbstractController controller) {
		fire =true;
		};
		ButtonFire.ControllerMovedEvent -= delegate(Vector3 vector3,CNAbstractController controller) {
		fire =false;
		};
	
}

// Update is called once per frame
void Update () { 
	// Caps the grenade count at 5 every frame before a throw.
	if(Ammo > 5){
		Ammo = 5;
		}

	// Throws are spaced by reloadt seconds.
	if((fire && Time.time > reloadt + Shoot && Ammo >0)){ // если нажата кнопка броска, прошёл таймаут и есть гранаты
		Ammo --;
		Shoot= Time.time;
		GameObject bullet=(GameObject)Instantiate(Bullet, Gun.position, Gun.rotation);
		// Velocity is set along Gun's forward at impulse units per second, so Bullet needs a
		// Rigidbody.
		bullet.rigidbody.velocity=Gun.transform.TransformDirection(Vector3.forward *impulse);
		animation.CrossFade(FIREB.name);
		 } else {
				// Cleared on any frame without a throw, including the cooldown after one, so one
				// move event throws at most once.
				fire = false;
		 }
	 }
}
