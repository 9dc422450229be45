using UnityEngine;


/// <summary>
/// Shows the loading screen while a level is loading,
/// loads the next level that the collected stars allow
/// and handles the back key.
/// </summary>
public class LoadingController : MonoBehaviour {
	public GUIText loadingText;//loading text on the loading screen
	public GUITexture loadingTexture;//the loading screen itself
	void Start(){
		Time.timeScale = 1;
		if(ChainMusic.instance != null && ChainMusic.instance.suppress){
			ChainMusic.instance.suppress = false;
		}
	}

	/// <summary>
	/// Needs an object named LoadingController in the current scene; without it Find returns null
	/// and this throws.
	/// </summary>
	public static void LoadLevel(string levelname){
		GameObject.Find("LoadingController").GetComponent<LoadingController>().LoadLevelAndLoading(levelname);
	}

	public void LoadLevelAndLoading(string levelname){ // shows the loading screen and starts loading
		loadingText.enabled=true;
		loadingTexture.enabled=true;
		Application.LoadLevel(levelname);
	}

	/// <summary>
	/// Both pause and focus events set suppress; Start clears it again on the next scene.
	/// </summary>
	void OnApplicationPause(){
		if(ChainMusic.instance != null){
			ChainMusic.instance.suppress = true;
		}
	}
	void OnApplicationFocus(){
		if(ChainMusic.instance != null){
			ChainMusic.instance.suppress = true;
		}
	}

	/// <summary>
	/// Walks the levels in order, summing stars, and loads the first level after the current one
	/// whose requirement the running sum meets.
	/// </summary>
	public static void LoadNextLevel(){
		bool nextLevelLoaded = false;
		int starCount = 0;
		for(int i = 0; i < GameController.globalLevelList.Length; i++){
			starCount += GameController.globalLevelListStars[i];
			// Only levels after the current one are candidates; stars of later levels are added
			// before their check.
			if(nextLevelLoaded && starCount >= GameController.globalAluminiumLevelList[i]){
				LoadLevel(GameController.globalLevelList[i]);
				nextLevelLoaded = false;
				return;
			}
			
			else if(GameController.globalLevelList[i] == Application.loadedLevelName){
				nextLevelLoaded = true;
				}
			}
			
			// Also reached when the current scene is not in the list or is the last one.
			LoadLevel("levels"); //go to the map select menu, if no next level is found
		}

	//this is for go back from the current level to the levels or room scene, in the room scene it quits the game
	void Update () {
		// Back key: room quits, levels goes to room, any other scene goes to levels.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.loadedLevelName == "room"){
				Application.Quit();
			}
			else if(Application.loadedLevelName == "levels"){
				LoadLevel("room");
			}
			else{
				LoadLevel("levels");
			}
		}
	}
}
