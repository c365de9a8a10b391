/*
 * Runs a timeline of nine slots. FixedUpdate advances time until it reaches timedelete, and each
 * slot crossfades its clip and plays its sound while time lies strictly between timeN and timeaN.
 */
using UnityEngine;
 
public class timeAnimation : MonoBehaviour {
	public float timea1;
	public float time1;
	public AnimationClip anim1;
	public AudioClip audio1;

	public float timea2;
	public float time2;
	public AnimationClip anim2;
	public AudioClip audio2;

	public float timea3;
	public float time3;
	public AnimationClip anim3;
	public AudioClip audio3;

	public float timea4;
	public float time4;
	public AnimationClip anim4;
	public AudioClip audio4;

	public float timea5;
	public float time5;
	public AnimationClip anim5;
	public AudioClip audio5;
	
	public float timea6;
	public float time6;
	public AnimationClip anim6;
	public AudioClip audio6;

	public float timea7;
	public float time7;
	public AnimationClip anim7;
	public AudioClip audio7;
	
	public float timea8;
	public float time8;
	public AnimationClip anim8;
	public AudioClip audio8;

	public float timea9;
	public float time9;
	public AnimationClip anim9;
	public AudioClip audio9;

	public float time;
	public float timedelete;

	void Start () {

	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so time counts physics time; it stops
	/// at the first step at or past timedelete, and windows beyond that never open.
	/// </summary>
	void FixedUpdate () {
		if (time < timedelete){
			Tick();
		}
		//anim1
		if (time > time1 && time < timea1 ){			
			animation.CrossFade(anim1.name);
			// The sound plays again on every step inside the window: a 1 to 2 second window at
			// 0.02 s steps, with time starting at 0, plays about 49 overlapping copies.
			audio.PlayOneShot(audio1);
		}
		//anim2
		if (time > time2 && time < timea2 ){		
			animation.CrossFade(anim2.name);
			audio.PlayOneShot(audio2);
		}
		//anim3
		if (time > time3 && time < timea3 ){		
			animation.CrossFade(anim3.name);
			audio.PlayOneShot(audio3);
		}
		//anim4
		if (time > time4 && time < timea4 ){		
			animation.CrossFade(anim4.name);
			audio.PlayOneShot(audio4);
		}
		//anim5
		if (time > time5 && time < timea5 ){			
			animation.CrossFade(anim5.name);
			audio.PlayOneShot(audio5);
		}
		//anim6
		if (time > time6 && time < timea6 ){			
			animation.CrossFade(anim6.name);
			audio.PlayOneShot(audio6);
		}
		//anim7
		if (time > time7 && time < timea7 ){			
			animation.CrossFade(anim7.name);
			audio.PlayOneShot(audio7);
		}
		//anim8
		if (time > time8 && time < timea8 ){		
			animation.CrossFade(anim8.name);
			audio.PlayOneShot(audio8);
		}
		//anim9
		if (time > time9 && time < timea9 ){			
			// When windows overlap, the slot checked last in a step wins the crossfade.
			animation.CrossFade(anim9.name);
			audio.PlayOneShot(audio9);
		}
	}
	
	void Tick(){
		time = time + Time.deltaTime;
	}
}
