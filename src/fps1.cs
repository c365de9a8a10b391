using UnityEngine;

public class fps1 : MonoBehaviour {
public GUISkin skin; // внешний вид
	
	void OnGUI(){
		GUI.skin = skin; // использование внешнего вида
		
		// Rate from the last frame only, not averaged; deltaTime 0.02 shows 50.
		float fps = 1.0f/Time.deltaTime; // создаём переменную
 
		GUILayout.Label("FPS = "+fps); // отображаем
	 }
}
