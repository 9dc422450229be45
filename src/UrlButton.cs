/*
 * On click, opens urlToOpen with Application.OpenURL.
 */
using UnityEngine;

public class UrlButton : MonoBehaviour {
	public string urlToOpen;
	void OnClick () {
		Application.OpenURL(urlToOpen);
	}
}
