// Stand-in of the engine's fog image effect, a renderer part: a behaviour that can be enabled and
// draws nothing.
using UnityEngine;

public class GlobalFog : MonoBehaviour
{
}
