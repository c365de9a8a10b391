/*
 * Tests pickup and damage zones against Scene.Player, a Player-tagged object with a
 * CharacterController and Health at the origin. Zone places each script on a trigger box that
 * overlaps the player. Stepping frames lets the trigger callbacks run, after which the tests read
 * HP and GP and check whether the zone's obj was destroyed.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Scene
{
	[Fact]
	public void MedkitAndArmourAddToThePlayerAndGo ()
	{
		Health player = Player ();
		player.HP = 50;
		player.GP = 10;
		HealthMedic medic = Zone<HealthMedic> ();
		medic.obj = medic.gameObject;
		medic.Damage = 25;
		HealthGP armour = Zone<HealthGP> ();
		armour.obj = armour.gameObject;
		armour.Damage = 30;
		Engine.Steps (2);
		// The medkit adds its Damage of 25 to HP (50 → 75), and the armour adds 30 to GP (10 →
		// 40). Both then destroy their obj.
		Assert.Equal (75, player.HP);
		Assert.Equal (40, player.GP);
		Assert.True (medic.obj == null && armour.obj == null);
	}

	[Fact]
	public void PickupIgnoresOthersAndAFullPlayer ()
	{
		Health player = Player ();
		HealthMedic medic = Zone<HealthMedic> ();
		medic.obj = medic.gameObject;
		Health crate = Obj ("crate").AddComponent<Health> ();
		crate.gameObject.AddComponent<BoxCollider> ();
		// The crate has Health but no Player tag. Its HP stays 50, and the player, still at full
		// HP of 100, leaves the medkit in place.
		crate.enabled = false;
		crate.HP = 50;
		Engine.Steps (3);
		Assert.Equal (100, player.HP);
		Assert.Equal (50, crate.HP);
		Assert.True (medic.obj != null);
	}

	[Fact]
	public void WallMedkitHealsWhileEHeldUntilItsChargeIsSpent ()
	{
		Health player = Player ();
		player.HP = 50;
		HealthMedicStena wall = Zone<HealthMedicStena> ();
		wall.fonarik = wall.gameObject.AddComponent<Light> ();
		// With a Charge of 2 and a heal of 5, three frames of holding E raise HP only from 50 to
		// 60. The spent wall turns its light off, and the Gamepads2 axis then heals nothing
		// either.
		wall.Charge = 2;
		wall.Damage = 5;
		Input.Press (KeyCode.E);
		Engine.Steps (3);
		Assert.Equal (60, player.HP);
		Assert.False (wall.fonarik.enabled);
		Input.Release (KeyCode.E);
		Input.SetAxis ("Gamepads2", 1);
		Engine.Steps (3);
		Assert.Equal (60, player.HP);
	}

	[Fact]
	public void HealthOpenEnablesThePlayersHealth ()
	{
		Health player = Player ();
		player.enabled = false;
		HealthOpen open = Zone<HealthOpen> ();
		// HealthOpen re-enables the disabled Health and destroys its own obj.
		open.obj = open.gameObject;
		Engine.Steps (2);
		Assert.True (player.enabled && open.obj == null);
	}

	[Fact]
	public void DamageZonesHurtWhileInsideAndTheShotLivesItsFrames ()
	{
		Health player = Player ();
		padenie fall = Zone<padenie> ();
		fall.sound = Obj ("sound");
		fall.sound.SetActive (false);
		// The water and shot boxes are half-size and sit above and below the player. Across the
		// first two frames the zones cost 3 HP in total, and the third frame costs 3 more.
		Zone<waterDrop> (0, 0.9f, 0, 0.5f);
		parton1 shot = Zone<parton1> (0, -0.9f, 0, 0.5f);
		shot.obj = shot.gameObject;
		shot.lifetimeFrames = 3;
		Engine.Steps (2);
		Assert.Equal (97, player.HP);
		Assert.True (fall.sound.activeSelf);
		Assert.True (shot.obj != null);
		Engine.Step ();
		// With lifetimeFrames at 3, the shot's obj survives two frames and is gone after the
		// third.
		Assert.True (shot.obj == null);
		Assert.Equal (94, player.HP);
	}

	[Fact]
	public void AIHealthDestroysItsObjectAtZero ()
	{
		AIHealth ai = Obj ("npc").AddComponent<AIHealth> ();
		ai.obj = Obj ("body");
		ai.HP = 1;
		Engine.Step ();
		// At HP 1 the body stays; only HP 0 destroys it.
		Assert.True (ai.obj != null);
		ai.HP = 0;
		Engine.Step ();
		Assert.True (ai.obj == null);
	}
}
