using UnityEngine;

public class GrenadeAmmo : MonoBehaviour {
	public float Elapsed; // вермя нахождения гранаты

// Update is called once per frame
	void Update () {
		
		Elapsed += Time.deltaTime;
		
		// After 3 s the radius grows 0.2 per frame until the grenade is destroyed at 3.5 s. At 60
		// fps that is about 30 steps, or +6.
		if(Elapsed > 3){
			transform.GetComponent<SphereCollider>().radius += 0.2f; // увеличиваем размер взрыва
			
			}
		
		if(Elapsed>3.5){
		Destroy(gameObject); // удаляем гранату
		}
	}
}
