/*
 * Turns the walkBool and attackBool flags into cross-fades: walk, idle when both are false, or a
 * random attackA clip. The attack check runs last, so it wins over walk.
 */
using UnityEngine;

public class ZombieAnimations : MonoBehaviour {
public AnimationClip walk;
public AnimationClip idle;
public AnimationClip[] attackA;
	public bool walkBool;
	public bool attackBool;
	// Use this for initialization
	void Start () {
		animation[walk.name].wrapMode = WrapMode.Loop;
		animation[idle.name].wrapMode = WrapMode.Loop;
		// The last attackA clip plays at ten times speed, so attackA must not be empty.
		animation[attackA[attackA.Length - 1].name].speed = 10.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(walkBool == true){
	animation.CrossFade(walk.name);
}
if(walkBool == false && attackBool == false){
	animation.CrossFade(idle.name);
}
if(attackBool == true){
	animation.CrossFade(attackA[Random.Range(0, attackA.Length)].name);
}	
}
}
