using UnityEngine; 

/// <summary>
/// Melee attack: a ray of Distance from Gun, and a hit subtracts Damage from AIHealth.HP.
/// </summary>
public class crowbar : MonoBehaviour { 
	public CNButton ButtonFire; // кнопка стрельбы
public float Distance; //Дистанция удара 
public float Damage; //Сила удара
public Transform Gun; //Ствол 
RaycastHit Hit; //Переменная 
public AnimationClip[] FIREA; //Анимации удара
public float FireASpeed; // Скорость удара
public AnimationClip[] FIREB; //Анимации удара и попадания в объект
public float FireBSpeed;// Скорость удара и попадания в объект
public float anim;	// таймаут
public AnimationClip idle; // анимация покоя
public AnimationClip draw; // анимация доставания
public AudioClip axe; // звук удара
public float reloadt = 0.55f;// таймаут выстрела ножом
float Shoot = -10;// время для отсчёта таймаута выстрела ножом
public bool fireAA; // стреляем ключ
	// Use this for initialization
	void Start () {
	
	// Layer 10 puts the draw clip above the strike and idle clips on lower layers.
	animation[draw.name].layer = 10;
	animation[draw.name].weight = 1;
		// A move on the button sets fireAA, which Update consumes.
		ButtonFire.ControllerMovedEvent += delegate(Vector3 vector3,CNAbstractController controller) {
		fireAA = true;
		};
		ButtonFire.ControllerMovedEvent -= delegate(Vector3 vector3,CNAbstractController controller) {
		fireAA = false;
		};
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// One strike per reloadt seconds. Shoot starts at -10, so the first strike is immediate.
		if((fireAA && Time.time > reloadt + Shoot)){ // если нажата кнопка удара и прошёл таймаут
			Shoot = Time.time; // начинаем отсчёт перед ударом
			audio.PlayOneShot(axe); // воспроизводим звук удара
		Vector3 forward =Gun.TransformDirection(Vector3.forward); // направление удара вперёд
		if(Physics.Raycast(Gun.position,forward,out Hit,Distance)){ // если мы попали в объект 
		
		// FIREB, and FIREA below, must each hold at least one clip.
		animation.CrossFade(FIREB[Random.Range(0,FIREB.Length)].name);  // анимация удара В объект
		// Only colliders with AIHealth take damage; any other hit just plays the hit animation.
		if(Hit.collider){ // попадание
			AIHealth health = Hit.collider.GetComponent<AIHealth>();
			if(health != null){
			health.HP-= Damage; // наносим урон 
			}
		}
		}
		
		else{ // если не попали
		
		animation.CrossFade(FIREA[Random.Range(0,FIREA.Length)].name);  // анимация удара если мимо
		}
		
		
						
		} else {
				// Cleared on every frame without a strike, including the cooldown right after one,
				// so one move event gives at most one strike.
				fireAA = false; // возвращаем происходящее триггеру 
		}
		}
}
