/*
 * Runs a hitscan rifle with a projectile alternate fire, driven by CNButton events that set the
 * fireA, reloadA and fireB flags. Update computes the reload amount, fires a ray that takes Damage
 * from any AIHealth it hits, fires BulletA projectiles that spend AmmoA, then runs a timed reload
 * that blocks both kinds of fire. Both share Shoot, so each cooldown counts from the last shot of
 * either kind.
 */
using UnityEngine;

public class irifle : MonoBehaviour {
public CNButton ButtonFire;
public CNButton ButtonReload;
  public CNButton AltFireButton;


  public GameObject Bullet;
 public GameObject BulletA;

	public Transform Gun;
	public float Magazine;
    public float Ammo = 17;
    public float AmmoMax = 17;
public float AmmoA = 3; 
public float MagazineMin = 17;
	public float Damage;
    public float impulse =50;
	public float impulseA =50;


    private float Shoot = -10;
    public float reloadt = .55f;
	public float reloadtA = .55f;
	
	  // AUDIO AMMO
    public AudioClip fire;
	public AudioClip fireAA;
    public AudioClip reload;
    public AudioClip nofire;
	
	// ANIMATIONS
    public AnimationClip DRAW;
	public AnimationClip FIRE;
	public AnimationClip FIREA;
    public AnimationClip RELOAD;
	public AnimationClip IDLE;
	
	// VISUAL GUI
	    public GUISkin skin;
    private bool onoff;
  public GameObject inv;

	public bool fireA;
	public bool fireB;
    public bool reloadA;
	public float reloadT;

private RaycastHit Hit;
	
	private float Vsal;
	private float Shortfall;
	
	
	
	
	
	void Start ()
    {	
		// Handlers only raise the flags; Update lowers them when a shot is refused or the reload
		// time runs out.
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
		
		
		AltFireButton.ControllerMovedEvent += (Vector3 vector3, CNAbstractController controller) => 
		{
			fireB = true;
		};
		AltFireButton.ControllerMovedEvent -= (Vector3 vector3, CNAbstractController controller) => 
		{
			fireB = false;
		};
		
		
Screen.SetResolution(1280, 720, false);	

}

    void Update ()
    {
	
	
	    // RESULT AMMO OBCHET OTDACHI
	   
	 Shortfall=AmmoMax-Ammo;
     if (Magazine<Shortfall)
        Shortfall = Magazine; 



	// FIRE BUTTON
        if (fireA & Time.time> reloadt+Shoot & Ammo > 0 & !reloadA )
            {
			    	
				animation.CrossFade(FIRE.name);
				audio.PlayOneShot(fireAA);
				Ammo = Ammo - 1;
				Shoot = Time.time;
				reloadT=0;
				fireB=true;
				
				
				Vector3 fwd = Gun.TransformDirection(Vector3.forward);

        // The ray's reach is impulse; a hit without an AIHealth component takes no damage.
        if (Physics.Raycast (Gun.position, fwd, out Hit, impulse)) 
            
        if (Hit.collider)
         {
		AIHealth target = Hit.collider.GetComponent<AIHealth>();
		if (target != null)
		target.HP-=Damage;	 
					}
            }
			
			
			else
			{
            // fireA stays set after a shot and is cleared on the first frame a shot is refused,
            // such as during the cooldown.
            fireA=false;
			}
			
			
			
			
			
			if ( fireB & Time.time> reloadtA+Shoot & AmmoA > 0 & !reloadA)
            {
			  
			    
				animation.CrossFade(FIREA.name);
				audio.PlayOneShot(fire);
				// The projectile leaves along the gun's forward axis at impulseA; nothing in this
				// class adds to AmmoA.
				GameObject tempBullet = Instantiate(BulletA, Gun.position, Gun.rotation)as GameObject;
				tempBullet.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulseA);
				AmmoA = AmmoA - 1;
				Shoot = Time.time;
				reloadT=0;
				
				
            }
			else
			{
			fireB=false;
			}
			
			
			
			
			
			
			
	// RELOAD AUTO		
		if ( Magazine > 0 & Ammo <= 0)
			
            {
			reloadA=true;
			Reload();
			}
			  
			  
			 // Reload runs every frame while reloadA is set, Ammo is below max and Magazine has
			 // rounds, and the reload sound is played each time.
			 else if (reloadA & Ammo < AmmoMax & Magazine > 0 )
				{
				
				
				// After one transfer either Ammo reaches AmmoMax or Magazine reaches 0, so this
				// branch normally runs only in the frame after a reload button event.
				Reload();
				reloadT+=Time.deltaTime;
				
				}
				
	    if (reloadA )
				{
				
				
				
				reloadT+=Time.deltaTime;
				
				}			
				// reloadT is added in two branches, so it can grow by twice deltaTime per frame
				// while the clip is filled, and by deltaTime once it is full.
				if (reloadT>=2.3f)
				{
				// reloadT is reset only by a shot, so a reload begun with no shot since the last
				// one finds reloadT already past 2.3 and ends in the same frame.
				reloadA=false;
				}
				
    }


// RELOAD BUTTON
	
        public void Reload()
        {

	        audio.PlayOneShot(reload);
			
			if  ( reloadA)
			{
			Ammo= Ammo+Shortfall;
			
			
			Magazine =Magazine-Shortfall;
			animation.CrossFade(RELOAD.name);
			
			}
           
        }

		
		

  void OnGUI () 
	{
    GUI.skin = skin;

    GUI.Box(new Rect(0,0,0,0), string.Empty+Ammo, GUI.skin.customStyles[0]); 
	GUI.Box(new Rect(0,0,0,0), string.Empty+Magazine, GUI.skin.customStyles[1]); 
	GUI.Box(new Rect(0,0,0,0), string.Empty+AmmoA, GUI.skin.customStyles[2]); 
	
	
	}
}
