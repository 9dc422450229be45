using UnityEngine;

/// <summary>
/// The music kept across scenes: plays its tracks one after another, in a loop, silent while
/// music is off or suppressed.
/// </summary>
public class ChainMusic : MonoBehaviour {
	public static ChainMusic instance;
	public AudioClip[] tracks;
	// The stored music switch: GameController.musicOnOff, where 0 means on.
	public bool musicOn {
		get { return GameController.musicOnOff == 0; }
		set {
			GameController.musicOnOff = value ? 0 : 1;
			PlayerPrefs.SetInt("musicOnOff", GameController.musicOnOff);
		}
	}
	public bool suppress;
	AudioSource source;
	int nextTrack;

	void Awake () {
		// A later copy removes itself; the first one survives level loads.
		if(instance != null && instance != this){
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		source = gameObject.AddComponent<AudioSource>();
	}

	void Update () {
		if(source == null || tracks.Length == 0)
			return;
		source.volume = (musicOn && !suppress) ? 1f : 0f;
		if(!source.isPlaying){
			source.clip = tracks[nextTrack];
			source.Play();
			nextTrack = (nextTrack + 1) % tracks.Length;
		}
	}
}
