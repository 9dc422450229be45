using UnityEngine;
using Xunit;

// The engine stand-in holds one world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the world and the game's shared state before each test, and builds objects as a level
/// holds them.
/// </summary>
public abstract class Scene {
	protected Scene() {
		Host.Reset();
		GameController.soundOnOff = GameController.musicOnOff = GameController.numberOfBars = 0;
		GameController.gameState = GameController.GameState.play;
		GameController.isPaused = GameController.isRestarted = GameController.isSlowMode = false;
		GameController.isTutorialVisible = GameController.levelFinished = GameController.preStart = false;
	}

	protected static GameObject Box(string tag, float x, float y, float width = 1, float height = 1, bool trigger = false) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 4);
		box.isTrigger = trigger;
		return go;
	}

	protected static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	protected static Vector3 Velocity(Component c) { return c.rigidbody.velocity; }
	protected static Vector3 Position(Component c) { return c.transform.position; }

	protected static GameObject Prefab(string name) { return Host.Prefab(new GameObject(name)); }

	// The LoadingController that LoadingController.LoadLevel finds by name, its loading screen off.
	protected static LoadingController Loader() {
		GameObject go = new GameObject("LoadingController");
		LoadingController l = go.AddComponent<LoadingController>();
		(l.loadingText = go.AddComponent<GUIText>()).enabled = false;
		(l.loadingTexture = go.AddComponent<GUITexture>()).enabled = false;
		return l;
	}

	// A floor of blocks with its top at 0 from x to x + length.
	protected static void Floor(float x, float length) { Box("Block", x + length / 2, -0.5f, length); }

	// The runner as a level holds it, standing at x on a floor top at 0, with a main camera.
	protected static RunnerController Runner(float x, float y = 0.84f) {
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.active = false;
		player.transform.position = new Vector3(x, y, 0);
		player.AddComponent<Rigidbody>();
		CapsuleCollider capsule = player.AddComponent<CapsuleCollider>();
		capsule.radius = 0.4f;
		capsule.height = 1.668564f;
		RunnerController runner = player.AddComponent<RunnerController>();
		runner.animatedObject = Child("Model", player);
		runner.animatedObject.AddComponent<Animation>().SetLength("land", 0.5f);
		runner.dustParticle = Child("Dust", player).AddComponent<ParticleSystem>();
		runner.fireParticle = Child("Fire", player).AddComponent<ParticleSystem>();
		runner.spawnPoint = Child("SpawnPoint", player);
		runner.landParticle = runner.jetpackParticle = runner.diveParticle = Prefab("Particle");
		runner.boostLeftParticle = runner.boostRightParticle = runner.landParticle;
		runner.ragdollPrefab = Prefab("Ragdoll");
		runner.ragdollPrefab.tag = "Ragdoll";
		Child("Model", runner.ragdollPrefab).AddComponent<Rigidbody>();
		runner.endLevelAnimationPrefab = Prefab("EndLevel");
		Child("Flight", runner.endLevelAnimationPrefab).AddComponent<Animation>();
		runner.jumpSound = new AudioClip { name = "jump", length = 0.3f };
		player.active = true;

		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<SmoothFollowCamera2D>().target = player.transform;
		return runner;
	}

	protected static string Clip(RunnerController runner) { return runner.animatedObject.animation.playing; }
}
