using UnityEngine;

public class PlatformSettings : MonoBehaviour {
	public enum AndroidPlatforms {GooglePlay, Amazon};
	public AndroidPlatforms androidPlatform;
	public static AndroidPlatforms globalAndroidPlatform;
	// Use this for initialization
	void Start () {
		// Copied to a static in Start, so readers in their own Start may run before it.
		globalAndroidPlatform = androidPlatform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
