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
		Input.Click (350 + 460 * 0.3f, 230);
		Engine.Steps (2);
		Assert.Equal (300, follow.RotationSpeed, 0);
		Click ("вкл/выкл");
		Assert.True (follow.mouseM);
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
		Assert.Equal (new[] { "fire", "fire", "fire", "fire", "fire", "fire", "fire" }, Engine.Heard);
		Click ("Выход");
		Click ("Нет");
		Click ("Выход");
		Click ("Да");
		Assert.True (Engine.quit);
		follow.enabled = false;
		Tap (KeyCode.Escape);
		Assert.True (follow.enabled);
	}
}
