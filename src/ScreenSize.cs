using UnityEngine;

public class ScreenSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Sets the game to windowed 800x600; other scripts set 1280x720 in their Start, so the
		// last one to run wins.
		Screen.SetResolution(800,600,false); // расширение игры //800 600
		
		}
	
}
