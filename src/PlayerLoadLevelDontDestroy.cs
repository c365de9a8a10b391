using UnityEngine;
 
public class PlayerLoadLevelDontDestroy : MonoBehaviour 
{
 
/// <summary>
/// Keeps this object alive across scene loads, starting from its first Awake.
/// </summary>
void Awake()
{
//объект не будет уручтожен во время загрузки сцены
DontDestroyOnLoad(this);
}
}
