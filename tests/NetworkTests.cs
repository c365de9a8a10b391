/*
 * Tests the lobby, connection cleanup, per-owner view setup, spawning, player animation and screen
 * scripts. Each test builds objects with Obj, adds the script under test, fills the fields it
 * reads, and advances frames with Engine.Step or Steps. It then checks network state, drawn
 * labels, log lines and which objects survive. Lobby, Soldier and Body are builders that put a
 * script into the state its first frame expects. Scene's constructor resets Engine before each
 * test, so Logged, Drawn and Heard start empty.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NetworkTests : Scene
{
	static MultyPLR Lobby ()
	{
		// The NetworkView is added before the first Engine.Step, so the lobby's first frame runs
		// with it present and draws the controls that Click and Shown search.
		MultyPLR lobby = Obj ("lobby").AddComponent<MultyPLR> ();
		lobby.gameObject.AddComponent<NetworkView> ();
		Engine.Step ();
		return lobby;
	}

	[Fact]
	public void LobbyHostsClosesStartsTheGameAndJoins ()
	{
		Lobby ();
		// Five backspaces, one per digit of the default 27015, empty the port field and 25000
		// replaces it; the keys land when Click focuses the field drawn as 27015.
		Input.Type ("\b\b\b\b\b25000");
		Click ("27015");
		Assert.NotNull (Shown ("25000"));
		Click ("Стартануть сервер");
		Assert.True (Network.isServer);
		// The log line proves the typed port, not the default, reached Network.InitializeServer.
		Assert.Contains ("Server initialized on port 25000", Engine.Logged);
		Assert.NotNull (Shown ("Подключенно :0"));
		Click ("Прикрыть сервер");
		Assert.False (Network.isServer);
		// After the server is closed, the same lobby can join as a client, and it draws a success
		// status.
		Click ("Приконектиться");
		Assert.NotNull (Shown ("Состояние подключения : успех"));
		// Disconnecting and building a fresh lobby lets the start-game path begin from a new host.
		Network.Disconnect ();
		MultyPLR lobby = Lobby ();
		Click ("Стартануть сервер");
		Click ("Начать гамать");
		Assert.Equal (1, Application.loadedLevel);
		// Unity's overloaded == reports the destroyed lobby as null, so loading level 1 removed
		// it.
		Assert.True (lobby == null);
	}

	[Fact]
	public void LobbyWithANonNumericPortStaysAndStartsNothing ()
	{
		Lobby ();
		// "port" cannot be parsed as a number, so neither the start nor the connect button changes
		// the peer type. The lobby keeps drawing its start button, and the parse failure ends up
		// as the last log line instead of escaping the test.
		Input.Type ("\b\b\b\b\bport");
		Click ("27015");
		Click ("Стартануть сервер");
		Click ("Приконектиться");
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
		Assert.NotNull (Shown ("Стартануть сервер"));
		Assert.StartsWith ("FormatException", Engine.Logged.Last ());
	}

	[Fact]
	public void FixNetworkCleansUpAfterALeavingPlayerAndReturnsToTheMenu ()
	{
		GameObject fix = Obj ("fix");
		fix.AddComponent<FixNetwork> ();
		fix.AddComponent<PlayerLoadLevelDontDestroy> ();
		GameObject prefab = Obj ("soldier");
		// Registering the object as a prefab lets Network.Instantiate clone it as a networked
		// soldier.
		Engine.Prefab (prefab);
		Network.InitializeServer (4, 25000, false);
		GameObject soldier = (GameObject)Network.Instantiate (prefab, Vector3.zero, Quaternion.identity, 0);
		// FixNetwork is told that the local player left; after one frame that player's
		// instantiated soldier is gone, and the log names player 0.
		fix.SendMessage ("OnPlayerDisconnected", Network.player);
		Engine.Step ();
		Assert.True (soldier == null);
		Assert.Contains ("Clean up after player 0", Engine.Logged);
		Network.Disconnect ();
		// When the server disconnects, the menu level is loaded.
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		fix.SendMessage ("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		// Skip(2) passes over the two earlier log lines, leaving the line for the server
		// disconnecting and the one for LostConnection, in that order.
		Assert.Equal (new[] { "Local server connection disconnected", "Lost connection to the server" }, Engine.Logged.Skip (2));
	}

	/// <summary>
	/// mine sets NetworkView.isMine. Both view objects are made children of the soldier, so they
	/// share its fate on level loads. The test's first step lets FixThings choose which parts to
	/// switch on.
	/// </summary>
	static FixThings Soldier (bool mine)
	{
		FixThings fix = Obj ("soldier").AddComponent<FixThings> ();
		fix.NetView = fix.gameObject.AddComponent<NetworkView> ();
		fix.NetView.isMine = mine;
		fix.ViewCamera = fix.gameObject.AddComponent<Camera> ();
		fix.listener = fix.gameObject.AddComponent<AudioListener> ();
		fix.FirstPersonObject = Obj ("fp");
		fix.ThirdPersonObject = Obj ("tp");
		fix.FirstPersonObject.transform.parent = fix.ThirdPersonObject.transform.parent = fix.transform;
		return fix;
	}

	[Fact]
	public void FixThingsKeepsTheOwnersViewAndShowsRemoteCopiesFromOutside ()
	{
		FixThings mine = Soldier (true);
		FixThings remote = Soldier (false);
		Engine.Step ();
		// The owner keeps its camera, audio listener and first-person model and hides the
		// third-person one; the remote copy gets the reverse.
		Assert.True (mine.ViewCamera.enabled && mine.listener.enabled && mine.FirstPersonObject.activeSelf && !mine.ThirdPersonObject.activeSelf);
		Assert.True (!remote.ViewCamera.enabled && !remote.listener.enabled && !remote.FirstPersonObject.activeSelf && remote.ThirdPersonObject.activeSelf);
		Application.LoadLevel (1);
		Engine.Step ();
		// Both soldiers and their children survive loading level 1.
		Assert.True (mine != null && remote != null && mine.FirstPersonObject != null);
	}

	[Fact]
	public void PlayerRespTutSpawnsThePlayerAtASpawnPointWithItsCameras ()
	{
		GameObject prefab = Obj ("player");
		prefab.AddComponent<NetworkView> ();
		GameObject eye = Obj ("eye");
		eye.transform.parent = prefab.transform;
		eye.AddComponent<Camera> ().enabled = false;
		Engine.Prefab (prefab);
		PlayerRespTut resp = Obj ("resp").AddComponent<PlayerRespTut> ();
		resp.playera = prefab.transform;
		// There are two spawn points, at x 1 and x 2, and the spawn can use either, so the assert
		// below accepts both positions.
		resp.spawn = new[] { Obj ("s1", 1, 0, 0).transform, Obj ("s2", 2, 0, 0).transform };
		// The cursor is locked beforehand so the test can show that spawning unlocks it.
		Screen.lockCursor = true;
		Engine.Step ();
		GameObject spawned = GameObject.Find ("player(Clone)");
		Assert.Contains (spawned.transform.position.x, new[] { 1f, 2f });
		// cams ends up holding exactly the eye camera under the clone, enabled even though the
		// prefab's copy was disabled.
		Assert.True (resp.cams.Single ().enabled);
		Assert.Equal (spawned.transform, resp.cams [0].transform.parent);
		Assert.False (Screen.lockCursor);
	}

	static playerAnim Body (bool mine)
	{
		playerAnim body = Obj ("body").AddComponent<playerAnim> ();
		body.gameObject.AddComponent<Animation> ();
		body.gameObject.AddComponent<NetworkView> ().isMine = mine;
		// Reflection fills every public clip field with a clip, and every public GameObject field
		// with an object, each named after its field. Tests can then assert by names such as
		// pistol or runUp.
		foreach (FieldInfo f in typeof(playerAnim).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.FieldType == typeof(AnimationClip)) f.SetValue (body, Clip (f.Name));
			if (f.FieldType == typeof(GameObject)) f.SetValue (body, Obj (f.Name));
		}
		inventar slots = body.inv.AddComponent<inventar> ();
		// inventar is disabled so that only the test changes SelectedSlot. Slot 2 starts the body
		// on the pistol.
		slots.enabled = false;
		slots.SelectedSlot = 2;
		body.MovementJoystick = CN (0, 0);
		return body;
	}

	[Fact]
	public void PlayerAnimPlaysLegsFromInputAndTheWeaponFromTheSlot ()
	{
		playerAnim body = Body (true);
		PlayerPovorot turn = body.gameObject.AddComponent<PlayerPovorot> ();
		turn.player = body.gameObject;
		turn.camera = Obj ("camera");
		// The camera yaw is 30, and the body is expected to turn to 210, which is 30 + 180.
		turn.camera.transform.localEulerAngles = new Vector3 (0, 30, 0);
		Input.Press (KeyCode.W);
		Engine.Step ();
		Assert.True (body.animation.IsPlaying ("runUp") && body.animation.IsPlaying ("runPistolCentre"));
		Assert.Equal (new[] { "pistol" }, new[] { body.crowbar, body.pistol, body.r357, body.smg, body.phys }.Where (g => g.activeSelf).Select (g => g.name));
		Assert.Equal (210, body.transform.eulerAngles.y, 2);
		Input.Release (KeyCode.W);
		// A touch at (10, 50) falls inside the joystick's zone of 0–100 px set by CN(0, 0); over
		// two frames it drives runN to 3.
		Input.Touch (1, new Vector2 (10, 50));
		Engine.Steps (2);
		Assert.Equal (3, body.runN);
		// Lifting the finger returns the legs to the pistol idle clip and stops the run clip.
		Input.Lift (1);
		Engine.Steps (2);
		Assert.True (body.animation.IsPlaying ("idlePistolCentre") && !body.animation.IsPlaying ("runPistolCentre"));
		inventar slots = body.inv.GetComponent<inventar> ();
		// Slot 10 shows phys and hides cros; slot 11 then swaps to slam and its idle clip.
		slots.SelectedSlot = 10;
		Engine.Step ();
		Assert.True (body.phys.activeSelf && !body.cros.activeSelf);
		slots.SelectedSlot = 11;
		Engine.Step ();
		Assert.True (body.slam.activeSelf && !body.phys.activeSelf && body.animation.IsPlaying ("idleSlamCentre"));
	}

	[Fact]
	public void PlayerAnimChangesNothingOnARemoteCopy ()
	{
		playerAnim body = Body (false);
		Input.Press (KeyCode.W);
		Engine.Step ();
		// On a copy that is not its owner's, W plays nothing and sets no run. Both weapons keep
		// the active state Obj gave them, so no weapon was hidden.
		Assert.False (body.animation.IsPlaying ("runUp") || body.run);
		Assert.True (body.crowbar.activeSelf && body.pistol.activeSelf);
	}

	[Fact]
	public void ScreenSizeSetsTheResolutionAndAMarkedObjectOutlivesALevelLoad ()
	{
		// ScreenSize sets 800×600 on its first frame; cameraRotate then sets the width to 1280.
		Obj ("screen").AddComponent<ScreenSize> ();
		Engine.Step ();
		Assert.Equal (new[] { 800, 600 }, new[] { Screen.width, Screen.height });
		Obj ("look").AddComponent<cameraRotate> ();
		Engine.Step ();
		Assert.Equal (1280, Screen.width);
		GameObject kept = Obj ("kept");
		kept.AddComponent<PlayerLoadLevelDontDestroy> ();
		GameObject child = Obj ("child");
		child.transform.parent = kept.transform;
		GameObject gone = Obj ("gone");
		Application.LoadLevel ("next");
		Engine.Step ();
		// Only the object marked with PlayerLoadLevelDontDestroy, along with its child, outlives
		// the level load; the unmarked object is destroyed.
		Assert.True (kept != null && child != null && gone == null);
	}
}
