using UnityEngine;

/// <summary>
/// makes GUI image going round object or items in the game
/// </summary>
public class RotateGUIAround : MonoBehaviour {
	public int rotateDir = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate(){
		// One degree per physics step times rotateDir.
		transform.Rotate(0, 0, 1 * rotateDir);
	}
}
