/*
 * Steers a NavMeshAgent toward the object tagged Player whenever it is within distWalk, and plays
 * footsteps while moving.
 */
using UnityEngine;

public class CombineAI : MonoBehaviour {
	public NavMeshAgent agent;
	private Vector3 oldPos;
	public AudioClip[] sound;
	public float timeStepSound;
	public bool phys;
	public RaycastHit hit;
	public float timeStep;
	public float distWalk;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(Vector3.Distance(GameObject.FindGameObjectWithTag ("Player").transform.position,transform.position) <= distWalk){
	agent.destination = GameObject.FindGameObjectWithTag ("Player").transform.position;
		}
		if(oldPos != transform.position){
			phys = true;
			timeStep += Time.deltaTime;
			oldPos = transform.position;
		}
		else{
			phys = false;
		}
		// A footstep needs ground within 2 units below, movement this frame and more than
		// timeStepSound seconds of walking; sound must not be empty.
		if(Physics.Raycast(transform.position, -Vector3.up, out hit, 2) && phys && timeStep > timeStepSound){
			audio.PlayOneShot(sound[Random.Range(0, sound.Length)]);
			timeStep = 0;
		}
	}
	
}
