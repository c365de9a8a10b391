/*
 * Holds one public bool for each leg direction and for each weapon clip named in playerAnim,
 * serialized with the object; the weapon flags are hidden from the Inspector.
 */
using UnityEngine;

public class playerAnimSereal : MonoBehaviour {

	/// <summary>
	/// The eight direction flags stay visible in the Inspector.
	/// </summary>
	public bool runUp;
	
	public bool runDown;
	
	public bool runLeft;
	
	public bool runRight;
	
	public bool runUpLeft;
	
	public bool runUpRight;
	
	public bool runDownLeft;
	
	public bool runDownRight;

	public HideInInspector HiddenSlot;

	//на центр
	[HideInInspector]
	public bool idleCrowbarCentre;
	
	/// <summary>
	/// HideInInspector only hides a field from the default Inspector. The field stays public and
	/// serialized, so other code and saved data can still set it.
	/// </summary>
	[HideInInspector]
	public bool attCrowbarCentre;
	
	[HideInInspector]
	public bool runCrowbarCentre;
	
	[HideInInspector]
	public bool idlePistolCentre;
	
	[HideInInspector]
	public bool attPistolCentre;
	
	[HideInInspector]
	public bool runPistolCentre;
	
	[HideInInspector]
	public bool idle357Centre;
	
	[HideInInspector]
	public bool att357Centre;
	
	[HideInInspector]
	public bool run357Centre;
	
	[HideInInspector]
	public bool idleSmgCentre;
	
	[HideInInspector]
	public bool attSmgCentre;
	
	[HideInInspector]
	public bool runSmgCentre;
	
	[HideInInspector]
	public bool idleIrifleCentre;
	
	[HideInInspector]
	public bool attIrifleCentre;
	
	[HideInInspector]
	public bool runIrifleCentre;
	
	[HideInInspector]
	public bool idleShotCentre;
	
	[HideInInspector]
	public bool attShotCentre;
	
	[HideInInspector]
	public bool runShotCentre;
	
	[HideInInspector]
	public bool idleRpgCentre;
	
	[HideInInspector]
	public bool attRpgCentre;
	
	[HideInInspector]
	public bool runRpgCentre;
	
	[HideInInspector]
	public bool idleGrenadeCentre;
	
	[HideInInspector]
	public bool attGrenadeCentre;
	
	[HideInInspector]
	public bool runGrenadeCentre;
	
	[HideInInspector]
	public bool idlePhysCentre;
	
	[HideInInspector]
	public bool attPhysCentre;
	
	[HideInInspector]
	public bool runPhysCentre;
	
	[HideInInspector]
	public bool idleSlamCentre;
	
	[HideInInspector]
	public bool attSlamCentre;
	
	[HideInInspector]
	public bool runSlamCentre;
	
	[HideInInspector]
	public bool idleCrosCentre;
	
	[HideInInspector]
	public bool attCrosCentre;
	
	[HideInInspector]
	public bool runCrosCentre;
	
	/// <summary>
	/// Unity calls this when a NetworkView observing this component serializes; this body reads and
	/// writes nothing, so no flag travels through the stream here.
	/// </summary>
	void OnSerializeNetworkView( BitStream stream, NetworkMessageInfo info )
	{
	}
}
