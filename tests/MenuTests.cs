/*
 * Drives the level select screen, city switching, scene buttons, the back key and next-level
 * loading through simulated frames and button presses. The constructor builds a main camera that
 * survives level loads and a loader, and it resets static game state that would otherwise carry
 * over between tests. Host.onLoadLevel swaps in a fresh loader on each load, so the loader field
 * always refers to the current one. The mouse stays at the middle of the screen, so Press and
 * Click pick their target by moving the camera over it. Select builds the levels screen inactive
 * and switches it on only once every field is wired.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor runs before every Fact.
/// </summary>
public class MenuTests : Scene {
	GameObject cam;
	LoadingController loader;

	public MenuTests() {
		cam = new GameObject("GUI Camera");
		loader = Loader();
		// These are static, so values left by an earlier test would leak into this one without the
		// reset.
		LevelsList.loadedLevelsFromPrefs = false;
		LevelsController.sumOfAluminium = 0;
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Object.DontDestroyOnLoad(cam);
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		// Each load replaces the loader, so tests that read loader after a load get the new one.
		Host.onLoadLevel = n => loader = Loader();
	}

	// Aims the camera at x, y and sets button 0 for one frame.
	void Press(float x, float y, bool down) {
		cam.transform.position = new Vector3(x, y, -10);
		Host.mouseButton = down;
		Host.Frame();
	}
	/// <summary>
	/// Two frames: button down over the point, then up over the same point.
	/// </summary>
	void Click(float x, float y) { Press(x, y, true); Press(x, y, false); }
	/// <summary>
	/// One digit per object in argument order, 1 when active; for example active, inactive, active
	/// gives "101".
	/// </summary>
	static string On(params GameObject[] all) {
		string s = "";
		foreach (GameObject g in all)
			s += g.active ? 1 : 0;
		return s;
	}

	// Levels a1..a4 at x -6, -3, 0, 3 in city 0 of 2: a1 has 3 stars, a2 1, a3 needs 9, a4 is
	// locked. Play (5, 5), missions (0, 5), back (-5, 5), previous (-5, -5), next (5, -5).
	LevelsController Select() {
		string[] names = { "a1", "a2", "a3", "a4" };
		foreach (string n in names)
			PlayerPrefs.SetInt("unlocked " + n, n == "a4" ? 0 : 1);
		PlayerPrefs.SetInt("stars a1", 3);
		PlayerPrefs.SetInt("stars a2", 1);
		// This frame lets the list run first, so the global level lists exist before the levels
		// screen is built.
		new GameObject("List").AddComponent<LevelsList>().stringLevelList = names;
		Host.Frame();
		GameObject go = new GameObject("Levels");
		// Kept inactive while its fields are set, so the controller wakes only when it is switched
		// on at the end, with everything in place.
		go.active = false;
		LevelsController c = go.AddComponent<LevelsController>();
		c.orthoCamera = cam.camera;
		(c.levelInfo = K(go)).AddComponent<Animation>();
		(c.levelsList = K(go)).AddComponent<Animation>();
		c.star1 = K(go);
		c.star2 = K(go);
		c.star3 = K(go);
		c.levelName = K(go).AddComponent<TextMesh>();
		c.levelDesc = K(go).AddComponent<TextMesh>();
		c.toHideItems = K(go);
		c.playMission = Box("Play", 5, 5);
		c.backToMissions = Box("Missions", 0, 5);
		c.backButton = Box("Back", -5, 5);
		c.previousCity = Box("Previous", -5, -5);
		c.nextCity = Box("Next", 5, -5);
		c.cityMeshes = new[] { K(go), K(go) };
		c.cityLevels = new[] { K(go), K(go) };
		// Aluminium needed per level: a3 needs 9, while the stars earned are 3 + 1 = 4.
		c.aluminiumLevelList = new[] { 0, 0, 9, 0 };
		for (int i = 0; i < 4; i++) {
			GameObject b = Box("Level", i * 3 - 6, 0);
			// Parented in creation order, so Holder(c, i) finds the i-th level by child index.
			b.transform.parent = c.cityLevels[0].transform;
			LevelHolder h = b.AddComponent<LevelHolder>();
			h.levelScene = h.levelName = names[i];
			h.letterText = "about " + names[i];
			h.orthoCamera = cam.camera;
			h.lockObject = K(b);
			h.star1 = K(b);
			h.star2 = K(b);
			h.star3 = K(b);
			h.aluminiumLockedText = K(b).AddComponent<TextMesh>();
			h.levelLocked = K(b);
			h.levelOpen = K(b);
			h.levelNumber = K(b);
		}
		go.active = true;
		Host.Frame();
		return c;
	}
	static GameObject K(GameObject parent) { return Child("Part", parent); }

	static LevelHolder Holder(LevelsController c, int i) {
		return c.cityLevels[0].transform.GetChild(i).GetComponent<LevelHolder>();
	}

	[Fact]
	public void PicksAnOpenLevelAndPlaysIt() {
		LevelsController c = Select();
		Click(-3, 0);
		Assert.Equal("a2", c.levelName.text);
		Click(5, 5);
		Assert.Equal("a2", Application.loadedLevelName);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LevelsShowLocksAndStarsAndOnlyOpenOnesSelect() {
		LevelsController c = Select();
		// The second list arrives after the first has run and leaves the global lists unchanged.
		new GameObject("Other").AddComponent<LevelsList>().stringLevelList = new[] { "b1" };
		Host.Frame();
		Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, GameController.globalLevelList);
		Assert.Equal(new[] { 3, 1, 0, 0 }, GameController.globalLevelListStars);
		Assert.Equal(3, LevelsList.finishedLevels);
		Assert.Equal(4, LevelsController.sumOfAluminium);
		// Each entry is three star flags, then levelOpen, levelNumber, lockObject, levelLocked; a3
		// lacks aluminium and a4 lacks the unlock, so both show locked.
		string[] shown = { "111 1100", "100 1100", "000 0011", "000 0011" };
		for (int i = 0; i < 4; i++) {
			LevelHolder h = Holder(c, i);
			Assert.Equal(shown[i], On(h.star1, h.star2, h.star3) + " " + On(h.levelOpen, h.levelNumber, h.lockObject, h.levelLocked));
		}
		// 9 needed minus the 4 held gives "5".
		Assert.Equal("5", Holder(c, 2).aluminiumLockedText.text);
		Assert.Equal("10", On(Holder(c, 2).aluminiumLockedText.gameObject, Holder(c, 3).aluminiumLockedText.gameObject));
		// Shown locked, for want of stars or of the unlock: not selectable.
		Click(0, 0);
		Click(3, 0);
		Assert.Null(LevelHolder.selectedLevel);
		Click(-3, 0);
		// Picking a2 shows its one star and hides toHideItems and both city arrows; the missions
		// button then clears the pick and brings back toHideItems and next, while previous stays
		// hidden in the first city.
		Assert.Equal("100 000", On(c.star1, c.star2, c.star3) + " " + On(c.toHideItems, c.nextCity, c.previousCity));
		Click(0, 5);
		Assert.Null(LevelHolder.selectedLevel);
		Assert.Equal("110", On(c.toHideItems, c.nextCity, c.previousCity));
		Click(-6, 0);
		Assert.Equal("about a1", c.levelDesc.text);
		Assert.Equal("111", On(c.star1, c.star2, c.star3));
	}

	[Fact]
	public void CitiesSwitchAndBackButtonsWork() {
		LevelsController c = Select();
		// In city 0 of 2, only next and the first city mesh are shown.
		Assert.Equal("10 10", On(c.nextCity, c.previousCity) + " " + On(c.cityMeshes));
		Click(5, -5);
		Assert.Equal(1, c.activeCity);
		Assert.Equal("01 01 010", On(c.nextCity, c.previousCity) + " " + On(c.cityMeshes) + " " + On(c.cityLevels[0], c.cityLevels[1], Holder(c, 0).levelOpen));
		Click(-5, -5);
		Assert.True(c.cityLevels[0].active && !c.cityLevels[1].active);
		// Play with no level picked loads nothing, so the name stays empty; back then loads room.
		Click(5, 5);
		Assert.Equal("", Application.loadedLevelName);
		Click(-5, 5);
		Assert.Equal("room", Application.loadedLevelName);
	}

	[Fact]
	public void LoadsTheNextLevelTheStarsAllow() {
		GameController.globalLevelList = new[] { "a1", "a2", "a3" };
		GameController.globalLevelListStars = new[] { 2, 0, 0 };
		GameController.globalAluminiumLevelList = new[] { 0, 3, 2 };
		Application.loadedLevelName = "a1";
		LoadingController l = loader;
		// From a1 with 2 stars, a2 needs 3 and is skipped, a3 needs 2 and is chosen. The loading
		// text and texture show at once, and the scene changes on the next frame.
		LoadingController.LoadNextLevel();
		Assert.True(l.loadingText.enabled && l.loadingTexture.enabled);
		Host.Frame();
		Assert.Equal("a3", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyAndSceneButtonsNavigate() {
		Application.loadedLevelName = "a1";
		// Escape is held one frame and released the next; from a1 it goes to levels, then room,
		// then stays at room, and the last press quits.
		foreach (string n in new[] { "levels", "room", "room" }) {
			Assert.False(Host.quit);
			Host.keys.Add(KeyCode.Escape);
			Host.Frame();
			Host.keys.Clear();
			Host.Frame();
			Assert.Equal(n, Application.loadedLevelName);
		}
		Assert.True(Host.quit);
		Box("Go", 0, 0).AddComponent<LoadLevelButton>();
		// A click beside the button leaves room loaded; a press on it loads levels at once, before
		// any release.
		Click(0, 3);
		Assert.Equal("room", Application.loadedLevelName);
		Press(0, 0, true);
		Assert.Equal("levels", Application.loadedLevelName);
		LevelsController.sumOfAluminium = 14;
		SurvivalModeButton s = Box("Survival", 4, 0).AddComponent<SurvivalModeButton>();
		s.orthoCamera = cam.camera;
		s.needMoreAlu = Child("Need", s.gameObject).AddComponent<TextMesh>();
		// With 14 aluminium the text asks for 6 more, so 20 is enough; at 20 it hides the text and
		// loads survival1.
		Click(4, 0);
		Assert.Equal("6", s.needMoreAlu.text);
		LevelsController.sumOfAluminium = 20;
		Click(4, 0);
		Assert.False(s.needMoreAlu.gameObject.active);
		Assert.Equal("survival1", Application.loadedLevelName);
		GameController.globalLevelList = new[] { "a1", "survival1" };
		GameController.globalLevelListStars = GameController.globalAluminiumLevelList = new[] { 0, 0 };
		// From survival1, the last name in the list, the next load goes back to levels.
		LoadingController.LoadNextLevel();
		Host.Frame();
		Assert.Equal("levels", Application.loadedLevelName);
	}

	ButtonMessage Button(float x, float y, string message) {
		ButtonMessage m = Box("Button", x, y).AddComponent<ButtonMessage>();
		m.message = message;
		m.pressedSound = new AudioClip();
		return m;
	}

	[Fact]
	public void ButtonSendsItsMessageOnPress() {
		ButtonMessage m = Button(0, 0, "OnClick");
		// The OnClick message reaches the SwitchSceneButton on the same object, and a press alone
		// is enough.
		m.gameObject.AddComponent<SwitchSceneButton>().levelname = "levels";
		Press(0, 0, true);
		Assert.Contains(m.pressedSound, Host.played);
		Assert.Equal("levels", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonUpFiresOnAReleaseBegunOnIt() {
		ButtonMessage m = Button(0, 0, "LoadLevelAndLoading");
		m.triggersOn = ButtonMessage.Mode.ButtonUp;
		m.argument = "room";
		m.targets = new[] { loader.gameObject };
		Button(3, 0, "");
		Click(3, 0);
		Assert.Empty(Host.played);
		GameController.soundOnOff = 1;
		// A press on it released elsewhere, and a press elsewhere released on it, both load
		// nothing; only a press and release both on it loads the argument scene through the loader
		// target.
		Press(0, 0, true);
		Press(0, 5, false);
		Press(0, 5, true);
		Press(0, 0, false);
		Assert.Equal("", Application.loadedLevelName);
		Click(0, 0);
		Assert.Equal("room", Application.loadedLevelName);
		Assert.Empty(Host.played);
		Assert.Empty(Host.errors);
	}
}
