using UnityEngine;

public class crossHair : MonoBehaviour {
	public Texture2D crossHairTexture; // текстура
	private Rect crossHairPosition; // позиция
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(1280,720,false); // расширение игры

		// Centred once in Start using integer division, so (1280-32)/2 gives 624. Later screen
		// size changes do not move it.
		crossHairPosition = new Rect ( 
				( Screen.width - crossHairTexture.width ) / 2, 
				( Screen.height - crossHairTexture.height ) / 2,
				crossHairTexture.width,
				crossHairTexture.height
				); // контейнер позиции
	}
	
	void OnGUI () {
		GUI.DrawTexture ( crossHairPosition, crossHairTexture ); // вывод
	}
	
}
