/*
 * Each frame, while LevelsController.sumOfAluminium is below neededNum, needMoreAlu shows the
 * shortfall, e.g. 20 - 14 = 6. Once the sum is reached the text is hidden, and a release over this
 * collider, raycast through orthoCamera, loads "survival1".
 */
using UnityEngine;

public class SurvivalModeButton : MonoBehaviour {
	
	public TextMesh needMoreAlu;
	public int neededNum = 20;
	public Camera orthoCamera;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(LevelsController.sumOfAluminium>=neededNum)
		{
			needMoreAlu.text = string.Empty;
			if(needMoreAlu.gameObject.active){
				needMoreAlu.gameObject.SetActiveRecursively(false);
			}
			if (Input.GetMouseButtonUp(0))
			{
				Ray ray = orthoCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					if(hit.collider==this.gameObject.collider)
					{
						LoadingController.LoadLevel("survival1");
					}
				}
			}
		}
		else
		{
			needMoreAlu.text = (neededNum-LevelsController.sumOfAluminium).ToString();
		}
	}
}
