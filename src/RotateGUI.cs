using UnityEngine;

public class RotateGUI : MonoBehaviour {
	public int rotationForce = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// All three axes swing together within plus or minus rotationForce degrees.
		transform.localEulerAngles = new Vector3(Mathf.Sin(Time.fixedTime) * rotationForce, Mathf.Sin(Time.fixedTime) * rotationForce, Mathf.Sin(Time.fixedTime) * rotationForce);
	}
}
