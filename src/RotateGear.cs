using UnityEngine;

public class RotateGear : MonoBehaviour
{
	public float rotateDir = 0.5f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void FixedUpdate(){
		// Degrees per physics step.
		transform.Rotate(0, 0, 1 * rotateDir);
	}
}
