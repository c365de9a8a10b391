/*
 * Holds the static map path parts and world scale shared with the loader and entities, and draws a
 * Load button that starts VBSPSceneLoader on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class VBSPSettings : MonoBehaviour
{
	
  public static string dataPath = "E:" ;
  public static string modName = "/lostcoast/";
  public static string mapName = "d2_LostCoast";

  public static float worldScale = 0.01f;

  /// <summary>
  /// VBSPSceneLoader adds one item per non-worldspawn entity. Earlier items stay across repeated
  /// loads.
  /// </summary>
  public List<VBSPEntity> MapEntities = new List<VBSPEntity>();

  private VBSPSceneLoader   VBSP;

  void Start()
  {
    VBSP            = this.GetComponent<VBSPSceneLoader>();
  }

  void OnGUI()
  { 
    if (GUI.Button(new Rect(Screen.width - 110, 10, 100, 30), "Load"))
    {
      VBSP.Load();
    }
  }

}
