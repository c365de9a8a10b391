using UnityEngine;

/// <summary>
/// Has no behaviour. Its Start and Update bodies are empty.
/// </summary>
public class waterPlavanie : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
  
	}
	
	
	// Update is called once per frame
	void Update () 
	{

 
  }
}
