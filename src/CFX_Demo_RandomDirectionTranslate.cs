/*
 * Moves the object each frame at speed units per second along a direction picked once at start,
 * optionally adding gravity.
 */
using UnityEngine;
using System;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public float speed = 30f;
	public bool gravity = false;
	private Vector3 dir;
	
	// Use this for initialization
	void Start ()
	{
		dir = new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)).normalized;
		// With the default forward axis only z remains, and it is never negative because each
		// random component is at least zero.
		dir.Scale(axis);
		dir += baseDir;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity)
			transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
