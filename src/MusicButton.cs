/*
 * Toggles the shared music flag on click and shows the matching index on the button widget.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour {
	public SheetWidget button;
	public int indexOff;
	public int indexOn;
	// Use this for initialization
	void Start () {
		UpdateButton();
	}
	

	void OnClick(){
		if(ChainMusic.instance.musicOn){
			ChainMusic.instance.musicOn = false;
		}else{
			ChainMusic.instance.musicOn = true;
		}
		UpdateButton();
	}

	void UpdateButton(){
		// Does nothing when either the widget or the music instance is missing.
		if(button != null && ChainMusic.instance != null){
			if(ChainMusic.instance.musicOn){
				button.index = indexOn;
				button.Revise(false);
			}
			else if(!ChainMusic.instance.musicOn){
				button.index = indexOff;
				button.Revise(false);
			}
		}
	}

}
