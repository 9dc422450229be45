/*
 * Loads the "levels" scene when a click ray from the main camera hits this collider within 100
 * units.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(collider.Raycast(ray,out hit,100.0f)){
				LoadingController.LoadLevel("levels");
			}
		}
	}
}
