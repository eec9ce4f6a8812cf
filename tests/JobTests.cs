/*
 * Runs xUnit checks on the game scripts against the stub engine: rolling, jumping, hit sounds,
 * touch, cameras, coins, checkpoints, falling, enemies, level end and the main menu. Each test
 * builds objects with the helpers and broadcasts Awake or Start where needed. It then drives
 * frames with Engine.Step and asserts on positions, velocities, flags and which objects remain.
 * Triggers and collisions are called by hand, as the stub simulates no physics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts with no objects. Time.time and
	/// other statics carry over, and delays stay correct because Later counts from the current
	/// Time.time.
	/// </summary>
	public JobTests()
	{
		Engine.objects.Clear();
	}

	static GameObject At(string tag, float x = 0, float y = 0)
	{
		GameObject made = new GameObject(tag) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// Kept out of Engine.objects, so only copies, which the GameObject constructor registers, are
	/// updated or found by tag.
	/// </summary>
	static Transform Prefab(string tag)
	{
		GameObject prefab = At(tag);
		Engine.objects.Remove(prefab);
		return prefab.transform;
	}

	/// <summary>
	/// The ground's top is at y 0.5, so a ball of size 1 at y 1 just touches it and counts as
	/// grounded. With respawns, the falling and breaking components are added and Start is
	/// broadcast.
	/// </summary>
	static GameObject Ball(bool respawns = false)
	{
		At("Ground").AddComponent<Collider>().size = new Vector3(100, 1, 100);
		GameObject ball = At("Player", 0, 1);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>().size = new Vector3(1, 1, 1);
		ball.AddComponent<AudioSource>();
		if (!respawns) return ball;
		ball.AddComponent<BallControl02>();
		ball.AddComponent<Respawn>().toPlay = new AudioClip { length = 2 };
		CubeDestruction cube = ball.AddComponent<CubeDestruction>();
		cube.wholeCell = At("Whole").transform;
		cube.fracturedCells = Prefab("Fractured");
		Engine.Broadcast("Start");
		return ball;
	}

	static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);

	/// <summary>
	/// Engine.Step clears keysDown at its end, so the key is down for exactly this frame.
	/// </summary>
	static void Frame(string key)
	{
		Input.keysDown.Add(key);
		Engine.Step(0.1f);
	}

	static void Touch(TouchPhase phase, float x, float y)
	{
		// Replaces the whole list, so each call leaves exactly one touch, which stays for later
		// Steps until the next call.
		Input.touches = new() { new Touch { position = new Vector2(x, y), phase = phase } };
		Engine.Step(0.1f);
	}

	[Fact]
	public void KeyboardRollsTheBallOnlyWhileControlIsGiven()
	{
		Rigidbody body = Ball().AddComponent<BallControl02>().GetComponent<Rigidbody>();
		Engine.Broadcast("Start");
		Input.axes["Horizontal"] = 1;
		Engine.Step(0.1f);
		// Axis 1 gives -30 in the first frame; with canControl off, the second frame leaves it at
		// -30.
		BallControl02.canControl = false;
		Engine.Step(0.1f);
		Assert.Equal(-30, body.angularVelocity.z, 3);
	}

	[Fact]
	public void WJumpsOnTheGroundOnlyAndItsReleaseCutsTheRise()
	{
		GameObject ball = Ball();
		Rigidbody body = ball.AddComponent<BallControl02>().GetComponent<Rigidbody>();
		Engine.Broadcast("Start");
		Assert.Equal(ball.transform.position, Checkpoint.currentCheckPoint);
		Frame("w");
		Assert.Equal(10, body.velocity.y);
		Input.keysUp.Add("w");
		Engine.Step(0.1f);
		ball.transform.position = new Vector3(0, 5, 0);
		Frame("w");
		// The stub has no gravity, so only the scripts changed velocity between the release and
		// the airborne press; the test expects 6, not a fresh jump of 10.
		Assert.Equal(6, body.velocity.y);
	}

	[Fact]
	public void ACollisionPlaysAHitClipAtARandomPitch()
	{
		BallControl02 control = Ball().AddComponent<BallControl02>();
		AudioClip[] hits = { control.Hit01 = new AudioClip(), control.Hit02 = new AudioClip(), control.Hit03 = new AudioClip() };
		AudioSource audio = control.GetComponent<AudioSource>();
		// If each pick is uniform, a clip is missed in 60 picks with odds (2/3)^60, about 3e-11,
		// so the all-heard check practically never fails by chance.
		for (int i = 0; i < 60; i++)
		{
			control.OnCollisionEnter();
			Assert.InRange(audio.pitch, 0.7f, 1.3f);
			hits = hits.Where(hit => hit != audio.clip).ToArray();
		}
		Assert.True(audio.isPlaying && hits.Length == 0);
	}

	[Fact]
	public void OlderBallControlRollsJumpsOnTheGroundAndSoundsOnACollision()
	{
		GameObject ball = Ball();
		Rigidbody body = ball.AddComponent<BallControl>().GetComponent<Rigidbody>();
		Engine.Broadcast("Start");
		Input.axes["Horizontal"] = -1;
		Frame("w");
		Assert.Equal((100, 8), (body.angularVelocity.z, body.velocity.y));
		ball.transform.position = new Vector3(0, 5, 0);
		body.velocity = Vector3.zero;
		Frame("w");
		ball.GetComponent<BallControl>().OnCollisionEnter();
		Assert.Equal((0, true), (body.velocity.y, ball.GetComponent<AudioSource>().isPlaying));
	}

	[Fact]
	public void TouchRollsTowardItsHalfAndAnUpwardSwipeJumps()
	{
		Rigidbody body = Ball().AddComponent<TouchControl>().GetComponent<Rigidbody>();
		// Screen.width is 800, so x 600 lies in the right half and adds -30; x 100 in the left
		// half then adds +30, back to 0.
		Touch(TouchPhase.Began, 600, 100);
		Assert.Equal(-30, body.angularVelocity.z, 3);
		Touch(TouchPhase.Moved, 100, 300);
		Assert.Equal(0, body.angularVelocity.z, 3);
		// Began at y 100 and ended at y 300 is a 200-pixel upward swipe, which jumps with velocity
		// 10; a plain tap and a downward swipe leave velocity at 0.
		Touch(TouchPhase.Ended, 100, 300);
		Assert.Equal(10, body.velocity.y);
		body.velocity = Vector3.zero;
		Touch(TouchPhase.Began, 100, 300);
		Touch(TouchPhase.Ended, 100, 300);
		Touch(TouchPhase.Began, 100, 300);
		Touch(TouchPhase.Moved, 100, 100);
		Touch(TouchPhase.Ended, 100, 100);
		Assert.Equal(0, body.velocity.y);
	}

	[Fact]
	public void CamerasFollowAndLookAtTheBall()
	{
		CameraControl follow = At("Camera").AddComponent<CameraControl>();
		ThirdPersonCameraControl third = At("Third").AddComponent<ThirdPersonCameraControl>();
		follow.target = third.target = At("Player", 3, 2).transform;
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(3, 3.5f, -10), follow.transform.position);
		// LookAt stores the raw offset, so forward (7, -2, 0) toward the target at (3, 2, 0) puts
		// the third-person camera at (-4, 4, 0) when it looked. The follow camera sits 1.5 above
		// the target and 10 behind it.
		Assert.Equal(new Vector3(7, -2, 0), third.transform.rotation.forward);
	}

	[Fact]
	public void ThePlayerTakesACoinAndTheScoreShows()
	{
		ScriptGUI.Score = 0;
		CoinPickUpScript coin = At("Coin").AddComponent<CoinPickUpScript>();
		coin.coinValue = 5;
		coin.particleEffect = Prefab("Particles");
		Text text = coin.gameObject.AddComponent<TotalCoinsText>().gameObject.AddComponent<Text>();
		coin.OnTriggerEnter(At("Rock").AddComponent<Collider>());
		coin.OnTriggerEnter(Ball().GetComponent<Collider>());
		Engine.Step(0.1f);
		Assert.Equal("Score: 5", text.text);
		Assert.True(Tagged("Particles"));
		// Two seconds later the particle copy and the coin are both destroyed, so neither converts
		// to true.
		Engine.Step(2);
		Assert.False(Tagged("Particles") || coin);
	}

	[Fact]
	public void OnlyThePlayerMovesTheCheckpointAndOnlyForward()
	{
		Collider player = Ball().GetComponent<Collider>();
		Checkpoint.currentCheckPoint = Vector3.zero;
		Checkpoint ahead = At("Ahead", 10).AddComponent<Checkpoint>();
		ahead.OnTriggerEnter(At("Rock").AddComponent<Collider>());
		Assert.Equal(Vector3.zero, Checkpoint.currentCheckPoint);
		// The stored point is the checkpoint's own position (10, 0, 0), not the player's (0, 1,
		// 0). The checkpoint behind, at x 5, does not move it back.
		ahead.OnTriggerEnter(player);
		At("Behind", 5).AddComponent<Checkpoint>().OnTriggerEnter(player);
		Assert.Equal(new Vector3(10, 0, 0), Checkpoint.currentCheckPoint);
	}

	[Fact]
	public void FallingBelowTheLevelRestartsOnceAtTheCheckpoint()
	{
		GameObject ball = Ball(true);
		Rigidbody body = ball.GetComponent<Rigidbody>();
		AudioSource audio = ball.GetComponent<AudioSource>();
		// Start in Ball(true) set the checkpoint to the ball's start position, so it is overridden
		// here.
		Checkpoint.currentCheckPoint = new Vector3(10, 1, 0);
		ball.transform.position = new Vector3(4, -9, 0);
		body.velocity = new Vector3(1, -5, 0);
		Engine.Step(0.1f);
		Assert.Equal((true, false, Vector3.zero), (audio.isPlaying, BallControl02.canControl, body.velocity));
		audio.isPlaying = false;
		// isPlaying was cleared by hand, so staying false over the next second shows the fall is
		// handled once. The ball returns between 1.1 s and 2.6 s after the fall.
		Engine.Step(1);
		Assert.Equal((false, -9f), (audio.isPlaying, ball.transform.position.y));
		Engine.Step(1.5f);
		Assert.Equal((true, new Vector3(10, 1, 0)), (BallControl02.canControl, ball.transform.position));
	}

	[Fact]
	public void StompingAnEnemyBouncesThePlayerAndRemovesTheEnemy()
	{
		Rigidbody body = Ball().GetComponent<Rigidbody>();
		Animator center = At("Enemy").AddComponent<Animator>();
		Enemy enemy = center.gameObject.AddComponent<Enemy>();
		enemy.player = body;
		enemy.particles = Prefab("Particles");
		enemy.enemyAnimator = At("Body", 7, 2).AddComponent<Animator>();
		enemy.colliders = At("Colliders");
		DieOnHit top = At("Top").AddComponent<DieOnHit>();
		top.transform.parent = enemy.transform;
		Engine.Broadcast("Awake");
		top.OnTriggerEnter();
		// Destroy with no delay takes effect inside this Step, so colliders already converts to
		// false.
		Engine.Step(0.1f);
		Assert.Equal(8, body.velocity.y);
		Assert.Equal(new Vector3(7, 2, 0), Tagged("Particles").transform.position);
		// The body animator gets Die and the centre animator on the Enemy object gets Stop; the
		// particles appear at the body's position (7, 2, 0).
		Assert.Equal("Die Stop", string.Join(" ", enemy.enemyAnimator.triggers.Concat(center.triggers)));
		Assert.False(enemy.colliders);
		Engine.Step(3);
		Assert.False(Tagged("Particles"));
		Engine.Step(7);
		Assert.False(enemy);
	}

	[Fact]
	public void AnEnemyBreaksTheBallWhichIsRebuiltAtTheRespawn()
	{
		GameObject ball = Ball(true);
		GameObject wholeCell = ball.GetComponent<CubeDestruction>().wholeCell.gameObject;
		KillOnHit side = At("Side").AddComponent<KillOnHit>();
		side.player = ball;
		side.OnTriggerEnter();
		// The fractured copy is found by tag because Instantiate copies the prefab's tag onto a
		// registered object.
		Assert.True(ball.GetComponent<Rigidbody>().isKinematic && Tagged("Fractured"));
		Assert.False(ball.GetComponent<SphereCollider>().enabled || wholeCell.activeSelf);
		Engine.Step(2.5f);
		Assert.False(ball.GetComponent<Rigidbody>().isKinematic);
		Assert.True(ball.GetComponent<SphereCollider>().enabled && wholeCell.activeSelf);
		Engine.Step(8);
		Assert.False(Tagged("Fractured"));
	}

	[Fact]
	public void ThePlayerAtTheEndPointLoadsTheNextLevelWithTheMusicKept()
	{
		ScriptGUI gui = At("GUI").AddComponent<ScriptGUI>();
		gui.musicManagerPrefab = Prefab("MusicManager");
		EndPoint end = At("End").AddComponent<EndPoint>();
		end.loader = gui;
		Engine.Broadcast("Start");
		GameObject music = Tagged("MusicManager");
		// The player's trigger should raise loadedLevel from 1 to 2; the Rock's trigger must not.
		Application.loadedLevel = 1;
		end.OnTriggerEnter(At("Rock").AddComponent<Collider>());
		Assert.Equal(1, Application.loadedLevel);
		end.OnTriggerEnter(Ball().GetComponent<Collider>());
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { music }, Engine.objects);
		gui.LoadLevel("Level03");
		Assert.Equal("Level03", Application.loadedLevelName);
	}

	[Fact]
	public void TheMainMenuSpawnsOneMusicManagerAndStartsTheGame()
	{
		Transform prefab = Prefab("MusicManager");
		prefab.gameObject.AddComponent<AudioSource>();
		MainMenu menu = At("Menu").AddComponent<MainMenu>();
		// Both menus share one prefab, yet Single expects exactly one music manager after both
		// have started.
		menu.musicManagerPrefab = At("Menu2").AddComponent<MainMenu>().musicManagerPrefab = prefab;
		Engine.Broadcast("Start");
		GameObject music = Engine.objects.Single(g => g.tag == "MusicManager");
		menu.setMusicVolume(0.5f);
		// The name is expected without the (Clone) suffix that Instantiate adds.
		Assert.Equal(("MusicManager", 0.5f), (music.name, music.GetComponent<AudioSource>().volume));
		menu.StartGame("Level01");
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.Equal(new[] { music }, Engine.objects);
		menu.QuitGame();
		Assert.True(Application.hasQuit);
	}
}
