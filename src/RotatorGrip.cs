using UnityEngine;


/// <summary>
/// grip the player can hold on to, it can swing and draws its rope
/// </summary>
public class RotatorGrip : MonoBehaviour {
	public bool isSwinging;
	public GameObject parentedObject;
	Vector3 startPos;
	public LineRenderer line;
	public float offset;
	public float lineLength = 12f;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Following a parent wins over swinging, which applies only without one.
		if(parentedObject != null){
			transform.position = parentedObject.transform.position;
		}
		if(isSwinging && parentedObject == null){
			// Swings up to 4 units below and above the start; offset shifts the phase.
			transform.position = new Vector3(startPos.x, startPos.y - 4*Mathf.Sin(Time.time + offset), startPos.z);
		}
		if(line != null){
			line.SetPosition(0, transform.position);
			// The rope runs from the grip to a fixed point lineLength above the start.
			line.SetPosition(1, startPos + new Vector3(0, lineLength, 0));
		}
	}

	void OnTriggerEnter(Collider other){

		if(other.tag == "Player"){
			// Grabs only when the player is not already rotating and is not on this same grip.
			if(other.GetComponent<RunnerController>().rotatorObject != gameObject){
				if(!other.GetComponent<RunnerController>().isRotating){
					other.GetComponent<RunnerController>().rotatorObject = gameObject;
					other.GetComponent<RunnerController>().isRotating = true;
				}
			}
		}
	}
}
