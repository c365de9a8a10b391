/*
 * Writes small map files to the temp folder and runs the map loaders and editor markers over them,
 * checking the objects, transforms, lights and links that come out. A .bsp is built by hand and
 * loaded through the Load button, while the .ent reader is pointed at a text file of entities. Two
 * tests switch the culture to ru-RU to show that numbers with a dot still parse. The last test
 * reads the gizmo calls back in the order they were drawn.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class MapTests : Scene
{
	/// <summary>A .bsp of a header, an entity lump and a model lump of two models.</summary>
	static void WriteBsp (string path, string entities)
	{
		byte[] text = Encoding.ASCII.GetBytes (entities);
		using (BinaryWriter w = new BinaryWriter (File.Create (path))) {
			w.Write (0x50534256);
			// The header is the ident, the version, 64 lump entries of 16 bytes each (offset,
			// length and eight zero bytes), and a revision, which makes 4 + 4 + 1024 + 4 = 1036
			// bytes; lump 0 (entities) begins right after it.
			w.Write (20);
			for (int i = 0; i < 64; i++) {
				w.Write (i == 0 ? 1036 : i == 14 ? 1036 + text.Length : 0);
				// Lump 14 holds the models, and 96 bytes are two zeroed 48-byte models, *0 and *1,
				// placed right after the entity text.
				w.Write (i == 0 ? text.Length : i == 14 ? 96 : 0);
				w.Write (0L);
			}
			w.Write (1);
			w.Write (text);
			w.Write (new byte[96]);
		}
	}

	static VBSPSettings Loader (string mapName)
	{
		// The loader is expected to look for the file temp + "vbsp_" + mapName + ".bsp", which is
		// the path the tests pass to WriteBsp.
		VBSPSettings.dataPath = Path.GetTempPath ();
		VBSPSettings.modName = "vbsp_";
		VBSPSettings.mapName = mapName;
		GameObject go = Obj ("loader");
		go.AddComponent<VBSPSceneLoader> ();
		VBSPSettings settings = go.AddComponent<VBSPSettings> ();
		Engine.Step ();
		return settings;
	}

	[Fact]
	public void LoadButtonBuildsTheMapFromTheBsp ()
	{
		// With ru-RU the comma is the decimal mark, so "100.0" only parses if the loader reads
		// numbers independently of culture.
		CultureInfo.CurrentCulture = new CultureInfo ("ru-RU");
		WriteBsp (Path.GetTempPath () + "vbsp_box.bsp", "{ \"classname\" \"worldspawn\" }\n{ \"model\" \"*1\" \"classname\" \"func_wall\" }\n" +
			"{ \"origin\" \"100.0 200 300\" \"targetname\" \"spot\" \"classname\" \"info_target\" }");
		VBSPSettings settings = Loader ("box");
		Click ("Load");
		GameObject map = GameObject.Find ("box");
		// The worldspawn shows up as model *0, so the map holds *0, the *1 wall and the
		// info_target, but worldspawn is left out of MapEntities.
		Assert.Equal (3, map.transform.childCount);
		Assert.True (new[] { "*0", "*1", "spot" }.All (n => GameObject.Find (n).transform.parent == map.transform));
		VBSPEntity wall = GameObject.Find ("*1").GetComponent<VBSPEntity> ();
		Assert.Equal (1, wall.ModelId);
		Assert.NotNull (wall.GetComponent<BoxCollider> ());
		// Source (100, 200, 300) must land at (−1, 3, −2), which is (−x, z, −y) / 100.
		Assert.Equal (new Vector3 (-1, 3, -2), GameObject.Find ("spot").transform.position);
		Assert.Equal (new[] { "func_wall", "info_target" }, settings.MapEntities.Select (e => e.classname));
		// A second load must add two more entries to MapEntities, making 4, while the wall still
		// holds a single VBSPEntity.
		Click ("Load");
		Assert.Equal (4, settings.MapEntities.Count);
		Assert.Single (wall.GetComponentsInChildren<VBSPEntity> ());
	}

	[Fact]
	public void MissingBspIsLoggedAndMakesNoMap ()
	{
		Loader ("nowhere");
		Click ("Load");
		Assert.StartsWith ("FileNotFoundException", Engine.Logged.Last ());
		Assert.Null (GameObject.Find ("nowhere"));
	}

	[Fact]
	public void EntReaderBuildsLightsDoorsAndLinkedTracksFromItsFile ()
	{
		string path = Path.GetTempPath () + "test.ent";
		CultureInfo.CurrentCulture = new CultureInfo ("ru-RU");
		File.WriteAllText (path, "{\n\"classname\" \"light\"\n\"origin\" \"100.0 200 300\"\n\"_light\" \"255 0 0 200\"\n}\n" +
			"{\n\"classname\" \"light_spot\"\n\"_cone\" \"30\"\n\"_cone2\" \"45\"\n}\n{\n\"classname\" \"func_door\"\n\"lip\" \"10\"\n\"model\" \"*1\"\n\"angle\" \"90\"\n}\n" +
			"{\n\"classname\" \"path_track\"\n\"targetname\" \"t1\"\n\"target\" \"t2\"\n}\n{\n\"classname\" \"path_track\"\n\"targetname\" \"t2\"\n\"target\" \"t1\"\n}\n");
		GameObject model = Obj ("*1");
		entReader reader = Obj ("map").AddComponent<entReader> ();
		reader.Name = path;
		Engine.Step ();
		Light light = GameObject.Find ("light").light;
		Assert.Equal ("lights", light.transform.parent.name);
		// Here the same origin must land at (−3, 9, −6), which is (−x, z, −y) × 0.03; the light
		// has no angle key yet ends at yaw 270.
		Assert.Equal (new Vector3 (-3, 9, -6), light.transform.position);
		Assert.Equal (new Color (1, 0, 0, 200 / 255f), light.color);
		Assert.Equal (270, light.transform.eulerAngles.y, 3);
		Light spot = GameObject.Find ("light_spot").light;
		Assert.Equal (LightType.Spot, spot.type);
		// The spot angle of 37 lies between _cone 30 and _cone2 45, and the door's lip of 10 is
		// expected as 3.
		Assert.Equal (37, spot.spotAngle);
		GameObject door = GameObject.Find ("func_door");
		Assert.Equal (3, door.GetComponent<Door> ().lip, 3);
		Assert.Equal (door.transform, model.transform.parent);
		// Four parameters are the door's four key-value pairs, and the track targets must link t1
		// and t2 to each other in a loop.
		Assert.Equal (4, door.GetComponent<BaseEntity> ().Parametrs.Count);
		track t1 = GameObject.Find ("t1").GetComponent<track> ();
		track t2 = GameObject.Find ("t2").GetComponent<track> ();
		Assert.Equal (t2, t1.nextTrack);
		Assert.Equal (t1, t2.nextTrack);
	}

	[Fact]
	public void EditorMarkersDrawCubesAndLines ()
	{
		Obj ("entity").AddComponent<BaseEntity> ();
		Obj ("vbsp").AddComponent<VBSPEntity> ();
		track a = Obj ("a").AddComponent<track> ();
		a.nextTrack = Obj ("b", 0, 0, 1).AddComponent<track> ();
		trackPatch p = Obj ("p").AddComponent<trackPatch> ();
		p.nextTrack = Obj ("q", 1, 0, 0).AddComponent<trackPatch> ();
		Engine.DrawGizmos ();
		// Gizmos come out in the order the objects were made: entity, vbsp, track a with its
		// yellow line, b, trackPatch p with its green line to q at (1, 0, 0), and q. For cubes,
		// "to" holds the size, 0.2 for an entity and 0.5 for a track.
		Assert.Equal (new[] { "cube", "cube", "cube", "line", "cube", "cube", "line", "cube" }, Engine.Drawn.Select (d => d.kind));
		Assert.Equal (Vector3.one / 5, Engine.Drawn [0].to);
		Assert.Equal (Vector3.one / 2, Engine.Drawn [2].to);
		Assert.Equal (Color.yellow, Engine.Drawn [3].color);
		Assert.Equal (Color.green, Engine.Drawn [6].color);
		Assert.Equal (new Vector3 (1, 0, 0), Engine.Drawn [6].to);
	}
}
