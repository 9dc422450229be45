/*
 * Hides itself at start unless AndroidScores.swarmEnabled is set. On a left press it casts a ray
 * through orthoCamera, and if the ray hits this object's collider it opens the Swarm leaderboards,
 * or the Swarm login when no user is signed in.
 */
using UnityEngine;

public class ScoresButton : MonoBehaviour {
	public Camera orthoCamera;
	// Use this for initialization
	void Start () {
		if(!AndroidScores.swarmEnabled)
			gameObject.SetActiveRecursively(false);	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray = orthoCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider==gameObject.collider){
					if(Swarm.isLoggedIn())
						Swarm.showLeaderboards();
					else
						Swarm.showLogin();
				}
			}
		}
	}
}
