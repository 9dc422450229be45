/*
 * Starts tutorialEvent about 0.1 s after the Player enters, at most once per instance. After a
 * restart it is skipped if the static tutorialRotatorShown shows a rotator tutorial was already
 * reached.
 */
using UnityEngine;

public class TutorialRotator : MonoBehaviour {
	
	private bool showTutorial;
	private bool tutorialUsed;
	public TutorialEvent tutorialEvent;
	private float showTutorialTime = 1000000;
	public static bool tutorialRotatorShown = false;
	
	// Use this for initialization
	void Start () {
		if(GameController.isRestarted&&tutorialRotatorShown)
			tutorialUsed=true;
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player")
		{
			showTutorial = true;
			showTutorialTime = Time.time+0.1f;
			tutorialRotatorShown = true;
		}
	}
	
	void Update() {
		if(showTutorial && showTutorialTime < Time.time && !tutorialUsed){
			tutorialUsed = true;
			tutorialEvent.RunEvent();
		}
	}
}
