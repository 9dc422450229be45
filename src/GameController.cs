using UnityEngine;

/// <summary>
/// The shared game state that the scripts read and write.
/// </summary>
public class GameController : MonoBehaviour {
	// 0 means on.
	public static int soundOnOff;
	public static int musicOnOff;
	public static bool isPaused;
	public static bool isRestarted;
	public static bool isSlowMode;
	public static bool isTutorialVisible;
	public static bool levelFinished;
	public static bool preStart;
	public static int numberOfBars;
	public static string[] globalLevelList;
	public static int[] globalLevelListStars;
	public static int[] globalAluminiumLevelList;
	public static int gameState;

	public class GameState {
		public const int play = 0;
		public const int animation = 1;
		public const int dead = 2;
	}

	void Start () {
		// A lesson left open by a level load does not hold this scene.
		isTutorialVisible = false;
	}

	// A lesson on screen holds the game until its move is made.
	void Update () {
		Time.timeScale = isTutorialVisible ? 0f : 1f;
	}

	/// <summary>
	/// Plays the clip once while sound is on; the holder survives a level load and is removed
	/// after the clip's length.
	/// </summary>
	public static void PlaySound(AudioClip clip) {
		if(clip != null && soundOnOff == 0)
		{
			GameObject temp = new GameObject();
			AudioSource asource = temp.AddComponent<AudioSource>();
			asource.clip = clip;
			asource.loop = false;
			asource.Play();
			DontDestroyOnLoad(temp);
			Destroy(temp, clip.length);
		}
	}
}
