/*
 * Loops a run clip while the object's position changed since the previous frame, and cross-fades
 * to a looping idle clip once it stops.
 */
using UnityEngine;

public class CombineAnim : MonoBehaviour {
	private Vector3 oldPos;
	public AnimationClip RunUp;
	public AnimationClip Idle;
	public AnimationClip Shoot;
	public bool shoot;
	// Use this for initialization
	void Start () {
	animation[RunUp.name].wrapMode = WrapMode.Loop;
		animation[Idle.name].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
		if(oldPos != transform.position){
		oldPos = transform.position;
		animation.CrossFade(RunUp.name);
		}
		else{
			animation.CrossFade(Idle.name);
		}
			
	}
}
