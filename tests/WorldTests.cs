/*
 * Exercises a set of level scripts by building each object from scratch, advancing the engine step
 * by step and asserting on positions, texture names, enabled flags and the Engine's Heard and
 * Logged lists. The static builders at the top supply configured objects: Tex and Panel give a
 * renderer a named texture slot that the tests read back, while Call, Lift and Timeline wire up
 * complete components. Most tests follow the same order: create and configure objects, step the
 * engine, then trigger input with SendMessage or by moving the player, step again and assert.
 * Player position decides whether zone-based scripts react.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	/// <summary>
	/// Texture assertions compare names, so each texture gets a distinct name; its 1x1 size plays
	/// no part in the checks.
	/// </summary>
	static Texture Tex (string name) { return new Texture2D (1, 1) { name = name }; }

	static Material Panel (GameObject go)
	{
		// A one-element materials array makes materials [0] the slot the scripts retexture and the
		// assertions read.
		go.AddComponent<MeshRenderer> ().materials = new[] { new Material () };
		return go.renderer.materials [0];
	}

	/// <summary>
	/// Builds a bottonLift zone at x with both door objects, a left-door offset and idle/active
	/// textures, so its state shows through the panel material.
	/// </summary>
	static bottonLift Call (float x)
	{
		bottonLift call = Zone<bottonLift> (x, 0, 0, 3);
		Panel (call.gameObject);
		call.doorLeft = Obj ("left");
		call.doorRight = Obj ("right");
		call.doorLeftV = new Vector3 (1, 0, 0);
		call.IdleTexture = Tex ("idle");
		call.ActiveTexture = Tex ("active");
		return call;
	}

	static Button Lift (float x)
	{
		Button lift = Zone<Button> (x, 0, 0, 3);
		Panel (lift.button = Obj ("panel"));
		// The cab starts at y 5, matching vector1, with speed pointing along y.
		lift.lift = Obj ("lift", 0, 5, 0);
		lift.vector1 = new Vector3 (0, 5, 0);
		lift.speed = new Vector3 (0, 1, 0);
		lift.timeActive = 0.5f;
		lift.doorLeft = Obj ("left");
		lift.doorRight = Obj ("right");
		lift.doorLeftVC = new Vector3 (0, 0, -1);
		lift.doorLeftV = new Vector3 (1, 0, 0);
		// buttonA and buttonB are one and the same call object, placed 50 units further along x.
		lift.buttonA = lift.buttonB = Call (x + 50).gameObject;
		lift.IdleTexture = Tex ("idle");
		lift.LoweredTexture = Tex ("lowered");
		return lift;
	}

	[Fact]
	public void LiftRunsToItsStopAndSnapsWhileTheCallButtonsStayArmed ()
	{
		Player ();
		Button lift = Lift (0);
		// The click comes only after two steps with the player at the origin, inside the lift zone
		// built at x 0.
		Engine.Steps (2);
		lift.gameObject.SendMessage ("OnMouseDown");
		Engine.Step ();
		// One step after the click the cab is expected one unit lower, at 4, with the lowered
		// texture showing and the shared call button's bttn flag already set.
		Assert.Equal (4, lift.lift.transform.position.y);
		Assert.Equal ("lowered", lift.button.renderer.materials [0].mainTexture.name);
		Assert.True (lift.buttonA.GetComponent<bottonLift> ().bttn);
		// Five more steps take the cab from 4 to the origin; the expected left-door position (-1,
		// 0, -1) equals doorLeftVC minus doorLeftV.
		Engine.Steps (5);
		Assert.Equal (Vector3.zero, lift.lift.transform.position);
		Assert.Equal (new Vector3 (-1, 0, -1), lift.doorLeft.transform.position);
		// After twenty more steps the panel is idle again and the left door is back at doorLeftVC.
		Engine.Steps (20);
		Assert.Equal ("idle", lift.button.renderer.materials [0].mainTexture.name);
		Assert.Equal (lift.doorLeftVC, lift.doorLeft.transform.position);
	}

	[Fact]
	public void CallButtonOpensItsDoorsForFiveSeconds ()
	{
		Player ();
		bottonLift call = Call (0);
		Engine.Steps (2);
		call.gameObject.SendMessage ("OnMouseDown");
		Engine.Step ();
		Assert.Equal (call.doorLeftV, call.doorLeft.transform.position);
		Assert.Equal ("active", call.renderer.materials [0].mainTexture.name);
		// 260 steps is the span the test waits before expecting the door shut and the idle texture
		// restored.
		Engine.Steps (260);
		Assert.Equal (Vector3.zero, call.doorLeft.transform.position);
		Assert.Equal ("idle", call.renderer.materials [0].mainTexture.name);
	}

	[Fact]
	public void LiftAndCallButtonIgnoreAClickOnceThePlayerHasLeft ()
	{
		Health player = Player ();
		Button lift = Lift (0);
		bottonLift call = Call (100);
		Engine.Steps (2);
		// The player visits the call zone at x 100, then moves to z 20, away from both zones, so
		// both scripts see the player arrive and leave before the clicks.
		player.transform.position = new Vector3 (100, 0, 0);
		Engine.Steps (2);
		player.transform.position = new Vector3 (0, 0, 20);
		Engine.Steps (2);
		lift.gameObject.SendMessage ("OnMouseDown");
		call.gameObject.SendMessage ("OnMouseDown");
		Engine.Step ();
		// The cab holding its start height of 5 and bttn staying false show that both clicks were
		// ignored.
		Assert.Equal (5, lift.lift.transform.position.y);
		Assert.False (call.bttn);
	}

	[Fact]
	public void ButtonDoorOpensOnAClickWithThePlayerInsideAndClosesAfterTimeC ()
	{
		Health player = Player ();
		ButtonDoor door = Zone<ButtonDoor> (0, 0, 0, 3);
		door.PlayerObject = player.gameObject;
		Panel (door.button = Obj ("panel"));
		door.LeftDoor = Obj ("left");
		door.RightDoor = Obj ("right");
		door.LeftDoorOpenPosition = new Vector3 (1, 0, 0);
		door.RightDoorOpenPosition = new Vector3 (-1, 0, 0);
		// Speed 0.25 along x against a 1-unit open offset; the test allows five steps to reach it.
		door.speed = new Vector3 (0.25f, 0, 0);
		door.speedTime = 1;
		door.timeC = 10;
		// One AudioSource serves as both opn and close.
		door.opn = door.close = door.gameObject.AddComponent<AudioSource> ();
		door.OpenTexture = Tex ("open");
		door.ClosedTexture = Tex ("closed");
		Engine.Step ();
		door.gameObject.SendMessage ("OnMouseDown");
		Engine.Steps (5);
		Assert.Equal (door.LeftDoorOpenPosition, door.LeftDoor.transform.position);
		Assert.Equal (door.RightDoorOpenPosition, door.RightDoor.transform.position);
		Assert.Equal ("open", door.button.renderer.materials [0].mainTexture.name);
		// After twenty more steps, with timeC at 10, the left door is expected home and the closed
		// texture shown.
		Engine.Steps (20);
		Assert.Equal (Vector3.zero, door.LeftDoor.transform.position);
		Assert.Equal ("closed", door.button.renderer.materials [0].mainTexture.name);
	}

	[Fact]
	public void DoorTriggerOpensOnEnterAndClosesOnExit ()
	{
		Health player = Player (0, 0, 10);
		doorTrigger door = Zone<doorTrigger> (0, 0, 0, 3);
		door.PlayerObject = player.gameObject;
		door.LeftDoor = Obj ("left");
		door.RightDoor = Obj ("right");
		door.LeftDoorOpenPosition = new Vector3 (1, 0, 0);
		door.RightDoorOpenPosition = new Vector3 (-1, 0, 0);
		door.speed = new Vector3 (0.5f, 0, 0);
		door.opn = Obj ("opn").AddComponent<AudioSource> ();
		door.close = Obj ("close").AddComponent<AudioSource> ();
		// The player starts at z 10 and moves to the origin only after configuration, so entry
		// happens during the first step.
		player.transform.position = Vector3.zero;
		Engine.Step ();
		// One step at speed 0.5 puts the left door halfway to its open x of 1, with opn enabled
		// and close disabled.
		Assert.Equal (0.5f, door.LeftDoor.transform.position.x);
		Assert.True (door.opn.enabled && !door.close.enabled);
		Engine.Steps (3);
		Assert.Equal (door.RightDoorOpenPosition, door.RightDoor.transform.position);
		// Once fully open, the expected sound flags swap.
		Assert.True (!door.opn.enabled && door.close.enabled);
		player.transform.position = new Vector3 (0, 0, 10);
		Engine.Steps (3);
		Assert.Equal (Vector3.zero, door.LeftDoor.transform.position);
	}

	[Fact]
	public void DoorSlidesAlongItsRightAxisUntilPastItsDepth ()
	{
		// The door starts at z -3, turned -90 degrees about y.
		Door door = Obj ("door", 0, 0, -3).AddComponent<Door> ();
		door.transform.eulerAngles = new Vector3 (0, -90, 0);
		Engine.Step ();
		// After one step Dir is -1 and z has moved 0.02 toward the origin, compared to three
		// decimals.
		Assert.Equal (-1, door.Dir);
		Assert.Equal (-2.98f, door.transform.position.z, 3);
		Engine.Steps (150);
		// After 150 more steps the door is expected to have stopped between -1 and -0.97 on z.
		Assert.InRange (door.transform.position.z, -1, -0.97f);
	}

	[Fact]
	public void LevelNextLoadsItsLevelWhenThePlayerIsInside ()
	{
		Health player = Player ();
		Zone<LevelNext> ().level = 2;
		Engine.Steps (2);
		Assert.Equal (2, Application.loadedLevel);
		// Unity's overloaded == is true for a destroyed object, so this checks the player object
		// is gone after the load.
		Assert.True (player == null);
	}

	static TimeSound Timeline (bool loop)
	{
		TimeSound timeline = Obj ("timeline").AddComponent<TimeSound> ();
		for (int i = 1; i <= 9; i++) {
			GameObject part = Obj ("part" + i);
			part.SetActive (false);
			// The fields are looked up by name, so time1..time9 and timeT1..timeT9 must stay
			// public instance fields with these exact names; otherwise GetField returns null and
			// SetValue throws.
			typeof(TimeSound).GetField ("time" + i).SetValue (timeline, part);
			// Start times run 0.1, 0.2 ... 0.9, and every part starts inactive.
			typeof(TimeSound).GetField ("timeT" + i).SetValue (timeline, i * 0.1f);
		}
		timeline.timedelete = 0.25f;
		timeline.loop = loop;
		return timeline;
	}

	[Fact]
	public void PlayerEnteringStartsTheCutSceneOnItsTimeline ()
	{
		Player ();
		TriggerObject trigger = Zone<TriggerObject> ();
		trigger.obj = Obj ("scene");
		trigger.obj.SetActive (false);
		// anim and sound share the actor object at z 9; everything the trigger should switch on
		// starts disabled so the assertion can see each one flip.
		trigger.anim = trigger.sound = Obj ("actor", 0, 0, 9);
		trigger.sound.AddComponent<AudioSource> ().enabled = false;
		trigger.anim.AddComponent<Animation> ();
		timeAnimation acting = trigger.anim.AddComponent<timeAnimation> ();
		acting.enabled = false;
		acting.timedelete = 1;
		acting.time1 = 0.03f;
		acting.timea1 = 0.05f;
		acting.anim1 = Clip ("wave");
		acting.audio1 = Sound ("hello");
		trigger.collider = Obj ("wall", 0, 0, 9);
		trigger.collider.AddComponent<BoxCollider> ().enabled = false;
		TimeSound timeline = Timeline (false);
		timeline.enabled = false;
		trigger.timeSound = timeline.gameObject;
		Engine.Steps (2);
		Assert.True (trigger.obj.activeSelf && acting.enabled && trigger.sound.audio.enabled && trigger.collider.GetComponent<BoxCollider> ().enabled && timeline.enabled);
		// Five steps later the timeline has passed time1 at 0.1 but not time2 at 0.2, the wave
		// clip plays and hello has been heard exactly once.
		Engine.Steps (5);
		Assert.True (timeline.time1.activeSelf);
		Assert.False (timeline.time2.activeSelf);
		Assert.True (acting.animation.IsPlaying ("wave"));
		Assert.Equal (new[] { "hello" }, Engine.Heard);
	}

	[Fact]
	public void TimeSoundRestartsWithLoopAndStopsWithout ()
	{
		TimeSound once = Timeline (false);
		TimeSound looped = Timeline (true);
		// Twenty steps run past timedelete 0.25: the one-shot timeline is expected to hold near
		// 0.25, while the looping one has wrapped below 0.2.
		Engine.Steps (20);
		Assert.InRange (once.time, 0.25f, 0.27f);
		Assert.InRange (looped.time, 0, 0.2f);
		// Parts at 0.1 and 0.2 are active; part 3, at 0.3, lies beyond the point where time
		// stopped.
		Assert.True (once.time2.activeSelf && !once.time3.activeSelf);
	}

	[Fact]
	public void StatsWaterTurnsTheWaterWhileThePlayerIsInside ()
	{
		Health player = Player ();
		StatsWater water = Zone<StatsWater> ();
		water.WaterObject = Obj ("water");
		water.sound = Obj ("sound");
		water.end = new Vector3 (0, 90, 0);
		Engine.Steps (2);
		Assert.Equal (90, water.WaterObject.transform.localEulerAngles.y, 3);
		Assert.True (water.sound.activeSelf);
		// Leaving the zone is expected to reset the rotation and hide the sound within one step.
		player.transform.position = new Vector3 (0, 0, 10);
		Engine.Step ();
		Assert.Equal (Vector3.zero, water.WaterObject.transform.localEulerAngles);
		Assert.False (water.sound.activeSelf);
	}

	[Fact]
	public void PlayerWaterTurnsTheFogOnUnderWater ()
	{
		PlayerWater diver = Obj ("diver").AddComponent<PlayerWater> ();
		diver.WaterFog = Obj ("fog").AddComponent<GlobalFog> ();
		diver.WaterFogSecondary = Obj ("fog2").AddComponent<GlobalFog> ();
		// A collider sits 5 units above the diver; it is first named roof, which leaves both fogs
		// and Global.stats off.
		GameObject cover = Obj ("roof", 0, 5, 0);
		cover.AddComponent<BoxCollider> ();
		Engine.Step ();
		Assert.False (diver.WaterFog.enabled || diver.WaterFogSecondary.enabled || Global.stats);
		// Renaming the same collider to water is expected to switch both fogs and the flag on.
		cover.name = "water";
		Engine.Step ();
		Assert.True (diver.WaterFog.enabled && diver.WaterFogSecondary.enabled && Global.stats);
		Object.Destroy (cover);
		Engine.Steps (2);
		Assert.False (diver.WaterFog.enabled || diver.WaterFogSecondary.enabled || Global.stats);
	}

	[Fact]
	public void TrainFollowsItsTrackAndStopsAtTheEnd ()
	{
		trackPatch first = Obj ("a", 0, 0, 1).AddComponent<trackPatch> ();
		first.nextTrack = Obj ("b", 1, 0, 1).AddComponent<trackPatch> ();
		Train train = Obj ("train").AddComponent<Train> ();
		train.firstTrack = first;
		train.speed = 0.1f;
		train.speedPovorot = 50;
		train.dist = 0.15f;
		// Nine steps at speed 0.1 cover 0.9 of the 1-unit run to a, leaving 0.1, which is within
		// dist 0.15, so the train is expected to be on b.
		Engine.Steps (9);
		Assert.Equal (first.nextTrack, train.firstTrack);
		Engine.Step ();
		// b lies along +x from a, so the heading is expected to turn toward 90 degrees.
		Assert.InRange (train.transform.eulerAngles.y, 80, 90);
		Engine.Steps (20);
		Assert.Null (train.firstTrack);
		Vector3 end = train.transform.position;
		// With firstTrack null the train is expected to stay put, within dist of b.
		Engine.Steps (5);
		Assert.Equal (end, train.transform.position);
		Assert.InRange (Vector3.Distance (end, first.nextTrack.transform.position), 0, 0.15f);
	}

	[Fact]
	public void FootStepPlaysTheSurfacesClipsAtItsInterval ()
	{
		GameObject ground = Obj ("ground");
		ground.AddComponent<BoxCollider> ().size = new Vector3 (20, 1, 20);
		ground.tag = "grass";
		FootStep feet = Obj ("feet", 0, 1, 0).AddComponent<FootStep> ();
		feet.gameObject.AddComponent<AudioSource> ();
		feet.grass = new[] { Sound ("grass") };
		feet.concrete = new[] { Sound ("concrete") };
		feet.timeStepGrass = 0.1f;
		feet.timeStepConcrete = 0.03f;
		// The feet move one unit per step over ground tagged grass: no clip is expected on steps 1
		// to 6 and exactly one on step 7.
		for (int i = 1; i <= 7; i++) {
			feet.transform.position = new Vector3 (0, 1, i);
			Engine.Step ();
			Assert.Equal (i < 7 ? 0 : 1, Engine.Heard.Count);
		}
		Assert.Equal ("grass", Engine.Heard [0]);
	}

	[Fact]
	public void PushedObjectsSoundWhenTheyMove ()
	{
		Obj ("ground").AddComponent<BoxCollider> ().size = new Vector3 (20, 1, 20);
		PhysPodene box = Obj ("box").AddComponent<PhysPodene> ();
		box.gameObject.AddComponent<AudioSource> ();
		box.obj = box.gameObject;
		box.Sound = Sound ("scrape");
		physTolkanie barrel = Obj ("barrel", 5, 1, 0).AddComponent<physTolkanie> ();
		barrel.gameObject.AddComponent<AudioSource> ();
		barrel.sound = new[] { Sound ("roll") };
		// Nothing is expected while both objects rest.
		Engine.Step ();
		Assert.Empty (Engine.Heard);
		box.transform.position = new Vector3 (1, 0, 0);
		barrel.transform.position = new Vector3 (5, 1, 1);
		// Moving both objects in the same step is expected to produce scrape, then roll, in that
		// order.
		Engine.Step ();
		Assert.Equal (new[] { "scrape", "roll" }, Engine.Heard);
	}

	[Fact]
	public void FonarikLogsWhatIsInFront ()
	{
		Obj ("torch").AddComponent<fonarik> ();
		Engine.Step ();
		Assert.Empty (Engine.Logged);
		// A collider 5 units ahead along z is what produces the log line.
		Obj ("wall", 0, 0, 5).AddComponent<BoxCollider> ();
		Engine.Step ();
		Assert.Equal (new[] { "There is something in front of the object!" }, Engine.Logged);
	}
}
