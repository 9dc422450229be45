using UnityEngine;
using Xunit;
using D = RunnerController.Directions;

public class RunnerTests : Scene {
	// One fixed step of the gravity the runner sets (-33); with its downforce (-1), which acts
	// within 9.2 over a floor.
	const float G = 33 * 0.02f, GD = G + 0.02f;

	public RunnerTests() { RunnerController.isOnRotateCounter = 0; }

	// Holds the key for one frame: Update sets the swipe, the next FixedUpdate acts on it.
	static void Key(string axis, float value) {
		Host.axes[axis] = value;
		Host.Frame();
		Host.axes[axis] = 0;
		Host.Frame();
	}

	static void Until(System.Func<bool> done) {
		for (int i = 0; i < 200 && !done(); i++)
			Host.Frame();
		Assert.True(done());
	}

	// Moves the pointer to the screen's centre plus (x, y), for one frame.
	static void Point(float x, float y) {
		Input.mousePosition = new Vector3(Screen.width / 2f + x, Screen.height / 2f + y, 0);
		Host.Frame();
	}

	static void Speed(Component body, float x, float y) {
		Assert.Equal(x, body.rigidbody.velocity.x, 3);
		Assert.Equal(y, body.rigidbody.velocity.y, 3);
	}

	// A runner in the air (no floor) moving at (vx, 0), past its first step (which counts as a
	// tap: fakeTap starts true).
	static RunnerController Drifting(float y, float vx) {
		RunnerController runner = Runner(0, y);
		runner.rigidbody.velocity = new Vector3(vx, 0, 0);
		Host.Frame();
		return runner;
	}

	[Fact]
	public void RunsAlongTheBlocksAndJumpsOnUp() {
		Floor(-5, 40);
		RunnerController runner = Runner(0);
		Host.Frame(5);
		// 13 in its direction, times the 1.1 the script gives every run over Blocks.
		Assert.Equal(13 * 1.1f, runner.rigidbody.velocity.x, 3);
		Assert.Equal(0f, runner.rigidbody.velocity.y, 3);
		Assert.Equal("Running", Clip(runner));

		Host.axes["Vertical"] = 1;
		Host.Frame(2);
		Assert.Contains(runner.jumpSound, Host.played);
		Assert.True(runner.rigidbody.velocity.y > 15);
		Host.axes["Vertical"] = 0;
		Host.Frame(10);
		Assert.True(runner.transform.position.y > 3);
		Assert.Equal("fly", Clip(runner));
	}

	[Fact]
	public void TurnsKeysAndDragsIntoSwipes() {
		Floor(-5, 40);
		RunnerController runner = Runner(0);
		Host.axes["Horizontal"] = -1;
		Host.Frame();
		Assert.True(runner.swipeLeft);
		Host.axes["Horizontal"] = 0;
		Host.mouseButton = true;
		Point(0, 0);
		// 40 of 768 is past 0.04 of the height.
		Point(0, -40);
		Assert.True(runner.swipeDown && !runner.swipeLeft);
		Assert.Equal(D.Left, runner.direction);
		// A release drops the swipes of its frame.
		Host.axes["Vertical"] = 1;
		Host.mouseButton = false;
		Host.Frame();
		Assert.False(runner.swipeUp);
		Host.Frame();
		Assert.True(runner.swipeUp);
	}

	[Fact]
	public void RollsTurnsDoubleJumpsBoostsAndDives() {
		Floor(-50, 100);
		RunnerController runner = Runner(0);
		Host.Frame();
		Key("Vertical", -1);
		Host.Frame();
		Assert.Equal("land", Clip(runner));
		Assert.Equal(1f, ((CapsuleCollider)runner.collider).height);
		Key("Horizontal", -1);
		Host.Frame();
		Assert.Equal(-13 * 1.1f, runner.rigidbody.velocity.x, 3);
		Key("Vertical", 1);
		Host.Frame();
		// Up again in the air: a double jump once it rises slower than 7.
		Key("Vertical", 1);
		Until(() => runner.rigidbody.velocity.y < 7);
		Key("Vertical", 1);
		Speed(runner, -13, 10 * 1.25f - GD);
		Key("Horizontal", 1);
		Assert.Equal(D.Right, runner.direction);
		Speed(runner, 17, -GD);
		Key("Vertical", -1);
		Speed(runner, 17, -15 - GD);
		Assert.Equal("jumpDown", Clip(runner));
	}

	[Fact]
	public void TurnsAtAWallBouncesOnATapAndCrashesWithout() {
		Floor(-10, 30);
		Box("Block", 10.5f, 10, 1, 20);
		Box("Block", -4.5f, 10, 1, 20);
		RunnerController runner = Runner(0);
		// Slow motion facing the wall, then it turns round at it on the ground.
		Until(() => GameController.isSlowMode);
		Until(() => runner.direction == D.Left);
		Until(() => runner.transform.position.x < 2.5f);
		Key("Vertical", 1);
		Until(() => runner.transform.position.x < -1.4f);
		// Up near the wall is a tap: it arms the bounce instead of a double jump.
		Key("Vertical", 1);
		Assert.False(GameController.isSlowMode);
		Until(() => runner.direction == D.Right);
		Speed(runner, 15, 18.75f - GD);
		// No tap at the other wall.
		Until(() => GameController.gameState == GameController.GameState.dead);
		Assert.True(runner == null);
	}

	[Fact]
	public void CrashesIntoARagdollTheCameraFollows() {
		RunnerController runner = Drifting(0, 4);
		Box("Block", 3f, 0, 1, 40);
		Until(() => GameController.gameState == GameController.GameState.dead);
		Assert.True(runner == null);
		Transform body = GameObject.Find("Ragdoll(Clone)").transform.GetChild(0);
		Assert.Same(body, Camera.main.GetComponent<SmoothFollowCamera2D>().target);
		// The runner's speed times 1.3.
		Assert.Equal(4 * 1.3f, body.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void GivesThenFliesOffWithTheEndAnimation() {
		Floor(-5, 40);
		RunnerController runner = Runner(0);
		Host.Frame(5);
		GameController.levelFinished = true;
		Host.Frame(30);
		Assert.Equal("give", Clip(runner));
		Speed(runner, 0, 0);
		Host.Frame(40);
		Assert.Null(GameObject.Find("EndLevel(Clone)"));
		Host.Frame();
		Assert.Contains(runner.jumpSound, Host.played);
		Assert.Equal("fly", Clip(runner));
		Transform flight = GameObject.Find("Flight").transform;
		flight.position = new Vector3(3, 9, 0);
		Host.Frame();
		Assert.Equal(flight.position, runner.transform.position);
	}

	[Fact]
	public void SwipeDistanceFollowsTheAspectAndAHeldKeyActsOnce() {
		// Wider than 1.6: 0.07 of the height, 50.4 pixels either way.
		Screen.width = 1280;
		Screen.height = 720;
		RunnerController runner = Drifting(50, 0);
		Host.mouseButton = true;
		Point(0, 0);
		Point(45, 45);
		Assert.False(runner.swipeRight || runner.swipeUp);
		Point(55, 0);
		Assert.True(runner.swipeRight);
		Host.mouseButton = false;
		Host.Frame();
		Vector3 at = runner.transform.position;
		Box("Grip", at.x, at.y, 1, 1, true).AddComponent<RotatorGrip>();
		Host.axes["Horizontal"] = 1;
		Host.Frame();
		Assert.True(runner.swipeRightRotator && !runner.swipeRight);
		// Thrown off along (1, 0.2) at 17 * 1.25; the key, still held, is then ignored.
		Host.Frame(2);
		Assert.False(runner.isRotating || runner.swipeRight);
		Assert.Equal(21.25f, runner.rigidbody.velocity.x, 3);
		Host.axes["Horizontal"] = 0;
		Host.Frame();
		Key("Horizontal", 1);
		Speed(runner, 17, -G);
	}

	[Fact]
	public void RunsAt10OnStairsMovesOnceEachInTheAirAndFallsAtMost20() {
		Box("Stairs", 0, -0.5f, 4);
		RunnerController runner = Runner(0);
		Host.Frame();
		// Held 1.05 over the stairs.
		Assert.Equal(10f, runner.rigidbody.velocity.x, 3);
		Assert.InRange(runner.transform.position.y, 0.85f, 1.05f);
		Until(() => runner.transform.position.x > 2.5f);
		Key("Vertical", 1);
		Speed(runner, 13, 12.5f - G);
		Until(() => runner.rigidbody.velocity.y < 0);
		Key("Horizontal", -1);
		// Neither a second double jump nor a second boost left.
		Key("Vertical", 1);
		Key("Horizontal", -1);
		Speed(runner, -17, -5 * G);
		Key("Horizontal", 1);
		Key("Horizontal", 1);
		Speed(runner, 17, -3 * G);
		Host.Frame(40);
		// Down no longer dives below -10.
		Key("Vertical", -1);
		Speed(runner, 17, -20 - G);
	}

	[Fact]
	public void SlowsFor02sBouncesWithinHalfASecondOfATapAndClimbsALedge() {
		RunnerController late = Drifting(0, 2);
		Box("Block", 2.9f, 0, 1, 40);
		// Facing a wall is slow motion for 0.2 s, then it is armed again.
		Host.Frame(11);
		Assert.True(GameController.isSlowMode);
		Host.Frame();
		Assert.False(GameController.isSlowMode);
		RunnerController early = Drifting(100, 2), climber = Drifting(200, 13);
		Box("Block", 1.9f, 100, 1, 40);
		// A ledge, out of reach at the tap, with its top between the climber's low and high rays.
		Box("Block", 3.4f, 199, 1, 2);
		// One tap: the early runner reaches its wall 0.4 s later, the late one 0.65 s later.
		Host.mouseButton = true;
		Host.Frame();
		Host.mouseButton = false;
		Until(() => Clip(climber) == "climbEdge");
		Assert.Equal(15 - G, climber.rigidbody.velocity.y, 3);
		Until(() => early.direction == D.Left);
		Speed(early, -15, 18.75f - G);
		Assert.True(late);
		Until(() => !late);
	}

	[Fact]
	public void RagdollTakesThePoseAndAMinesPush() {
		Floor(-5, 40);
		RunnerController runner = Runner(0);
		Transform arm = Child("Arm", runner.animatedObject).transform;
		arm.localPosition = new Vector3(0.3f, 1, 0);
		Child("Arm", runner.ragdollPrefab);
		Host.Frame(3);
		Vector3 at = runner.transform.position, armAt = arm.position;
		runner.DieByMine(at - new Vector3(1, 0, 0));
		Host.Frame();
		Transform ragdoll = GameObject.Find("Ragdoll(Clone)").transform;
		Assert.True((ragdoll.position - at).magnitude < 1e-3f);
		Assert.Equal(90f, ragdoll.eulerAngles.y, 2);
		Assert.True((ragdoll.Find("Arm").position - armAt).magnitude < 1e-3f);
		// Its own speed, not times 1.3, plus the push away from the mine over one step.
		Speed(ragdoll.GetChild(0), 13 * 1.1f + 218 * 15 * (14 / 15f) * 0.02f, -G);
	}
}
