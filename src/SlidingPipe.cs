/*
 * When the Player enters while RunnerController.isOnSlidingCounter is at or below 0, it is snapped
 * one unit to its own side of the pipe's x, with z set to 0. Staying inside holds the counter at
 * 5.
 */
using UnityEngine;

public class SlidingPipe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player")
		{
			if(transform.position.x-other.transform.position.x>0&&RunnerController.isOnSlidingCounter<=0)
			{
			other.transform.position = new Vector3(transform.position.x-1,other.transform.position.y,0);
			}
			else if(transform.position.x-other.transform.position.x<0&&RunnerController.isOnSlidingCounter<=0)
			{
			other.transform.position = new Vector3(transform.position.x+1,other.transform.position.y,0);
			}
			// The counter is set after the check, so a second entry during a slide does not snap
			// the player again.
			RunnerController.isOnSlidingCounter = 5;
			
		}
	}
	void OnTriggerStay (Collider other) {
		if(other.tag=="Player")
		{
			RunnerController.isOnSlidingCounter = 5;
		}
	}
}
