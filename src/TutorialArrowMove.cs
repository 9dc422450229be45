/*
 * Plays a tutorial hint in one-unit loops of counter from its start position. Direction arrows
 * slide 60 units, from 20 behind the start to 40 past it, and tap hints grow from scale 5 to 10.
 * When actualHand is set, a trail from trailPrefab is parented to it and replaced on each loop.
 */
using UnityEngine;

public class TutorialArrowMove : MonoBehaviour {
	
	public enum DirectionsOfArrow
	{
		up = 0,
		left = 1,
		right = 2,
		down = 3,
		tap = 4,
	}
	
	public DirectionsOfArrow direction;
	
	public GameObject trailPrefab;
	public GameObject actualTrail;
	public GameObject actualHand;
	private Vector3 startPos;
	private float counter = 0f;
	
	void Start () {
		startPos = transform.position;
		
		if(actualHand!=null){
			
		actualTrail = (GameObject)Instantiate(trailPrefab,actualHand.transform.position,actualHand.transform.rotation);
		
		actualTrail.transform.parent = actualHand.transform;
		}
	}
	
	
	void Update () {
		// Adds the fixed step once per rendered frame, so a loop lasts about 1/fixedDeltaTime
		// frames, e.g. 50 frames with a 0.02 step.
		counter+=Time.fixedDeltaTime;
		if(direction==DirectionsOfArrow.up)
			transform.position = new Vector3(startPos.x,startPos.y-20+60f*counter,startPos.z);
		if(direction==DirectionsOfArrow.down)
			transform.position = new Vector3(startPos.x,startPos.y+20-60f*counter,startPos.z);
		if(direction==DirectionsOfArrow.left)
			transform.position = new Vector3(startPos.x+20-60f*counter,startPos.y,startPos.z);
		if(direction==DirectionsOfArrow.right)
			transform.position = new Vector3(startPos.x-20+60f*counter,startPos.y,startPos.z);
		
		if(direction==DirectionsOfArrow.tap)
			transform.localScale = new Vector3(5+5f*counter,5+5f*counter,5+5f*counter);
		
		if(counter>1)
		{
			counter =0;
			if(actualHand!=null){
			Destroy(actualTrail);
			actualTrail = (GameObject)Instantiate(trailPrefab,actualHand.transform.position,actualHand.transform.rotation);
			actualTrail.transform.parent = actualHand.transform;
			}
		}
		
		
	}
}
