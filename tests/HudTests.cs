using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Scene
{
	[Fact]
	public void HealthBoxTakesTheStyleOfTheBandOfTen ()
	{
		Health health = Obj ("player").AddComponent<Health> ();
		// The Health script is disabled so that its own frame neither clamps 101 to 100 nor draws
		// its counters, which leaves only the two HUD boxes.
		health.enabled = false;
		HPCROSS hud = Obj ("hud").AddComponent<HPCROSS> ();
		hud.hp = health;
		hud.skin = Skin (11);
		hud.skinWeap = new GUISkin { customStyles = new[] { new GUIStyle { name = "weapon" } } };
		float[] hp = { 0, 10, 35, 100, 101 };
		// Thirty-five is expected to give s4, not s3, and 101 is expected to draw no health box at
		// all, only the weapon box.
		string[] style = { "s0", "s1", "s4", "s10", null };
		for (int i = 0; i < hp.Length; i++) {
			health.HP = hp [i];
			Engine.Step ();
			Assert.Equal (style [i], Engine.Drawn.Count == 2 ? Engine.Drawn [0].style : null);
			Assert.Equal ("weapon", Engine.Drawn.Last ().style);
		}
	}

	[Fact]
	public void HealthClampsAndDiesAndShowsItsCounters ()
	{
		Health health = Obj ("player").AddComponent<Health> ();
		health.Hlth = Skin (6);
		health.obj = Obj ("alive");
		health.obj1 = Obj ("dead");
		health.obj1.SetActive (false);
		health.HP = 150;
		health.GP = 20;
		Engine.Step ();
		Assert.Equal (100, health.HP);
		Assert.Equal (new[] { "100", "20" }, Engine.Drawn.Take (2).Select (d => d.text));
		health.HP = 0;
		Engine.Step ();
		// At zero HP the live object must be destroyed, so that it compares equal to null, and the
		// dead object must be made active.
		Assert.True (health.obj == null && health.obj1.activeSelf);
	}

	[Fact]
	public void HudPiecesDrawCrosshairFpsPadAndPlaceTheTouchButton ()
	{
		crossHair cross = Obj ("cross").AddComponent<crossHair> ();
		cross.crossHairTexture = new Texture2D (32, 32) { name = "cross" };
		Obj ("fps").AddComponent<fps1> ();
		controller pad = Obj ("pad").AddComponent<controller> ();
		pad.gui = new GUISkin { customStyles = new[] { new GUIStyle { name = "pad" } } };
		GUITexture button = Obj ("button").AddComponent<GUITexture> ();
		button.gameObject.AddComponent<guiTextures> ();
		Engine.Step ();
		// 624 and 344 are (1280 − 32) / 2 and (720 − 32) / 2, the 32-pixel texture centred on a
		// 1280 by 720 screen.
		Assert.Equal (new Rect (624, 344, 32, 32), Shown ("cross").rect);
		Assert.Equal ("FPS = 50", Engine.Drawn [1].text);
		Assert.Equal ("pad", Shown ("Новая игра").style);
		Assert.Equal (new Rect (-120, 360, 102, 102), button.pixelInset);
	}
}
