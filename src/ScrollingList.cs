using UnityEngine;

public class ScrollingList : MonoBehaviour {
	float startPositionY;
	float dragStartY = 0;
	// Use this for initialization
	void Start () {
		startPositionY = transform.position.y;
	}
	
	// Takes the press point also on frames where no fixed step runs.
	void Update () {
		if(Input.GetMouseButtonDown(0))
			dragStartY = Input.mousePosition.y;
	}
	
	void FixedUpdate () {
		
		if(Input.GetMouseButtonDown(0))
			dragStartY = Input.mousePosition.y;
		// While held, the list moves by the finger's distance from the press point, scaled by
		// 1/100 per fixed step.
		if(Input.GetMouseButton(0))
			transform.position = new Vector3(transform.position.x,transform.position.y - (dragStartY - Input.mousePosition.y)/100,transform.position.z);
		
		// The list can never sit below its starting height.
		if(startPositionY > transform.position.y)
			transform.position = new Vector3(transform.position.x,startPositionY,transform.position.z);
		
	}
}
