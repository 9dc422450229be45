/*
 * Tests for the follow and targeted cameras, moving and scrolling scenery, scrolling lists with
 * their bounds, particle effects that end or replay, ragdoll crush sounds, and start-up helpers.
 * Add builds bare objects at a position, Follow and Hold drive the follow camera, Drag feeds a
 * pointer press, and Scores builds a screen whose fields share one GUIText. Expected values follow
 * from each Host.Frame lasting 0.02 s: Hold's 50 frames are one second. In
 * SceneryMovesTurnsAndScrolls, one frame plus Drag's 29 make 30 frames, which is 0.6 s.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Scene {
	/// <summary>
	/// Names each object after its component type and places it at (x, y, z).
	/// </summary>
	static T Add<T>(float x = 0, float y = 0, float z = 0) where T : Component {
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = new Vector3(x, y, z);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Checks each axis within 0.05 of the expected value.
	/// </summary>
	static void Near(float x, float y, float z, Vector3 v) {
		Assert.Equal(x, v.x, .05f);
		Assert.Equal(y, v.y, .05f);
		Assert.Equal(z, v.z, .05f);
	}

	// A main camera following a target moving at (vx, vy).
	static SmoothFollowCamera2D Follow(float vx, float vy) {
		// Gravity is off, so the body keeps the given velocity as the speed the camera reads.
		Rigidbody body = Add<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(vx, vy, 0);
		SmoothFollowCamera2D f = Add<SmoothFollowCamera2D>();
		f.tag = "MainCamera";
		f.gameObject.AddComponent<Camera>();
		f.target = body.transform;
		return f;
	}

	// A second with the target kept at (x, y), at its speed.
	static void Hold(SmoothFollowCamera2D f, float x, float y) {
		// Resets the target every frame, so its velocity never moves it but is still seen as its
		// speed.
		for (int i = 0; i < 50; i++) {
			f.target.position = new Vector3(x, y, 0);
			Host.Frame();
		}
	}

	// Lets go, presses at y = from, then holds at y = to.
	static void Drag(float from, float to, int frames) {
		// A frame with the button up comes first, so the following press counts as a new one. With
		// frames = 0 only the press frame runs.
		Host.mouseButton = false;
		Host.Frame();
		Host.mouseButton = true;
		Input.mousePosition = new Vector3(0, from, 0);
		Host.Frame();
		Input.mousePosition = new Vector3(0, to, 0);
		Host.Frame(frames);
	}

	static Transform Scores() {
		ScoresScreen s = Add<ScoresScreen>();
		// All three fields point to one GUIText, so its transform shows where the scores are
		// drawn.
		s.backButtonImage = s.settings = s.scoresText = Add<GUIText>();
		return s.scoresText.transform;
	}

	[Fact]
	public void CamerasFollowFaceSlideAndTurn() {
		SmoothFollowCamera2D f = Follow(13, 0);
		TargetedCamera look = Add<TargetedCamera>(0, 0, -10);
		Transform lamp = Add<LampGlowLookat>(31).transform;
		look.target = lamp.gameObject;
		lamp.eulerAngles = new Vector3(20, 0, 30);
		MoveCameraAfterTouchStart move = Add<MoveCameraAfterTouchStart>();
		move.alpha = move.transform;
		move.beta = lamp;
		move.slideCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		CFX_Demo_RotateCamera orbit = Add<CFX_Demo_RotateCamera>(0, 0, -20);
		orbit.rotationCenter = look.transform;
		move.gameObject.SendMessage("OnClick");
		Host.Frame(10);
		// After 10 frames (0.2 s) the slide is 12.4 of its 31.
		Near(12.4f, 0, 0, move.transform.position);
		Hold(f, 0, 0);
		// 4 above, 11 ahead, at -20 on a 4:3 screen.
		Near(11, 4, -20, f.transform.position);
		Near(0, 72.12f, 0, look.transform.eulerAngles);
		Near(20, 225, 30, lamp.eulerAngles);
		Near(31, 0, 0, move.transform.position);
		Assert.False(move.enabled);
		// 36 degrees around Look.
		Near(-5.878f, 0, -18.09f, orbit.transform.position);
	}

	[Fact]
	public void FollowCameraDepthViewAndStops() {
		Screen.height = 600;
		SmoothFollowCamera2D f = Follow(-13, -10);
		Transform cam = f.transform;
		Hold(f, 0, 0);
		Near(-11, 3, -16, cam.position);
		// Slow mode together with gameState 1 pulls the camera in to z = -12 with a 40-degree
		// view.
		GameController.isSlowMode = true;
		GameController.gameState = 1;
		Hold(f, 0, 0);
		Near(0, 4, -12, cam.position);
		Assert.Equal(40, cam.camera.fieldOfView, .01f);
		GameController.isSlowMode = false;
		GameController.gameState = 0;
		// With no CityGenerator the camera stays put while the target drops to y = -30. Once a
		// CityGenerator is set, it follows.
		Hold(f, 0, -30);
		Near(0, 4, -12, cam.position);
		f.cityGenerator = Add<CityGenerator>();
		f.cityGenerator.currentCityPart = f.cityGenerator.gameObject;
		Hold(f, 0, -30);
		Near(-11, -27, -16, cam.position);
		Assert.Equal(60, cam.camera.fieldOfView, .01f);
		Hold(f, 5, -70);
		// After the level is finished, moving the target no longer moves the camera.
		GameController.levelFinished = true;
		Hold(f, 5, 0);
		Near(-11, -27, -16, cam.position);
	}

	[Fact]
	public void SceneryMovesTurnsAndScrolls() {
		Transform train = Add<Train>().transform, gear = Add<RotateGear>().transform, spin = Add<RotatingObject>().transform, gui = Add<RotateGUI>().transform, around = Add<RotateGUIAround>().transform,
			bob = Add<MoveUpDownSinus>(3, 1).transform, hook = Add<Hook>(7, 5, 3).transform, orbit = Add<Orbiter>().transform, list = Add<ScrollingList>().transform, text = Scores();
		Renderer belt = Add<MeshRenderer>();
		belt.gameObject.AddComponent<MovingTexture>().speed = 0.3f;
		Host.Frame();
		Near(5, 3, 0, spin.eulerAngles);
		Drag(100, 300, 27);
		// 0.6 s in all.
		Near(60, 0, 0, train.position);
		Near(0, 0, 15, gear.eulerAngles);
		// Both the GUI rotation and the hook's offset are expected at 2·sin(0.6), at 0.6 s.
		float s = 2 * Mathf.Sin(0.6f);
		Near(s, s, s, gui.localEulerAngles);
		Near(0, 0, 30, around.eulerAngles);
		Near(3, 1 + Mathf.Sin(1.2f), 0, bob.position);
		Near(7, 5 + s, 0, hook.position);
		Near(10 * Mathf.Sin(0.6f), 10 * Mathf.Cos(0.6f), 0, orbit.localPosition);
		Assert.Equal(0.6f, belt.material.mainTextureOffset.x, 0.001f);
		// Held 200 up: the list climbs 2 a step; the scores follow.
		Near(0, 54, 0, list.position);
		Near(0, 1.16f, -1, text.position);
	}

	[Fact]
	public void ListsStayInTheirBounds() {
		Transform list = Add<ScrollingList>(0, 2).transform, text = Scores();
		// Dragging far upward stops the scores at y = 5.9, their bound.
		Drag(0, 5000, 30);
		Near(0, 5.9f, -1, text.position);
		Drag(100, 0, 30);
		Near(0, 5.77f, -1, text.position);
		Drag(0, -5000, 30);
		Near(0, 2, 0, list.position);
		Near(0, 0.9f, -1, text.position);
		// Pressed on frames with no fixed step: the list holds still while the finger does.
		Time.timeScale = 0f;
		Drag(100, 100, 0);
		Time.timeScale = 1f;
		Host.Frame(10);
		Near(0, 2, 0, list.position);
	}

	[Fact]
	public void EffectsEndFreeAndReplay() {
		CFX_AutoDestructShuriken burst = Add<CFX_AutoDestructShuriken>(), off = Add<CFX_AutoDestructShuriken>();
		off.OnlyDeactivate = true;
		off.particleSystem.duration = burst.particleSystem.duration = 0.6f;
		GameObject parent = Add<CFX_AutodestructWhenNoChildren>().gameObject, child = Child("Spark", parent), fix = new GameObject("Fix");
		// The object stays inactive while the ParticleSystem is added beneath it, so the fix
		// starts with its child in place.
		fix.active = false;
		ParticleSystem ps = Child("System", fix).AddComponent<ParticleSystem>();
		ps.duration = 0.03f;
		fix.AddComponent<CFX_ShurikenThreadFix>();
		fix.active = true;
		CFX_Demo_RandomDir dir = Add<CFX_Demo_RandomDir>();
		dir.min = dir.max = new Vector3(10, 20, 30);
		CFX_Demo_RandomDirectionTranslate move = Add<CFX_Demo_RandomDirectionTranslate>();
		move.baseDir = Vector3.right;
		move.gravity = true;
		Transform bit = Child("Bit", Add<DisperseOnLoad>().gameObject).transform;
		Host.Frame();
		Assert.False(ps.enableEmission);
		Assert.Null(bit.parent);
		Near(10, 20, 30, dir.transform.eulerAngles);
		Host.Frame();
		// Replayed: alive past its first 0.03 s.
		Assert.True(ps.enableEmission && ps.IsAlive(false) && parent);
		Object.Destroy(child);
		// 45 frames make 0.9 s, which is past the 0.6 s duration.
		Host.Frame(43);
		// 0.9 s: dead since 0.6; the next look is at 1.
		Assert.True(burst && off.gameObject.active && parent == null);
		Host.Frame(10);
		Assert.True(burst == null && off && !off.gameObject.active);
		Vector3 p = move.transform.position;
		Near(33, -10.79f, p.z, p);
	}

	[Fact]
	public void EffectsWaitForChildrenAndSpaceCrushes() {
		CFX_AutoDestructShuriken burst = Add<CFX_AutoDestructShuriken>();
		burst.particleSystem.duration = 0.3f;
		Child("Trail", burst.gameObject).AddComponent<ParticleSystem>().duration = 1.8f;
		Rigidbody doll = Add<Rigidbody>();
		doll.useGravity = false;
		doll.gameObject.AddComponent<RagdollEffects>().boneCrush = new AudioClip();
		// A drop of over 30 in squared speed crushes, once in 15 steps at most.
		float[] speeds = { 10, 0, 10, 0, 10, 9, 0 };
		int[] frames = { 20, 1, 2, 1, 20, 1, 1 }, played = { 0, 1, 1, 1, 1, 1, 2 };
		for (int i = 0; i < 7; i++) {
			doll.velocity = new Vector3(speeds[i], 0, 0);
			Host.Frame(frames[i]);
			Assert.Equal(played[i], Host.played.Count);
		}
		// Kept while its child plays.
		Host.Frame(49);
		Assert.True(burst);
		Host.Frame(15);
		Assert.True(burst == null);
	}

	[Fact]
	public void StartUpHelpersRunOnce() {
		GameObject heap = Add<HeapExpander>().gameObject;
		Add<FramerateTarget>().target = 30;
		Host.Frame();
		// After one frame the HeapExpander's object is destroyed.
		Assert.True(heap == null);
		Assert.Equal(30, Application.targetFrameRate);
	}
}
