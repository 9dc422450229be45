/*
 * Runs a Swarm opt-in window that starts hidden and opens by itself only the first time this runs
 * while Swarm is disabled, tracked by the static firstSwarmRun. Enabling sets the flag and calls
 * AndroidScores.EnableSwarm, disabling only clears the flag, and both close the window.
 */
using UnityEngine;

public class SwarmMenu : MonoBehaviour {
	public GameObject container;
	public GameObject swarmIcon;
	public static bool firstSwarmRun = true;
	// Use this for initialization
	void Start () {
		container.SetActiveRecursively(false);	
		if(!AndroidScores.swarmEnabled && firstSwarmRun){
			container.SetActiveRecursively(true);
			firstSwarmRun = false;
		}
	}
	/// <summary>
	/// With Swarm enabled it opens the dashboard, or the login when no user is signed in, instead
	/// of the window.
	/// </summary>
	void EnableSwarmWindow(){
		if(!AndroidScores.swarmEnabled){
			container.SetActiveRecursively(true);
		}
		else
		{
			if(Swarm.isLoggedIn())
				Swarm.showDashboard();
			else
				Swarm.showLogin();
			
		}
	}
	void EnableSwarm(){
		AndroidScores.swarmEnabled = true;
		AndroidScores.EnableSwarm();
		container.SetActiveRecursively(false);
	}
	void DisableSwarm(){
		AndroidScores.swarmEnabled = false;
		container.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// swarmIcon is shown only while the window is closed.
	/// </summary>
	void Update(){
		if(container.active)
			swarmIcon.SetActiveRecursively(false);
		else
			swarmIcon.SetActiveRecursively(true);
	}
}
