using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Survives scene loads; each scene's copy hands its track to the first instance and is then
/// destroyed.
/// </summary>
public class BackgroundMusic : MonoBehaviour {
	
	static BackgroundMusic singleton=null;
	const float fadeTime = 1.5f; // fade seconds
	const float snapRange = 0.01f; // for disabling gameObjects
	
	public AudioClip musicForThisScene; // music which should be played when this is the active scene
	public bool startImmediately; // enable this if the source for this track should start immediately upon scene change 
	public float volume = 0.7f;
	
	List<AudioSource> sources; // contain all sources to manage fading between several sources
	
	bool callSingletonAfterLoad;
	
	float tempVolume;
	public static bool muteOnPause;
	
	//
	// set a new track
	//
	public void startTrack(AudioClip _music, float _volume, bool startNow) {
		volume = _volume;
		if ((musicForThisScene != _music) || (sources.Count == 0)) {
			musicForThisScene = _music;
			if (_music != null) {
				GameObject audioSrcObject = new GameObject();
				audioSrcObject.transform.parent = transform; // prevent clutter in hierarchy
				audioSrcObject.AddComponent(typeof(AudioSource));
				AudioSource src = audioSrcObject.GetComponent<AudioSource>();
				src.volume =  (startNow) ? volume : 0f;
				src.clip = _music;
				src.loop = true;
				src.Play ();
				//stop currently playing tracks if immediate switch is requested
				if (startNow) 
				{
					foreach (AudioSource e in sources) {
						e.Stop();
						Destroy(e.gameObject);
					}
					sources.Clear();
				}
				sources.Add(src);
			}
		}
	}
	
	void Start () 
	{
		// Missing keys read as 0, which means on for both sound and music.
		GameController.soundOnOff = PlayerPrefs.GetInt("soundOnOff");
		GameController.musicOnOff = PlayerPrefs.GetInt("musicOnOff");
		
		tempVolume = volume;
		
		if (singleton == null) {
			singleton = this;
			sources = new List<AudioSource>();
			callSingletonAfterLoad = true;
			DontDestroyOnLoad(gameObject);
		} else if (singleton != this) {
			callSingletonAfterLoad = true;
		}
	}
	/// <summary>
	/// Music is muted while the application is paused or out of focus, and plays again on return.
	/// </summary>
	void OnApplicationPause  (bool paused) {
		muteOnPause = paused;
	}
		
	void OnApplicationFocus (bool focused)  {
		muteOnPause = !focused;
	}
	void FixedUpdate () 
	{	
		if(GameController.musicOnOff==0 && !muteOnPause)
			volume = tempVolume;
		if(GameController.musicOnOff==1 || muteOnPause)
			volume = 0f;
		if (callSingletonAfterLoad) { 
			if (! Application.isLoadingLevel) {
				// The first track on a fresh singleton starts at full volume with no fade-in.
				singleton.startTrack(musicForThisScene, volume, ( startImmediately || ((this == singleton) && (sources.Count == 0)) ));
				if  (singleton == this) { 
					callSingletonAfterLoad = false;
				} else {
					Destroy (gameObject);
				}
			}
		} else {
			// Per-step change so a full fade takes fadeTime; e.g. volume 0.7 over 1.5 s at 0.02 s
			// steps gives about 0.0093 per step.
			float fade = volume / fadeTime * Time.fixedDeltaTime;
			List<AudioSource> deadSources = new List<AudioSource>(); // we cannot modify sources in foreach loop
			// fade all sources
			foreach (AudioSource e in sources) {
				bool isMusic = (e.clip == musicForThisScene);
				float target = (isMusic) ? volume : 0f;
				// With a single source there is nothing to cross-fade, so its volume is set
				// directly.
				if (sources.Count > 1) { // only fade if more than one source is playing
					float org = e.volume;
					float diff = target - org;
					if (Mathf.Abs(diff) > snapRange) {
						float dir = Mathf.Sign(diff) * fade;
						float val = org + dir;
						// Outgoing tracks that drop below snapRange are removed after the loop.
						if (!isMusic && val < snapRange)
							deadSources.Add(e);
						val = Mathf.Clamp(val, 0f, volume);
						e.volume = val;
					}
				} else {
					if (isMusic)
						e.volume = target;
					else // add dead sources
						deadSources.Add(e);
				}
			}
			// now remove dead sources
			foreach (AudioSource e in deadSources) {
				e.Stop();
				Destroy(e.gameObject);
				sources.Remove(e);
			}
		}
	}
}
