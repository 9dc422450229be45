using UnityEngine;

/// <summary>
/// makes the object spin around
/// </summary>
public class RotatingObject : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		// Fixed spin per physics step, not scaled by time.
		transform.Rotate(new Vector3(5, 3 , 0));
	}
}
