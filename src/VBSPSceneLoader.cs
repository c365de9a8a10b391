/*
 * Loads a Source-engine BSP map file into the scene. Load reads the header's lump directory, then
 * the entity lump text, then the brush-model table, and then builds one object per entity. The
 * header must come first because ReadEntities and ReadModels seek to its lump offsets. The
 * worldspawn entity creates the root map object and one empty child per model. Brush entities
 * found later look those children up by name, so they depend on worldspawn having been handled
 * before them.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public class VBSPSceneLoader : MonoBehaviour
{
  BinaryReader        binReader;
  dheader_t           headerLump                          = new dheader_t();

  /// <summary>
  /// Filled by ReadModels. Its count decides how many "*n" children WorldSpawn creates.
  /// </summary>
  List<dmodel_t>      VBSPLModels                         = new List<dmodel_t>();
  string              entitiesLump;

  List<GameObject>    VBSPModels                          = new List<GameObject>();
  /// <summary>
  /// Each item is one raw brace-delimited entity block from the entity lump.
  /// </summary>
  List<string>        VBSPEntities                        = new List<string>();

  public GameObject   mapObject;
  VBSPSettings        settings;

  public void Load()
  {
    settings              = this.GetComponent<VBSPSettings>();
    VBSPEntities.Clear();
    VBSPLModels.Clear();

	Debug.Log (VBSPSettings.dataPath+VBSPSettings.modName+VBSPSettings.mapName+".bsp");
	// The path is plain string concatenation, so modName has to carry the slashes on both sides.
	binReader             = new BinaryReader(File.Open(VBSPSettings.dataPath+VBSPSettings.modName+VBSPSettings.mapName+".bsp",FileMode.Open));
    try
    {
    headerLump            = ReadHeader();
    
    ReadEntities();
    ParseEntities(entitiesLump);
    // This must run before the entity loop, because WorldSpawn iterates over VBSPLModels.
    ReadModels();

    for (int i = 0; i < VBSPEntities.Count; i++ )
    {
      LoadEntity(i);
    }
    }
    finally
    {
    // Disposing the stream in finally closes the file even when parsing throws.
    binReader.BaseStream.Dispose();
    }
  }

  public void WorldSpawn(List<string> data)
  {
    // The root is named after the map, and every model and every non-model entity is parented
    // under it.
    mapObject = new GameObject(VBSPSettings.mapName);
    
    for (int i = 0; i < VBSPLModels.Count; i++ )
    {
      GenerateModel(i);
    }

  }

  public void GenerateModel(int index)
  {
    // The name "*" plus the index matches the model values brush entities carry, for example "*3",
    // which lets LoadEntity find the object with Transform.Find.
    GameObject model = new GameObject("*" + index);
    model.transform.parent = mapObject.transform;
    VBSPModels.Add(model);
  }

  public void LoadEntity(int id)
  {
    List<string> Description = new List<string>();
    // Matches every double-quoted token in the block. Once the quotes are trimmed, keys and values
    // alternate.
    string pattern = @"""[^""]*""";
    foreach (Match match in Regex.Matches(VBSPEntities[id], pattern, RegexOptions.IgnoreCase))
    {
      Description.Add(match.Value.Trim('"'));
    }

    int clsn = Description.FindIndex(n => n == "classname");
    // worldspawn builds the root and the model children, then returns without adding a VBSPEntity.
    if(Description[clsn+1] == "worldspawn")
    {
      WorldSpawn(Description);
	  return;
    }
    // This branch runs only when the block's first key is "model". It reuses the existing child
    // with that name instead of creating a new object.
    if (Description[0]=="model")
    {
      GameObject entity = mapObject.transform.Find(Description[Description.FindIndex(n => n == "model") + 1]).gameObject;

      VBSPEntity entityScript = entity.AddComponent<VBSPEntity>();
      // Strips the star from the child name, so "*3" gives ModelId 3.
      entityScript.ModelId = int.Parse(entity.name.Replace("*", string.Empty));
      entityScript.classname = Description[Description.FindIndex(n => n == "classname") + 1];
      entityScript.Description = Description;
      entityScript.Spawn();
      settings.MapEntities.Add(entityScript);
    }

    else
    {
      // Other entities get a fresh object, named by targetname if present and by classname
      // otherwise.
      GameObject entity = new GameObject();
      if (Description.Contains("targetname"))
      {
        entity.name = Description[Description.FindIndex(n => n == "targetname") + 1];
      } else{entity.name = Description[clsn+1];}

      entity.transform.parent = mapObject.transform;

      

      VBSPEntity entityScript = entity.AddComponent<VBSPEntity>();
      entityScript.classname = Description[Description.FindIndex(n => n == "classname") + 1];
      entityScript.Description = Description;
      entityScript.Spawn();
      settings.MapEntities.Add(entityScript);

   }
  }

  public dheader_t ReadHeader()
  {
    // The header starts at byte 0, whatever the stream position was before.
    binReader.BaseStream.Seek(0, SeekOrigin.Begin);

    dheader_t tHeader = new dheader_t();
    tHeader.ident               = binReader.ReadInt32();
    tHeader.version             = binReader.ReadInt32();

    // 64 lump entries of 16 bytes each: offset, length, version and a four-byte code. With ident,
    // version and mapRevision the header is 1036 bytes.
    tHeader.lumps               = new lump_t[64];
    for (int i = 0; i < 64; i++)
    {
      tHeader.lumps[i]          = new lump_t();
      tHeader.lumps[i].fileofs  = binReader.ReadInt32();
      tHeader.lumps[i].filelen  = binReader.ReadInt32();
      tHeader.lumps[i].version  = binReader.ReadInt32();
      tHeader.lumps[i].fourCC   = binReader.ReadBytes(4);
    }
    tHeader.mapRevision = binReader.ReadInt32();
    Debug.Log("VBSP version: " + tHeader.version+", mapRevision: "+tHeader.mapRevision);
    return tHeader;
  }

  void ReadEntities()
  {
    binReader.BaseStream.Seek(headerLump.lumps[0].fileofs, SeekOrigin.Begin); //LUMP_ENTITIES
    // Lump 0 is read as filelen characters, decoded with the reader's encoding.
    entitiesLump = new string(binReader.ReadChars(headerLump.lumps[0].filelen));
  }

  public void ParseEntities(string input)
  {
    // Each match runs from an opening brace up to the first closing brace after it.
    string pattern = @"{[^}]*}";
    foreach (Match match in Regex.Matches(input, pattern, RegexOptions.IgnoreCase))
    {
      VBSPEntities.Add(match.Value);
    }
  }

  void ReadModels()
  {
    binReader.BaseStream.Seek(headerLump.lumps[14].fileofs,SeekOrigin.Begin);
    // Each model record is 48 bytes: nine floats and three ints. For example, a filelen of 480
    // gives 10 models.
    int modelCount                      = headerLump.lumps[14].filelen / 48;
    for (int i = 0; i < modelCount; i++)
    {
      dmodel_t model = new dmodel_t();
      // Only mins goes through FlipVector. maxs and origin keep the file's axis order.
      model.mins                        = FlipVector ( new Vector3 (binReader.ReadSingle() , binReader.ReadSingle() , binReader.ReadSingle()) );
      model.maxs                        = new Vector3(binReader.ReadSingle(), binReader.ReadSingle(), binReader.ReadSingle());
      model.origin                      = new Vector3(binReader.ReadSingle(), binReader.ReadSingle(), binReader.ReadSingle());
      model.headnode                    = binReader.ReadInt32();
      model.firstface                   = binReader.ReadInt32();
      model.numfaces                    = binReader.ReadInt32();
      VBSPLModels.Add(model);
    }
  }
  
  
  public Vector3 FlipVector ( Vector3 inp )
  {
    // Swaps Y and Z and negates the horizontal pair, so (1, 2, 3) becomes (-1, 3, -2). This
    // matches the origin mapping in VBSPEntity.Spawn.
    return new Vector3 ( -inp.x, inp.z, -inp.y );
  }
  
  
  #region vbsp structures
  /// <summary>
  /// These structs mirror the on-disk BSP records. This loader fills only dheader_t, lump_t and
  /// dmodel_t.
  /// </summary>
  public struct dbrush_t
  {
    public int firstside;
    public int numsides;
    public int contents;
  };

  public struct dface_t
  {
    public short planenum;
    public byte side;
    public byte onNode;
    public int firstedge;
    public short numedges;
    public short texinfo;
    public short dispinfo;
    public short surfaceFogVolumeID;
    public byte[] styles;
    public int lightofs;
    public float area;
    public int[][] LightmapTextureMinsInLuxels;
    public int[][] LightmapTextureSizeInLuxels;
    public int origFace;
    public short numPrims;
    public short firstPrimID;
    public int smoothingGroups;
  };

  public struct dheader_t
  {
    public int ident;
    public int version;
    public lump_t[] lumps;
    public int mapRevision;
  };

  public struct dmodel_t
  {
    public Vector3 mins;
    public Vector3 maxs;
    public Vector3 origin;
    public int headnode;
    public int firstface;
    public int numfaces;
  };

  public struct dnode_t
  {
    public int planenum;
    public int[] children;
    public short[] mins;
    public short[] maxs;
    public short firstface;
    public short numfaces;
    public short area;
    public short paddding;
  };

  public struct dplane_t
  {
    public Vector3 normal;
    public float dist;
    public int type;
  };

  public struct dtexdata_t
  {
    public Vector3 reflectivity;
    public int nameStringTableID;
    public int width;
    public int height;
    public int view_width;
    public int view_height;
  };

  public struct lump_t
  {
    public int fileofs;
    public int filelen;
    public int version;
    public byte[] fourCC;
  };

  public struct texinfo_t
  {
    public float[][] textureVecs;
    public float[][] lightmapVecs;
    public int flags;
    public int texdata;
  };
  #endregion   
}
