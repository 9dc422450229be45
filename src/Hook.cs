using UnityEngine;

public class Hook : MonoBehaviour {
	float startY;
	public float distance = 2.0f;
	void Start () {
		startY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// Oscillates between startY - distance and startY + distance with a period of about 6.28
		// seconds; z is forced to 0.
		transform.position = new Vector3(transform.position.x, startY + Mathf.Sin(Time.time) * distance, 0);
	}

}
