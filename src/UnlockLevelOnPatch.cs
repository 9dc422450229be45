using UnityEngine;

public class UnlockLevelOnPatch : MonoBehaviour {
	public bool debugBuild = false;
	// Use this for initialization
	void Start () {
		// Unlocks runner31 for players who have runner30, or always in debug builds.
		if(PlayerPrefs.GetInt("unlocked runner30")==1 || debugBuild){
		PlayerPrefs.SetInt("unlocked runner31", 1);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
