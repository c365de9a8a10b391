/*
 * Builds scene objects from a plain-text entity file. Start reads the file and hands the text to
 * StartRead. ParseFile cuts the text into brace blocks, and CreateParams pairs the quoted strings
 * in each block into Parametr name/value entries. StartRead copies known keys into typed MyEntity
 * fields, then CreateObject builds a GameObject for each entity. A second pass links path_track
 * objects once every object exists, because a target may be defined later in the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;

public class entReader : MonoBehaviour
{   
	public string Name = @"C:\\test1.ent";
	
	public List<MyEntity> Entityes = new List<MyEntity>();

    private GameObject lightgo;

	
	public string EntitiesText;
	
	/// <summary>
	/// The file is read only while no entity is loaded.
	/// </summary>
	void Start()
	{
	    if(Entityes.Count == 0)
		{
        string _text = File.ReadAllText(Name);
		
		StartRead(_text);
		}
	}
	
	public void StartRead(string text)
	{
         // Container that every light entity object is reparented under.
         lightgo = new GameObject("lights");
        lightgo.transform.parent = gameObject.transform;
		ParseFile(text);
		
		foreach(MyEntity Ent in Entityes)
		{
		  foreach(Parametr p in Ent.Parametrs)
		  {
		     if(p.Name == "classname"){Ent.className = p.Value;}
			 
			 if(p.Name == "origin")
			 {
				string[] _origin =  p.Value.Split(' ');
				// Same axis swap as the BSP loader, but with a fixed scale of 0.03. For example,
				// "100 200 50" gives (-3, 1.5, -6).
				Ent.origin = new Vector3(-float.Parse(_origin[0], CultureInfo.InvariantCulture)*0.03f, float.Parse(_origin[2], CultureInfo.InvariantCulture)*0.03f, -float.Parse(_origin[1], CultureInfo.InvariantCulture)*0.03f);
			 }
			 
			 if(p.Name == "_light")
			 {
			    string[] _light =  p.Value.Split(' ');
				// Four numbers fill RGBA. With three, alpha defaults to 128. Each value is cast to
				// byte.
				if(_light.Length==4){Ent._light = new Color32((byte)int.Parse(_light[0]),(byte)int.Parse(_light[1]),(byte)int.Parse(_light[2]),(byte)int.Parse(_light[3]));}
				else if(_light.Length==3){Ent._light = new Color32((byte)int.Parse(_light[0]),(byte)int.Parse(_light[1]),(byte)int.Parse(_light[2]),128);}
			 }
			 
			 if(p.Name == "targetname"){Ent.targetname = p.Value;}
			 if(p.Name == "target"){Ent.target = p.Value;}
			 
			 if(p.Name == "message"){Ent.message = p.Value;}
			 
			 if(p.Name == "model"){Ent.model = p.Value;}
			 if(p.Name == "map"){Ent.map = p.Value;}
			 if(p.Name == "landmark"){Ent.landmark = p.Value;}
			 
			 if(p.Name == "angle"){Ent.angle = int.Parse(p.Value);}
			 if(p.Name == "pitch"){Ent.pitch = float.Parse(p.Value, CultureInfo.InvariantCulture);}
			 
			 if(p.Name == "renderamt"){Ent.renderamt = int.Parse(p.Value);}
			 if(p.Name == "rendermode"){Ent.rendermode = int.Parse(p.Value);}
			 
			 if(p.Name == "lip"){Ent.lip = int.Parse(p.Value);}
			 
			 if(p.Name == "_cone2"){Ent._cone2 = int.Parse(p.Value);}
			 if(p.Name == "_cone"){Ent._cone = int.Parse(p.Value);}
			 
		  }
			CreateObject(Ent);
		}	
		
		// The linking runs after every object is created, so GameObject.Find can resolve a target
		// that appears later in the file.
		foreach(MyEntity Ent in Entityes)
		{
		  if(Ent.className == "path_track")
		   {
			  if(GameObject.Find(Ent.target)!=null)
			  {
			   Ent.go.GetComponent<track>().nextTrack = GameObject.Find(Ent.target).GetComponent<track>();
			  }
		   }	
		}	
		
	}
	
	
	
	void Update () 
	{
	}
	
	private void ParseFile(string text)
	{
	  // Removing newlines lets "." in the block pattern match across a multi-line entity.
	  text = Regex.Replace(text, @"\n", string.Empty);
	  // The lazy match ends each block at the first closing brace.
	  string pattern = @"{.*?}";
	
	  for (Match m = Regex.Match(text, pattern,RegexOptions.IgnoreCase); m.Success; m = m.NextMatch())
      {
      CreateParams(m.Groups[0].ToString());
      }
	}
	
	private void CreateParams(string ent)
	{
		// Captures the text inside each single- or double-quoted token.
		string pattern = @"\s*(?:[""'](?<1>[^""']*)[""'])";
		
	    Match m = Regex.Match(ent, pattern,RegexOptions.IgnoreCase);
		
		MyEntity _myEnt = new MyEntity();
		
      while(m.Success)
      {
      	Parametr _par = new Parametr();
		// Tokens are taken two at a time: first the name, then the value from the next match.
		_par.Name = (m.Groups[1]).ToString();
		m = m.NextMatch();
		_par.Value = (m.Groups[1]).ToString();
	    _myEnt.Parametrs.Add(_par);
		
		m = m.NextMatch();
      }
      Entityes.Add(_myEnt);
	}
	
	
	
	private void CreateObject(MyEntity ent)
	{
		ent.go = new GameObject();
		if(ent.targetname != null){ent.go.name = ent.targetname;}else{ent.go.name = ent.className;}
	    
		ent.go.transform.parent = gameObject.transform;
		ent.go.transform.position = ent.origin;
		// Yaw is offset by -90 and pitch is negated, so an angle of 90 gives a yaw of 0.
		ent.go.transform.eulerAngles = new Vector3(-ent.pitch, ent.angle-90 ,0);
		ent.go.AddComponent<BaseEntity>();
	    ent.go.GetComponent<BaseEntity>().Parametrs = ent.Parametrs;
		
		if(ent.className == "path_track")
		{
		  ent.go.AddComponent<track>();
		}
		
		if(ent.className == "light")
		{
	      ent.go.AddComponent<Light>();
	      ent.go.light.color = ent._light;
		 ent.go.transform.parent = lightgo.transform;
		}
		
		if(ent.className == "light_spot")
		{
	      ent.go.AddComponent<Light>();
		  ent.go.light.type = LightType.Spot;
	      ent.go.light.color = ent._light;
		  // The spot angle is the average of the two cone keys.
		  ent.go.light.spotAngle = (ent._cone+ent._cone2)/2;
		 ent.go.transform.parent = lightgo.transform;
		}
		
		if(ent.className == "light_environment")
		{
		 ent.go.transform.parent = lightgo.transform;
		}
		
		if(ent.className == "func_door")
		{
		  ent.go.AddComponent<Door>();
		  // The lip is scaled by 0.3 before the Door component gets it.
		  ent.go.GetComponent<Door>().lip = ent.lip*0.3f;
		}
		
		if(ent.model != null)
		{
			// Only short names such as "*12" are treated as scene objects to reparent. Longer
			// values are skipped.
			if(ent.model.Length<4)
			{
				if(GameObject.Find(ent.model)!=null)
				{
				GameObject.Find(ent.model).transform.parent = ent.go.transform;
				}else{Debug.LogWarning("Model: "+ent.model+" not found");}
			}
		}

	}
}
