/*
 * Runs a weapon that spawns a projectile per shot. Each frame Update works out how many rounds a
 * reload would move, fires for each touch on ButtonFire and for the T key or joystick button 5,
 * then calls Reload, which moves those rounds only on a ButtonReload touch, R or joystick button
 * 2. Ammo is the loaded count, Magazine the reserve; Shoot and reloadt form the cooldown between
 * shots.
 */
using UnityEngine;

public class TouchWeapon : MonoBehaviour {
 	public GUITexture ButtonFire;
public GUITexture ButtonReload;
	public GameObject Bullet;
	public Transform Gun;
    public float Ammo = 30;
    public float AmmoMax = 30;
	public float Magazine = 15;
	public float MagazineMin = 15;
    public float impulse =50;

    /// <summary>
    /// Time of the last shot. Starting at -10 lets the first shot through at once for any reloadt
    /// under 10.
    /// </summary>
    private float Shoot = -10;
    public float reloadt = .5f;
	
	  // AUDIO AMMO
    public AudioClip fire;
    public AudioClip reload;
	
	// ANIMATIONS
	public AnimationClip FIRE;
    public AnimationClip RELOAD;
	public AnimationClip IDLE;
	
	// VISUAL GUI
	    public GUISkin skin;
    private bool onoff;
  public GameObject inv;
	
	
	
	
	
	
	
	float Vsal;
	float Shortfall;
	
	
	
	
	void Start () 
    {
    }

    void Update ()
    {
	
	//  RELOAD RESULTAT PATRONIV OBCHIY KOLICHESTVO 
	
	

	
	// KNOPKA STRELIT I TETCHA ICHEVO STRELA
	
		
          if (Ammo <=0 & Magazine <=0)        
          {
		  // With both loaded and reserve rounds gone, the inv object is switched off.
		  inv.SetActive(false);
		  }
		  // Rounds a reload moves: the gap to AmmoMax, capped by the reserve. Example: AmmoMax 30,
		  // Ammo 12 and Magazine 10 give a gap of 18, cut to 10.
		  Shortfall=AmmoMax-Ammo;
		if (Magazine<Shortfall)
        Shortfall = Magazine; 
			
	
		
		
			
            for (int i = 0; i < Input.touchCount; i++)
			{	Touch touch = Input.GetTouch(i);
			
			
			
			
            if ( ButtonFire.HitTest (touch.position) & Time.time> reloadt+Shoot & Ammo > 0)
            {

	        audio.PlayOneShot(fire);
            GameObject tempBullet = Instantiate(Bullet, Gun.position, Gun.rotation)as GameObject;
            tempBullet.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulse);
			Ammo = Ammo - 1;
			// Recording the time here makes any further touch in the same frame fail the cooldown
			// when reloadt is above 0, so there is one shot per cooldown.
			Shoot = Time.time;
			animation.CrossFade(FIRE.name);
            }}
			// GetKey on button 5 keeps firing while held, once per cooldown; T needs a fresh
			// press.
			if ((Input.GetKeyDown (KeyCode.T)||Input.GetKey (KeyCode.JoystickButton5))& Time.time> reloadt+Shoot & Ammo > 0)
            {

	        audio.PlayOneShot(fire);
            GameObject tempBullet = Instantiate(Bullet, Gun.position, Gun.rotation)as GameObject;
            tempBullet.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulse);
			Ammo = Ammo - 1;
			Shoot = Time.time;
			animation.CrossFade(FIRE.name);
            }
			
			
			
		    if ( Magazine > 0 & Ammo >= 0& Ammo < AmmoMax)
            {
			Reload();
			}
			  
			
			
    }
	
	// ANIMATION IDLE
	
	          public void Idle()
             {
		       animation.CrossFade(IDLE.name);
             }
		
	// fUNCTION RELOAD
	
        public void Reload()
        {
	        // Each touch on the reload button transfers Shortfall again in the same frame, because
	        // Shortfall is not recomputed.
	        for (int i = 0; i < Input.touchCount; i++)
			{	Touch touch = Input.GetTouch(i);
			
			
			 if (ButtonReload.HitTest (touch.position))
			 {
	        audio.PlayOneShot(reload);
			
			Ammo= Ammo+Shortfall;
		
			
	  
			Magazine = Magazine - Shortfall;
						// ANIMATION RELOAD
					animation.CrossFade(RELOAD.name);
					}
					}
				if (Input.GetKeyUp (KeyCode.R)||Input.GetKeyDown (KeyCode.JoystickButton2))
                {
		
		  
			
	
	        audio.PlayOneShot(reload);
			
			Ammo= Ammo+Shortfall;
		
			
	  
			Magazine = Magazine - Shortfall;
						// ANIMATION RELOAD
					animation.CrossFade(RELOAD.name);
                }
				
           
        }
// GUI AMMO		
		

  void OnGUI () 
	{
    GUI.skin = skin;

    GUI.Label(new Rect(Screen.width-250,Screen.height-70,0,0),string.Empty+Ammo);
    GUI.Label(new Rect(Screen.width-140 ,Screen.height-70 ,100,500), string.Empty+Magazine);
	}
}
