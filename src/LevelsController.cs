using UnityEngine;

/// <summary>
/// This script control the gears object, the backbutton and the cover of the levels in the list of levels.
/// This scrit will serves i mean it's for all the cities, this means that i can use this script for when i create the others cities...
/// it changes the variables in the level list and manage the levels in the list of levels, levels holders and its behavior.
/// This script control the behavior of the level list objects inside the level holders.
/// I can use this file to controll all cities of the game.
/// This file manage the function in the levels scene.

///Portuguese:
///
///Este scrip serve pra todas as cidades, isso significa que eu posso usar isso quando eu criar as proximas cidades...
///ele troca as variaveis na lista de levels, e gerencia os levels na lista de level, dentro dos levelholders e seu comportamento.
///Este script controla o comportamento dos objetos dentro da lista de levels dentro dos level holders
///Eu posso usar este arquivo para controlar todas as cidades do jogo.
///Este arquivo gerencia as funcões dentro da cena de levels.
/// </summary>
public class LevelsController : MonoBehaviour {
	public Camera orthoCamera;
	public GameObject levelInfo;//OBS: this is the arrow's little icon consider as an info for each mission to show "options" menu to the player
	public GameObject levelsList;//this is the icons, to the player can run to the missions
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject backButton;
	public TextMesh levelName;
	public TextMesh levelDesc;
	public GameObject backToMissions;
	public GameObject playMission;
	/// <summary>
	/// Despite the name, holds the total stars over all levels; LevelHolder compares level
	/// requirements against it.
	/// </summary>
	public static int sumOfAluminium=0;
	public GameObject toHideItems;//the cloud widgets basically and the left and right arrows, all of them need to hide...

	public GameObject[] cityMeshes; //list of city meshes

	public GameObject[] cityLevels; //list of startest (those red things where You can select a level) widgets
	public int activeCity; //index of the city that is shown
	public GameObject nextCity; //button that switches to the next city
	public GameObject previousCity; //button that switches to the previous city
	public int[] aluminiumLevelList;//lot of maps each one has own amount of alluminium 

	/// <summary>
	/// Awake runs before LevelHolder.Start, so the star requirements are published first;
	/// globalLevelList must already be set or the loop throws.
	/// </summary>
	void Awake () {
		SetActiveCity();
		GameController.globalAluminiumLevelList = aluminiumLevelList;

		int sum = 0;
		for(int i = 0; i < GameController.globalLevelList.Length; i++){
			sum += PlayerPrefs.GetInt("stars " + GameController.globalLevelList[i]);//sums the stars of all levels
		}
		sumOfAluminium=sum;
	}
	
	/// <summary>
	/// Shows only the city at activeCity and its level widgets; cityLevels must be at least as long
	/// as cityMeshes.
	/// </summary>
	void SetActiveCity(){
		int i = 0;
		foreach(GameObject cityMesh in cityMeshes){
			if(i == activeCity){
				if(!cityMesh.active){
					cityMesh.SetActiveRecursively(true);
					cityLevels[i].SetActiveRecursively(true);
				}
			}
			else{
				if(cityMesh.active){
					cityMesh.SetActiveRecursively(false);
					cityLevels[i].SetActiveRecursively(false);
				}
			}
			i++;
		}

		levelsList.animation.Play("Gears move in 1");
		levelsList.animation.Play("Gears move in");
	}
	
	void Update () {
		//shows the stars of the selected level
		if(LevelHolder.selectedLevel != null){
			if(LevelHolder.selectedLevel.starCount > 2){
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
			else if(LevelHolder.selectedLevel.starCount > 1){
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
			else if(LevelHolder.selectedLevel.starCount > 0){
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

		//this function basically check where You click, and if You click on the widget You start the level or You just close the level popup
		if(Input.GetMouseButtonUp(0)){
			Ray ray = orthoCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				if(hit.collider == backToMissions.collider && LevelHolder.selectedLevel != null){
					LevelHolder.selectedLevel = null;
				}
				if(hit.collider == playMission.collider && LevelHolder.selectedLevel != null){
					LoadingController.LoadLevel(LevelHolder.selectedLevel.levelScene);
				}

				//switch to previous world menu
				if(previousCity.active && hit.collider == previousCity.collider){
					// Buttons are hidden at the ends of the list below, which keeps activeCity in
					// range.
					activeCity--;
					SetActiveCity();
				}

				//switch to next world menu
				if(nextCity.active && hit.collider == nextCity.collider){
					activeCity++;
					SetActiveCity();
				}
				//refernces to goback 
				if(hit.collider == backButton.collider){
					LoadingController.LoadLevel("room");
				}
			}
		} 


		//shows the level info when a level is selected, otherwise the next and previous city buttons
		if(LevelHolder.selectedLevel != null){
			if(toHideItems.active){
				toHideItems.SetActiveRecursively(false);
			}
			if(previousCity.active){
				previousCity.SetActiveRecursively(false);
			}
			if(nextCity.active){
				nextCity.SetActiveRecursively(false);
			}
			levelName.text = LevelHolder.selectedLevel.levelName;
			levelDesc.text = LevelHolder.selectedLevel.letterText;
			// Called every frame; the gear animations swap which panel is shown depending on
			// whether a level is selected.
			levelInfo.animation.Play("Gears move in 2");
			levelsList.animation.Play("Gears move in 1");
		}
		else{
			levelInfo.animation.Play("Gears move in 1");
			levelsList.animation.Play("Gears move in 2");
			if(!toHideItems.active){
				toHideItems.SetActiveRecursively(true);
			}
			// Next is hidden on the last city, e.g. 3 meshes with activeCity 2 gives 3 <= 3.
			if(cityMeshes.Length <= (activeCity + 1)){
				if(nextCity.active){
					nextCity.SetActiveRecursively(false);
				}
			}
			else{
				if(!nextCity.active){
					nextCity.SetActiveRecursively(true);
				}
			}
			// Previous is hidden on the first city.
			if(activeCity <= 0){
				if(previousCity.active){
					previousCity.SetActiveRecursively(false);
				}
			}
			else{
				if(!previousCity.active){
					previousCity.SetActiveRecursively(true);
				}
			}
		}
	}
}
