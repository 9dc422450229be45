/*
 * Gives the object a random rotation at start, each Euler angle drawn between the matching
 * components of min and max.
 */
using UnityEngine;
using System;

public class CFX_Demo_RandomDir : MonoBehaviour {

	public Vector3 min = new Vector3(0,0,0);
	public Vector3 max = new Vector3(0,360,0);

	// Use this for initialization
	void Start ()
	{
		transform.eulerAngles = new Vector3(UnityEngine.Random.Range(min.x, max.x), UnityEngine.Random.Range(min.y, max.y), UnityEngine.Random.Range(min.z, max.z));
	}
}
