using UnityEngine;
using Xunit;

public class AITests : Scene
{
	[Fact]
	public void CombineAIChasesThePlayerWithinDistWalkAndStepsOverGround ()
	{
		Health player = Player (0, 1, 5);
		Obj ("ground").AddComponent<BoxCollider> ().size = new Vector3 (20, 1, 20);
		CombineAI ai = Obj ("combine", 0, 1, 0).AddComponent<CombineAI> ();
		ai.gameObject.AddComponent<AudioSource> ();
		ai.agent = ai.gameObject.AddComponent<NavMeshAgent> ();
		ai.sound = new[] { Sound ("step") };
		ai.timeStepSound = 0.1f;
		ai.distWalk = 10;
		// Six frames are enough for the first step sound, and only one, while the agent already
		// targets the player 5 units away.
		Engine.Steps (6);
		Assert.Equal (player.transform.position, ai.agent.destination);
		Assert.Equal (new[] { "step" }, Engine.Heard);
		Engine.Steps (70);
		Assert.Equal (player.transform.position, ai.transform.position);
		int heard = Engine.Heard.Count;
		// Once the combine stands on the player, ten more frames must add no step sounds.
		Engine.Steps (10);
		Assert.Equal (heard, Engine.Heard.Count);
		// The player now stands 15 units from the combine, which sits at (0, 1, 5); that is beyond
		// distWalk 10, so the destination must stay where the player was.
		player.transform.position = new Vector3 (0, 1, 20);
		Engine.Step ();
		Assert.Equal (new Vector3 (0, 1, 5), ai.agent.destination);
	}

	[Fact]
	public void CombineAnimRunsWhileMovingAndIdlesWhenStill ()
	{
		CombineAnim anim = Obj ("combine", 0, 0, 3).AddComponent<CombineAnim> ();
		anim.gameObject.AddComponent<Animation> ();
		anim.RunUp = Clip ("run");
		anim.Idle = Clip ("idle");
		// The first frame is expected to play the run clip and the second the idle clip, since the
		// object never moves.
		Engine.Step ();
		Assert.True (anim.animation.IsPlaying ("run"));
		Engine.Step ();
		Assert.True (anim.animation.IsPlaying ("idle"));
	}

	[Fact]
	public void CombineAttShootsThePlayerAtOnceThenEveryReloadt ()
	{
		Health player = Player (0, 1, 5);
		GameObject combine = Obj ("combine", 0, 1, 0);
		combine.AddComponent<AudioSource> ();
		combine.AddComponent<Animation> ();
		CombineAnim anim = combine.AddComponent<CombineAnim> ();
		anim.RunUp = Clip ("run");
		anim.Idle = Clip ("idle");
		CombineAtt att = combine.AddComponent<CombineAtt> ();
		att.Anim = anim;
		att.HP = player;
		att.fire = Sound ("fire");
		// The first frame already fires one 3-point shot (100 to 97), and the next shot must not
		// land before frame 28, which is why HP stays 97 after 26 more frames and drops to 94
		// after 2 more.
		Engine.Step ();
		Assert.Equal (97, player.HP);
		Assert.True (anim.shoot);
		Engine.Steps (26);
		Assert.Equal (97, player.HP);
		Engine.Steps (2);
		Assert.Equal (94, player.HP);
		Assert.Contains ("Попал", Engine.Logged);
	}

	[Fact]
	public void SmallCombineAITurnsTowardThePlayerAndMoves ()
	{
		combineAI ai = Obj ("combine").AddComponent<combineAI> ();
		ai.player = Obj ("player", 5, 0, 0);
		ai.speed = 0.1f;
		Engine.Step ();
		// The player lies on +x, a yaw of 90 degrees, yet one frame turns the combine only 10.8
		// degrees while it moves 0.1 units.
		Assert.Equal (10.8f, ai.transform.eulerAngles.y, 2);
		Assert.Equal (0.1f, ai.transform.position.magnitude, 4);
	}

	[Fact]
	public void ZombieWalksToThePlayerAndStrikesOncePerReloadtWithinDistWalk ()
	{
		Health player = Player (0, 0, 5);
		GameObject body = Obj ("zombie");
		body.AddComponent<Animation> ();
		ZombieAnimations anim = body.AddComponent<ZombieAnimations> ();
		anim.walk = Clip ("walk");
		anim.idle = Clip ("idle");
		anim.attackA = new[] { Clip ("a1"), Clip ("a2") };
		Zombie zombie = body.AddComponent<Zombie> ();
		zombie.player = player.gameObject;
		zombie.zombie = body;
		zombie.Gun = body.transform;
		zombie.speed = 0.1f;
		zombie.distWalk = 1.5f;
		zombie.playerNasholDistance = 10;
		zombie.Distance = 3;
		zombie.Damage = new[] { 7f };
		Engine.Steps (3);
		// After three frames the second attack clip must run at speed 10, the zombie is still
		// walking, and no blow has landed yet.
		Assert.Equal (10, body.animation ["a2"].speed);
		Assert.True (body.animation.IsPlaying ("walk"));
		Assert.Equal (100, player.HP);
		Engine.Steps (40);
		Assert.Equal (93, player.HP);
		Assert.True (body.animation.IsPlaying ("a1") || body.animation.IsPlaying ("a2"));
		// A second 7-point blow must not come within 40 frames of the first, but must come within
		// 50.
		Engine.Steps (40);
		Assert.Equal (93, player.HP);
		Engine.Steps (10);
		Assert.Equal (86, player.HP);
		// A unit cube centred 0.8 ahead spans 0.3 to 1.3 in front of the zombie, so the ray from
		// the zombie starts outside it and hits it; the 50 frames after that must cost the player
		// nothing.
		Obj ("wall", 0, 0, body.transform.position.z + 0.8f).AddComponent<BoxCollider> ();
		Engine.Steps (50);
		Assert.Equal (86, player.HP);
		Assert.Empty (Engine.Logged);
	}
}
