/*
 * Each click toggles GameController.soundOnOff between 0 and 1 and saves it under the "soundOnOff"
 * PlayerPrefs key. The SheetWidget then shows indexOn for 0 and indexOff for 1.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
	public SheetWidget button;
	public int indexOff;
	public int indexOn;
	
	// Use this for initialization
	void Start () {
		UpdateButton();
	}
	
	void OnClick () {
		
		if(GameController.soundOnOff==0)
		{
			GameController.soundOnOff=1;
			PlayerPrefs.SetInt("soundOnOff",1);
		}
		else
		{
			GameController.soundOnOff=0;
			PlayerPrefs.SetInt("soundOnOff",0);
		}
		
		UpdateButton();
	}
	
	void UpdateButton()
	{
		// Any value other than 0 or 1 leaves the sprite unchanged.
		if(GameController.soundOnOff==0)
		{
			button.index = indexOn;
			button.Revise(false);
		}
		else if(GameController.soundOnOff==1)
		{
			button.index = indexOff;
			button.Revise(false);
		}
	}
}
