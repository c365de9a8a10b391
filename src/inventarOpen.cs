/*
 * Opens the inventory for about four seconds: the OnGUI button sets openProgress to 1, Update
 * enables inventar on inv and counts openTimer past 4, bumps openProgress to 2, and the next frame
 * disables inventar and resets it to 0.
 */
using UnityEngine;

public class inventarOpen : MonoBehaviour {
public GUISkin Inventory;
public GameObject inv;
public float openProgress;
  private bool onoff;
  public GameObject menu;
public float openTimer;

void Start () {

Screen.SetResolution(1280, 720, false);
}
void Update () {
if (openProgress>1)
{
inv.GetComponent<inventar>().enabled = false;
openProgress=0;
}
if ( openProgress==1)
{
inv.GetComponent<inventar>().enabled = true;

openTimer = openTimer + (Time.deltaTime );
if (openTimer>4)
{
openProgress++;
openTimer=0;
}
}
  if (menu.GetComponent<MenuCSS>().InventoryKey1 == Input.inputString) {
  
   }
  

}


void OnGUI () {

GUI.skin = Inventory;
  if (GUI.Button(new Rect(50,100,70,70), string.Empty, GUI.skin.customStyles[0]))
{
openProgress=1;
}


}
}
