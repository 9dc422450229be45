using UnityEngine;

public class FramerateTarget : MonoBehaviour {
	public int target = 60;
	// Use this for initialization
	void Start () {
		// Applied once at start; later changes to target have no effect.
		Application.targetFrameRate = target;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
