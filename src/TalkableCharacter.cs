/*
 * A character the hero can talk to, hidden at start while visibleFromLevel exceeds
 * LevelsList.finishedLevels. When it is not adventureController's selected character it keeps its
 * start rotation. When it is selected and the hero comes within 2 units (squared distance under
 * 4), dialogOn starts. While dialogOn is true it faces the hero and fills dialogController's name
 * and text.
 */
using UnityEngine;


public class TalkableCharacter : MonoBehaviour
{	
	public string [] dialogs;
	public string charName;
	public int visibleFromLevel;
	
	Quaternion startRotation;
	
	public AdventureController adventureController;
	public DialogController dialogController;
	// Use this for initialization
	void Start ()
	{	
		
		startRotation = transform.rotation;
		if(visibleFromLevel>LevelsList.finishedLevels)
			gameObject.SetActiveRecursively(false);
	}	
	
	void LateUpdate() {
		if(adventureController.selectedCharacter == null || adventureController.selectedCharacter != gameObject) {
			transform.rotation = startRotation;
		}
		
		if(adventureController.dialogOn && adventureController.selectedCharacter!=null && adventureController.selectedCharacter==gameObject) {
			adventureController.target.transform.position = adventureController.hero.transform.position;
			transform.LookAt(adventureController.hero.transform.position);
			
			dialogController.dialogName.text = charName;
			// Each five finished levels move to the next line: 12 finished levels gives floor(2.4)
			// = 2, so dialogs[2]; past the end of the array the last line is shown.
			if(dialogs.Length > Mathf.Floor(LevelsList.finishedLevels/5f))
			dialogController.dialogText.text = dialogs[Mathf.FloorToInt(LevelsList.finishedLevels/5f)];
			else
			dialogController.dialogText.text = dialogs[dialogs.Length-1];
		}
		
		Vector3 distance = adventureController.hero.transform.position - transform.position;
		
		if(distance.sqrMagnitude<4 && !adventureController.dialogOn && adventureController.selectedCharacter != null && adventureController.selectedCharacter==gameObject){
			adventureController.dialogOn = true;
			adventureController.target.transform.position = adventureController.hero.transform.position;
			adventureController.hero.transform.LookAt(transform.position);
		}
			
	}
}
