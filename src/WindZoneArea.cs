/*
 * While the Player stays inside, sets its isFloatingTime 0.1 s ahead and clears its left boost,
 * right boost and double-jump flags.
 */
using UnityEngine;

public class WindZoneArea : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay (Collider other) {
		if(other.tag=="Player")
		{
		
			RunnerController runnerController = other.GetComponent<RunnerController>();
			runnerController.isFloatingTime = Time.time+0.1f;
			runnerController.boostedLeft = false;
			runnerController.boostedRight = false;
			runnerController.doubleJumped = false;
			
		}
				
	}
}
