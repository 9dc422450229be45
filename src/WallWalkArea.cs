/*
 * While the Player stays inside, keeps moving its isWallWalkingTime to 0.1 s past the current
 * time.
 */
using UnityEngine;

public class WallWalkArea : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay (Collider other) {
		if(other.tag=="Player")
		{
		
			RunnerController runnerController = other.GetComponent<RunnerController>();
			runnerController.isWallWalkingTime = Time.time+0.1f;
		}
				
	}
}
