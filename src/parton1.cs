/*
 * Destroys obj once sec, counted up by one each frame, equals lifetimeFrames, and takes Damage
 * from a Player's Health while it stays in the trigger.
 */
using UnityEngine;

public class parton1 : MonoBehaviour {
 
  public float sec;
  public float lifetimeFrames;
  public GameObject obj;
   public float Damage =1;

 

void Update  (){

sec=sec+1;            

if (sec == lifetimeFrames ){



Object.Destroy(obj);
}

}


  void OnTriggerStay (Collider col){
 
   if (col.CompareTag("Player"))
   {
col.GetComponent<Health>().HP-=Damage;}
    }
    }
