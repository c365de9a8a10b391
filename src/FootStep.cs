using UnityEngine;

/// <summary>
/// Plays a random clip for the surface under the player once the step timer passes that surface's
/// interval. Every clip array for a tag that can be hit must hold at least one clip.
/// </summary>
public class FootStep : MonoBehaviour {
	public AudioClip[] concrete;//основной материал для повереностей
	public float timeStepConcrete;//время шагов для повереностей
	public AudioClip[] grass;//основной материал шагов для травы
	public float timeStepGrass;//время шагов для травы
	public AudioClip[] metal;//основной материал шагов для металла
	public float timeStepMetal;//время шагов для металла
	public AudioClip[] wood;//основной материал шагов для дерева
	public float timeStepWood;//время шагов для дерева
	public AudioClip[] water;//основной материал шагов для воды
	public float timeStepWater;// время шагов для воды
	public Vector3 oldPos;// процедура проверки бежит ли игрок
	public bool run;// процедура проверки бежит ли игрок
	public RaycastHit hit;// триггер
	public float timeStep;//промежуток звука ходьбы
	// Use this for initialization
	void Start () {
		oldPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The timer only advances on frames where the position changed, so standing still pauses
		// it without resetting it.
		if(oldPos!= transform.position){
			run =true;
			timeStep+=Time.deltaTime;
			oldPos = transform.position;		
		}
		else{run = false;}
		
		// проверяем поверхность под игроком
		if(Physics.Raycast(transform.position,-Vector3.up, out hit, 2) ){
			// The ray reaches 2 units down. With nothing below, no sound plays and the timer keeps
			// its value.
			if(hit.transform.tag =="concrete" && timeStep > timeStepConcrete){
				// воспроизводим звук
				audio.PlayOneShot(concrete[Random.Range(0,concrete.Length)]);
				// обнуляем время
				timeStep =0;
		}	
	
		
		if(hit.transform.tag =="grass" && timeStep > timeStepGrass){
			audio.PlayOneShot(grass[Random.Range(0,grass.Length)]);
			timeStep =0;
		}	

		if(hit.transform.tag =="metal" && timeStep > timeStepMetal){
			audio.PlayOneShot(metal[Random.Range(0,metal.Length)]);
			timeStep =0;
		}
		
		if(hit.transform.tag =="wood" && timeStep > timeStepWood){
			audio.PlayOneShot(wood[Random.Range(0,wood.Length)]);
			timeStep =0;
		}
		
		if(hit.transform.tag =="water" && timeStep > timeStepWater){
			audio.PlayOneShot(water[Random.Range(0,water.Length)]);
			
			timeStep =0;
		}
		// Untagged ground reuses the concrete clips and interval.
		if(hit.transform.tag =="Untagged" && timeStep > timeStepConcrete){
			// воспроизводим звук
			audio.PlayOneShot(concrete[Random.Range(0,concrete.Length)]);
			// обнуляем время
			timeStep =0;
		}	
	}
	}
}
