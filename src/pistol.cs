/*
 * Runs a hitscan pistol fed from a reserve count kept in the magaz component on pistola, which
 * Update copies into Magazine each frame and Reload subtracts from directly. CNButton events raise
 * fireA and reloadA; a shot casts a ray of length Distance and takes Damage from any AIHealth hit,
 * and a reload blocks firing until reloadT reaches 2.3. While fireB is set after a shot, a
 * Player-tagged collider staying in this object's trigger also loses Damage from its Health.
 */
using UnityEngine;

public class pistol : MonoBehaviour {

public CNButton ButtonFire;
public CNButton ButtonReload;
	public GameObject Bullet;
	public Transform Gun;
    public float Ammo = 17;
    public float AmmoMax = 17;
	public float Magazine;
	public float MagazineMin = 17;
    public float impulse =50;
	public float Distance = 20;

    private float Shoot = -10;
	public float Damage = 1;
    public float reloadt = .55f;
	public GameObject pistola;
	
	  // AUDIO AMMO
    public AudioClip fire;
    public AudioClip reload;
    public AudioClip nofire;
	
	// ANIMATIONS
    public AnimationClip DRAW;
	public AnimationClip FIRE;
    public AnimationClip RELOAD;
	public AnimationClip IDLE;
	
	// VISUAL GUI
	    public GUISkin skin;
    private bool onoff;

	public bool fireA;
    public bool fireB;
    public bool reloadA;
	public float reloadT;
	
	
	private RaycastHit Hit;
	public RaycastHit hit;
	
	
	float Vsal;
	float Shortfall;
	
	
	
	
	
	
	
	
	void Start ()
    {	animation[FIRE.name].layer=10;
		animation[FIRE.name].weight=2;
		
		animation[RELOAD.name].layer=10;
		animation[RELOAD.name].weight=1;
		
		animation[DRAW.name].layer=10;
		animation[DRAW.name].weight=1;
		
		
		ButtonFire.ControllerMovedEvent += (Vector3 vector3, CNAbstractController controller) => 
		{
			fireA = true;
		};
		ButtonFire.ControllerMovedEvent -= (Vector3 vector3, CNAbstractController controller) => 
		{
			fireA = false;
		};
		
		ButtonReload.ControllerMovedEvent += (Vector3 vector3, CNAbstractController controller) => 
		{
            reloadA = true;
		};
		ButtonReload.ControllerMovedEvent -= (Vector3 vector3, CNAbstractController controller) => 
		{
			reloadA = false;
		};
		
		
		Screen.SetResolution(1280, 720, false);
		animation[FIRE.name].speed = 2;
    }
	

    void Update ()
    {	
	// Magazine mirrors roundsLeft each frame, so a change made to it by Reload shows up in the
	// next Update.
	Magazine=pistola.GetComponent<magaz>().roundsLeft;
	
	
	
	    // RESULT AMMO OBCHET OTDACHI
	   
	 Shortfall=AmmoMax-Ammo;
     if (Magazine<Shortfall)
        Shortfall = Magazine; 





        if (fireA & Time.time> reloadt+Shoot & Ammo > 0 & !reloadA )
            {
				
				animation.CrossFade(FIRE.name);
				audio.PlayOneShot(fire);
				Ammo = Ammo - 1;
				Shoot = Time.time;
				reloadT=0;
				fireB=true;
				
				
				Vector3 fwd = Gun.TransformDirection(Vector3.forward);

        // Reach is Distance, 20 by default.
        if (Physics.Raycast (Gun.position, fwd, out Hit, Distance)) 
            
        if (Hit.collider)
         {
		AIHealth target = Hit.collider.GetComponent<AIHealth>();
		if (target != null)
		target.HP-=Damage;	 
					}
            }
			
			
			else
			{
            fireA=false;
			// Clearing fireB here ends the window in which OnTriggerStay deals damage, so that
			// window lasts from a shot to the first refused shot.
			fireB=false;
			}
			






        
		if ( Magazine > 0 & Ammo <= 0 )
			
            {
			reloadA=true;
			Reload();
			}
			  
			  
			 else if (reloadA & Ammo < AmmoMax & Magazine > 0 )
				{
				
				
			Reload();
				reloadT+=Time.deltaTime;
				
				}
				
	    if (reloadA )
				{
				
				
				
				reloadT+=Time.deltaTime;
				
				}			
				// Increments pair only while the clip is filled, so this is about 2.3 s of real time.
				if (reloadT>=2.3f)
				{
				reloadA=false;
				}
				
    }
	




	
        public void Reload()
        {

	        audio.PlayOneShot(reload);
			
			if  ( reloadA)
			{
			Ammo= Ammo+Shortfall;
		
			
	  
			// Spends from roundsLeft, not Magazine. Example: roundsLeft 20 and Ammo 5 give a
			// Shortfall of 12, leaving Ammo 17 and roundsLeft 8.
			pistola.GetComponent<magaz>().roundsLeft = pistola.GetComponent<magaz>().roundsLeft - Shortfall;
						// ANIMATION RELOAD
					animation.CrossFade(RELOAD.name);
			
			}
           
        }
// GUI AMMO		
		

void OnTriggerStay (Collider col){
 
   if (col.CompareTag("Player")&fireB)
   { col.GetComponent<Health>().HP-=Damage;}
    }

  void OnGUI () 
	{
    GUI.skin = skin;

    GUI.Box(new Rect(0,0,0,0), string.Empty+Ammo, GUI.skin.customStyles[0]); 
	GUI.Box(new Rect(0,0,0,0), string.Empty+Magazine, GUI.skin.customStyles[1]); 
	
	
	}
}
