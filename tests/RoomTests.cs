/*
 * Tests for the room scene's title intro, walking to a character and talking, the scores-service
 * opt-in menu, the scores button, and the rate and URL buttons. Each test builds its objects with
 * the helpers here on top of the world that the Scene base clears. Input goes through Host's mouse
 * flag and frames. Results are read from static flags, Swarm.shownScreen and the Host.opened list
 * of addresses. The constructor first sets the static state that these tests depend on.
 */
using UnityEngine;
using Xunit;

public class RoomTests : Scene {
	TalkableCharacter talker;

	/// <summary>
	/// Static fields outlive a test and the Scene base does not reset these, so each test starts
	/// with the intro on, 12 finished levels, the service off and logged out, and the pointer at
	/// (512, 384), where every Tap lands.
	/// </summary>
	public RoomTests() {
		AdventureController.isTitleIntro = true;
		AdventureController.startMoveCamera = false;
		// This 12 is compared against the character's visibleFromLevel. With Room's default of 12
		// the character stays shown, while RoomRules passes 13 and expects it hidden.
		LevelsList.finishedLevels = 12;
		SwarmMenu.firstSwarmRun = true;
		AndroidScores.swarmEnabled = Swarm.loggedIn = Swarm.initialized = false;
		Swarm.shownScreen = null;
		PlatformSettings.globalAndroidPlatform = PlatformSettings.AndroidPlatforms.GooglePlay;
		Input.mousePosition = new Vector3(512, 384, 0);
	}

	/// <summary>
	/// Gives the press and the release a frame each, so one tap spans exactly two Host frames.
	/// </summary>
	static void Tap() {
		Host.mouseButton = true;
		Host.Frame();
		Host.mouseButton = false;
		Host.Frame();
	}

	// The hero at (0, 1, 11), a character (a Block) at the origin turned aside, its dialog, and a
	// main camera at x whose intro ends above the character.
	AdventureController Room(float x, int visibleFrom = 12) {
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		// The camera starts at x, but firstCameraPos is at x = 0. With x = 16 the main test
		// expects the camera at 15 after one frame.
		cam.transform.position = new Vector3(x, 4, -4);
		AdventureController a = new GameObject("Room").AddComponent<AdventureController>();
		a.firstCameraPos = new GameObject("First");
		a.firstCameraPos.transform.position = new Vector3(0, 4, -4);
		a.hero = a.targetAnimation = new GameObject("Hero");
		a.hero.AddComponent<Animation>();
		a.hero.transform.position = new Vector3(0, 1, 11);
		a.target = new GameObject("Target");
		a.target.transform.position = a.hero.transform.position;
		a.titleObjects = new GameObject("Title");
		a.orthoCamera = new GameObject("Ortho");
		// Tagged "Block" and placed at the origin under the tap point. RoomRules shows that a box
		// tagged otherwise is not selected.
		talker = Box("Block", 0, 0).AddComponent<TalkableCharacter>();
		// The character's turn is checked later: the main test expects y near 0 while talking and
		// back to 90 once the dialog closes.
		talker.transform.Rotate(0, 90, 0);
		talker.charName = "Kim";
		talker.dialogs = new[] { "a", "b", "c", "d" };
		talker.visibleFromLevel = visibleFrom;
		talker.adventureController = a;
		DialogController d = talker.dialogController = new GameObject("Dialog").AddComponent<DialogController>();
		d.adventureController = a;
		d.dialogName = Child("Name", d.gameObject).AddComponent<TextMesh>();
		d.dialogText = Child("Text", d.gameObject).AddComponent<TextMesh>();
		return a;
	}

	[Fact]
	public void TitleIntroThenWalkToACharacterAndTalk() {
		AdventureController a = Room(16);
		// OnClick on the title starts the intro that the next 90 frames play out.
		new GameObject("Start").AddComponent<TitleController>().gameObject.SendMessage("OnClick");
		Host.Frame();
		Assert.Equal(new Vector3(15, 4, -4), Camera.main.transform.position);
		Assert.Equal(-5f, a.orthoCamera.transform.position.x);
		Host.Frame(90);
		Assert.False(AdventureController.isTitleIntro || a.titleObjects.active);
		// Looking down at (0, -3.5, 2), between the hero and (0, -8, -7).
		Assert.Equal(51.34, Camera.main.transform.eulerAngles.x, 0.1);

		Tap();
		// The tap makes the hero start moving toward the character, from z = 11 to 10.7 in the
		// tap's two frames.
		Assert.Equal(10.7f, a.hero.transform.position.z, 3);
		Assert.Equal("Running", a.hero.animation.playing);
		// After 32 more frames the hero has arrived and stopped, and the dialog is open.
		Host.Frame(32);
		Assert.Equal("standing", a.hero.animation.playing);
		Assert.Equal(30, a.hero.transform.eulerAngles.x, 1.0);
		Assert.Equal(0, talker.transform.eulerAngles.y, 2.0);
		DialogController d = talker.dialogController;
		Assert.True(d.dialogName.gameObject.active && d.dialogText.gameObject.active);
		Assert.Equal("Kim c", d.dialogName.text + " " + d.dialogText.text);

		// A second tap closes the dialog and clears dialogOn.
		Tap();
		Assert.False(a.dialogOn || d.dialogName.gameObject.active || d.dialogText.gameObject.active);
		Assert.Equal(90, talker.transform.eulerAngles.y, 0.01);
	}

	[Fact]
	public void RoomRules() {
		// Past the intro the titles hide at once; taps select neither hidden characters nor non-Blocks.
		AdventureController.isTitleIntro = false;
		// With visibleFrom 13 above the 12 finished levels, the first frame hides the character.
		AdventureController a = Room(0, 13);
		Box("Wall", 0, 0);
		// A preset selection, which the tap on the non-Block Wall clears while the target stays on
		// the hero.
		a.selectedCharacter = a.hero;
		Host.Frame();
		Assert.False(a.titleObjects.active || talker.gameObject.active);
		Tap();
		Assert.Null(a.selectedCharacter);
		Assert.Equal(a.hero.transform.position, a.target.transform.position);

		// Past the end of the dialogs, the last line.
		talker.gameObject.SetActiveRecursively(true);
		talker.dialogs = new[] { "a", "b" };
		a.selectedCharacter = talker.gameObject;
		// Places the hero 1.5 in front of the character, so the dialog opens within two frames
		// without walking.
		a.target.transform.position = a.hero.transform.position = new Vector3(0, 0, 1.5f);
		Host.Frame(2);
		Assert.Equal("b", talker.dialogController.dialogText.text);
	}

	/// <summary>
	/// Container and swarmIcon are children of the menu, so their active flags can be checked on
	/// their own.
	/// </summary>
	static SwarmMenu Menu() {
		SwarmMenu m = new GameObject("Menu").AddComponent<SwarmMenu>();
		m.container = Child("Window", m.gameObject);
		m.swarmIcon = Child("Icon", m.gameObject);
		return m;
	}

	// A scores button before a camera.
	static GameObject Scores() {
		GameObject cam = new GameObject("Ortho");
		cam.transform.position = new Vector3(0, 0, -10);
		GameObject s = Box("Scores", 0, 0);
		s.AddComponent<ScoresButton>().orthoCamera = cam.AddComponent<Camera>();
		return s;
	}

	[Fact]
	public void OptInToSwarmThenScoresOpenTheLogin() {
		SwarmMenu m = Menu();
		Host.Frame();
		// With the service off from the constructor, the first frame shows the opt-in window and
		// hides the icon.
		Assert.True(m.container.active && !m.swarmIcon.active);
		m.gameObject.SendMessage("EnableSwarm");
		Host.Frame();
		Assert.True(AndroidScores.swarmEnabled && Swarm.initialized && m.swarmIcon.active && !m.container.active);
		Scores();
		// The tap lands on the Scores box at the origin, which the ortho camera at z = -10 sees.
		Tap();
		Assert.Equal("login", Swarm.shownScreen);
	}

	[Fact]
	public void ScoresRules() {
		// The window opens on a run's first start while Swarm is off; the button hides while off.
		AndroidScores.swarmEnabled = true;
		// A menu made while the service is on hides its window.
		SwarmMenu on = Menu();
		Host.Frame();
		AndroidScores.swarmEnabled = false;
		GameObject s = Scores();
		Menu();
		SwarmMenu m = Menu();
		GameObject g = m.gameObject;
		Host.Frame();
		Assert.False(on.container.active || s.active || m.container.active);
		g.SendMessage("EnableSwarmWindow");
		Assert.True(m.container.active);
		AndroidScores.swarmEnabled = true;
		g.SendMessage("DisableSwarm");
		Assert.False(AndroidScores.swarmEnabled || m.container.active);

		// On: the dashboard or the login; the button counts only taps on itself.
		g.SendMessage("EnableSwarm");
		g.SendMessage("EnableSwarmWindow");
		Assert.Equal("login", Swarm.shownScreen);
		Swarm.loggedIn = true;
		g.SendMessage("EnableSwarmWindow");
		Assert.Equal("dashboard", Swarm.shownScreen);
		s.active = true;
		// The Cover box at z = -5 lies between the camera at -10 and the button at 0, so the next
		// tap hits it and the screen stays on the dashboard.
		GameObject c = Box("Cover", 0, 0);
		c.transform.position = new Vector3(0, 0, -5);
		Tap();
		Assert.Equal("dashboard", Swarm.shownScreen);
		c.active = false;
		Tap();
		Assert.Equal("leaderboards", Swarm.shownScreen);
	}

	static GameObject Rate() {
		RateButton r = new GameObject("Rate").AddComponent<RateButton>();
		r.iTunes = "itunes";
		r.GooglePlay = "play";
		r.Amazon = "amazon";
		return r.gameObject;
	}

	[Fact]
	public void RateOpensTheChosenStoreAndUrlItsAddress() {
		// The rate button comes first, so it starts before the settings do.
		Application.platform = RuntimePlatform.Android;
		// The button is created before the settings object, so it starts first.
		GameObject r = Rate();
		GameObject p = new GameObject("Settings");
		// The settings object stays inactive until androidPlatform is set, so it wakes with the
		// store choice already made.
		p.active = false;
		p.AddComponent<PlatformSettings>().androidPlatform = PlatformSettings.AndroidPlatforms.Amazon;
		p.active = true;
		GameObject u = new GameObject("Url");
		u.AddComponent<UrlButton>().urlToOpen = "site";
		Host.Frame();
		r.SendMessage("OnClick");
		u.SendMessage("OnClick");
		Assert.Equal(new[] { "amazon", "site" }, Host.opened);
	}

	[Fact]
	public void RateLinkFollowsThePlatform() {
		GameObject r = null;
		// Four platforms give only three addresses: two for the first two platforms and one for
		// Android. On the last platform the button stays inactive and is not clicked. Because r is
		// reassigned on each pass, the final check looks at that last button.
		foreach (RuntimePlatform p in new[] { RuntimePlatform.OSXPlayer, RuntimePlatform.IPhonePlayer, RuntimePlatform.Android, RuntimePlatform.LinuxPlayer }) {
			Application.platform = p;
			r = Rate();
			Host.Frame();
			if (r.active)
				r.SendMessage("OnClick");
		}
		Assert.Equal(new[] { "itunes", "itunes", "play" }, Host.opened);
		Assert.False(r.active);
	}
}
