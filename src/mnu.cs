/*
 * Draws a column of five labelled buttons, 35 pixels apart, with the menu skin. SelectedItem
 * records which one was clicked last.
 */
using UnityEngine;
public class mnu : MonoBehaviour 
{
	
  public int SelectedItem;
  public GUISkin MenuSkin;
	  void Start () 
	  {
		  // The first item starts selected.
		  SelectedItem = 1;
	  }
	
	  void Update () 
	  {
	  }
	  
	  void OnGUI () 
	  {
	    GUI.skin = MenuSkin;
	    if(GUI.Button (new Rect (80,350,128,35), "Новая игра", GUI.skin.customStyles[0])) 
		{
			SelectedItem = 1;
			// Highlighting works by copying style 3 into the clicked button's slot and style 4
			// into the other two. These are changes to the skin's own customStyles array, so they
			// last across frames.
			GUI.skin.customStyles[0] = GUI.skin.customStyles[3];
			GUI.skin.customStyles[1] = GUI.skin.customStyles[4];
			GUI.skin.customStyles[2] = GUI.skin.customStyles[4];
		}
		
		GUI.skin = MenuSkin;
		if(GUI.Button (new Rect (80,385,128,35), "Загрузить", GUI.skin.customStyles[1])) 
		{
			SelectedItem = 2;
			GUI.skin.customStyles[0] = GUI.skin.customStyles[4];
			GUI.skin.customStyles[1] = GUI.skin.customStyles[3];
			GUI.skin.customStyles[2] = GUI.skin.customStyles[4];
		}
		
		GUI.skin = MenuSkin;
        if(GUI.Button (new Rect (80,420,128,35), "Настройки", GUI.skin.customStyles[2])) 
		{
			SelectedItem = 3;
			GUI.skin.customStyles[0] = GUI.skin.customStyles[4];
			GUI.skin.customStyles[1] = GUI.skin.customStyles[4];
			GUI.skin.customStyles[2] = GUI.skin.customStyles[3];
		}
		
		GUI.skin = MenuSkin;
        // The last two buttons reuse slot 0, so they follow the first button's current look.
        if(GUI.Button (new Rect (80,455,128,35), "Выход", GUI.skin.customStyles[0])) 
		{
			SelectedItem = 4;
		}
		
		GUI.skin = MenuSkin;
        if(GUI.Button (new Rect (80,490,128,35), "пизда егоровна", GUI.skin.customStyles[0])) 
		{
			SelectedItem = 5;
		}
	   
	  }

		
}
