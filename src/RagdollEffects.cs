using UnityEngine;

public class RagdollEffects : MonoBehaviour 
{
	Vector3 lastVelocity = new Vector3(0,0,0);

	public AudioClip boneCrush;
	
	int soundDelay;
	// Use this for initialization
	void Start ()
	{
		
	}
	void FixedUpdate(){
		soundDelay++;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Plays on a sudden slowdown: squared speed drops by over 30 in a frame, at most once per
		// 15 physics steps.
		if(rigidbody.velocity.sqrMagnitude < lastVelocity.sqrMagnitude - 30 && soundDelay > 15){
			GameController.PlaySound(boneCrush);
			soundDelay = 0;
		}
		lastVelocity = rigidbody.velocity;

	}
}
