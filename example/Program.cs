/*
 * Builds a small runner level in code and plays it through Host: a floor ending in a wall, a
 * trigger bar, the player with its runner script and parts, and a camera that follows the player.
 * Main then plays 200 frames with the Vertical axis at 1 only on frame 10. Every tenth frame it
 * prints the player's state, or the camera's position once the player is gone.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part for one runner level: builds the scene as the editor would, plays a few
/// hundred frames through the stand-in host, presses Up once and prints what the runner does.
/// Plain objects stand for the art.
/// </summary>
public static class Program {
	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	public static void Main() {
		GameObject loading = new GameObject("LoadingController");
		// Kept inactive while its fields are filled, because Host wakes the components of an
		// inactive object only when it is activated; this way Awake and OnEnable see loadingText
		// and loadingTexture already set. The player below is built the same way.
		loading.active = false;
		LoadingController loadingController = loading.AddComponent<LoadingController>();
		loadingController.loadingText = loading.AddComponent<GUIText>();
		loadingController.loadingTexture = loading.AddComponent<GUITexture>();
		loading.active = true;
		new GameObject("GameController").AddComponent<GameController>();

		// A floor of blocks with its top at 0, and a wall ahead.
		for (int i = 0; i < 10; i++)
			Box("Block", "Block", new Vector3(4 * i, -0.5f, 0), new Vector3(4, 1, 4), false);
		// Blocks centred at x = 0, 4, … 36 with width 4 cover x from -2 to 38, with their tops at
		// y = 0; the wall spans x 30 to 31 and y -0.5 to 4.5.
		Box("Wall", "Block", new Vector3(30.5f, 2, 0), new Vector3(1, 5, 4), false);

		GameObject sparkle = Host.Prefab(new GameObject("Sparkle"));
		sparkle.AddComponent<ParticleSystem>();
		AluminiumBar bar = Box("AluminiumBar", "Untagged", new Vector3(9, 4.5f, 0), Vector3.one, true).AddComponent<AluminiumBar>();
		bar.particle = sparkle;

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.active = false;
		// Half the capsule height is about 0.834, so at y = 0.84 the capsule's bottom sits about
		// 0.006 above the floor tops.
		player.transform.position = new Vector3(0, 0.84f, 0);
		player.AddComponent<Rigidbody>();
		CapsuleCollider capsule = player.AddComponent<CapsuleCollider>();
		capsule.radius = 0.4f;
		capsule.height = 1.668564f;
		RunnerController runner = player.AddComponent<RunnerController>();
		runner.animatedObject = Child("Model", player);
		Animation animation = runner.animatedObject.AddComponent<Animation>();
		// Clips given a length here stop after it: land after 0.5 s and jumpToRun after 0.2 s,
		// while other clips play until the next Play.
		animation.SetLength("land", 0.5f);
		animation.SetLength("jumpToRun", 0.2f);
		runner.dustParticle = Child("Dust", player).AddComponent<ParticleSystem>();
		runner.fireParticle = Child("Fire", player).AddComponent<ParticleSystem>();
		runner.spawnPoint = Child("SpawnPoint", player);
		runner.landParticle = runner.jetpackParticle = runner.diveParticle = sparkle;
		runner.boostLeftParticle = runner.boostRightParticle = sparkle;
		runner.ragdollPrefab = Host.Prefab(new GameObject("Ragdoll"));
		Child("Model", runner.ragdollPrefab).AddComponent<Rigidbody>();
		runner.endLevelAnimationPrefab = Host.Prefab(new GameObject("EndLevel"));
		Child("Flight", runner.endLevelAnimationPrefab).AddComponent<Animation>();
		player.active = true;

		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0, 4, -20);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<SmoothFollowCamera2D>().target = player.transform;

		for (int frame = 1; frame <= 200; frame++) {
			// Up is held for one frame.
			Host.axes["Vertical"] = frame == 10 ? 1f : 0f;
			// Game time advances 0.02 s per frame at timeScale 1, so Up comes at 0.2 s and the
			// whole run covers at most 4 s.
			Host.Frame();
			if (frame % 10 == 0)
				Console.WriteLine("frame {0}: {1}", frame, player
					? string.Format("position {0} velocity {1} clip {2} bars {3}", player.transform.position,
						player.rigidbody.velocity, animation.playing, GameController.numberOfBars)
					: "dead, the camera follows the ragdoll at " + cameraObject.transform.position);
		}
	}
}
