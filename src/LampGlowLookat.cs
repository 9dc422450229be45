/*
 * Turns the object each frame to face the main camera about its vertical axis only, keeping its
 * starting pitch and roll.
 */
using UnityEngine;

public class LampGlowLookat : MonoBehaviour {

	private Vector3 baseEulers;
	private Vector3 baseLocation;
	private Transform _transform;
	private Transform _camera;

	// Use this for initialization
	void Start () {
		_camera = Camera.mainCamera.transform;
		_transform = transform;
		baseLocation = _transform.position;
		baseEulers = _transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// The aim uses the position saved at start, so later moves do not change it.
		Vector3 tempEulers = Quaternion.LookRotation(_camera.position - baseLocation).eulerAngles;
		tempEulers.x = baseEulers.x;
		tempEulers.z = baseEulers.z;
		_transform.rotation = Quaternion.Euler(tempEulers);
	}
}
