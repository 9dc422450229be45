using UnityEngine;
using Xunit;
using Act = TutorialEvent.RequiredActions;
using Skip = TutorialCollider.IgnoredOnAction;

public class TutorialTests : Scene {
	// A level holds the GameController.
	public TutorialTests() {
		TutorialCollider.shownTutorials = new bool[10];
		new GameObject("GameController").AddComponent<GameController>();
	}

	static bool Shown { get { return GameController.isTutorialVisible; } }

	// The lesson of an action for the runner, with a menu.
	static TutorialEvent Lesson(RunnerController r, Act action) {
		TutorialEvent e = new GameObject("Lesson").AddComponent<TutorialEvent>();
		e.requiredAction = action;
		e.runnerController = r;
		e.tutorialMenu = new GameObject("Menu");
		return e;
	}

	static TutorialCollider Spot(TutorialEvent e, float x, float y, int id, Skip skip) {
		TutorialCollider c = Box("Spot", x, y, 1, 3, true).AddComponent<TutorialCollider>();
		c.tutorialEvent = e;
		c.tutorialId = id;
		c.ignoredOnAction = skip;
		return c;
	}

	[Fact]
	public void ShowsTheMenuUntilTheSwipeOrTapItTeaches() {
		Floor(-5, 40);
		RunnerController r = Runner(0);
		TutorialEvent e = Lesson(r, Act.SwipeUp);
		TutorialCollider spot = Spot(e, 3, 1, 0, Skip.none);
		Host.Frame(9);
		Assert.True(e.tutorialMenu.active && Shown && spot == null);
		// The game is held while the lesson is up.
		Vector3 held = Position(r);
		Host.axes["Vertical"] = -1;
		Host.Frame(20);
		Assert.True(Shown);
		Assert.Equal(held, Position(r));
		Host.axes["Vertical"] = 1;
		Host.Frame(2);
		Assert.True(e == null && !e.tutorialMenu.active && !Shown);
		// Then the runner makes that jump, the key released.
		Host.axes["Vertical"] = 0;
		Host.Frame(3);
		Assert.True(Velocity(r).y > 10 && Position(r).y > held.y);

		// A tap lesson closes on a press and release, and opens a bounce window.
		e = Lesson(r, Act.Tap);
		Host.Frame();
		e.RunEvent();
		Host.mouseButton = true;
		Host.Frame(2);
		Assert.True(Shown);
		Host.mouseButton = false;
		Host.Frame();
		Assert.False(Shown);
		Assert.Equal(Time.time + 0.5f, r.bounceTime);
	}

	[Fact]
	public void SkipsAMoveUnderWayAndIsGoneAfterARestartOnceShown() {
		// In the air the runner plays "fly": the jump lesson is skipped, the roll lesson given.
		RunnerController r = Runner(0, 5);
		TutorialEvent e = Lesson(r, Act.SwipeDown);
		TutorialCollider jump = Spot(e, 0, 5, 1, Skip.jump), roll = Spot(e, 0, 5, 2, Skip.roll);
		Host.Frame();
		Assert.True(jump && roll == null && Shown);
		// Both are marked shown, so after a restart a new one of either id is gone.
		GameController.isRestarted = true;
		TutorialCollider seen = Spot(e, 20, 0, 1, 0), fresh = Spot(e, 30, 0, 3, 0);
		Host.Frame();
		Assert.True(seen == null && fresh);
	}

	[Fact]
	public void RotatorLessonComesATenthAfterEntryOnce() {
		RunnerController r = Runner(0, 5);
		Box("Rotator", 0, 0, 1, 20, true).AddComponent<TutorialRotator>().tutorialEvent = Lesson(r, Act.SwipeDown);
		Host.Frame(5);
		Assert.False(Shown);
		Host.Frame(2);
		Assert.True(Shown);
		// Once only.
		GameController.isTutorialVisible = false;
		Host.Frame();
		Assert.False(Shown);
	}

	[Fact]
	public void ArrowHintsMoveOrGrowAndRenewTheTrail() {
		GameObject hand = new GameObject("Hand");
		TutorialArrowMove up = new GameObject("Up").AddComponent<TutorialArrowMove>();
		up.actualHand = hand;
		up.trailPrefab = Prefab("Trail");
		new GameObject("Tap").AddComponent<TutorialArrowMove>().direction = TutorialArrowMove.DirectionsOfArrow.tap;
		Host.Frame(10);
		// A fifth of the cycle: up 60 a cycle from 20 under the start, or grown 5 a cycle from 5.
		Assert.Equal(-8f, up.transform.position.y, 3);
		Assert.Equal(6f, GameObject.Find("Tap").transform.localScale.x, 3);
		GameObject trail = up.actualTrail;
		// After the cycle, back under the start with a new trail.
		Host.Frame(45);
		Assert.True(up.transform.position.y < -10 && trail == null);
		Assert.Same(hand.transform, up.actualTrail.transform.parent);
	}
}
