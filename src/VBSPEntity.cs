/*
 * Places one map entity in the scene from the key/value strings the map loader gives it. Spawn
 * reads the origin and, for func_wall, adds colliders.
 */
using UnityEngine;  
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

public class VBSPEntity : MonoBehaviour
{
  public int ModelId;
  public string classname;
  public List<string> Description;
  
  public void OnDrawGizmos()
  {
    Gizmos.DrawCube(transform.position,Vector3.one/5);
  }
  
  public void Spawn()
  {
    // The object stays at Vector3.zero unless an origin key is present.
    Vector3 loc = Vector3.zero;
    if (Description.Contains("origin"))
    {
      // Description holds keys and values in turn, so the value is the token right after the key.
      string[] origins = Description[Description.FindIndex(n => n == "origin") + 1].Split(' ');
      // Source axes (x, y, z) become Unity axes (-x, z, -y), each scaled by worldScale. For
      // example, "100 200 50" at 0.01 gives (-1, 0.5, -2).
      loc = new Vector3(-float.Parse(origins[0], CultureInfo.InvariantCulture) * VBSPSettings.worldScale,float.Parse(origins[2], CultureInfo.InvariantCulture) * VBSPSettings.worldScale,-float.Parse(origins[1], CultureInfo.InvariantCulture) * VBSPSettings.worldScale);
      transform.position = loc;
    } 
    if (this.classname == "func_wall")
    {
       // With no children there is no mesh, so a BoxCollider goes on the entity itself.
       if(this.transform.childCount==0){
         this.gameObject.AddComponent<BoxCollider>();
       }else{
        // Otherwise each MeshRenderer in the hierarchy gets its own MeshCollider.
        foreach (MeshRenderer m in this.gameObject.GetComponentsInChildren<MeshRenderer>()){
          m.gameObject.AddComponent<MeshCollider>();
        }
       }
    }
  }
  
public class Parametr
  {
    public string Name;
    public string Value;
  }
}
