using UnityEngine;

public class TargetedCamera : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns every frame to keep facing the target.
		transform.LookAt(target.transform.position);
	}
}
