/*
 * Scrolls the main texture sideways by speed each physics step, resetting the offset to 0 once it
 * passes 1.
 */
using UnityEngine;

public class MovingTexture : MonoBehaviour {
	public float speed = 0.04f;
	float offset;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate(){
		offset += speed;
		gameObject.renderer.material.mainTextureOffset = new Vector2 (offset , 0.0f);
		if(offset > 1){
			offset = 0;
		}
	}
}
