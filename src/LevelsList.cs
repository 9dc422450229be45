using UnityEngine;

/// <summary>
/// This script gives a list of levels and global list is neccesary it and use it to show the levels in the levels scene
///This scrip identifies the levels in the list of levels controller.
/// Os objetos do Levels Controller lêem os dados daqui e mostra conforme a informação fornecida daqui o quanto de levels desbloqueados tem...
///Este script identifica os levels na lista de levels na janela Levels Content controller.
///Este script fica no objeto pois ele é necessario para o objeto muda compoertamento e mostra qual level ta selecionado.
/// </summary>
public class LevelsList : MonoBehaviour {
	public string[] stringLevelList;
	public static int finishedLevels = 0;
	public static bool loadedLevelsFromPrefs;

	void Start () {
			// Runs once per session because the static flag survives scene loads; later instances
			// keep the first list.
			if(!loadedLevelsFromPrefs){ 
				finishedLevels = 0;
				GameController.globalLevelListStars = new int[stringLevelList.Length];
				GameController.globalLevelList = stringLevelList;
				for(int i = 0; i < GameController.globalLevelList.Length; i++){
					if(PlayerPrefs.GetInt("unlocked " + GameController.globalLevelList[i]) == 1){
						// Counts levels whose unlock flag is 1.
						finishedLevels++;
					}
				}
				for(int i = 0; i < GameController.globalLevelList.Length; i++){
				// Missing star entries default to 0.
				GameController.globalLevelListStars[i] = PlayerPrefs.GetInt("stars " + GameController.globalLevelList[i], 0);
				}
				loadedLevelsFromPrefs = true;
			}
	}
	
	void Update () {
	
	}
}
