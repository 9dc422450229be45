using UnityEngine;

//opens the store page of the game for rating, or hides the button on other platforms
public class RateButton : MonoBehaviour {
	public string iTunes;
	public string GooglePlay;
	public string Amazon;
	string url;
	// Use this for initialization
	void Start () {
	    // Mac and iPhone use the iTunes link; Android picks the store from PlatformSettings;
	    // anything else hides the button.
	    if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.IPhonePlayer){
			url = iTunes;
		}
		else if(Application.platform == RuntimePlatform.Android  && PlatformSettings.globalAndroidPlatform == PlatformSettings.AndroidPlatforms.GooglePlay){
			url = GooglePlay;
		}
		else if(Application.platform == RuntimePlatform.Android  && PlatformSettings.globalAndroidPlatform == PlatformSettings.AndroidPlatforms.Amazon){
			url = Amazon;
		}else{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnClick(){
		Application.OpenURL(url);
	}
	
}
