using UnityEngine;

public class DisperseOnLoad : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Children become scene roots, so they stay put when this object moves or is destroyed.
		transform.DetachChildren();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
