using UnityEngine;

/// <summary>
/// Has no behaviour: both handlers are empty.
/// </summary>
public class HookController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision collision){

	}

}
