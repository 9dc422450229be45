/*
 * While the player stays in this trigger, holds the ladder counter at 5 and snaps the player's
 * height on first grip.
 */
using UnityEngine;

public class GripLadder : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerStay(Collider other){
		if(other.tag == "Player"){
			// A counter at or below zero means the player was not already gripping.
			if(RunnerController.isOnLadderCounter <= 0){
				other.transform.position = new Vector3(other.transform.position.x, transform.position.y - 1.7f, other.transform.position.z);
			}
			RunnerController.isOnLadderCounter = 5;
		}
	}
}
