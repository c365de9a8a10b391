/*
 * Runs a hitscan revolver on two CNButton controls whose events raise fireA and reloadA. Each
 * Update computes how many reserve rounds a reload would move, casts a ray on each permitted shot
 * and takes Damage from any AIHealth hit, then runs a reload that moves those rounds from Magazine
 * into Ammo and blocks firing until reloadT reaches 3.3. Shoot and reloadt give at least reloadt
 * seconds between shots.
 */
using UnityEngine;

public class revolver : MonoBehaviour {
public CNButton ButtonFire;
public CNButton ButtonReload;
	public Transform Gun;
    public float Ammo = 17;
    public float AmmoMax = 17;
	/// <summary>
	/// Reserve starts at 64 rounds: with AmmoMax 17, three full refills of 17 and one of 13.
	/// </summary>
	public float Magazine =64;
	public float MagazineMin = 17;
	
    public float impulse =50;
	public float Damage;

    private float Shoot = -10;
    public float reloadt = .55f;
	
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
  public GameObject inv;

	public bool fireA;
    public bool reloadA;
	public float reloadT;

private RaycastHit Hit;
	
	float Vsal;
	float Shortfall;
	
	
	
	
	
	void Start ()
    {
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
		
		

}


    void Update ()
    {
	
	
	    // RESULT AMMO OBCHET OTDACHI
	   
	 Shortfall=AmmoMax-Ammo;
     // Example: Ammo 4 gives a gap of 13; with Magazine 13 the cap leaves it at 13, and with
     // Magazine 9 it drops to 9.
     if (Magazine<Shortfall)
        Shortfall = Magazine; 



	// FIRE BUTTON
        if (fireA & Time.time> reloadt+Shoot & Ammo > 0 & !reloadA )
            {
			    	
				animation.CrossFade(FIRE.name);
				audio.PlayOneShot(fire);
				Ammo = Ammo - 1;
				Shoot = Time.time;
				reloadT=0;
				
				
				Vector3 fwd = Gun.TransformDirection(Vector3.forward);

        // The ray length uses impulse, not a distance field.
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
            // fireA stays set after a shot and clears on the first refused frame, so a held or
            // repeated button event is needed for further shots.
            fireA=false;
			}
			

			
			
			
			
			
			
			
			
	// RELOAD AUTO		
		if ( Magazine > 0 & Ammo <= 0)
			
            {
			reloadA=true;
			// Emptying the clip with reserve left reloads on its own and locks firing for the
			// reload time.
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
				// Longer than the pistol's. Once the clip is full reloadT gains once per frame, so
				// it takes about 3.3 s of real time.
				if (reloadT>=3.3f)
				{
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
	
	
	}
}
