using UnityEngine;

public class AluminiumBar : MonoBehaviour {
    private bool isDead;	
    public GameObject particle;
	public AudioClip pickupSound;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	void OnTriggerEnter(Collider other)
	{	
		if  (other.tag == "Player" && !isDead){
			GameController.PlaySound(pickupSound);
			// Destroy takes effect only at the end of the frame, so this flag blocks a second
			// pickup from another trigger in the same frame.
			isDead = true;
			Destroy(gameObject);
			GameController.numberOfBars++;
			Instantiate(particle, transform.position, transform.rotation);
		}
	}
}
