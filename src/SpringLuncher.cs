/*
 * When the Player enters, plays the child's "spring" animation and the bounce sound, then sets its
 * y velocity to 30, keeping x and zeroing z.
 */
using UnityEngine;

public class SpringLuncher : MonoBehaviour {
	public AudioClip bounceSound;
	Animation animationChild;
	// Use this for initialization
	void Start () {
		animationChild = gameObject.GetComponentInChildren<Animation>();
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player") {
			animationChild.Play("spring");
			GameController.PlaySound(bounceSound);
			other.rigidbody.velocity = new Vector3(other.rigidbody.velocity.x,30,0);
		}
	}
}
