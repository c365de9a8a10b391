// The host's part: builds what a menu scene and a level would hold, as the inspector would set
// them, clicks "Новая игра", holds the fire button until the zombie is gone, and prints each step:
// the controls drawn, the sounds heard (♪) and the log.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The screen last printed; Step prints a frame only when its drawn list differs, so identical
	/// firing frames show once.
	/// </summary>
	static string lastScreen;

	/// <summary>
	/// Styles are named style0, style1 and so on, so a control drawn with one of them is listed
	/// with [styleN], its index in customStyles.
	/// </summary>
	static GUISkin Skin (int styles)
	{
		return new GUISkin { customStyles = Enumerable.Range (0, styles).Select (i => new GUIStyle { name = "style" + i }).ToArray () };
	}

	static void Step (string what)
	{
		Engine.Step ();
		string screen = string.Join ("\n", Engine.Drawn.Select (d => "  " + d));
		if (screen == lastScreen) return;
		lastScreen = screen;
		Console.WriteLine ("-- t=" + Time.time.ToString ("F2") + " " + what + ", the screen:\n" + screen);
	}

	static void Main ()
	{
		// The menu scene.
		GameObject menuCamera = new GameObject ("MenuCamera");
		menuCamera.AddComponent<Camera> ();
		menuCamera.AddComponent<AudioSource> ();
		// AddComponent on an active object runs Awake at once, so the fields set after it here,
		// like MenuSkin, are seen only from Start on the first frame.
		MenuCSS menu = menuCamera.AddComponent<MenuCSS> ();
		menu.MenuSkin = Skin (21);
		menu.soundFire = new AudioClip { name = "menu_click" };
		menu.menu = menuCamera;
		menu.fpsCamera = new GameObject ("FpsCamera");
		menu.fpsCamera.SetActive (false);
		menu.controller = new GameObject ("TouchController");
		menu.controller.AddComponent<controller> ().gui = Skin (1);
		menu.controller.SetActive (false);

		// The level: the player, waiting behind the menu, and a zombie in front of it.
		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		player.AddComponent<CharacterController> ();
		Health health = player.AddComponent<Health> ();
		health.Hlth = Skin (6);
		HPCROSS hud = player.AddComponent<HPCROSS> ();
		hud.skin = Skin (11);
		hud.skinWeap = Skin (1);
		hud.hp = health;
		CameraFollowExampleSingle look = player.AddComponent<CameraFollowExampleSingle> ();
		menu.cameraControl = player;
		menu.cameraRotateObject = menu.cameraPlayer = player;
		// While inactive, the player and its child weapon run no scripts, and GameObject.Find
		// skips them until something calls SetActive(true).
		player.SetActive (false);

		CNButton fire = new GameObject ("FireButton").AddComponent<CNButton> ();
		fire.TouchZone = new Rect (1100, 100, 120, 120);
		CNButton reload = new GameObject ("ReloadButton").AddComponent<CNButton> ();
		reload.TouchZone = new Rect (1100, 300, 120, 120);
		GameObject weapon = new GameObject ("pistol");
		weapon.transform.parent = player.transform;
		weapon.AddComponent<AudioSource> ();
		weapon.AddComponent<Animation> ();
		weapon.AddComponent<magaz> ().roundsLeft = 34;
		pistol gun = weapon.AddComponent<pistol> ();
		gun.ButtonFire = fire;
		gun.ButtonReload = reload;
		gun.Gun = weapon.transform;
		gun.pistola = weapon;
		gun.skin = Skin (2);
		gun.fire = new AudioClip { name = "pistol_fire" };
		gun.reload = new AudioClip { name = "pistol_reload" };
		gun.FIRE = new AnimationClip { name = "fire" };
		gun.RELOAD = new AnimationClip { name = "reload" };
		gun.DRAW = new AnimationClip { name = "draw" };
		weapon.transform.localPosition = new Vector3 (0, 1.5f, 0);

		GameObject zombie = new GameObject ("Zombie");
		zombie.transform.position = new Vector3 (0, 1, 6);
		// The box spans y 0..2 and z 5.5..6.5, so a ray along +z from the weapon at (0, 1.5, 0)
		// meets it 5.5 units away.
		zombie.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, 1);
		AIHealth zombieHealth = zombie.AddComponent<AIHealth> ();
		zombieHealth.HP = 3;
		zombieHealth.obj = zombie;

		Step ("the menu");
		Rect newGame = Engine.Drawn.First (d => d.text == "Новая игра").rect;
		Console.WriteLine ("== click \"Новая игра\"");
		// A click lasts one frame and goes to the first control drawn under it. The offset of 10
		// keeps it inside the button, with the GUI origin at the top left.
		Input.Click (newGame.x + 10, newGame.y + 10);
		Step ("clicked");
		Step ("in the level");

		Console.WriteLine ("== hold the fire button");
		// The finger stays down, Began and then Stationary, at the zone's centre: (1160 - 1100 -
		// 60) / 60 = 0 on each axis, so the button's axes read 0.
		Input.Touch (1, new Vector2 (1160, 160));
		// At most 500 frames, 10 seconds at 0.02 s each; Find returns null once the zombie is
		// destroyed at the end of a frame.
		for (int frame = 0; frame < 500 && GameObject.Find ("Zombie") != null; frame++)
			Step ("firing");
		Input.Lift (1);
		Step ("fire released");
		Console.WriteLine (GameObject.Find ("Zombie") == null ? "== the zombie is gone" : "== the zombie still stands");
	}
}
