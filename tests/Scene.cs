using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh stand-in scene for each test, and the host's few moves.</summary>
public class Scene
{
	public Scene () { Engine.Reset (); System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; }

	public static GameObject Obj (string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	public static GUISkin Skin (int styles)
	{
		return new GUISkin { customStyles = Enumerable.Range (0, styles).Select (i => new GUIStyle { name = "s" + i }).ToArray () };
	}

	public static AudioClip Sound (string name) { return new AudioClip { name = name }; }
	public static AnimationClip Clip (string name) { return new AnimationClip { name = name }; }
	public static Drawn Shown (string text, int nth = 0) { return Engine.Drawn.Where (d => d.text == text).ElementAtOrDefault (nth); }

	/// <summary>Clicks the middle of a control drawn last frame, then steps that frame and the next.</summary>
	public static void Click (string text, int nth = 0)
	{
		Rect r = Shown (text, nth).rect;
		Input.Click (r.x + r.width / 2, r.y + r.height / 2);
		Engine.Steps (2);
	}

	public static void Tap (KeyCode key)
	{
		Input.Press (key);
		Engine.Step ();
		Input.Release (key);
	}

	/// <summary>A touch button whose zone is the 100 px square at x, y; Press holds a finger on it for one frame.</summary>
	public static CNButton CN (float x, float y = 0)
	{
		CNButton b = Obj ("cn").AddComponent<CNButton> ();
		b.TouchZone = new Rect (x, y, 100, 100);
		return b;
	}

	public static void Press (CNButton b)
	{
		Input.Touch (7, new Vector2 (b.TouchZone.x + 50, b.TouchZone.y + 50));
		Engine.Step ();
		Input.Lift (7);
	}

	/// <summary>The player: tagged Player, with a CharacterController and Health.</summary>
	public static Health Player (float x = 0, float y = 0, float z = 0)
	{
		GameObject p = Obj ("Player", x, y, z);
		p.tag = "Player";
		p.AddComponent<CharacterController> ();
		Health health = p.AddComponent<Health> ();
		health.Hlth = Skin (6);
		return health;
	}

	/// <summary>A script on a trigger box of the given size.</summary>
	public static T Zone<T> (float x = 0, float y = 0, float z = 0, float size = 1) where T : Component, new()
	{
		GameObject go = Obj (typeof(T).Name, x, y, z);
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = Vector3.one * size;
		return go.AddComponent<T> ();
	}
}
