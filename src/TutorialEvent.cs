/*
 * RunEvent shows tutorialMenu and sets GameController.isTutorialVisible. After that, each frame
 * waits for requiredAction, read from runnerController's swipe flags in either their plain or
 * rotator form. The matching input hides the menu, clears the flag and destroys this object, and
 * other swipes are ignored.
 */
using UnityEngine;

public class TutorialEvent : MonoBehaviour {
	public enum RequiredActions
	{
		SwipeUp = 0,
		SwipeDown = 1,
		SwipeLeft = 2,
		SwipeRight = 3,
		Tap = 4,
	}
	
	public RequiredActions requiredAction = RequiredActions.SwipeDown;
	public GameObject tutorialMenu;
	public RunnerController runnerController;
	
	/// <summary>
	/// Set only by RunEvent, and Update does nothing until it is set.
	/// </summary>
	private bool activated;
	private bool touchedTap;
	
	// Use this for initialization
	void Start () {
		tutorialMenu.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(activated)
		{
			// Records a press made after activation, so the release of a press that began earlier
			// does not finish a tap tutorial.
			if(requiredAction == RequiredActions.Tap){
				if(Input.GetMouseButtonDown(0) || runnerController.fakeTap)
					touchedTap = true;
			}
			
			
			if(runnerController.swipeUp || runnerController.swipeUpRotator)
			{
			
			if(requiredAction == RequiredActions.SwipeUp)
			{
				GameController.isTutorialVisible=false;
				tutorialMenu.SetActiveRecursively(false);
				Destroy(gameObject);
			}
			}
			
			if(runnerController.swipeDown || runnerController.swipeDownRotator)
			{
			
			if(requiredAction == RequiredActions.SwipeDown)
			{
				GameController.isTutorialVisible=false;
				tutorialMenu.SetActiveRecursively(false);
				Destroy(gameObject);
			}
			}
			
			if(runnerController.swipeLeft || runnerController.swipeLeftRotator)
			{
			
			if(requiredAction == RequiredActions.SwipeLeft)
			{
				GameController.isTutorialVisible=false;
				tutorialMenu.SetActiveRecursively(false);
				Destroy(gameObject);
			}
			}
			
			if(runnerController.swipeRight || runnerController.swipeRightRotator)
			{
			
			if(requiredAction == RequiredActions.SwipeRight)
			{
				GameController.isTutorialVisible=false;
				tutorialMenu.SetActiveRecursively(false);
				Destroy(gameObject);
			}
			}
			
			if(requiredAction == RequiredActions.Tap)
			{	
				// fakeTap finishes the tap at once. A real tap needs that recorded press plus a
				// release in a frame with no swipe flagged. The runner's bounceTime is then set
				// half a second ahead.
				if(runnerController.fakeTap || ( touchedTap && Input.GetMouseButtonUp(0) && !runnerController.swipeLeft && !runnerController.swipeRight && !runnerController.swipeDown && !runnerController.swipeUp))
				{
					GameController.isTutorialVisible=false;
					tutorialMenu.SetActiveRecursively(false);
					Destroy(gameObject);
					runnerController.bounceTime = Time.time + 0.5f;
				}
			}
			
		}
	}
	
	public void RunEvent()
	{
		activated = true;
		GameController.isTutorialVisible=true;
		tutorialMenu.SetActiveRecursively(true);
	}
}
