/*
 * Belt trigger that sets the runner's moving counter and belt direction for the player, and drives
 * ragdolls sideways at 10 units per second.
 */
using UnityEngine;

public class MovingBelt : MonoBehaviour {
	public RunnerController.Directions direction = RunnerController.Directions.Left;
	Rigidbody ragdoll;
	// Use this for initialization
	void Start () {
	
	}


	void OnTriggerStay(Collider other){

		if(other.tag == "Player"){
			RunnerController.isOnMovingCounter = 5;
			RunnerController.beltDirection = direction;
		}


		if(other.tag == "Ragdoll"){
			if(direction == RunnerController.Directions.Left){
				// Replaces the whole velocity, so vertical motion is cleared too.
				other.rigidbody.velocity = new Vector3(-10, 0, 0);
			}
			if(direction == RunnerController.Directions.Right){
				other.rigidbody.velocity = new Vector3(10, 0, 0);
			}
		}
	}
}
