using UnityEngine;
using Xunit;
using Dir = RunnerController.Directions;

public class LevelObjectTests : Scene {
	static T On<T>(string tag, float x, float y, float w = 1, float h = 1) where T : MonoBehaviour {
		return Box(tag, x, y, w, h, true).AddComponent<T>();
	}

	static Mine Mine(float x, float y, bool survivor = false) {
		Mine mine = On<Mine>("Mine", x, y);
		mine.explosion = Prefab("Boom");
		mine.isSurvivor = survivor;
		return mine;
	}

	[Fact]
	public void PicksABarSpringsUpAndDiesByAMine() {
		Floor(-5, 80);
		RunnerController r = Runner(0);
		// A second collider of the Player enters too; the bar counts once.
		r.gameObject.AddComponent<CapsuleCollider>().radius = 0.4f;
		AluminiumBar bar = On<AluminiumBar>("Bar", 3, 1);
		bar.particle = Prefab("Spark");
		AudioClip pick = bar.pickupSound = new AudioClip();
		Animation coil = Child("Coil", On<SpringLuncher>("Spring", 7, 0.5f).gameObject).AddComponent<Animation>();
		Mine mine = Mine(40, 1);
		Host.Frame(22);
		Assert.True(bar == null && GameObject.Find("Spark(Clone)") && Host.played.Contains(pick));
		Assert.Equal(1, GameController.numberOfBars);
		Assert.Equal("spring", coil.playing);
		Assert.Equal(30f, Velocity(r).y);
		Host.Frame(120);
		Assert.True(r == null && mine == null && GameObject.Find("Boom(Clone)"));
		// Pushed back from the mine ahead.
		Assert.True(GameObject.Find("Ragdoll(Clone)").GetComponentInChildren<Rigidbody>().velocity.x < -20);
	}

	[Fact]
	public void MinesPushEveryRagdollBodyAndSurvivorsDropOntoABlock() {
		Floor(-5, 20);
		Box("Stairs", 30, 0);
		Mine mine = Mine(0, 0.5f), drop = Mine(5, 50, true), far = Mine(10, 95, true), off = Mine(30, 5, true);
		GameObject doll = Box("Ragdoll", 0.8f, 0.5f);
		Rigidbody[] bodies = { doll.AddComponent<Rigidbody>(), Child("Arm", doll).AddComponent<Rigidbody>() };
		Host.Frame(2);
		Assert.True(mine == null && GameObject.Find("Boom(Clone)") && far == null && off == null);
		Assert.All(bodies, b => Assert.True(b.velocity.x > 50));
		Assert.Equal(new Vector3(5, 0, 0), Position(drop));
	}

	[Fact]
	public void HangsOnALadderPastTheFloorAndRidesBelts() {
		// Past the end of the floor, 1.7 under the ladder, on at 10, until it is left.
		Floor(-5, 8);
		RunnerController r = Runner(0);
		On<GripLadder>("Ladder", 7, 2.7f, 10, 2.2f);
		Host.Frame(30);
		Assert.True(Position(r).x > 3 && Clip(r) == "ladder");
		Assert.Equal(1f, Position(r).y, 3);
		Assert.Equal(10f, Velocity(r).x);
		Host.Frame(50);
		Assert.True(Position(r).y < 0);

		// A belt to the left carries the runner facing left at 14, a ragdoll at 10.
		Floor(40, 60);
		On<MovingBelt>("Belt", 70, 0.5f, 40, 1.2f);
		r.transform.position = new Vector3(80, 0.84f, 0);
		r.direction = Dir.Left;
		Rigidbody doll = Box("Ragdoll", 55, 0.5f).AddComponent<Rigidbody>();
		Host.Frame(3);
		Assert.Equal(-14f, Velocity(r).x);
		Assert.Equal(new Vector3(-10, 0, 0), doll.velocity);
	}

	[Fact]
	public void WallWalksFloatsAndSlidesDownASlider() {
		RunnerController r = Runner(20, 5);
		On<WallWalkArea>("Wall", 20, 5, 4, 20);
		On<WindZoneArea>("Wind", 40, 5, 4, 20);
		On<SlidingPipe>("Slider", 1.2f, 5, 1.6f, 10);
		Host.Frame(10);
		// 15 x 1.25 a second up from the second step, against gravity's 33.
		Assert.Equal((-33 * 10 + 18.75f * 9) * 0.02f, Velocity(r).y, 3);
		Assert.Equal("wallRunRight", Clip(r));
		r.transform.position = new Vector3(40, 5, 0);
		r.rigidbody.velocity = new Vector3(10, 0, 0);
		Host.Frame(20);
		// Floating: lifted up to 4.2 and slowed a tenth a step.
		Assert.True(Velocity(r).y > 3 && Velocity(r).x < 2);

		// Held one unit before the slider, sliding down at 10 at most.
		r.transform.position = new Vector3(0.5f, 5, 0);
		Host.Frame(30);
		Assert.Equal(0.2f, Position(r).x, 3);
		Assert.Equal(-10 - 33 * 0.02f, Velocity(r).y, 3);
		// A tap slings it up at 15 and turns it, away from the slider.
		Host.mouseButton = true;
		Host.Frame();
		Assert.Equal(15 - 33 * 0.02f, Velocity(r).y, 3);
		Assert.Equal(Dir.Left, r.direction);
		Host.Frame(10);
		Assert.True(Position(r).x < -2);
		// And the other way, from a slider behind it.
		Host.mouseButton = false;
		r.transform.position = new Vector3(2.9f, 5, 0);
		Host.Frame(30);
		Host.mouseButton = true;
		Host.Frame(11);
		Assert.True(r.direction == Dir.Right && Position(r).x > 4);
	}

	[Fact]
	public void GripHoldsTheRunnerUntilASwipeThrowsIt() {
		RunnerController r = Runner(0, 5);
		RotatorGrip grip = On<RotatorGrip>("Grip", 0, 6);
		On<RotatorGrip>("Grip", 0, 3.4f);
		RotatorGrip swing = On<RotatorGrip>("Grip", 30, 8);
		swing.isSwinging = true;
		LineRenderer line = swing.line = swing.gameObject.AddComponent<LineRenderer>();
		Host.Frame(40);
		// Hangs under the first grip; the other, entered on the way, is ignored.
		Assert.True(r.rotatorObject == grip.gameObject && Clip(r) == "rotate");
		Assert.Equal(4.5f, Position(r).y, 1);
		Assert.Equal(8 - 4 * Mathf.Sin(Time.time), Position(swing).y, 4);
		Assert.Equal(Position(swing), line.GetPosition(0));
		Assert.Equal(new Vector3(30, 20, 0), line.GetPosition(1));

		// A swipe against its facing turns it; others throw it off, past the grip.
		Host.axes["Horizontal"] = -1;
		Host.Frame(2);
		Assert.True(r.isRotating && r.direction == Dir.Left);
		Host.axes["Horizontal"] = 0;
		Host.Frame();
		Host.axes["Vertical"] = 1;
		Host.Frame(2);
		Assert.False(r.isRotating);
		Assert.Equal(new Vector3(0, 17 * 1.25f, 0), Velocity(r));
	}

	[Fact]
	public void WarpsOnEntryAndUnlocksAfterRunner30() {
		Loader().gameObject.AddComponent<UnlockLevelOnPatch>();
		Runner(0, 5);
		On<InteractionObject>("Warp", 0, 5).sceneToGoName = "room";
		Host.Frame();
		Assert.True(Application.loadedLevelName == "room" && !PlayerPrefs.HasKey("unlocked runner31"));
		PlayerPrefs.SetInt("unlocked runner30", 1);
		new GameObject().AddComponent<UnlockLevelOnPatch>();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("unlocked runner31"));
	}
}
