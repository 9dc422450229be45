using UnityEngine;

/// <summary>
/// This script give the possibility to switch the language during the game.
/// This script is used in the levels menu.

///Portuguese:

///Este script me dá a possibilidade de mudar o idioma durante o jogo. 
///Este script é usado no menu do levels.

/// </summary>

public class LanguageSelector : MonoBehaviour {
	public GameObject languagesContainer;
	bool languagesVisible;

	void Start () {
		languagesVisible = false;
	}

	/// <summary>
	/// The list is shown or hidden a frame later, so the toggle only flips the flag.
	/// </summary>
	void Update () {
		//shows and hides the languages list
		if(languagesVisible && !languagesContainer.active){
			languagesContainer.SetActiveRecursively(true);
		}
		if(!languagesVisible && languagesContainer.active){
			languagesContainer.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Each call inverts visibility: hidden becomes shown and shown becomes hidden.
	/// </summary>
	public void ToggleLanguagesList(){
		if(languagesVisible){
			languagesVisible = false;
		}
		else{
			languagesVisible = true;
		}
	}

	/// <summary>
	/// Each switch sets the language and reloads the current scene so the new language is applied.
	/// </summary>
	public void SwitchToEng(){
		LanguageManager.instance.currentLanguage = SystemLanguage.English;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}

	public void SwitchToGer(){
		LanguageManager.instance.currentLanguage = SystemLanguage.German;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}

	public void SwitchToFr(){
		LanguageManager.instance.currentLanguage = SystemLanguage.French;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}

	public void SwitchToPl(){
		LanguageManager.instance.currentLanguage = SystemLanguage.Polish;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}

	public void SwitchToJp(){
		LanguageManager.instance.currentLanguage = SystemLanguage.Japanese;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}

	public void SwitchToKor(){
		LanguageManager.instance.currentLanguage = SystemLanguage.Korean;
		LoadingController.LoadLevel(Application.loadedLevelName);
	}
}
