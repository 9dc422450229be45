/*
 * The collision handler is empty, so contact runs no code.
 */
using UnityEngine;

public class MovableController : MonoBehaviour {

	void OnCollisionEnter(Collision collision){

	}
}
