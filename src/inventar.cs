/*
 * Shows ten fixed-position buttons, each drawn with its own custom style from the Inventory skin;
 * clicking one activates its weapon object, deactivates the other nine and records a slot number
 * from 1 to 10 in SelectedSlot. Start forces a 1280 by 720 windowed resolution, and the button
 * rectangles are absolute pixels. The buttons form a cross: a column at x 590 and a row at y 305,
 * with the centre cell left empty.
 */
using UnityEngine;

public class inventar : MonoBehaviour {
/// <summary>
/// Must hold at least ten custom styles, since the buttons index customStyles 0 to 9; a shorter
/// array throws when OnGUI reaches the missing index.
/// </summary>
public GUISkin Inventory;
public GameObject crowbar;
public GameObject pistol;
public GameObject revolver;
public GameObject smg;
public GameObject irifle;
public GameObject shotgun;
public GameObject crosbow;
public GameObject grenade;
public GameObject remoteCharge;
public GameObject phys;
/// <summary>
/// Slot of the last clicked button, crowbar 1 through phys 10, in the order the buttons are drawn
/// below; it keeps its inspector value until a click.
/// </summary>
public int SelectedSlot;
  private bool onoff;


void Start () {

Screen.SetResolution(1280, 720, false);
}
void Update () {

}


void OnGUI () {
GUI.skin = Inventory;
  // Crowbar button, below the empty centre. Each branch sets all ten objects, so the previous
  // choice is switched off whatever it was.
  if (GUI.Button(new Rect(590,390,125,75), string.Empty, GUI.skin.customStyles[0]))
{
crowbar.SetActive(true);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=1;
}
GUI.skin = Inventory;
  // Pistol and revolver sit above the empty centre, at y 220 and 135.
  if (GUI.Button(new Rect(590,220,125,75), string.Empty, GUI.skin.customStyles[1]))
{
crowbar.SetActive(false);
pistol.SetActive(true);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=2;
}
GUI.skin = Inventory;
  if (GUI.Button(new Rect(590,135,125,75), string.Empty, GUI.skin.customStyles[2]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(true);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=3;
}
GUI.skin = Inventory;
  // Right arm of the cross: smg, then shotgun at 860 and irifle at 995, drawn out of left-to-right
  // order.
  if (GUI.Button(new Rect(725,305,125,75), string.Empty, GUI.skin.customStyles[3]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(true);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=4;
}
GUI.skin = Inventory;
  if (GUI.Button(new Rect(995,305,125,75), string.Empty, GUI.skin.customStyles[4]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(true);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=5;
}
GUI.skin = Inventory;
  if (GUI.Button(new Rect(860,305,125,75), string.Empty, GUI.skin.customStyles[5]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(true);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=6;
}
GUI.skin = Inventory;
  if (GUI.Button(new Rect(590,50,125,75), string.Empty, GUI.skin.customStyles[6]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(true);
SelectedSlot=7;
}
GUI.skin = Inventory;
  // Left arm: grenade at 455, remote charge at 320.
  if (GUI.Button(new Rect(455,305,125,75), string.Empty, GUI.skin.customStyles[7]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(true);
remoteCharge.SetActive(false);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=8;
}
GUI.skin = Inventory;
  if (GUI.Button(new Rect(320,305,125,75), string.Empty, GUI.skin.customStyles[8]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(true);
phys.SetActive(false);
crosbow.SetActive(false);
SelectedSlot=9;
}
GUI.skin = Inventory;
  // phys sits lowest in the column, at y 475.
  if (GUI.Button(new Rect(590,475,125,75), string.Empty, GUI.skin.customStyles[9]))
{
crowbar.SetActive(false);
pistol.SetActive(false);
revolver.SetActive(false);
smg.SetActive(false);
irifle.SetActive(false);
shotgun.SetActive(false);
grenade.SetActive(false);
remoteCharge.SetActive(false);
phys.SetActive(true);
crosbow.SetActive(false);
SelectedSlot=10;
}
}
}
