/*
 * Holds a reserve round count that pistol reads each frame and spends on reloads.
 */
using UnityEngine;

public class magaz : MonoBehaviour {
public float roundsLeft;


}
