/*
 * xUnit tests for the settings components: sound and music buttons, language manager and selector,
 * sprite-sheet widget, chained and per-scene music. Each test builds GameObjects with the static
 * helpers, steps a simulated host with Host.Frame, and checks PlayerPrefs, audio volumes, shown
 * materials and mesh data. xUnit makes a new instance for each test, so the constructor resets the
 * static BackgroundMusic.muteOnPause before every test. Scene loads are stood in for by
 * Host.onLoadLevel, which lets a test build the next scene's objects so that it can check which
 * duplicates survive.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using L = UnityEngine.SystemLanguage;

public class SettingsTests : Scene {
	public SettingsTests() { BackgroundMusic.muteOnPause = false; }

	/// <summary>
	/// Builds a bare clip with a name and a length of s seconds, defaulting to 1.
	/// </summary>
	static AudioClip Track(string n, float s = 1) { return new AudioClip { name = n, length = s }; }

	// With an English and a German material.
	static SheetWidget Sheet(string name) {
		SheetWidget w = new GameObject(name).AddComponent<SheetWidget>();
		w.pairings = new List<SheetWidget.Pairing> {
			new SheetWidget.Pairing { language = L.English, material = new Material { name = "en" } },
			new SheetWidget.Pairing { language = L.German, material = new Material { name = "de" } } };
		return w;
	}
	static Mesh Quad(SheetWidget w) { return w.GetComponent<MeshFilter>().sharedMesh; }
	/// <summary>
	/// Reads the name of the first shared material, which is "en" or "de" for widgets made by
	/// Sheet.
	/// </summary>
	static string Shown(SheetWidget w) { return w.renderer.sharedMaterials[0].name; }

	static ChainMusic Chain(params AudioClip[] t) {
		ChainMusic c = new GameObject("Music").AddComponent<ChainMusic>();
		c.tracks = t;
		return c;
	}
	static BackgroundMusic Bg(AudioClip c) {
		BackgroundMusic m = new GameObject("BackgroundMusic").AddComponent<BackgroundMusic>();
		m.musicForThisScene = c;
		return m;
	}
	static LanguageManager Manager(L first, params L[] more) {
		LanguageManager m = new GameObject("LanguageManager").AddComponent<LanguageManager>();
		m.defaultLanguage = first;
		// The default is appended after the others, so it is always valid too. For example,
		// Manager(L.German, L.French) gives valid languages [French, German] with German as the
		// default.
		m.validLanguages = new List<L>(more) { first };
		return m;
	}
	// The levels menu.
	static LanguageSelector Menu() {
		// English is the default here, and all six selector languages are valid; the reload test
		// calls Menu again to rebuild the scene.
		Manager(L.English, L.German, L.French, L.Polish, L.Japanese, L.Korean);
		Loader();
		Sheet("Sign");
		LanguageSelector s = new GameObject("Selector").AddComponent<LanguageSelector>();
		s.languagesContainer = new GameObject("List");
		return s;
	}

	[Fact]
	public void SoundAndMusicButtonsTurnThemOff() {
		SheetWidget sw = Sheet("Sound"), mw = Sheet("Music");
		SoundButton sb = sw.gameObject.AddComponent<SoundButton>();
		sb.button = sw;
		sb.indexOn = 2;
		sb.indexOff = 1;
		MusicButton mb = mw.gameObject.AddComponent<MusicButton>();
		mb.button = mw;
		mb.indexOff = 1;
		ChainMusic music = Chain(Track("song", 100));
		BackgroundMusic bg = Bg(Track("theme"));
		AudioClip beep = Track("beep");
		Host.Frame();
		// On a 2 by 8 sheet, indexOn 2 is column 0, row 1, so the top-left uv is (0, 1 - 1/8) =
		// (0, 0.875).
		Assert.Equal(new Vector2(0, 0.875f), Quad(sw).uv[0]);
		GameController.PlaySound(beep);
		sw.gameObject.SendMessage("OnClick");
		mw.gameObject.SendMessage("OnClick");
		GameController.PlaySound(beep);
		Host.Frame();
		// A value of 1 means off, and it must be set both in the static field and in the stored
		// preference.
		Assert.Equal(new[] { 1, 1 }, new[] { GameController.soundOnOff, PlayerPrefs.GetInt("soundOnOff") });
		// indexOff 1 is column 1, row 0, so each button's u starts at 0.5.
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { Quad(sw).uv[0].x, Quad(mw).uv[0].x });
		Assert.False(music.musicOn);
		Assert.Equal(1, PlayerPrefs.GetInt("musicOnOff"));
		Assert.Equal(new[] { 0f, 0f }, new[] { music.GetComponent<AudioSource>().volume, bg.GetComponentInChildren<AudioSource>().volume });
		// The beep is recorded once, even though PlaySound is called both before and after the
		// clicks.
		Assert.Equal(new[] { bg.musicForThisScene, music.tracks[0], beep }, Host.played);
	}

	[Fact]
	public void ChosenLanguageShowsAfterTheReload() {
		Application.loadedLevelName = "levels";
		// Every load rebuilds the menu, which creates a second LanguageManager that the original
		// must outlive.
		Host.onLoadLevel = n => Menu();
		LanguageSelector s = Menu();
		Host.Frame();
		LanguageManager m = LanguageManager.instance;
		s.SwitchToGer();
		Host.Frame(2);
		Assert.True(s == null && m && LanguageManager.instance == m);
		Assert.Equal("levels", Application.loadedLevelName);
		Assert.Equal((int)L.German, PlayerPrefs.GetInt("selectedLanguage"));
		Assert.Equal("de", Shown((SheetWidget)Object.FindObjectOfType(typeof(SheetWidget))));
	}

	[Fact]
	public void ChainMusicIsOneAcrossLoadsAndPlaysItsTracksInTurn() {
		AudioClip a = Track("a", 0.1f), b = Track("b", 0.1f);
		ChainMusic music = Chain(a, b), copy = null;
		AudioSource src = music.GetComponent<AudioSource>();
		Loader();
		// Each load adds a rival ChainMusic holding only b; the check at 106 expects it destroyed
		// and the first one kept.
		Host.onLoadLevel = n => { copy = Chain(b); Loader(); };
		// With two 0.1 s tracks, 14 frames are enough for the chain to wrap back to its first
		// track.
		Host.Frame(14);
		Assert.Equal(new[] { a, b, a }, Host.played);
		Host.Pause(true);
		Host.Frame();
		Assert.Equal(0f, src.volume);
		Application.LoadLevel("next");
		Host.Frame(2);
		Assert.True(copy == null && music && ChainMusic.instance == music);
		Assert.False(music.suppress);
		Assert.Equal(1f, src.volume);
	}

	[Fact]
	public void BackgroundMusicHandsOverCrossFadesAndMutesWhilePaused() {
		AudioClip a = Track("a"), b = Track("b");
		BackgroundMusic first = Bg(a), next = null;
		Host.onLoadLevel = n => next = Bg(b);
		PlayerPrefs.SetInt("soundOnOff", 1);
		Host.Frame(2);
		Assert.Equal(1, GameController.soundOnOff);
		AudioSource sa = first.GetComponentInChildren<AudioSource>();
		// Runs an action, advances one frame, then returns the first source's volume.
		System.Func<System.Action, float> after = e => { e(); Host.Frame(); return sa.volume; };
		Assert.Equal(new[] { 0f, 0.7f, 0f, 0.7f }, new[] { after(() => Host.Pause(true)),
			after(() => Host.Pause(false)), after(() => Host.Focus(false)), after(() => Host.Focus(true)) });

		Application.LoadLevel("b");
		// Part way into the fade, the old object holds two sources at about half of 0.7 each. The
		// new object was destroyed, and its clip b moved to the second source.
		Host.Frame(39);
		AudioSource[] s = first.GetComponentsInChildren<AudioSource>();
		Assert.True(first && next == null && s[1].clip == b);
		Assert.InRange(s[0].volume, 0.34f, 0.36f);
		Assert.InRange(s[1].volume, 0.34f, 0.36f);
		// Once the fade ends, the old source is gone and the new one is at full 0.7.
		Host.Frame(38);
		Assert.True(sa == null);
		Assert.Equal(0.7f, s[1].volume);

		PlayerPrefs.SetInt("musicOnOff", 1);
		Application.LoadLevel("b");
		Host.Frame(2);
		Assert.Equal(0f, s[1].volume);
		// Reloading with the same clip b adds nothing to the play record.
		Assert.Equal(new[] { a, b }, Host.played);
	}

	[Fact]
	public void ManagerKeepsOneValidLanguageAndStoresIt() {
		PlayerPrefs.SetInt("selectedLanguage", (int)L.Korean);
		LanguageManager m = Manager(L.German, L.French), copy = Manager(L.English);
		Host.Frame();
		Assert.True(copy == null && LanguageManager.instance == m);
		// English is not valid for this manager, so the assignment is ignored and the stored
		// Korean stays untouched.
		m.currentLanguage = L.English;
		Assert.Equal(L.German, m.currentLanguage);
		Assert.Equal((int)L.Korean, PlayerPrefs.GetInt("selectedLanguage"));
		m.currentLanguage = L.French;
		Assert.Equal((int)L.French, PlayerPrefs.GetInt("selectedLanguage"));
		Object.DestroyImmediate(m.gameObject);
		// A fresh manager picks up French from PlayerPrefs instead of its German default.
		m = Manager(L.German, L.French);
		Host.Frame();
		Assert.Equal(L.French, m.currentLanguage);
	}

	[Fact]
	public void SelectorTogglesItsListAndSwitchesEachLanguage() {
		LanguageSelector s = Menu();
		GameObject list = s.languagesContainer, item = Child("Item", list);
		bool[] shown = new bool[3];
		for (int i = 0; i < 3; i++) {
			Host.Frame();
			// The list starts hidden and each toggle flips it, giving hidden, shown, hidden.
			shown[i] = list.active && item.active;
			s.ToggleLanguagesList();
		}
		Assert.Equal(new[] { false, true, false }, shown);
		foreach (var (n, l) in new[] { ("Kor", L.Korean), ("Jp", L.Japanese), ("Pl", L.Polish), ("Fr", L.French), ("Ger", L.German), ("Eng", L.English) }) {
			s.gameObject.SendMessage("SwitchTo" + n);
			Assert.Equal(l, LanguageManager.instance.currentLanguage);
		}
	}

	[Fact]
	public void SheetShowsItsCellInTheLanguageMaterial() {
		LanguageManager m = Manager(L.Korean, L.German);
		SheetWidget w = Sheet("Sign");
		w.index = 5;
		Host.Frame();
		// Cell 5 of the 2 x 8 sheet is column 1, row 2; the quad is 1 wide and 0.25 high.
		Mesh q = Quad(w);
		// The quad is centred, so its corners are at ±0.5 and ±0.125.
		Assert.Equal(new[] { new Vector3(-0.5f, 0.125f, 0), new Vector3(0.5f, -0.125f, 0) }, new[] { q.vertices[0], q.vertices[2] });
		Assert.Equal(new[] { new Vector2(0.5f, 0.75f), new Vector2(1, 0.625f) }, new[] { q.uv[0], q.uv[2] });
		// Korean has no pairing, and the English material is shown.
		Assert.Equal("en", Shown(w));
		m.currentLanguage = L.German;
		w.pivot = SheetWidget.Pivot.UpperLeft;
		w.Revise();
		Host.Frame();
		Assert.Equal("de", Shown(w));
		q = Quad(w);
		// The UpperLeft pivot puts vertex 0 at the origin and vertex 2 at (1, -0.25).
		Assert.Equal(new[] { Vector3.zero, new Vector3(1, -0.25f, 0) }, new[] { q.vertices[0], q.vertices[2] });
	}
}
