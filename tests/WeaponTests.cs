/*
 * Tests weapon scripts built by Arm, which fills each public field by its type and name as if set
 * by hand. Shots are found by their clone names, and targets are boxes placed ahead on z. The
 * tests press touch buttons and keys and step frames. They then check Ammo and Magazine counts,
 * damage to Health or AIHealth, bullet velocity, drawn labels and heard clips.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WeaponTests : Scene
{
	/// <summary>A weapon on its own object, its fields set as the inspector would: clips and sounds named
	/// after their field, touch buttons at x 0, 200, 400 and y 500, bullets as prefabs with a Rigidbody.</summary>
	static T Arm<T> () where T : MonoBehaviour, new()
	{
		GameObject go = Obj (typeof(T).Name);
		go.AddComponent<AudioSource> ();
		go.AddComponent<Animation> ();
		T weapon = go.AddComponent<T> ();
		// button restarts at 0 on each Arm call. CNButton fields therefore sit at x 0, 200, 400 in
		// the order GetFields returns them, and buttons in the same position on different weapons
		// share one touch zone.
		int button = 0;
		foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			object v = null;
			if (f.FieldType == typeof(AudioClip)) v = Sound (f.Name);
			if (f.FieldType == typeof(AnimationClip)) v = Clip (f.Name);
			if (f.FieldType == typeof(AnimationClip[])) v = new[] { Clip (f.Name) };
			if (f.FieldType == typeof(GUISkin)) v = Skin (3);
			if (f.FieldType == typeof(CNButton)) v = CN (200 * button++, 500);
			if (f.FieldType == typeof(Transform)) v = go.transform;
			// This check comes after the Transform case, so a Transform field named bullet gets
			// the prefab's transform rather than the weapon's own.
			if (f.Name.ToLower ().StartsWith ("bullet")) {
				GameObject bullet = Obj (f.Name);
				bullet.AddComponent<Rigidbody> ();
				Engine.Prefab (bullet);
				v = f.FieldType == typeof(Transform) ? (object)bullet.transform : bullet;
			}
			// inv and pistola get separate objects, so a shared magaz can be added to pistola.
			if (f.Name == "inv" || f.Name == "pistola") v = Obj (f.Name);
			// A field left at null keeps whatever value the script itself gives it.
			if (v != null) f.SetValue (weapon, v);
		}
		return weapon;
	}

	static T Target<T> (float z) where T : Component, new()
	{
		GameObject go = Obj ("target", 0, 0, z);
		// The BoxCollider sits straight ahead on the z axis of a weapon at the origin, so shots
		// can hit it.
		go.AddComponent<BoxCollider> ();
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Instantiated copies are named after their prefab with (Clone) appended.
	/// </summary>
	static GameObject Shot (string bullet) { return GameObject.Find (bullet + "(Clone)"); }

	[Fact]
	public void Hands2FiresFromTouchAndKeyReloadsAndCountsRounds ()
	{
		Hands2 gun = Arm<Hands2> ();
		gun.ButtonFire = Obj ("fire").AddComponent<GUITexture> ();
		gun.ButtonFire.pixelInset = new Rect (0, 0, 100, 100);
		gun.ButtonReload = Obj ("reload").AddComponent<GUITexture> ();
		gun.ButtonReload.pixelInset = new Rect (200, 0, 100, 100);
		gun.Magazine = 40;
		// The touch at (50, 50) lies inside ButtonFire's inset. It fires a bullet at 50 along z
		// and takes Ammo to 29.
		Input.Touch (1, new Vector2 (50, 50));
		Engine.Steps (2);
		Assert.Equal (new Vector3 (0, 0, 50), Shot ("Bullet").rigidbody.velocity);
		Assert.Equal (29, gun.Ammo);
		Input.Lift (1);
		Engine.Steps (25);
		// T fires after the 25-frame wait, taking Ammo to 28.
		Tap (KeyCode.T);
		Assert.Equal (28, gun.Ammo);
		// A touch in the reload inset at x 200 moves the 2 missing rounds: 28 → 30, and 40 → 38.
		Input.Touch (2, new Vector2 (250, 50));
		Engine.Step ();
		Assert.Equal (30, gun.Ammo);
		Assert.Equal (38, gun.Magazine);
		Press (gun.ButtonFireA);
		Assert.Equal (31, gun.Ammo);
		Assert.Equal (new[] { "31", "38" }, Engine.Drawn.Select (d => d.text));
		Assert.Equal (new[] { "fire", "fire", "reload" }, Engine.Heard);
		gun.Ammo = 5;
		gun.Magazine = 20;
		// The clip lacks 25 but the reserve holds only 20, so all 20 move: 5 + 20 = 25, leaving 0.
		Engine.Step ();
		Assert.Equal (new[] { 25, 0 }, new[] { gun.Ammo, gun.Magazine });
	}

	[Fact]
	public void TouchWeaponFiresNoShotWhileEmptyOrWithinReloadt ()
	{
		TouchWeapon gun = Arm<TouchWeapon> ();
		gun.ButtonFire = gun.ButtonReload = Obj ("button").AddComponent<GUITexture> ();
		Input.Press (KeyCode.JoystickButton5);
		// With the button held, a second shot follows only between 25 and 27 frames after the
		// first.
		Engine.Steps (25);
		Assert.Equal (29, gun.Ammo);
		Engine.Steps (2);
		Assert.Equal (28, gun.Ammo);
		Input.Release (KeyCode.JoystickButton5);
		gun.Ammo = 0;
		gun.Magazine = 0;
		// With both counts at 0, T fires nothing, inv is hidden, and only the two earlier clips
		// were heard.
		Engine.Steps (30);
		Tap (KeyCode.T);
		Assert.Equal (0, gun.Ammo);
		Assert.False (gun.inv.activeSelf);
		Assert.Equal (2, Engine.Heard.Count);
	}

	[Fact]
	public void TouchWeaponReloadsNoMoreThanTheClipLacks ()
	{
		TouchWeapon gun = Arm<TouchWeapon> ();
		gun.ButtonFire = gun.ButtonReload = Obj ("button").AddComponent<GUITexture> ();
		gun.Ammo = 20;
		gun.Magazine = 12;
		Tap (KeyCode.R);
		// The clip lacks 10 (30 − 20), so 10 of the 12 move, giving 30 and 2.
		Engine.Step ();
		Assert.Equal (30, gun.Ammo);
		Assert.Equal (2, gun.Magazine);
	}

	[Fact]
	public void OgonThrowsABulletFromZWithForceAndReloadsTen ()
	{
		Ogon gun = Arm<Ogon> ();
		Obj ("z", 0, 1, 2);
		Tap (KeyCode.T);
		GameObject shot = Shot ("bullet");
		// The bullet spawns at the object named z and flies at 100 along z. One shot takes ammo to
		// 9 and R refills it to 10.
		Assert.Equal (new Vector3 (0, 1, 2), shot.transform.position);
		Assert.Equal (100, shot.rigidbody.velocity.z, 3);
		Assert.Equal (9, gun.ammo);
		Tap (KeyCode.R);
		Assert.Equal (10, gun.ammo);
		Assert.Equal (20, gun.magazine);
		Assert.Equal (new[] { "Патроны 10", "/20" }, Engine.Drawn.Select (d => d.text));
		Assert.Equal (new[] { "Fire", "Reload" }, Engine.Heard);
	}

	[Fact]
	public void PistolControllerHurtsHealthFromARemoteCopyAndReloadsFor2Point3Seconds ()
	{
		PistolController gun = Arm<PistolController> ();
		gun.gameObject.AddComponent<NetworkView> ().isMine = false;
		gun.Damage1 = 10;
		Health target = Target<Health> (5);
		target.enabled = false;
		Press (gun.ButtonFire);
		Engine.Step ();
		// Even on a copy that is not its owner's, a hit takes Damage1 off: 100 → 90. Ammo falls
		// from 17 to 16.
		Assert.Equal (90, target.HP);
		Assert.Equal (16, gun.Ammo);
		Assert.True (gun.animation.IsPlaying ("FIRE"));
		Press (gun.ButtonReload);
		Engine.Step ();
		Assert.Equal (17, gun.Ammo);
		Press (gun.ButtonFire);
		Engine.Steps (120);
		// Firing during reload does nothing for 120 frames; only the next press fires.
		Assert.Equal (17, gun.Ammo);
		Press (gun.ButtonFire);
		Engine.Step ();
		Assert.Equal (16, gun.Ammo);
		Assert.Equal (new[] { "16", "254" }, Engine.Drawn.Select (d => d.text));
	}

	[Fact]
	public void PistolControllerAndSubmachineGunShootAWallWithoutFault ()
	{
		PistolController gun = Arm<PistolController> ();
		gun.gameObject.AddComponent<NetworkView> ().isMine = false;
		SubmachineGunController smg = Arm<SubmachineGunController> ();
		smg.pistola.AddComponent<magaz> ().roundsLeft = 50;
		Obj ("wall", 0, 0, 5).AddComponent<BoxCollider> ();
		// Both guns' first buttons share the zone at (0, 500), so one press fires both. They hit a
		// wall with no Health, and nothing is logged.
		Press (gun.ButtonFire);
		Engine.Step ();
		Assert.Equal (16, gun.Ammo);
		Assert.Equal (16, smg.Ammo);
		Assert.Empty (Engine.Logged);
	}

	[Fact]
	public void PistolHurtsAIHealthAndShowsTheMagazReserve ()
	{
		pistol gun = Arm<pistol> ();
		gun.pistola.AddComponent<magaz> ().roundsLeft = 30;
		AIHealth target = Target<AIHealth> (5);
		target.HP = 3;
		Press (gun.ButtonFire);
		Engine.Step ();
		// Each hit on AIHealth costs 1 here: 3 → 2.
		Assert.Equal (2, target.HP);
		Assert.Equal (16, gun.Ammo);
		Assert.Equal (new[] { "fire" }, Engine.Heard);
		Assert.Equal (new[] { "16", "30" }, Engine.Drawn.Select (d => d.text));
	}

	[Fact]
	public void PistolAndSubmachineGunDrawOnOneReserve ()
	{
		pistol gun = Arm<pistol> ();
		magaz reserve = gun.pistola.AddComponent<magaz> ();
		reserve.roundsLeft = 30;
		SubmachineGunController smg = Arm<SubmachineGunController> ();
		smg.pistola = gun.pistola;
		gun.Ammo = 0;
		Engine.Step ();
		// The pistol refills 17 from the shared reserve, leaving 13 of 30. The submachine gun then
		// takes those last 13.
		Assert.Equal (13, reserve.roundsLeft);
		smg.Ammo = 0;
		Engine.Step ();
		Assert.Equal (13, smg.Ammo);
		Assert.Equal (0, reserve.roundsLeft);
	}

	[Fact]
	public void TouchGunsReloadWhatTheClipLacksOrTheReserveHoldsWithOneSound ()
	{
		revolver rev = Arm<revolver> ();
		irifle rifle = Arm<irifle> ();
		PistolController pc = Arm<PistolController> ();
		// pc's reload is rewired to the revolver's button, so one press reaches it as well.
		pc.ButtonFireB = pc.ButtonReload;
		pc.ButtonReload = rev.ButtonReload;
		pistol pis = Arm<pistol> ();
		SubmachineGunController smg = Arm<SubmachineGunController> ();
		magaz pool = pis.pistola.AddComponent<magaz> (), pool2 = smg.pistola.AddComponent<magaz> ();
		rev.Ammo = rifle.Ammo = pc.Ammo = pis.Ammo = smg.Ammo = 15;
		rev.Magazine = rifle.Magazine = pc.Magazine = pool.roundsLeft = pool2.roundsLeft = 10;
		Press (rev.ButtonReload);
		Engine.Steps (5);
		// All five guns have clips of 17. From 15 each takes 2, and every reserve drops from 10 to
		// 8.
		Assert.Equal (new[] { 17f, 17, 17, 17, 17 }, new[] { rev.Ammo, rifle.Ammo, pc.Ammo, pis.Ammo, smg.Ammo });
		Assert.Equal (new[] { 8f, 8, 8, 8, 8 }, new[] { rev.Magazine, rifle.Magazine, pc.Magazine, pool.roundsLeft, pool2.roundsLeft });
		rev.Ammo = pc.Ammo = 10;
		rev.Magazine = pc.Magazine = 0;
		pis.Ammo = smg.Ammo = 0;
		pool.roundsLeft = pool2.roundsLeft = 5;
		Engine.Steps (5);
		// The empty pistol and submachine gun each take their full reserve of 5 without a press.
		Assert.Equal (new[] { 5f, 5, 0, 0 }, new[] { pis.Ammo, smg.Ammo, pool.roundsLeft, pool2.roundsLeft });
		Engine.Steps (170);
		rev.Ammo = pc.Ammo = rifle.Ammo = pis.Ammo = smg.Ammo = 0;
		rev.Magazine = pc.Magazine = rifle.Magazine = pool.roundsLeft = pool2.roundsLeft = 5;
		Engine.Steps (5);
		Assert.Equal (new[] { 5f, 5, 5, 5, 5, 0, 0 }, new[] { rev.Ammo, pc.Ammo, rifle.Ammo, pis.Ammo, smg.Ammo, pool.roundsLeft, pool2.roundsLeft });
		// Twelve reload clips sound across the three refills: one per gun each time it reloaded.
		Assert.Equal (12, Engine.Heard.Count (c => c == "reload"));
		Engine.Steps (170);
		rev.Ammo = rifle.Ammo = pc.Ammo = 1;
		rev.Magazine = rifle.Magazine = pc.Magazine = 30;
		Press (rev.ButtonFire);
		Engine.Steps (3);
		// One shot empties each clip, and each gun reloads 17 from 30, leaving 13.
		Assert.Equal (new[] { 17f, 17, 17, 13, 13, 13 }, new[] { rev.Ammo, rifle.Ammo, pc.Ammo, rev.Magazine, rifle.Magazine, pc.Magazine });
	}

	[Fact]
	public void RevolverReloadsFor3Point3Seconds ()
	{
		revolver gun = Arm<revolver> ();
		gun.Damage = 3;
		AIHealth target = Target<AIHealth> (5);
		target.HP = 10;
		Press (gun.ButtonFire);
		Engine.Step ();
		Assert.Equal (16, gun.Ammo);
		// A hit of Damage 3 takes the target from 10 to 7.
		Assert.Equal (7, target.HP);
		Press (gun.ButtonReload);
		Engine.Step ();
		Assert.Equal (63, gun.Magazine);
		Engine.Steps (150);
		Press (gun.ButtonFire);
		Engine.Step ();
		// The revolver still ignores fire 150 frames after reloading, and fires again 15 frames
		// later.
		Assert.Equal (17, gun.Ammo);
		Engine.Steps (15);
		Press (gun.ButtonFire);
		Engine.Step ();
		Assert.Equal (16, gun.Ammo);
	}

	[Fact]
	public void IrifleFiresAndThrowsItsAlternateBullet ()
	{
		irifle gun = Arm<irifle> ();
		gun.Damage = 3;
		AIHealth target = Target<AIHealth> (5);
		target.HP = 10;
		Press (gun.ButtonFire);
		Engine.Step ();
		Assert.Equal (16, gun.Ammo);
		Assert.Equal (7, target.HP);
		Engine.Steps (30);
		Press (gun.AltFireButton);
		Engine.Step ();
		// The alternate fire throws BulletA at 50 along z. Three labels are drawn: the clip, 0 and
		// 2.
		Assert.Equal (new Vector3 (0, 0, 50), Shot ("BulletA").rigidbody.velocity);
		Assert.Equal (new[] { "fireAA", "fire" }, Engine.Heard);
		Assert.Equal (new[] { "16", "0", "2" }, Engine.Drawn.Select (d => d.text));
	}

	[Fact]
	public void SubmachineGunHurtsAIHealthAndThrowsItsAlternateBullet ()
	{
		SubmachineGunController gun = Arm<SubmachineGunController> ();
		gun.pistola.AddComponent<magaz> ().roundsLeft = 50;
		gun.Damage = 1;
		AIHealth target = Target<AIHealth> (5);
		target.HP = 3;
		Press (gun.ButtonFire);
		Engine.Steps (30);
		// Within 30 frames of the press, a hit of 1 takes HP from 3 to 2. ButtonGravity then
		// throws BulletA.
		Assert.Equal (2, target.HP);
		Press (gun.ButtonGravity);
		Engine.Step ();
		Assert.NotNull (Shot ("BulletA"));
		Assert.Equal (new[] { "16", "50", "2" }, Engine.Drawn.Select (d => d.text));
	}

	[Fact]
	public void CrowbarStrikesOncePerReloadtWithHitAndMissClips ()
	{
		crowbar bar = Arm<crowbar> ();
		bar.Distance = 2;
		bar.Damage = 5;
		AIHealth target = Target<AIHealth> (1.5f);
		target.HP = 20;
		Input.Touch (1, new Vector2 (50, 550));
		// The target is at 1.5, within Distance 2. Holding the touch for 30 frames lands two hits
		// of 5 (20 → 10) and plays FIREB.
		Engine.Steps (30);
		Assert.Equal (10, target.HP);
		Assert.True (bar.animation.IsPlaying ("FIREB"));
		target.transform.position = new Vector3 (0, 0, 5);
		Engine.Steps (30);
		// At z 5 the target is out of reach: HP holds and FIREA plays. Three axe clips sounded in
		// all.
		Assert.Equal (10, target.HP);
		Assert.True (bar.animation.IsPlaying ("FIREA"));
		Assert.Equal (3, Engine.Heard.Count (c => c == "axe"));
	}

	[Fact]
	public void GrenadeIsThrownAndItsBlastGrowsThenGoes ()
	{
		grenade g = Arm<grenade> ();
		g.Bullet.AddComponent<SphereCollider> ();
		g.Bullet.AddComponent<GrenadeAmmo> ();
		g.Ammo = 7;
		Press (g.ButtonFire);
		Engine.Step ();
		// A throw leaves 4 of the 7 rounds and launches the grenade at 50 along z.
		Assert.Equal (4, g.Ammo);
		GameObject thrown = Shot ("Bullet");
		Assert.Equal (new Vector3 (0, 0, 50), thrown.rigidbody.velocity);
		Engine.Steps (160);
		Assert.True (thrown.GetComponent<SphereCollider> ().radius > 1);
		Engine.Steps (20);
		// The blast sphere grows past radius 1 within 160 frames, and the grenade is gone 20
		// frames later.
		Assert.True (thrown == null);
	}

	[Fact]
	public void GravityGunPullsHoldsWithDrag100AndLaunchesWithDrag0 ()
	{
		GravityGun gun = Arm<GravityGun> ();
		gun.GG = Obj ("GG", 0, 0, 0.8f).transform;
		gun.speed = 0.5f;
		gun.Distance = 10;
		gun.impulse = 20;
		Rigidbody body = Target<Rigidbody> (3);
		Press (gun.ButtonFire);
		Engine.Steps (5);
		// The pull moves the body 0.5 toward the gun, from 3 to 2.5.
		Assert.Equal (2.5f, body.transform.position.z, 3);
		Input.HoldMouse (1, true);
		Engine.Steps (3);
		// Holding the right button draws the body to z 1 with drag 0. One more frame snaps it to
		// GG and sets drag to 100.
		Assert.Equal (1, body.transform.position.z, 3);
		Assert.Equal (0, body.drag);
		Engine.Step ();
		Assert.Equal (gun.GG.position, body.transform.position);
		Assert.Equal (100, body.drag);
		Input.HoldMouse (1, false);
		Input.HoldMouse (0, true);
		Engine.Step ();
		// The left button launches the body with impulse 20 along z, resets drag to 0 and plays
		// Fire.
		Assert.Equal (new Vector3 (0, 0, 20), body.velocity);
		Assert.Equal (0, body.drag);
		Assert.True (gun.animation.IsPlaying ("Fire"));
		Object.Destroy (body.gameObject);
		Obj ("wall", 0, 0, 5).AddComponent<BoxCollider> ();
		Engine.Steps (2);
		// With the body gone, aiming at the wall plays Close.
		Assert.True (gun.animation.IsPlaying ("Close"));
		Assert.Equal (new[] { "OpenSound", "CloseSound" }, Engine.Heard);
	}

	[Fact]
	public void ObjectPhysPicksUpDropsAndThrows ()
	{
		ObjectPhys phys = Arm<ObjectPhys> ();
		phys.Gun = Obj ("gun", 0, 0, 1).transform;
		phys.Holder = phys.gameObject;
		phys.impulse = 10;
		phys.obj = Target<Rigidbody> (3).gameObject;
		Tap (KeyCode.E);
		Engine.Step ();
		// E carries the object to Gun.
		Assert.Equal (phys.Gun.position, phys.obj.transform.position);
		phys.transform.eulerAngles = new Vector3 (0, 180, 0);
		Tap (KeyCode.E);
		Engine.Step ();
		// Facing away (yaw 180) and pressing E drops it to State 0; facing back and pressing E
		// holds it again at State 1.
		Assert.Equal (0, phys.State);
		phys.transform.eulerAngles = Vector3.zero;
		Tap (KeyCode.E);
		Assert.Equal (1, phys.State);
		Tap (KeyCode.T);
		GameObject copy = Shot ("target");
		// T throws a copy named target(Clone) at impulse 10 along z. After it is moved to z 5, E
		// carries it back to Gun.
		Assert.Equal (new Vector3 (0, 0, 10), copy.rigidbody.velocity);
		copy.transform.position = new Vector3 (0, 0, 5);
		Tap (KeyCode.E);
		Engine.Step ();
		Assert.Equal (phys.Gun.position, copy.transform.position);
	}
}
