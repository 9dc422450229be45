using UnityEngine;

public class InteractionObject : MonoBehaviour {
	public bool isLastLevelWarper;
	/// <summary>
	/// Scene loaded when the player enters the trigger; isLastLevelWarper is not read here.
	/// </summary>
	public string sceneToGoName = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			// Any collider tagged Player triggers the load, every time it enters.
			LoadingController.LoadLevel(sceneToGoName);
		}
	}
}
