/*
 * A trigger that starts its tutorialEvent when the Player enters, unless the animation playing
 * shows the player already doing the move being taught. shownTutorials keeps each id across scene
 * loads, so after a restart a trigger that was already reached removes itself at start.
 */
using UnityEngine;

public class TutorialCollider : MonoBehaviour {
	
	public TutorialEvent tutorialEvent;
	
	public enum IgnoredOnAction
	{
		jump = 0,
		roll = 1,
		doubleJump = 2,
		dive = 3,
		none = 4
	}
	
	public IgnoredOnAction ignoredOnAction;
	
	
	/// <summary>
	/// This array is static and indexed by tutorialId, so ids must be 0 to 9.
	/// </summary>
	public static bool[] shownTutorials = new bool[10];
	public int tutorialId;
	
	// Use this for initialization
	void Start () {
		if(GameController.isRestarted&&shownTutorials[tutorialId])
		Destroy(gameObject);
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player")
		{
			shownTutorials[tutorialId]=true;
			RunnerController runnerController = other.GetComponent<RunnerController>();
			bool performTutorial = true;
			
			
			if(ignoredOnAction== IgnoredOnAction.jump && runnerController.animatedObject.animation.IsPlaying("fly"))
				performTutorial = false;
			
			if(ignoredOnAction== IgnoredOnAction.roll && runnerController.animatedObject.animation.IsPlaying("land"))
				performTutorial = false;
			
			if(ignoredOnAction== IgnoredOnAction.dive && runnerController.animatedObject.animation.IsPlaying("jumpDown"))
				performTutorial = false;
			
			// Double jump counts as already done only if the player has double-jumped and is in
			// the fly animation.
			if(ignoredOnAction== IgnoredOnAction.doubleJump && runnerController.doubleJumped && runnerController.animatedObject.animation.IsPlaying("fly"))
				performTutorial = false;
			
			if(performTutorial)
			{
				tutorialEvent.RunEvent();
				Destroy(gameObject);
				collider.enabled = false;
			}
		}
	}
}
