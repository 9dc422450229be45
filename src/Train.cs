/*
 * Moves the object speed units along its local x axis on every physics step.
 */
using UnityEngine;

public class Train : MonoBehaviour {
	
	public float speed = 2f;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Translate(speed,0,0);
		
	}
}
