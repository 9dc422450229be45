using UnityEngine;

public class TargetController : MonoBehaviour
{	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Trigger entry has no effect here.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		
	}
}
