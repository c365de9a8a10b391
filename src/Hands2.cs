using UnityEngine;

/// <summary>
/// Ammo is the loaded count and Magazine is the reserve. A reload moves Shortfall rounds from the
/// reserve into Ammo.
/// </summary>
public class Hands2 : MonoBehaviour {
	public GUITexture ButtonFire; // кнопка стрельбы
	public GUITexture ButtonReload; // кнопка перезарядки
	public GameObject Bullet;//пуля
	public Transform Gun;//оружие
	public int Ammo = 30; //1 патроны
	public int AmmoMax = 30; //максимальное кол-во патрон
	public int Magazine=15; //2 патроны магазина
	public int MagazineMin=15;//минимальное кол-во патронов магазина
	public float impulse = 50; // сила выстрела снаряда
	int Vsal; //3 определение недостачи патронов
	int Shortfall; //4 определение недостачи патронов
	public AudioClip fire;//звук выстрела
	public AudioClip reload;// перезарядка
	public AnimationClip FIRE; // стреляем
	public AnimationClip RELOAD; // перезаряжаем
	public AnimationClip IDLE; // по умолчанию
	float Shoot = -10;// выстрел
	public float reloadt = 0.5f; // таймаут выстрела
	public GUISkin skin;
	bool onoff;
	public GameObject inv;
	public CNButton ButtonFireA; // сенсорная кнопка добавления патронов
	
	// Use this for initialization
	void Start () {
		// Each touch on ButtonFireA adds one round to Ammo.
		ButtonFireA.FingerTouchedEvent+= delegate(CNAbstractController controller) {
		Ammo ++;
		};
	}
	// Update is called once per frame
	void Update () {
		// Hides inv once both the loaded and reserve counts are empty.
		if(Ammo <=0 && Magazine <=0){
			inv.SetActive(false);
		}
		
		// Recomputed every frame before Reload reads it. For example, AmmoMax 30 and Ammo 12 give
		// 18. When Magazine holds fewer rounds than that, the whole Magazine is used instead, so
		// Magazine 10 gives 10.
		Shortfall = AmmoMax - Ammo; // кол-во патронов в обоиме недостающих
		if(Magazine < Shortfall){ // если патронов в магазине меньше чем недостаёт в обойме то дать то что есть
			Shortfall = Magazine;
		}
		int c = Input.touchCount;
		for (int i=0; i < c; ++i) { // если палец нажал на кнопку стрельбы то происходит выстрел
			Touch t = Input.GetTouch(i);
		
		// Shots are spaced by reloadt seconds after Shoot. Shoot starts at -10, so the first shot
		// is allowed at once.
		if(ButtonFire.HitTest(t.position)&&(Time.time > reloadt + Shoot&&Ammo >0)){
		// звук выстрела
			audio.PlayOneShot(fire);//воспроизводим звук выстрела
			// выстрел
		GameObject bullet2=(GameObject)Instantiate(Bullet, Gun.position, Gun.rotation);
		// Velocity is set directly along the gun's forward at impulse units per second, so the
		// Bullet prefab needs a Rigidbody.
		bullet2.rigidbody.velocity=Gun.transform.TransformDirection(Vector3.forward *impulse);	
			// кончились патроны в обойме
			Ammo = Ammo -1;
			// определение времени выстрела
			Shoot = Time.time;
			//анимация выстрела
			animation.CrossFade(FIRE.name);// вопроизводим анимацию выстрла		
		}
		}

// выстрел клавишей T или кнопкой джойстика
		 if((Input.GetKeyDown(KeyCode.T)||Input.GetKey(KeyCode.JoystickButton5))&&(Time.time > reloadt + Shoot && Ammo >0)) { // если нажата клавиша и время выстрела подошло и есть патроны
		 	// звук выстрела
			audio.PlayOneShot(fire);//воспроизводим звук выстрела
			// выстрел
		GameObject bullet1=(GameObject)Instantiate(Bullet, Gun.position, Gun.rotation);
		// T fires once per press, while JoystickButton5 uses GetKey, so holding it fires every
		// reloadt seconds.
		bullet1.rigidbody.velocity=Gun.transform.TransformDirection(Vector3.forward *impulse);	
			// кончились патроны в обойме
			Ammo = Ammo -1;
			// определение времени выстрела
			Shoot = Time.time;
			//анимация выстрела
			animation.CrossFade(FIRE.name);// вопроизводим анимацию выстрла
		}
		
		
		// Reload input is only polled while the reserve is above zero and Ammo is below AmmoMax.
		// Otherwise the reload buttons do nothing.
		if((Magazine > 0)&(Ammo>=0)&(Ammo < AmmoMax)){ //при наличии патронов в магазине и неполной обойме может быть произведена перезарядка
			Reload ();
		}
		
		
	}
	//анимация покоя
	public void Idle(){
		//анимация покоя		
		animation.CrossFade(IDLE.name);		
	}
	//анимация перезарядки
	public void Reload(){
		int c = Input.touchCount;
		for (int i=0; i < c; ++i) {	
			Touch t = Input.GetTouch(i);
		if(ButtonReload.HitTest(t.position)){ // если нажата конпка перезарядки
			// звук перезарядки
			audio.PlayOneShot(reload);
			// Кол-во патронов стало большим на сколько было в обойме
			//5 изменяем патроны клипа на достоинство обоим
			Ammo = Ammo + Shortfall ;
			// Кол-во патронов в обойме меньшим на сколько было в клипе
			//	6 изменяем количество патрон
			Magazine = Magazine - Shortfall;
			//Запускаем анимацию перезарядки
			animation.CrossFade(RELOAD.name);		
		}
		}
		// R acts on key release, the joystick button on press.
		if((Input.GetKeyUp(KeyCode.R)||Input.GetKeyDown(KeyCode.JoystickButton2))) { // клавиша R или кнопка джойстика
			// звук перезарядки
			audio.PlayOneShot(reload);
			// Кол-во патронов стало большим на сколько было в обойме
			//5 изменяем патроны клипа на достоинство обоим
			Ammo = Ammo + Shortfall ;
			// Кол-во патронов в обойме меньшим на сколько было в клипе
			//	6 изменяем количество патрон
			Magazine = Magazine - Shortfall;
			//Запускаем анимацию перезарядки
			animation.CrossFade(RELOAD.name);		
		}
	
		
	}
	
	
	// интерфейс
	void OnGUI () {
		GUI.skin = skin;
		// Positions are offsets from the bottom-right corner of the screen.
		GUI.Label(new Rect( Screen.width -250, Screen.height-70 ,0,0),Ammo+string.Empty);
		GUI.Label(new Rect( Screen.width -140, Screen.height-70,100,500),Magazine+string.Empty);
		
		}
	
	
}
