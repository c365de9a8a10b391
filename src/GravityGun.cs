/*
 * Each frame a ray from Gun, up to Distance long, picks a target. A hit rigidbody opens the claw,
 * and the pull input drags it toward the player until it snaps onto GG, while the launch input
 * throws any rigidbody within 1.5 units along Gun's forward. Podobral carries the held state
 * between frames, with drag 100 pinning a held body and drag 0 freeing it. Touch buttons feed
 * fireA and fireB through events hooked in Start.
 */
using UnityEngine;

public class GravityGun : MonoBehaviour 
{
	public Transform Gun;
	public Transform Bone1;
	public Transform Bone2;
	public Transform GG;
	public  CNButton ButtonFire;
	public CNButton ButtonReload;
	public AnimationClip HoldIdle;
	public AnimationClip Idle;
	public AnimationClip Fire;
	public AnimationClip FireAlt;
	public AnimationClip Open;
	public AnimationClip Close;
	public AnimationClip Draw;
	public AudioClip OpenSound;
	public AudioClip CloseSound;
	public AudioClip DropSound;
	public AudioClip PickUpSound;
	public AudioClip HoldLoopSound;
	public AudioClip LaunchSound;
	public float speed;
	public float impulse;
	public float Distance;
	RaycastHit Hit;
	AudioClip played;
	public bool Podobral;
	public bool fireA;
	public bool fireB;
	
	void Start() 
	{
		animation[HoldIdle.name].wrapMode = WrapMode.Loop;
		animation[Idle.name].wrapMode = WrapMode.Loop;
		// Open and Close play on layer 10, limited to Bone1, Bone2 and their children, so the claw
		// moves on top of the idle and fire clips.
		animation[Open.name].AddMixingTransform(Bone1, true);
		animation[Open.name].AddMixingTransform(Bone2, true);
		animation[Open.name].layer = 10;
		animation[Open.name].weight = 1.0F;
		animation[Close.name].AddMixingTransform(Bone1, true);
		animation[Close.name].AddMixingTransform(Bone2, true);
		animation[Close.name].layer = 10;
		animation[Close.name].weight = 1.0F;

		ButtonFire.ControllerMovedEvent += (vector3, controller) => { 
			fireA = true;
		};
		ButtonFire.FingerLiftedEvent += (controller) => { 
			fireA = false;
		};
		ButtonReload.ControllerMovedEvent += (vector3, controller) => { 
			fireB = true;
		};
		ButtonReload.FingerLiftedEvent += (controller) => { 
			fireB = false;
		};
	}
	void Update () 
	{
		Vector3 fwd = Gun.TransformDirection(Vector3.forward);
		
		// When the ray misses, nothing here runs, so animation, drag and the held object keep
		// their last state.
		if (Physics.Raycast (Gun.position , fwd, out Hit , Distance)) 
		{

			if (Input.GetMouseButton (0) || fireB) 
			{   
				// This distance runs from the hit object's origin to this object's origin, not to
				// the ray's hit point.
				if (Vector3.Distance(Hit.transform.position, transform.position) <= 1.5f && Hit.rigidbody != null) {
				Hit.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulse);
				Hit.collider.GetComponent<Rigidbody>().drag = 0;
				}
				animation.CrossFade(Fire.name);
				// Clearing Podobral before the hold check below releases the object in the same
				// frame it is launched.
				Podobral = false;
				
			}
			if (Hit.collider.GetComponent<Rigidbody>())
			{
				animation.CrossFade(Open.name);

				if (Vector3.Distance(Hit.transform.position, transform.position) <= 1 && Podobral == true)
				{
					Hit.transform.position = GG.transform.position;
					Hit.transform.rotation = GG.transform.rotation;
					Podobral = true;
					Hit.collider.GetComponent<Rigidbody>().drag = 100;
				}
				else
				{
					Podobral = false;
					Hit.collider.GetComponent<Rigidbody>().drag = 0;
				}
				
				// Once an object is snapped, drag 100 fails the 49 test, so the touch button stops
				// re-pulling it; the right mouse button has no such check.
				if (Input.GetMouseButton (1) || (fireA && Hit.transform.GetComponent<Rigidbody>().drag <=49)) 
				{
					Podobral = true;
					// With t = Time.deltaTime*1000, any frame of 1 ms or more gives t of at least
					// 1, so Slerp turns fully to face from Gun toward the object.
					Hit.transform.rotation = Quaternion.Slerp(transform.rotation , Quaternion.LookRotation (Hit.transform.position - Gun.transform.position), Time.deltaTime * 1000);
					
					if (Vector3.Distance(Hit.transform.position, transform.position) > 1)
					{
						Hit.transform.position -=  transform.forward * speed;
					}
				}
				
				// The open or close sound plays once each time the ray turns between a rigidbody
				// and anything else.
				Sound();
			}
			else 
			{
				animation.CrossFade(Close.name);
				Sound();
			}
		}	
	}
	void Sound()
	{
		if (Hit.collider.GetComponent<Rigidbody>())
		{
			if (played != OpenSound)
			audio.PlayOneShot(OpenSound);
			played = OpenSound;
		}
		else
		{
			if (played != CloseSound)
			audio.PlayOneShot(CloseSound);
			played = CloseSound;
		}
	}
}
