using UnityEngine;

public class PlatformSettings : MonoBehaviour {
	public enum AndroidPlatforms {GooglePlay, Amazon};
	public AndroidPlatforms androidPlatform;
	public static AndroidPlatforms globalAndroidPlatform;
	// Use this for initialization
	void Awake () {
		// Copied to a static in Awake, so readers in their own Start see it.
		globalAndroidPlatform = androidPlatform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
