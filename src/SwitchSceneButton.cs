/*
 * On click, loads the scene named levelname through LoadingController.
 */
using UnityEngine;

public class SwitchSceneButton : MonoBehaviour {
	public string levelname;
	void OnClick () {
		LoadingController.LoadLevel(levelname);
	}
}
