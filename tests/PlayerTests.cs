/*
 * Tests the inventory, weapon switch, flashlights, jump and crouch scripts. Clicks and touches go
 * to fixed screen coordinates and keys go through Tap. Each test then checks enabled or active
 * flags, positions, controller height or heard clips after the frames run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void InventoryOpensPicksOneWeaponAndClosesAfterFourSeconds ()
	{
		inventar picker = Obj ("inv").AddComponent<inventar> ();
		picker.Inventory = Skin (10);
		picker.enabled = false;
		// slots holds inventar's public GameObject fields, each given an object named after its
		// field, so the active weapon can be identified by name.
		FieldInfo[] slots = typeof(inventar).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where (f => f.FieldType == typeof(GameObject)).ToArray ();
		foreach (FieldInfo f in slots) f.SetValue (picker, Obj (f.Name));
		inventarOpen open = Obj ("open").AddComponent<inventarOpen> ();
		open.Inventory = Skin (1);
		open.inv = picker.gameObject;
		open.menu = Obj ("menu");
		open.menu.AddComponent<MenuCSS> ().enabled = false;
		Engine.Step ();
		// The click at (60, 110) hits the open control, which enables the picker. The click at
		// (650, 255) selects slot 2, leaving only pistol active.
		Input.Click (60, 110);
		Engine.Steps (2);
		Assert.True (picker.enabled);
		Input.Click (650, 255);
		Engine.Steps (2);
		Assert.Equal (2, picker.SelectedSlot);
		Assert.Equal (new[] { "pistol" }, slots.Select (f => (GameObject)f.GetValue (picker)).Where (g => g.activeSelf).Select (g => g.name));
		// The picker closes between 190 and 200 frames after the pick.
		Engine.Steps (190);
		Assert.True (picker.enabled);
		Engine.Steps (10);
		Assert.False (picker.enabled);
	}

	[Fact]
	public void InventoryToggleShowsOnlyAtExactlyOne ()
	{
		InventoryToggle toggle = Obj ("t").AddComponent<InventoryToggle> ();
		toggle.inv = Obj ("inv");
		// Exactly 1 shows the inventory; 1.5 hides it and resets OpenProgress to 0.
		toggle.OpenProgress = 1;
		Engine.Step ();
		Assert.True (toggle.inv.activeSelf);
		toggle.OpenProgress = 1.5f;
		Engine.Step ();
		Assert.False (toggle.inv.activeSelf);
		Assert.Equal (0, toggle.OpenProgress);
	}

	[Fact]
	public void WeaponSwitchCyclesOneTwoOne ()
	{
		WeaponSwitch sw = Obj ("sw").AddComponent<WeaponSwitch> ();
		sw.SwitchRect = new Rect (0, 0, 50, 50);
		sw.TextureSmena = new Texture2D (8, 8) { name = "swap" };
		sw.WeaponOne = Obj ("one");
		sw.WeaponTwo = Obj ("two");
		Engine.Step ();
		// Each click swaps the weapons, starting from one, so the active weapon runs two, one,
		// two.
		foreach (int index in new[] { 2, 1, 2 }) {
			Click ("swap");
			Assert.Equal (index == 1, sw.WeaponOne.activeSelf);
			Assert.Equal (index == 2, sw.WeaponTwo.activeSelf);
		}
	}

	[Fact]
	public void FlashlightsToggleFromKeysButtonsAndTouch ()
	{
		fon lamp = Obj ("fon").AddComponent<fon> ();
		lamp.fonarik = Obj ("light").AddComponent<Light> ();
		lamp.Gamepad = Skin (1);
		inventory icon = Obj ("icon").AddComponent<inventory> ();
		icon.gameObject.AddComponent<AudioSource> ();
		icon.fonarik = Obj ("lamp").AddComponent<GUITexture> ();
		icon.fono = Obj ("fono").AddComponent<GUITexture> ();
		icon.fono.pixelInset = new Rect (0, 0, 100, 100);
		icon.audio1 = Sound ("on");
		icon.audio2 = Sound ("off");
		// The Light starts enabled. F turns it off, JoystickButton3 turns it on, and a click at
		// (1100, 60) turns it off again.
		Tap (KeyCode.F);
		Assert.False (lamp.fonarik.enabled);
		Tap (KeyCode.JoystickButton3);
		Assert.True (lamp.fonarik.enabled);
		Input.Click (1100, 60);
		Engine.Step ();
		Assert.False (lamp.fonarik.enabled);
		Tap (KeyCode.I);
		// A touch inside fono's 100 px inset enables the inventory lamp icon. Heard records two
		// clips, off then on.
		Input.Touch (1, new Vector2 (50, 50));
		Engine.Step ();
		Input.Lift (1);
		Engine.Step ();
		Assert.True (icon.fonarik.enabled);
		Assert.Equal (new[] { "off", "on" }, Engine.Heard);
	}

	[Fact]
	public void JumpRisesAndCrouchStopsAtDownThenStandsToUp ()
	{
		GameObject player = Obj ("player", 10, 0, -4);
		CharacterController body = player.AddComponent<CharacterController> ();
		jump j = Obj ("pad").AddComponent<jump> ();
		j.skin = Skin (5);
		j.player = player;
		j.camera = Obj ("camera");
		j.camera.transform.parent = player.transform;
		j.jmpSpeed = 0.1f;
		j.JumpDuration = 0.45f;
		// Height moves between down 1 and up 2 in steps of CrouchStep 0.25, so each change takes
		// four frames and fits in the eight given. The camera goes to downC or upC.
		j.down = 1;
		j.up = 2;
		j.downC = 0.5f;
		j.upC = 1.5f;
		j.CrouchStep = 0.25f;
		Engine.Step ();
		Input.Click (1150, 150);
		Engine.Steps (2);
		// The click at (1150, 150) jumps: y is 0.1 after the first frames and 0.5 ten frames
		// later.
		Assert.Equal (0.1f, player.transform.position.y, 3);
		Engine.Steps (10);
		Assert.Equal (0.5f, player.transform.position.y, 3);
		// The first click at (1150, 650) crouches and the second stands, so the same control
		// toggles.
		Input.Click (1150, 650);
		Engine.Steps (8);
		Assert.Equal (1, body.height);
		Assert.Equal (new Vector3 (0, 0.5f, 0), j.camera.transform.localPosition);
		Input.Click (1150, 650);
		Engine.Steps (8);
		Assert.Equal (2, body.height);
		Assert.Equal (new Vector3 (0, 1.5f, 0), j.camera.transform.localPosition);
	}

	[Fact]
	public void KeyCCrouchesTheControllerAndMovesTheCamera ()
	{
		CrouchController crouch = Obj ("player").AddComponent<CrouchController> ();
		CharacterController body = crouch.gameObject.AddComponent<CharacterController> ();
		crouch.downSpeed = 1.2f;
		downCamera cam = Obj ("camera").AddComponent<downCamera> ();
		cam.cameraPos = new Vector3 (0, 0.3f, 0);
		Tap (KeyCode.C);
		// C sets the controller height to downSpeed, and the camera moves to cameraPos.
		Assert.Equal (1.2f, body.height);
		Assert.Equal (cam.cameraPos, cam.transform.localPosition);
	}
}
