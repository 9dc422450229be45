using UnityEngine;

public class Orbiter : MonoBehaviour {
public float radius = 10.0f; //distance from center
/// <summary>
/// Multiplies Time.time; 1 gives one orbit about every 6.28 seconds.
/// </summary>
public float temporalScaleFactor = 1.0f; //use this to speed up or slow down global speed

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		float t = Time.time * temporalScaleFactor; //t must be in radians!
    	// Circle of the given radius in local x-y around the parent, starting at the top.
    	transform.localPosition = new Vector3(radius*Mathf.Sin(t), radius*Mathf.Cos(t), 0);	//set the new position 
	}
}
