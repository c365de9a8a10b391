/*
 * For the networked player this instance owns, reads the slot selected in the inventar component
 * on inv each frame. It activates just that slot's weapon object and plays its upper-body clip,
 * then picks a leg run clip from WASD or MovementJoystick. When moving, the weapon's run clip is
 * cross-faded again; when still, its idle clip is cross-faded with PlayMode.StopAll. Start must
 * first put every weapon run clip on layer 10, masked to Spine, so it blends over the leg clips.
 * Instances owned elsewhere only react in OnSerializeNetworkView.
 */
using UnityEngine;
 
public class playerAnim : MonoBehaviour
{
	// Объект управления
	public CNAbstractController MovementJoystick;
	//Объект кости позвоночника
	public Transform Spine; 
	public Vector3 rotate;
	public GameObject player;
	/// <summary>
	/// Holds the inventar component whose SelectedSlot drives every weapon and clip choice; Update
	/// fetches it again with GetComponent for each test.
	/// </summary>
	public GameObject inv;
	/// <summary>
	/// True while movement input is held. It keeps last frame's value when input passes the outer
	/// test in Update but none of the direction thresholds.
	/// </summary>
	public bool run;
	/// <summary>
	/// Leg direction: 0 none, 1 forward, 2 back, 3 left, 4 right; it is set only in Update.
	/// </summary>
	public int runN;
	/// <summary>
	/// Leg clips left on the default layer 0 and given weight 1 in Start.
	/// </summary>
	public AnimationClip runUp;

	public AnimationClip runDown;

	public AnimationClip runLeft;

	public AnimationClip runRight;

	public AnimationClip runUpLeft;

	public AnimationClip runUpRight;

	public AnimationClip runDownLeft;

	public AnimationClip runDownRight;

	/// <summary>
	/// Weapon objects toggled by Update; each recognised slot activates one of them and deactivates
	/// the rest.
	/// </summary>
	public GameObject crowbar;
	public GameObject pistol;
	public GameObject r357;
	public GameObject smg;
	public GameObject irifle;
	public GameObject shot;
	public GameObject rpg;
	public GameObject gren;
	public GameObject cros;
	public GameObject slam;
	public GameObject phys;

	public HideInInspector HiddenSlot;

	//на центр
	[HideInInspector]
	public AnimationClip idleCrowbarCentre;

	/// <summary>
	/// Hidden from the default Inspector but still public and serialized. Start and Update read the
	/// name of each clip they use, so those clips must already be assigned.
	/// </summary>
	[HideInInspector]
	public AnimationClip attCrowbarCentre;

	[HideInInspector]
	public AnimationClip runCrowbarCentre;

	[HideInInspector]
	public AnimationClip idlePistolCentre;

	[HideInInspector]
	public AnimationClip attPistolCentre;

	[HideInInspector]
	public AnimationClip runPistolCentre;

	[HideInInspector]
	public AnimationClip idle357Centre;

	[HideInInspector]
	public AnimationClip att357Centre;

	[HideInInspector]
	public AnimationClip run357Centre;

	[HideInInspector]
	public AnimationClip idleSmgCentre;

	[HideInInspector]
	public AnimationClip attSmgCentre;

	[HideInInspector]
	public AnimationClip runSmgCentre;

	[HideInInspector]
	public AnimationClip idleIrifleCentre;

	[HideInInspector]
	public AnimationClip attIrifleCentre;

	[HideInInspector]
	public AnimationClip runIrifleCentre;

	[HideInInspector]
	public AnimationClip idleShotCentre;

	[HideInInspector]
	public AnimationClip attShotCentre;

	[HideInInspector]
	public AnimationClip runShotCentre;

	[HideInInspector]
	public AnimationClip idleRpgCentre;

	[HideInInspector]
	public AnimationClip attRpgCentre;

	[HideInInspector]
	public AnimationClip runRpgCentre;

	[HideInInspector]
	public AnimationClip idleGrenadeCentre;

	[HideInInspector]
	public AnimationClip attGrenadeCentre;

	[HideInInspector]
	public AnimationClip runGrenadeCentre;

	[HideInInspector]
	public AnimationClip idlePhysCentre;

	[HideInInspector]
	public AnimationClip attPhysCentre;

	[HideInInspector]
	public AnimationClip runPhysCentre;

	[HideInInspector]
	public AnimationClip idleSlamCentre;

	[HideInInspector]
	public AnimationClip attSlamCentre;

	[HideInInspector]
	public AnimationClip runSlamCentre;

	[HideInInspector]
	public AnimationClip idleCrosCentre;

	[HideInInspector]
	public AnimationClip attCrosCentre;

	[HideInInspector]
	public AnimationClip runCrosCentre;
	
	void Start ()
	{
		// Loop as the component's wrap mode keeps clips repeating rather than stopping after one
		// pass.
		animation.wrapMode = WrapMode.Loop;

		// Weight 1 lets each leg clip drive the body fully on layer 0 wherever no higher layer
		// overrides it.
		animation[runUp.name].weight = 1;
		animation[runDown.name].weight = 1;
		animation[runLeft.name].weight = 1;
		animation[runRight.name].weight = 1;
		animation[runUpLeft.name].weight = 1;
		animation[runUpRight.name].weight = 1;
		animation[runDownLeft.name].weight = 1;
		animation[runDownRight.name].weight = 1;

	
		// AddMixingTransform limits the clip to Spine and the bones below it, and layer 10 puts it
		// above the leg clips on layer 0. The upper body holds the weapon pose while the legs keep
		// running; without the mask the clip would drive the whole body.
		animation[runCrowbarCentre.name].AddMixingTransform(Spine);
		animation[runCrowbarCentre.name].layer = 10;
		animation[runCrowbarCentre.name].weight = 1;

		
		animation[runCrosCentre.name].AddMixingTransform(Spine);
		animation[runCrosCentre.name].layer = 10;
		animation[runCrosCentre.name].weight = 1;

		// Every weapon run clip gets the same three steps. A clip added without them stays on
		// layer 0, and cross-fading it would fade out the leg clip, since CrossFade's default mode
		// stops clips on its own layer.
		animation[runPistolCentre.name].AddMixingTransform(Spine);
		animation[runPistolCentre.name].layer = 10;
		animation[runPistolCentre.name].weight = 1;

		animation[runSmgCentre.name].AddMixingTransform(Spine);
		animation[runSmgCentre.name].layer = 10;
		animation[runSmgCentre.name].weight = 1;

		animation[runIrifleCentre.name].AddMixingTransform(Spine);
		animation[runIrifleCentre.name].layer = 10;
		animation[runIrifleCentre.name].weight = 1;

		animation[runShotCentre.name].AddMixingTransform(Spine);
		animation[runShotCentre.name].layer = 10;
		animation[runShotCentre.name].weight = 1;

		animation[runGrenadeCentre.name].AddMixingTransform(Spine);
		animation[runGrenadeCentre.name].layer = 10;
		animation[runGrenadeCentre.name].weight = 1;

		animation[runRpgCentre.name].AddMixingTransform(Spine);
		animation[runRpgCentre.name].layer = 10;
		animation[runRpgCentre.name].weight = 1;

		animation[runSlamCentre.name].AddMixingTransform(Spine);
		animation[runSlamCentre.name].layer = 10;
		animation[runSlamCentre.name].weight = 1;

		animation[run357Centre.name].AddMixingTransform(Spine);
		animation[run357Centre.name].layer = 10;
		animation[run357Centre.name].weight = 1;

		animation[runPhysCentre.name].AddMixingTransform(Spine);
		animation[runPhysCentre.name].layer = 10;
		animation[runPhysCentre.name].weight = 1;
	}

	void Update ()
	{
		// Only the owning instance reads input and switches weapons; on other instances Update
		// does nothing.
		if(networkView.isMine)
		{

			//Выбо оружия
			if(inv.GetComponent<inventar>().SelectedSlot == 1)
			{
				// This is issued every frame while the slot stays selected; cross-fading a clip
				// that is already playing keeps it going.
				animation.CrossFade(runCrowbarCentre.name);
				// All eleven weapon objects are set every frame, so exactly one stays active for
				// this slot.
				crowbar.SetActive(true);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 2)
			{
				animation.CrossFade(runPistolCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(true);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 3)
			{
				animation.CrossFade(run357Centre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(true);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 4)
			{
				animation.CrossFade(runSmgCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(true);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 5)
			{
				animation.CrossFade(runIrifleCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(true);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 6)
			{
				animation.CrossFade(runShotCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(true);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			// Slot 9 selects rpg and slot 8 the grenade. Every test compares the same value for
			// equality, so at most one block runs and their order does not matter. A slot with no
			// block, such as 0 or 7, leaves the weapons and clips from earlier frames as they are.
			if(inv.GetComponent<inventar>().SelectedSlot == 9)
			{
				animation.CrossFade(runRpgCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(true);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 8)
			{
				animation.CrossFade(runGrenadeCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(true);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 10)
			{
				animation.CrossFade(runPhysCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(true);
				slam.SetActive(false);
			}
			if(inv.GetComponent<inventar>().SelectedSlot == 11)
			{
				animation.CrossFade(runSlamCentre.name);
				crowbar.SetActive(false);
				pistol.SetActive(false);
				r357.SetActive(false);
				smg.SetActive(false);
				irifle.SetActive(false);
				shot.SetActive(false);
				rpg.SetActive(false);
				gren.SetActive(false);
				cros.SetActive(false);
				phys.SetActive(false);
				slam.SetActive(true);
			}
			#region Джойстик
			// The outer test accepts any non-zero axis, but the inner tests need more than 0.1
			// vertically or 0.5 horizontally. A Horizontal value of 0.3 therefore passes here yet
			// sets nothing, so runN and run keep the previous frame's values.
			if(Input.GetKey (KeyCode.W)  || Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.S)  || Input.GetKey (KeyCode.D) ||  MovementJoystick.GetAxis("Vertical") > 0 ||  MovementJoystick.GetAxis("Vertical") < 0 ||  MovementJoystick.GetAxis("Horizontal") > 0 ||  MovementJoystick.GetAxis("Horizontal") < 0)
			{
				//Вперёд
				if(Input.GetKey (KeyCode.W) || MovementJoystick.GetAxis("Vertical") > 0.1f)
				{
					// Later tests override earlier ones: W with D ends at runN 4, and W with S at
					// runN 2.
					runN = 1;
					run = true;
				}
				//Назад
				if(Input.GetKey (KeyCode.S) || MovementJoystick.GetAxis("Vertical") < -0.1f)
				{
					runN = 2;
					run = true;
				}
				//Лево
				if(Input.GetKey (KeyCode.A) ||MovementJoystick.GetAxis("Horizontal") < -0.5f)
				{
					runN = 3;
					run = true;
				}
				//Право
				if(Input.GetKey (KeyCode.D) || MovementJoystick.GetAxis("Horizontal") > 0.5f)
				{
					runN = 4;
					run = true;
				}
			}
			else
			{
				// The player counts as standing only with no key held and both axes exactly zero.
				runN = 0;
				run = false;
			}

			//Смена анимации
			if(runN == 1)
			{
				// With runN 0 no leg clip is cross-faded this frame, and the idle branch below
				// takes over.
				animation.CrossFade(runUp.name);
			}
			if(runN == 2)
			{
				animation.CrossFade(runDown.name);
			}
			if(runN == 3)
			{
				animation.CrossFade(runLeft.name);
			}
			if(runN == 4)
			{
				animation.CrossFade(runRight.name);
			}
			#endregion
			if(run)
			{
				// Repeats the run clip that the selection block already cross-faded this frame,
				// with the same slot mapping.
				if(inv.GetComponent<inventar>().SelectedSlot == 1)
				{
					animation.CrossFade(runCrowbarCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 2)
				{
					animation.CrossFade(runPistolCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 3)
				{
					animation.CrossFade(run357Centre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 4)
				{
					animation.CrossFade(runSmgCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 5)
				{
					animation.CrossFade(runIrifleCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 6)
				{
					animation.CrossFade(runShotCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 9)
				{
					animation.CrossFade(runRpgCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 8)
				{
					animation.CrossFade(runGrenadeCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 10)
				{
					animation.CrossFade(runPhysCentre.name);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 11)
				{
					animation.CrossFade(runSlamCentre.name);
				}
			}
			if(!run)
			{
				if(inv.GetComponent<inventar>().SelectedSlot == 1)
				{
					// PlayMode.StopAll fades out, over 0.3 seconds, every other clip this
					// component started. That includes the leg clip and the layer-10 run clip
					// cross-faded above in the same frame, so standing still leaves only the
					// weapon idle pose.
					animation.CrossFade(idleCrowbarCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 2)
				{
					animation.CrossFade(idlePistolCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 3)
				{
					animation.CrossFade(idle357Centre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 4)
				{
					animation.CrossFade(idleSmgCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 5)
				{
					animation.CrossFade(idleIrifleCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 6)
				{
					animation.CrossFade(idleShotCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 9)
				{
					animation.CrossFade(idleRpgCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 8)
				{
					animation.CrossFade(idleGrenadeCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 10)
				{
					animation.CrossFade(idlePhysCentre.name, 0.3f, PlayMode.StopAll);
				}
				
				if(inv.GetComponent<inventar>().SelectedSlot == 11)
				{
					animation.CrossFade(idleSlamCentre.name, 0.3f, PlayMode.StopAll);
				}
			}
		}
	}
	/// <summary>
	/// Unity calls this when the NetworkView observing this component serializes. The stream is
	/// ignored and runUp is cross-faded on that instance.
	/// </summary>
	void OnSerializeNetworkView( BitStream stream, NetworkMessageInfo info )
	{
		animation.CrossFade(runUp.name);
	}
}
