using UnityEngine;

public class MoveUpDownSinus : MonoBehaviour {
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Bobs 1 unit above and below the start at twice the rate of Time.time.
		transform.position = new Vector3(startPos.x, startPos.y + 1.0f * Mathf.Sin(Time.time * 2), startPos.z);
	}

}
