/*
 * Each physics step the camera eases toward target with SmoothDamp, while the target is above y
 * -11 or less than 60 units below cityGenerator's current part, and the level is not finished.
 * Slow mode eases the field of view to 40, and to 60 otherwise.
 */
using UnityEngine;

public class SmoothFollowCamera2D : MonoBehaviour
{	
	public Transform target;
	public float smoothTime = 0.2f;
	public float smoothTimeFov = 0.1f;
	Transform thisTransform;
	
	Vector3 velocity;
	Vector3 fovVelocity;
	
	public CityGenerator cityGenerator;
	
	void Start ()
	{
		thisTransform = transform;
	}
	
	void Update ()
	{
		
	}
	
	void FixedUpdate()
	{
		
		if(target != null) {



		if(target.position.y > -11 || (cityGenerator!=null && target.position.y > cityGenerator.currentCityPart.transform.position.y - 60) )
		{
		
		
		
		if(!GameController.levelFinished)
		{
		
		if(GameController.isSlowMode)
			camera.fieldOfView = Mathf.SmoothDamp(camera.fieldOfView,40,ref fovVelocity.x,smoothTimeFov);
		else if(!GameController.isSlowMode)
			camera.fieldOfView = Mathf.SmoothDamp(camera.fieldOfView,60,ref fovVelocity.x,smoothTimeFov);
		
			
		int offsetX = 0;		
		int offsetY = 0;		
		
		// Moving sideways faster than 9 moves the aim 11 units ahead in that direction, and
		// falling faster than 9 lowers it by 1 from the usual 4 above the target.
		if(target.rigidbody!=null && !GameController.isSlowMode)
		{
			if(target.rigidbody.velocity.x>9)
				offsetX = 11;
			
			if(target.rigidbody.velocity.x<-9)
				offsetX = -11;
			
			if(target.rigidbody.velocity.y<-9)
				offsetY = -1;
		}
		
		float newPositionY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y+4+offsetY, ref velocity.y, smoothTime);
		float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x+offsetX, ref velocity.x, smoothTime);
		
		// Depth is set directly: -20, or -16 on screens wider than 1.6:1 such as 1920x1080. It
		// eases toward -12 only during the animation state.
		float newPositionZ = -20;
		
		if((float)Screen.width/(float)Screen.height > 1.6f)
			newPositionZ = -16;
		
		if(GameController.gameState==GameController.GameState.animation)
			newPositionZ = Mathf.SmoothDamp(thisTransform.position.z, -12, ref velocity.z, smoothTime);
		
		thisTransform.position = new Vector3(newPositionX, newPositionY, newPositionZ);
		}
		
		}
		
		}
	}
}
