using UnityEngine;

/// <summary>
/// This scripts control the behavior of the level selection objects inside the levels scene.
/// This file manage the function in the levels scene.
///
/// Portuguese:
///Este script controla o comportamento dos levels dentro desta cena de levels, este arquivo 
///Controla os losangos que são os pontos de selecionar o level na cena de levels
/// </summary>
public class LevelHolder : MonoBehaviour {
	public static LevelHolder selectedLevel;
	public string levelName;
	public string levelScene;
	public bool unlocked;
	public int starCount;
	int neededAluminium; 
	public string letterText;
	public GameObject lockObject;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public TextMesh aluminiumLockedText;
	public GameObject levelLocked;
	public GameObject levelOpen;
	public GameObject levelNumber;
	public Camera orthoCamera;

	void Start () {
		star1.SetActiveRecursively(false);
		star2.SetActiveRecursively(false);
		star3.SetActiveRecursively(false);

		// A level counts as unlocked only when its stored flag is exactly 1; a missing key reads
		// as 0.
		if(PlayerPrefs.GetInt("unlocked " + levelScene) == 1){
			unlocked=true;
		}
		starCount = PlayerPrefs.GetInt("stars " + levelScene);
		// Looked up once in Start; needs globalLevelList and globalAluminiumLevelList filled
		// beforehand, or it stays 0.
		neededAluminium = CheckNeededAluminium();
	}

	/// <summary>
	/// Returns the star requirement at the same index as this scene in the global list, or 0 when
	/// the scene is absent or the list is null.
	/// </summary>
	int CheckNeededAluminium(){//this function is to verify the aluminum
		if(GameController.globalLevelList != null){
			for(int i = 0; i < GameController.globalLevelList.Length; i++){
				if(GameController.globalLevelList[i] == levelScene){
					return GameController.globalAluminiumLevelList[i];
				}
			}
		}
		return 0;
	}

	void Update () {
		//only shows the aluminium text when the player doesn't have enough aluminium
		if(neededAluminium > LevelsController.sumOfAluminium){
			//if the DeactivatedObject isn't active, it is activated
			if(!aluminiumLockedText.gameObject.active){
				aluminiumLockedText.gameObject.SetActiveRecursively(true);
			}
			// Shows the stars still missing, e.g. 9 needed with 6 collected shows 3.
			aluminiumLockedText.text = (neededAluminium - LevelsController.sumOfAluminium).ToString();
		}
		else{
			aluminiumLockedText.text = string.Empty;
			//if the DeactivatedObject is active, it is disabled
			if(aluminiumLockedText.gameObject.active){
				aluminiumLockedText.gameObject.SetActiveRecursively(false);
			}
		}


		//-shows the locked level and the "lock" symbol if the map is locked (no stars showing anymore)
		//-shows the star widget, if the map is unlocked
		if(!unlocked || neededAluminium > LevelsController.sumOfAluminium){
			levelNumber.active = false;
			if(!levelLocked.active){
				levelLocked.SetActiveRecursively(true);
			}
			if(levelOpen.active){
				levelOpen.SetActiveRecursively(false);
			}

			if(!lockObject.active){
				lockObject.SetActiveRecursively(true);
			}
			if(star1.active){
				star1.SetActiveRecursively(false);
			}
			if(star2.active){
				star2.SetActiveRecursively(false);
			}
			if(star3.active){
				star3.SetActiveRecursively(false);
			}
		}
		else{
			levelNumber.active = true;
			if(levelLocked.active){
				levelLocked.SetActiveRecursively(false);
			}
			if(!levelOpen.active){
				levelOpen.SetActiveRecursively(true);
			}



			if(lockObject.active){
				lockObject.SetActiveRecursively(false);
			}
			// Star count maps to icons: 3 or more shows all three, 2 shows two, 1 shows one, 0 or
			// less shows none.
			if(starCount > 2){
				if(!star3.active){
					star3.SetActiveRecursively(true);
				}
				if(!star2.active){
					star2.SetActiveRecursively(true);
				}
				if(!star1.active){
					star1.SetActiveRecursively(true);
				}
			}
			else if(starCount > 1){
				if(star3.active){
					star3.SetActiveRecursively(false);
				}
				if(!star2.active){
					star2.SetActiveRecursively(true);
				}
				if(!star1.active){
					star1.SetActiveRecursively(true);
				}
			}
			else if(starCount > 0){
				if(star3.active){
					star3.SetActiveRecursively(false);
				}
				if(star2.active){
					star2.SetActiveRecursively(false);
				}
				if(!star1.active){
					star1.SetActiveRecursively(true);
				}
			}
			else if(star1.active || star2.active || star3.active){
				star3.SetActiveRecursively(false);
				star2.SetActiveRecursively(false);
				star1.SetActiveRecursively(false);
			}
		}
		//if this level is clicked and unlocked, set it as the selected level
		if(Input.GetMouseButtonDown(0)){ 
			Ray ray = orthoCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only selectable when shown open: unlocked and the star requirement met.
			if(Physics.Raycast(ray,out hit) && hit.collider == gameObject.collider && unlocked && neededAluminium <= LevelsController.sumOfAluminium){
				selectedLevel = this;
			}
		}
	}
}
