using UnityEngine;

/// <summary>
/// The room's dialog box, shown only while the room's AdventureController has a dialog on.
/// </summary>
public class DialogController : MonoBehaviour {
	public AdventureController adventureController;
	public TextMesh dialogName;
	public TextMesh dialogText;

	void Update () {
		if(dialogName.gameObject.active != adventureController.dialogOn){
			dialogName.gameObject.SetActiveRecursively(adventureController.dialogOn);
			dialogText.gameObject.SetActiveRecursively(adventureController.dialogOn);
		}
	}
}
