/*
 * Scrolls scoresText vertically by mouse drag. A press records the pointer and the current offset,
 * holding the button updates a target kept between minus five screen heights and 0, and each frame
 * scrollOffsetY eases toward that target.
 */
using UnityEngine;

public class ScoresScreen : MonoBehaviour {
	public GUIText backButtonImage;
	public GUIText settings;
	public GUIText scoresText;
	
	private float velocityY = 100;

	private float scrollOffsetY = 0;
	private float offset;
	
	
	private float dragStart;
	private float dragLength;
	private float oldOffsetY;
	private bool isDragging = false;
	
	private GameController gameController;
	
	
	// Use this for initialization
	void Start () {
		offset = 5 * Screen.height;
		gameController = (GameController)FindObjectOfType(typeof(GameController));
	}
	
	// Update is called once per frame
	void Update() {
		if(Input.GetMouseButtonDown(0) && backButtonImage.HitTest(Input.mousePosition)){
		}
		
		if(Input.GetMouseButtonDown(0) && settings.HitTest(Input.mousePosition)){
		}
		
		// An offset of -200 on an 800-pixel screen gives y = 0.9 + 200/800 = 1.15, so dragging
		// upward lifts the text; this uses the previous frame's eased offset.
		scoresText.transform.position = new Vector3(scoresText.transform.position.x, 0.9f + -scrollOffsetY/Screen.height, -1);
		
		
		if(Input.GetMouseButtonDown(0) && !isDragging){
			dragStart = -Input.mousePosition.y;
			oldOffsetY = scrollOffsetY;
			isDragging = true;
		}
			
		if(Input.GetMouseButton(0) && isDragging){
			// dragStart is the negated press y, so this is oldOffsetY minus how far the pointer
			// rose: a press at y=100 moved to y=300 from offset 0 gives -200.
			dragLength = oldOffsetY - Input.mousePosition.y -dragStart;	
		}
		
		if(Input.GetMouseButtonUp(0))
			isDragging = false;
		
		
		// The clamp lets the list go up by at most offset and never down past its starting place.
		if(dragLength>0)
			dragLength = 0;
		if(dragLength<-offset)
			dragLength = -offset;
		
		if(isDragging && Mathf.Abs(dragLength - oldOffsetY) > 30){
		}
		
		scrollOffsetY = Mathf.SmoothDamp(scrollOffsetY,dragLength,ref velocityY,0.1f);
	}
}
