/*
 * Runs the menu, pause, slider and cursor scripts through clicks, key taps, typed text and
 * touches, checking which objects and cameras they switch on or off and which values they write.
 * Build wires MenuCSS to inactive game objects and a follow camera, then takes one frame so that
 * the menu is drawn before any click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	MenuCSS menu;
	CameraFollowExampleSingle follow;

	void Build ()
	{
		menu = Obj ("gui").AddComponent<MenuCSS> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.MenuSkin = Skin (21);
		menu.soundFire = Sound ("fire");
		menu.menu = Obj ("menu");
		menu.menu.AddComponent<Camera> ();
		menu.controller = Obj ("controller");
		menu.cameraControl = Obj ("cameraControl");
		menu.fpsCamera = Obj ("fps");
		// The game objects start inactive so that "Новая игра" can be shown to switch them on.
		menu.controller.SetActive (false);
		menu.cameraControl.SetActive (false);
		menu.fpsCamera.SetActive (false);
		follow = Obj ("camera").AddComponent<CameraFollowExampleSingle> ();
		menu.cameraRotateObject = menu.cameraPlayer = follow.gameObject;
		Engine.Step ();
	}

	[Fact]
	public void MainMenuStartsTheGameAndWalksItsWindows ()
	{
		Build ();
		Assert.Equal ("s1", Shown ("HALF LIFE").style);
		Assert.Equal (10, Engine.Drawn.Count);
		Click ("Загрузить");
		Click ("Отмена");
		Click ("Настройки");
		// The click lands 30% of the way along a 460-pixel slider that starts at x 350, giving a
		// speed of 300; with 50% giving 500 in the last test, both fit a 0 to 1000 range.
		Input.Click (350 + 460 * 0.3f, 230);
		Engine.Steps (2);
		Assert.Equal (300, follow.RotationSpeed, 0);
		Click ("вкл/выкл");
		Assert.True (follow.mouseM);
		// The typed "q" is taken by the first "Настроить" button, while the second button, with no
		// key typed, sets AltKey to "".
		Input.Type ("q");
		Click ("Настроить");
		Assert.Equal ("q", menu.fire);
		Click ("Настроить", 1);
		Assert.Equal ("", menu.AltKey);
		Click ("Отмена");
		Click ("Тест FPS");
		Assert.True (menu.fpsCamera.activeSelf);
		Click ("Новая игра");
		Assert.True (menu.controller.activeSelf && menu.cameraControl.activeSelf && Screen.lockCursor);
		Assert.False (menu.menu.activeSelf || menu.menu.GetComponent<Camera> ().enabled);
		// Seven of the clicks so far are expected to play the fire sound.
		Assert.Equal (new[] { "fire", "fire", "fire", "fire", "fire", "fire", "fire" }, Engine.Heard);
		Click ("Выход");
		Click ("Нет");
		Click ("Выход");
		Click ("Да");
		Assert.True (Engine.quit);
		follow.enabled = false;
		// Escape must turn the follow camera back on.
		Tap (KeyCode.Escape);
		Assert.True (follow.enabled);
	}

	[Fact]
	public void MnuHighlightsTheClickedItemAndTheSliderSlidesToItsStop ()
	{
		GameObject m = Obj ("menu");
		mnu items = m.AddComponent<mnu> ();
		items.MenuSkin = Skin (5);
		MenuPolzunok slide = m.AddComponent<MenuPolzunok> ();
		slide.menu = m;
		slide.polzunok = Obj ("polzunok");
		slide.Stop2 = new Vector3 (0, 1, 0);
		slide.speed = new Vector3 (0, 0.25f, 0);
		Engine.Step ();
		Click ("Загрузить");
		Assert.Equal (2, items.SelectedItem);
		// Clicking the second item selects it and restyles the first three entries as s4, s3, s4,
		// while the slider rises 0.25 in the click's frame.
		Assert.Equal (new[] { "s4", "s3", "s4" }, items.MenuSkin.customStyles.Take (3).Select (s => s.name));
		Assert.Equal (0.25f, slide.polzunok.transform.position.y, 3);
		Engine.Steps (5);
		// At 0.25 per frame the slider reaches y = 1 three frames later and must then hold at
		// Stop2.
		Assert.Equal (slide.Stop2, slide.polzunok.transform.position);
	}

	[Fact]
	public void CursorMovesIntoTheBandOfTheSelectedRow ()
	{
		Cursor cursor = Obj ("cursor").AddComponent<Cursor> ();
		cursor.transform.eulerAngles = new Vector3 (90, 0, 0);
		cursor.Speed = 10;
		cursor.LineLimit2 = 1.05f;
		cursor.SnapPosition2 = new Vector3 (0, 1.1f, 0);
		Engine.Step ();
		Cursor.PStroka = 2;
		Engine.Steps (3);
		// Three frames after row 2 is chosen the cursor is at y 0.6, still below the 1.05 limit;
		// later it must snap exactly to 1.1 and record row 2.
		Assert.Equal (0.6f, cursor.transform.position.y, 3);
		Engine.Steps (10);
		Assert.Equal (cursor.SnapPosition2, cursor.transform.position);
		Assert.Equal (2, cursor.OStroka);
	}

	[Fact]
	public void PauseShowsTheMenuCameraAndStopsTheFollow ()
	{
		Pause pause = Obj ("pause").AddComponent<Pause> ();
		pause.cameraMenu = Obj ("menu");
		pause.cameraMenu.SetActive (false);
		pause.cameraControl = Obj ("control");
		pause.cameraPlayer = Obj ("camera");
		CameraFollowExampleSingle follow = pause.cameraPlayer.AddComponent<CameraFollowExampleSingle> ();
		Screen.lockCursor = true;
		Tap (KeyCode.Escape);
		Assert.True (pause.cameraMenu.activeSelf);
		// A single Escape must show the menu camera and turn off the control, the cursor lock and
		// the follow.
		Assert.False (pause.cameraControl.activeSelf || Screen.lockCursor || follow.enabled);
	}

	[Fact]
	public void SensitivitySliderSetsHowFarTheCameraTurns ()
	{
		CameraRotConst rot = Obj ("rig").AddComponent<CameraRotConst> ();
		CameraFollowExampleSingle follow = Obj ("camera").AddComponent<CameraFollowExampleSingle> ();
		rot.cameraPlayer = follow.gameObject;
		Engine.Step ();
		Assert.Equal (100, follow.RotationSpeed);
		Input.Click (350 + 230, 55);
		Engine.Steps (2);
		Assert.Equal (500, follow.RotationSpeed, 1);
		follow.mouseM = true;
		Input.SetAxis ("Mouse X", 1);
		Engine.Step ();
		// A Mouse X of 1 must turn the yaw by 10 degrees, and a touch dragged up by one pixel must
		// pitch to 350, that is −10.
		Assert.Equal (10, follow.transform.eulerAngles.y, 2);
		follow.mouseM = false;
		Input.Touch (1, new Vector2 (0, 0));
		Input.MoveTouch (1, new Vector2 (0, 1));
		Engine.Step ();
		Assert.Equal (350, follow.transform.eulerAngles.x, 2);
		follow.enabled = false;
		Engine.Step ();
		// Once follow is disabled, another frame must leave the yaw at 10.
		Assert.Equal (10, follow.transform.eulerAngles.y, 2);
	}
}
