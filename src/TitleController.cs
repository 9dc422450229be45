/*
 * On click, sets the static AdventureController.startMoveCamera flag to true.
 */
using UnityEngine;

public class TitleController : MonoBehaviour {
	public GameObject textButtonStart;
	
	void OnClick () {
		AdventureController.startMoveCamera = true;
	}
}
