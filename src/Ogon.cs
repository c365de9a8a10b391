/*
 * Fires bullets on T and reloads on R, keeping loaded rounds in ammo and reserve in magazine.
 */
using UnityEngine; 

public class Ogon : MonoBehaviour { 
public Transform bullet; 
public float Shot = -10; 
public int ammo = 10;
public int magazine = 30;

public float reloadt=0.5f;
public Font font;
public AudioClip Fire;
public AudioClip Reload;

void Update (){ 
// Shot starts at -10, so the first shot passes at once; later shots need reloadt seconds between
// them.
if (Input.GetKeyDown (KeyCode.T) && ammo > 0 && Time.time > reloadt + Shot) { 
		Transform bullet1 = Instantiate (bullet, GameObject.Find("z").transform.position, Quaternion.identity) as Transform;
		bullet1.rigidbody.AddForce(transform.forward * 5000 ); 
		ammo = ammo - 1;
		audio.PlayOneShot(Fire);

		Shot = Time.time;
} 

if (Input.GetKeyDown (KeyCode.R) && magazine > 0) {
		audio.PlayOneShot(Reload);

		// Ammo becomes 10 and magazine loses 10, whatever was still loaded.
		ammo = 10;
		magazine = magazine - 10;
		} 
} 

//Выводим количество пуль
	void OnGUI (){ 
		GUI.skin.font = font;
		GUI.Label (new Rect (Screen.width - 130, Screen.height -50, 100, 50), "Патроны "+ ammo); 
		GUI.Label (new Rect (Screen.width - 35, Screen.height -50, 100, 500), "/"+ magazine); 
} 
}
