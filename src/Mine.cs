/*
 * Explodes when the player or a ragdoll enters the trigger: it plays a sound, spawns the
 * explosion, kills the player or pushes the ragdoll apart, then removes itself. A survivor mine
 * first drops onto a block below it, or removes itself if none is found.
 */
using UnityEngine;

public class Mine : MonoBehaviour {
	public GameObject explosion;
	public AudioClip explodeSound;
	public bool isSurvivor;
	// Use this for initialization
	void Start () {
		if(isSurvivor){
			Vector3 down = transform.TransformDirection(Vector3.down);
			RaycastHit hit;
			// Casts up to 90 units along the mine's own down direction, so a rotated mine searches
			// along its tilt.
			bool raycast = Physics.Raycast(transform.position, down, out hit, 90);
			if(raycast && hit.collider.tag == "Block"){
				transform.position = hit.point;
			}
			else{
				Destroy(gameObject);
			}
		}
	}



	void OnTriggerEnter(Collider other){


		if(other.tag == "Player"){
			GameController.PlaySound(explodeSound);
			Instantiate(explosion, transform.position, transform.rotation);
			other.GetComponent<RunnerController>().DieByMine(transform.position);
			Destroy (gameObject);
		}
		if(other.tag == "Ragdoll"){
			GameController.PlaySound(explodeSound);
			Instantiate(explosion, transform.position, transform.rotation);
			Rigidbody[] rigidbodiesInChildren = other.GetComponentsInChildren<Rigidbody>();
    	    foreach (Rigidbody rigidbodyInChild in rigidbodiesInChildren){
        	   // Pushes every child rigidbody away from the mine with a force of 3270 over a
        	   // 15-unit radius.
        	   rigidbodyInChild.AddExplosionForce(10.0f * 327.0f, transform.position, 15.0f);
        	}	
			Destroy(gameObject);

		}
	}
}
