/*
 * A two-state carrier: at State 0 it records obj's position and idles, and at State 1 it snaps obj
 * to Gun every frame. Pressing E raises State from 0 to 1 when a ray from this object hits
 * anything within 10 units, and lowers it otherwise. Pressing T while carrying throws a fresh copy
 * of obj along Gun's forward at impulse.
 */
using UnityEngine;

public class ObjectPhys : MonoBehaviour {
	public Vector3 SavedPosition;
	public GameObject obj;
	public GameObject Holder;
	public float State = 0;
	public bool onoff;
	public float RotationX;
	public float RotationY;
	public float RotationZ;
	public Vector3 ObjectPosition;
	public Vector3 HolderPosition;
	public Transform Gun;
	public float impulse;
	public AnimationClip idle;
	public AnimationClip fire;
	public AnimationClip open;
	public AnimationClip close;

	void Start () {
	
	}
	void Update () {
		Vector3 fwd = Holder.transform.TransformDirection(Vector3.forward);
		// These are the raw x, y and z components of Holder's quaternion, not angles in degrees.
		RotationX = Holder.transform.rotation.x;
		RotationY = Holder.transform.rotation.y;
		RotationZ = Holder.transform.rotation.z;
		ObjectPosition = obj.transform.position;
		HolderPosition = Holder.transform.position;

		// Pressing E with no hit at State 0 leaves -1, and this check resets it on the next frame.
		if (State < 0){
			State = 0;
		}
		if (State == 0){
			SavedPosition = obj.transform.position;
			State = 0;
			animation.CrossFade(idle.name);
		}
		if (State == 1){
			obj.transform.position = Gun.transform.position ;
			obj.transform.rotation = Gun.transform.rotation;
			animation.CrossFade(open.name);
		}
		// The object is copied from obj before the Destroy takes effect at the end of the frame;
		// obj is the thrown copy from then on.
		if (State == 1 && Input.GetKeyDown(KeyCode.T)){
			Destroy(obj);
			GameObject bullet;
			bullet = (GameObject)Instantiate(obj,Gun.position,Gun.rotation);
			bullet.rigidbody.velocity = Gun.transform.TransformDirection(Vector3.forward * impulse );
			obj = bullet;
			State = 0;
			animation.CrossFade(fire.name);
		}
		if (Input.GetKeyDown(KeyCode.E)) {
			if (Physics.Raycast(transform.position,fwd,10)){
				if (State == 0){
					State += 1;
				}
				Debug.Log("There is something in front of the object!");
			}else {
				State -= 1;
			} 
		}
	}
	/// <summary>
	/// Toggles State on E, but only when the positions cached by Update are at least 1 unit apart.
	/// </summary>
	void plus(){
		if (Vector3.Distance(ObjectPosition,HolderPosition) >= 1 && Input.GetKeyDown (KeyCode.E)){
			if (State == 0){
				State +=1;
			}
			else{
				State -= 1;
			}
		}
	}
}
