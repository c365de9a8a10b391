using UnityEngine;

public class fonarik : MonoBehaviour {
	public GameObject cmr; // коорды
	public GameObject svet; // фонарик
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
Vector3 forward = transform.TransformDirection(Vector3.forward); // направление вперёд от объекта
		// The ray is 10 units along this object's forward and only logs a hit. cmr and svet are
		// not read.
		if (Physics.Raycast(transform.position, forward,10)) // отлавливаем
			print("There is something in front of the object!"); // если параметры верны
	}
}
