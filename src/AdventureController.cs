/*
 * Drives a click-to-move scene: a left click on a collider tagged "Block" selects it and moves the
 * target marker to the hit point, and after the title intro the hero walks toward that marker each
 * physics step. The static flags startMoveCamera and isTitleIntro gate the intro: the camera
 * glides toward firstCameraPos, then the title objects are hidden. While dialogOn is true, clicks
 * close the dialog instead of moving.
 */
using UnityEngine;

public class AdventureController : MonoBehaviour {
    public GameObject selectedCharacter;
		
    public static bool isTitleIntro = true;
    public static bool startMoveCamera;
    public GameObject firstCameraPos;
	public GameObject hero;
	public GameObject target;
	public GameObject targetAnimation;
    public GameObject titleObjects;
    public GameObject orthoCamera;
    
    public bool dialogOn;
	
	// Use this for initialization
	void Start () {
	    if(!isTitleIntro)
        {
            titleObjects.SetActiveRecursively(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!dialogOn && Input.GetMouseButtonDown(0))
        {
			// ray cast to detect if you selected a block
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			selectedCharacter = null;
						
			RaycastHit raycastHit;
				if(Physics.Raycast(ray, out raycastHit))
				{
					if(raycastHit.collider.tag == "Block"){
						selectedCharacter = raycastHit.collider.gameObject;
						target.transform.position = raycastHit.point;
					}
			}
		}
		
		if(!isTitleIntro){
			// The camera aims at the midpoint between the hero and the fixed point (0,-8,-7); a
			// hero at (0,0,0) gives a look point of (0,-4,-3.5).
			Vector3 direction = hero.transform.position - new Vector3(0f,-8f,-7f);
			Camera.mainCamera.transform.LookAt(hero.transform.position - direction/2);
		}
        //	Start dialog logic
		if(dialogOn && Input.GetMouseButtonDown(0))
		{
			// Runs after the click-to-move check, so the click that closes a dialog does not also
			// move the target.
			dialogOn = false;
			selectedCharacter = null;
		}
        //	End dialog logic
	}
	
	
	void FixedUpdate()
	{
        if (startMoveCamera)
        {
            Vector3 dir = firstCameraPos.transform.position - Camera.mainCamera.transform.position;
            if (dir.x < -0.08f )
            {
                // Covers 1/16 of the remaining gap each step, so the glide slows near
                // firstCameraPos and ends once the x gap is under 0.08.
                Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + dir/16;
                orthoCamera.transform.position = orthoCamera.transform.position + new Vector3(-5f, 0, 0);
            }
            else
            {
                titleObjects.SetActiveRecursively(false);
                startMoveCamera = false;
                isTitleIntro = false;
            }
        }

		if(!isTitleIntro){
			Vector3 distance = new Vector3(hero.transform.position.x,0,hero.transform.position.z) - new Vector3(target.transform.position.x,0,target.transform.position.z);
			
					//This if keeps running the character while far from the target 
					if(distance.sqrMagnitude > 0.3f && !dialogOn){
						hero.transform.LookAt(new Vector3(target.transform.position.x,hero.transform.position.y,target.transform.position.z));
							hero.transform.Translate(new Vector3(0, 0, 0.3f));
							targetAnimation.animation.Play("Running");
					}else{
						targetAnimation.animation.Play("standing");
					}
		}
	}
	
}
