/*
 * Drives a side-scrolling runner in Unity. Update turns keyboard axes and mouse or touch drags
 * into one-step swipe flags. FixedUpdate reads those flags together with a set of raycasts to
 * choose run speed, jumps, double jumps, air boosts, wall bounces, rotator orbits, ladder and
 * conveyor motion, and the animation to play. Public static counters for ladder, belt, sliding and
 * rotate contact are counted down once per physics step, so each state lasts only while something
 * keeps raising it. FixedUpdate clears every swipe flag at its end. On death the character is
 * replaced by a ragdoll posed with CopyTransformsRecurse, and the camera is pointed at it.
 */
using UnityEngine;

public class RunnerController : MonoBehaviour 
{
	//sound
	public AudioClip landSound; 
	public AudioClip boneCrush; 
	public AudioClip jumpSound;
	public AudioClip flySound;
	public AudioClip bounceSound;
	public AudioClip swishSound;
	public AudioClip stepSound;
	public AudioClip stepSound2;
	public AudioClip slideSound;
	public AudioClip rollSound;
	public AudioClip doubleJumpSound;
	public AudioClip slidingSound;


	public GameObject landParticle;
	public ParticleSystem dustParticle;
	public ParticleSystem fireParticle;

	public GameObject jetpackParticle;
	public GameObject boostLeftParticle;
	public GameObject boostRightParticle;

	public GameObject diveParticle;

	float stepSoundOffset;

	/// <summary>
	/// Facing direction; most horizontal velocities are multiplied by leftXmod, which is +1 for
	/// Right and -1 for Left.
	/// </summary>
	public enum Directions{Right, Left}
	public Directions direction = Directions.Right;
	public GameObject spawnPoint;
	/// <summary>
	/// Zero means the runner has just been grounded; the extra downforce is applied only at zero,
	/// and preStart and mouse release set it to 100 to switch that off.
	/// </summary>
	int jumpTime = 0;
	/// <summary>
	/// Force added on every physics step while a floor lies within 9.2 units below and jumpTime is
	/// zero.
	/// </summary>
	public float additionalGravity = -1f;
	/// <summary>
	/// Time until which slow mode may stay on after a wall is seen ahead; each arming lasts
	/// freezTimerDurationWall (0.2 s).
	/// </summary>
	float freezTimer = -1f;
	float freezTimerDurationWall = 0.2f;
	/// <summary>
	/// Deadline set to now + 0.5 s by a tap while a Block is within 2.5 units ahead or behind; wall
	/// contact before it passes bounces the runner, and contact after it kills.
	/// </summary>
	public float bounceTime;
	/// <summary>
	/// Set when the ground ray finds a Block, a Rotated surface or a slide; ground jumps, turns and
	/// rolls need it (Stairs excepted), and a jump or mouse release clears it.
	/// </summary>
	bool isStartJumping;
	public GameObject animatedObject;

	bool wasJumping = true;

	public bool isDead ;
	/// <summary>
	/// Counts physics steps with the mouse held. Most actions need it below 15 (0.3 s at Unity's
	/// default 0.02 s step), rotator ejection needs it below 4, and release resets it.
	/// </summary>
	int touchOverburn;

	public bool isRotating;
	/// <summary>
	/// Pitch applied to the model when facing is set; here it is only ever reset to 0.
	/// </summary>
	float roundRotation;
	public GameObject rotatorObject;

	/// <summary>
	/// Only records where the mine was and raises the death flags; the ragdoll branch in
	/// FixedUpdate later uses explosionPosition to push the bones apart instead of just scaling
	/// velocity.
	/// </summary>
	public void DieByMine(Vector3 minePosition)
	{
		explosionPosition = minePosition;
		isDead = true;
		isExploded = true;
	}

	/// <summary>
	/// x comes from the sine and y from the cosine of rotateAngle in degrees, so 0° is straight
	/// above center and 180° straight below; z is flattened to 0.
	/// </summary>
	Vector3 PointOnCircle ( Vector3 center, float radius ){
		// This writes the rotateAngle field, so the 0 or 360 chosen in FixedUpdate when a rotator
		// is first joined is replaced on every call.
		rotateAngle = 180;
		radius = 1.5f;

		Vector3 pos;
		pos.x = center.x + radius *Mathf.Sin( rotateAngle * Mathf.PI / 180);
		pos.y = center.y + radius *Mathf.Cos( rotateAngle * Mathf.PI / 180 );
		pos.z = 0;

		return pos;
	}

	int rotateAngle;

	public GameObject ragdollPrefab;
	bool ragdollCreated;
	Vector3 explosionPosition;
	bool isExploded;

	/// <summary>
	/// Set to 960 while orbiting and zeroed by landing, bouncing or sliders; the normal ground run
	/// speed is applied only while it is at or below 0.
	/// </summary>
	public static int isOnRotateCounter;

	public static int isOnLadderCounter = 0;
	public static int isOnMovingCounter = 0;
	public static int isOnSlidingCounter = 0;
	/// <summary>
	/// Ladder mode needs this set. A down swipe on a ladder clears it so the runner drops off;
	/// landing and rotator ejection set it again.
	/// </summary>
	bool wasOnTheFloor;
	int stuckCounter;
	/// <summary>
	/// Static; the conveyor speed is used only when the runner faces this way.
	/// </summary>
	public static Directions beltDirection;


	//end level
	int endCounter;
	/// <summary>
	/// The child holding the Animation inside the instantiated end prefab; the runner's position
	/// follows it once it exists.
	/// </summary>
	GameObject endLevelAnimation;
	public GameObject endLevelAnimationPrefab;

	bool startSoundPlayed;

	bool longSwipeDone;
	Vector3 longSwipeDirection;
	bool facingWall;
	/// <summary>
	/// Scales every upward launch speed; Start sets it to 1.25, so a 13 jump becomes 16.25 and a 15
	/// bounce becomes 18.75.
	/// </summary>
	float gravityModifierForJump = 1f;

	// Use this for initialization
	void Start () 
	{
		// Sets global gravity for every rigidbody in the scene, not only this one.
		Physics.gravity = new Vector3(0, -33, 0);
		gravityModifierForJump = 1.25f;

		// Static fields outlive scene loads, so pause and contact counters are reset here at
		// spawn.
		GameController.isPaused = false;
		isOnLadderCounter = 0;
		isOnMovingCounter = 0;
		isOnSlidingCounter = 0;

		// Cached so FixedUpdate can swap its height on each step.
		capsule = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));

		fireParticle.enableEmission = false;
		alreadySwiped = false;
		startMouseX = Input.mousePosition.x;
		startMouseY = Input.mousePosition.y;
	}

	/// <summary>
	/// Raised on a frame where a movement key is held and keyboard input is not locked; wall
	/// bounces and sliders treat it like a mouse tap.
	/// </summary>
	public bool fakeTap = true;

	void Update () 
	{
		fakeTap = false;

		// The horizontal threshold is divided by the aspect ratio, so both axes need about the
		// same pixel distance. At 1920x1080 the aspect is 1.78, above 1.6, so Y needs 0.07 × 1080
		// ≈ 76 px and X needs 0.07/1.78 × 1920 ≈ 76 px.
		float aspect = ((float)Screen.width)/((float)Screen.height);
		
		float swipeThresholdY = 0.04f;//swipe sensitivity
		float swipeThresholdX = 0.04f/aspect;

		if(aspect > 1.6f)
		{
			swipeThresholdY = 0.07f;
			swipeThresholdX = 0.07f/aspect;
		}

		// keyAlreadyDown is set by FixedUpdate after bounces, turns and ejections; until every
		// axis returns to zero, held keys produce no taps or swipes.
		if(!keyAlreadyDown)
		{
			if(Input.GetAxisRaw("Vertical") < 0 || Input.GetAxisRaw("Vertical") > 0||Input.GetAxisRaw("Horizontal") > 0||Input.GetAxisRaw("Horizontal") < 0)
			{
				fakeTap = true;
			}
		}



		if(Input.GetAxisRaw("Vertical") == 0 && Input.GetAxisRaw("Horizontal") == 0)
		{
			keyAlreadyDown = false;
		}


		// Off a rotator, any non-zero axis raises the matching swipe flag; flags stay raised until
		// FixedUpdate's end or a mouse release clears them.
		if(!isRotating)
		{
			if(!swipeLeft && !keyAlreadyDown && Input.GetAxisRaw("Horizontal") < 0)
			{
				swipeLeft = Input.GetAxisRaw("Horizontal") < 0;
			}
			
			if(!swipeRight && !keyAlreadyDown && Input.GetAxisRaw("Horizontal") > 0)
			{
				swipeRight = Input.GetAxisRaw("Horizontal") > 0;
			}
			
			if(!swipeUp && !keyAlreadyDown &&  Input.GetAxisRaw("Vertical") > 0)
			{
				swipeUp = Input.GetAxisRaw("Vertical") > 0;
			}
			
			if(!swipeDown && !keyAlreadyDown &&  Input.GetAxisRaw("Vertical") < 0)
			{
				swipeDown = Input.GetAxisRaw("Vertical") <0;
			}
		}
		
		
		//rotator input
		if(isRotating)
		{

			// Only the first matching axis counts, in the order up, down, right, left. Horizontal
			// ejections tilt 0.2 upward, so a right swipe later launches along (1, 0.2).
			if(!keyAlreadyDown && Input.GetAxisRaw("Vertical") > 0)
			{
				longSwipeDone = true;
				longSwipeDirection = new Vector3(0, 1, 0);
				startMouseX = Input.mousePosition.x;
				startMouseY = Input.mousePosition.y;
				swipeUpRotator = true;

				alreadySwiped = true;
			}
			else if(!keyAlreadyDown && Input.GetAxisRaw("Vertical") < 0)
			{
				
				longSwipeDone = true;
				longSwipeDirection = new Vector3(0, -1, 0);
				startMouseX = Input.mousePosition.x;
				startMouseY = Input.mousePosition.y;
				swipeDownRotator = true;
				alreadySwiped = true;
			}

			else if(!keyAlreadyDown && Input.GetAxisRaw("Horizontal") > 0)
			{
				longSwipeDone = true;
				longSwipeDirection = new Vector3(1, 0.2f, 0);
				startMouseX = Input.mousePosition.x;
				startMouseY = Input.mousePosition.y;
				swipeRightRotator = true;
				alreadySwiped = true;
			}
			else if(!keyAlreadyDown && Input.GetAxisRaw("Horizontal") < 0)
			{
				longSwipeDone = true;
				longSwipeDirection = new Vector3(-1, 0.2f, 0);

				startMouseX = Input.mousePosition.x;
				startMouseY = Input.mousePosition.y;
				swipeLeftRotator = true;
				alreadySwiped = true;
			}
		}




		// Captures the drag origin once per press, because onceDown stays true until release.
		if(Input.GetMouseButton(0) && !onceDown)
		{
			onceDown = true;
			startMouseY = Input.mousePosition.y;
			startMouseX = Input.mousePosition.x;
			alreadySwiped = false;
		}

		if(Input.GetMouseButton(0) && !alreadySwiped)
		{
			//rotator swipe
			if(isRotating)
			{
				// Screen y grows upward, so start minus current below -threshold means the finger
				// moved up. On a 1000 px screen, 500 → 600 gives 0.5 - 0.6 = -0.1 < -0.04, an up
				// swipe. Vertical is tested before horizontal, so a diagonal drag resolves as up
				// or down.
				if( startMouseY/Screen.height - Input.mousePosition.y/Screen.height < -swipeThresholdY )
				{
					longSwipeDone = true;
					longSwipeDirection = new Vector3(0, 1, 0);
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					swipeUpRotator = true;
					alreadySwiped = true;
				}
				else if( startMouseY/Screen.height - Input.mousePosition.y/Screen.height > swipeThresholdY )
				{
					
					longSwipeDone = true;
					longSwipeDirection = new Vector3(0, -1, 0);
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					swipeDownRotator = true;
					alreadySwiped = true;
				}
				else if( startMouseX/Screen.width - Input.mousePosition.x/Screen.width < -swipeThresholdX )
				{
					longSwipeDone = true;
					longSwipeDirection = new Vector3(1, 0.2f, 0);
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					swipeRightRotator = true;
					alreadySwiped = true;
				}
				else if( startMouseX/Screen.width - Input.mousePosition.x/Screen.width > swipeThresholdX )
				{
					longSwipeDone = true;
					longSwipeDirection = new Vector3(-1, 0.2f, 0);
					
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					swipeLeftRotator = true;
					alreadySwiped = true;
				}
			}
			//player swipe
			
			if(!isRotating)
			{
				if( startMouseY/Screen.height - Input.mousePosition.y/Screen.height < -swipeThresholdY )
				{
					swipeUp = true;
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					alreadySwiped = true;
				}
				else if( startMouseY/Screen.height - Input.mousePosition.y/Screen.height > swipeThresholdY )
				{
					swipeDown = true;
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					alreadySwiped = true;
				}
				else if( startMouseX/Screen.width - Input.mousePosition.x/Screen.width < -swipeThresholdX )
				{
					swipeRight = true;
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					alreadySwiped = true;
				}
				else if( startMouseX/Screen.width - Input.mousePosition.x/Screen.width > swipeThresholdX )
				{
					swipeLeft = true;
					
					startMouseX = Input.mousePosition.x;
					startMouseY = Input.mousePosition.y;
					alreadySwiped = true;
				}
			}

		}
		else
		{
			// While not pressed, or after a swipe has been taken, the origin follows the pointer,
			// so the next swipe is measured from where the finger now is.
			startMouseX = Input.mousePosition.x;
			startMouseY = Input.mousePosition.y;
		}
		
		// Release re-arms swiping and drops the ordinary swipe flags; rotator flags are left to
		// FixedUpdate's end-of-step clearing.
		if(Input.GetMouseButtonUp(0))
		{
			onceDown = false;
			alreadySwiped = false;
			
			swipeLeft = false;
			
			swipeUp = false;
			
			swipeRight = false;
			
			swipeDown = false;
			
			startMouseY = Input.mousePosition.y;
			startMouseX = Input.mousePosition.x;
		}
	}

	bool onceDown;

	bool keyAlreadyDown;

	float nextSlideSoundTime;
	/// <summary>
	/// After a jump, snapping onto the slide surface is held off for 0.2 s so the snap does not
	/// cancel the jump.
	/// </summary>
	float ableToVerticalSlideRepos;

	/// <summary>
	/// Cooldown end for the down-swipe roll; a roll can restart at most every 0.2 s.
	/// </summary>
	float rollOffset;

	void OnApplicationPause()
		{
			// Both handlers mute the music and raise the pause flag only when the game is in the
			// play state.
			ChainMusic.instance.suppress = true;
			if(GameController.gameState == GameController.GameState.play)
			{
				GameController.isPaused = true;
			}
		}
		void OnApplicationFocus()
		{
			ChainMusic.instance.suppress = true;
			if(GameController.gameState == GameController.GameState.play)
			{
				GameController.isPaused = true;
			}
		}

	/// <summary>
	/// Only the forward wall bounce sets this; on the next physics step upward speed is raised to
	/// at least 18, then the flag is dropped.
	/// </summary>
	bool justbounced;

	/// <summary>
	/// Each step runs in this order: bounce lift, collider height, counter decay, spawn or
	/// end-of-level handling, and then, during play, the raycasts and all movement, animation and
	/// death. Slow mode is decided and all swipe flags are cleared after that.
	/// </summary>
	void FixedUpdate () 
	{
		if(justbounced)
		{
			if(rigidbody.velocity.y < 18)
			{
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, 18, rigidbody.velocity.z);
			}
		}
		justbounced = false;

		// The collider shrinks from about 1.67 to 1.0 only while the land clip plays, which the
		// down-swipe roll starts.
		if(animatedObject.animation.IsPlaying("land"))
		{
			capsule.height = 1.0f;
		}
		else
		{
			
			capsule.height = 1.668564f;
		}

		// Decays every contact counter by one per step, so a counter reaches zero on its own
		// unless something raises it again.
		if(isOnLadderCounter > 0)
			isOnLadderCounter--;

		if(isOnMovingCounter > 0)
			isOnMovingCounter--;

		if(isOnRotateCounter > 0)
			isOnRotateCounter--;

		if(isOnSlidingCounter > 0)
			isOnSlidingCounter--;

		// Before start, the runner is pinned to the spawn point without gravity, and jumpTime 100
		// keeps the downforce off.
		if(GameController.preStart)
		{
			dustParticle.enableEmission = false;
			animatedObject.animation.Play("rotate");
			transform.position = spawnPoint.transform.position;
			rigidbody.useGravity = false;
			isStartJumping = false;
			jumpTime = 100;
		}
		else
		{
			if(!startSoundPlayed)
			{
				startSoundPlayed = true;
				GameController.PlaySound(flySound);
			}
		}

		// endCounter gives a timeline in physics steps: 1–20 standing, 21–59 give, 60–70 standing,
		// then from 71 on gravity and the collider are off and the fly clip plays.
		if(GameController.levelFinished)
		{
			dustParticle.enableEmission = false;
			endCounter ++;

			// Horizontal motion is stopped every step; vertical speed is kept so the runner still
			// settles onto the ground.
			rigidbody.velocity = new Vector3( 0, rigidbody.velocity.y, 0);

			if(endCounter > 20 && endCounter < 60)
			{
				animatedObject.animation.Play("give");
			}
			else if(endCounter > 70)
			{
				rigidbody.useGravity = false;
				collider.enabled = false;

				// The end prefab is created once; on later steps the runner follows its animated
				// child and faces 180°.
				if(endLevelAnimation == null)
				{
					GameController.PlaySound(jumpSound);
					GameController.PlaySound(flySound);

					GameObject clone = (GameObject) Instantiate(endLevelAnimationPrefab, transform.position, transform.rotation);
					endLevelAnimation = clone.GetComponentInChildren<Animation>().gameObject;
					
				}
				else
				{
					transform.position = endLevelAnimation.transform.position;
					animatedObject.transform.eulerAngles = new Vector3(0, 180, 0);
				}
				
				animatedObject.animation.Play("fly");
			}
			else
			{
				animatedObject.animation.Play("standing");
			}
		}
		else if(!GameController.preStart)
		{
			// Rays are cast in local space: down 1.3 for ground, down 9.2 for downforce, 2.5
			// forward and back for walls, and short grab rays of 0.5 at 0.3 below the center and
			// 0.6 at 1.3 above it. A low grab hit with no high hit marks a ledge that can be
			// climbed.
			Vector3 down = transform.TransformDirection(Vector3.down);
			
			RaycastHit hitDown;
			RaycastHit hitDownFar;
			

			bool foundDown = Physics.Raycast(transform.position,  down, out hitDown, 1.3f);
			bool foundDownFar = Physics.Raycast(transform.position,  down, out hitDownFar, 9.2f);
			
			Vector3 forwardRay = transform.TransformDirection(Vector3.right);	
			RaycastHit hitforward;
			bool foundForward =  Physics.Raycast(transform.position,  forwardRay, out hitforward, 2.5f);
			
			Vector3 backRay = transform.TransformDirection(Vector3.left);
			
			RaycastHit hitback;
			bool foundBack =  Physics.Raycast(transform.position,  backRay, out hitback, 2.5f);
			
			RaycastHit hitforwardGrab;
			bool foundForwardGrab = Physics.Raycast(transform.position - new Vector3(0, 0.3f, 0),  forwardRay, out hitforwardGrab, 0.5f);
			
			RaycastHit hitforwardGrabUp;
			bool foundForwardGrabUp = Physics.Raycast(transform.position + new Vector3(0, 1.3f, 0),  forwardRay, out hitforwardGrabUp, 0.6f);
			
			
			RaycastHit hitbackGrab;
			bool foundBackGrab = Physics.Raycast(transform.position - new Vector3(0, 0.3f, 0),  backRay, out hitbackGrab, 0.5f);
			
			RaycastHit hitbackGrabUp;
			bool foundBackGrabUp = Physics.Raycast(transform.position + new Vector3(0, 1.3f, 0),  backRay, out hitbackGrabUp, 0.6f);

			bool aboveSlide = false;

			//wall running
			if(isWallWalkingTime > Time.time)
			{
				// While the wall-run deadline is in the future, all air moves are refreshed. Off a
				// Block floor, upward speed gains 15 × 1.25 × dt per step (0.375 at a 0.02 s step)
				// until it reaches 4.2, and z is held at 0.
				doubleJumped = false;
				boostedLeft = true;
				boostedRight = true;

				if(!foundDown || hitDown.collider.tag != "Block")
				{
					float tempSpeed = rigidbody.velocity.y;
					
					if(rigidbody.velocity.y < 4.2f)
					{
						tempSpeed += gravityModifierForJump*  15*Time.deltaTime;
					}
					
					rigidbody.velocity = new Vector3(rigidbody.velocity.x, tempSpeed, 0);
				}
			}
			if(isFloatingTime > Time.time)
			{
				//start bounce
				if(!foundDown || hitDown.collider.tag != "Block")
				{
					float tempSpeed = rigidbody.velocity.y;
					
					if(rigidbody.velocity.y < 4.2f)
					{
						tempSpeed += gravityModifierForJump *  35*Time.deltaTime;
					}
					// Float uses a stronger lift (35 × 1.25 × dt) and removes 5 × dt of horizontal
					// speed per step, about 10% at a 0.02 s step.
					rigidbody.velocity = new Vector3(rigidbody.velocity.x - 5*Time.deltaTime*rigidbody.velocity.x,  tempSpeed, 0);
				}
				
				//end bounce
				
			}


			if(foundDown || isWallWalkingTime > Time.time)
			{
				dustParticle.enableEmission = true;
			}

			if(foundDown)
			{
				// spawnedLandDust latches so one land sound and puff play per touchdown; it
				// re-arms once the ground ray misses.
				if(! spawnedLandDust && hitDown.collider.tag == "Block")
				{
					spawnedLandDust = true;
					GameController.PlaySound(landSound);
					GameObject clone = (GameObject) Instantiate(landParticle);
					clone.transform.position = transform.position + new Vector3(0,-1,0);
				}

				if(hitDown.collider.tag == "horizontalSlide")
				{
					aboveSlide = true;
					fireParticle.enableEmission = true;
				}
				else
				{
					fireParticle.enableEmission = false;
				}
			}
			else if(!foundDown && isWallWalkingTime < Time.time)
			{
				dustParticle.enableEmission = false;
				fireParticle.enableEmission = false;
			}

			if(!foundDown)
			{
				spawnedLandDust = false;
			}
			

			
			// Sign for facing, used for every facing-relative horizontal speed below.
			float leftXmod = 1;
			if(direction == Directions.Left)
			{
				leftXmod = -1;
			}


			if(rotatorObject == null)
			{
				isRotating = false;
			}

			// Ground run speed is 13 × factor: 14.3 normally and 15.6 over a horizontalSlide.
			float runSpeedFactor = 1.1f;

			if(isSurvival)
			{
				runSpeedFactor = 1.1f;
			}

			if(aboveSlide)
			{
				runSpeedFactor = 1.2f;
			}
			

			
			
			//bounce off the wall in front
			if(foundForwardGrab)
			{

				// Wall contact ahead is checked in order: bounce when armed by a recent tap, then
				// turn around when standing on a Block, then climb a ledge, then die. Example: a
				// tap at t = 10 sets bounceTime 10.5; contact at 10.3 reverses the runner to (-15,
				// 18.75) and arms the lift to 18.
				if(isFloatingTime < Time.time  && hitforwardGrab.collider.tag == "Block" && bounceTime > Time.time &&  direction == Directions.Right)
				{

					GameController.PlaySound(bounceSound);
					animatedObject.animation.Play("Running");
					jumpTime = 0;
					
					direction = Directions.Left;
					rotatorObject = null;

					bounceTime = 0;
					rigidbody.velocity = new Vector3(-15,15*gravityModifierForJump,0);
					isOnRotateCounter = 0;
					swipeUp = false;
					alreadySwiped = true;
					Instantiate(jetpackParticle, dustParticle.transform.position, dustParticle.transform.rotation);

					doubleJumped = false;
					boostedLeft = false;
					boostedRight = false;

					swipeRight = false;
					swipeLeft = false;

					justbounced = true;
					keyAlreadyDown = true;
				}

				else if(foundDown && hitDown.collider.tag == "Block" && hitforwardGrab.collider.tag =="Block")
				{
					// Standing on a Block while touching a Block ahead just turns the runner
					// around, with no bounce.
					direction = Directions.Left;
				}

				else if(!foundForwardGrabUp && foundForwardGrab && hitforwardGrab.collider.tag == "Block" && direction == Directions.Right)
				{

					// The low ray hits but the high one does not, so a short hop (3, 12 × 1.25 =
					// 15) with the climb clip carries the runner over the ledge.
					rigidbody.velocity = new Vector3(3,12*gravityModifierForJump,0);
					animatedObject.animation.Play("climbEdge");

				}

				else if(hitforwardGrab.collider.tag == "Block" && bounceTime <= Time.time && direction == Directions.Right  )
				{
					// Running into a Block after the bounce window has passed kills the runner.
					isDead = true;
					Instantiate(jetpackParticle, dustParticle.transform.position, dustParticle.transform.rotation);
					
				}
			}
			
			
			//bounce off the wall behind
			if(foundBackGrab)
			{
				if(isFloatingTime < Time.time && hitbackGrab.collider.tag == "Block" && bounceTime > Time.time &&  direction == Directions.Left)
				{

					GameController.PlaySound(bounceSound);
					jumpTime = 0;

					
					animatedObject.animation.Play("Running");
					rotatorObject = null;
					direction = Directions.Right;
					bounceTime = 0;
					Instantiate(jetpackParticle, dustParticle.transform.position, dustParticle.transform.rotation);
					
					rigidbody.velocity = new Vector3(15,15*gravityModifierForJump,0);
					isOnRotateCounter = 0;
					swipeUp = false;
					swipeRight = false;
					swipeLeft = false;
					alreadySwiped = true;
					doubleJumped = false;
					boostedLeft = false;
					boostedRight = false;

					keyAlreadyDown = true;
				}
				
				else if(foundDown && hitDown.collider.tag == "Block" && hitbackGrab.collider.tag =="Block" )
				{
					direction = Directions.Right;
				}

				else if(!foundBackGrabUp && foundBackGrab && hitbackGrab.collider.tag == "Block" && direction == Directions.Left)
				{

					rigidbody.velocity = new Vector3(-3,12*gravityModifierForJump,0);
					animatedObject.animation.Play("climbEdge");

				}
				
				else if(hitbackGrab.collider.tag == "Block" && bounceTime <= Time.time && direction == Directions.Left && foundBackGrabUp)
				{
					isDead = true;
					Instantiate(jetpackParticle, dustParticle.transform.position, dustParticle.transform.rotation);
				}
			}

			if(!isDead && foundForward && direction == Directions.Right)
			{
				// A Block within 2.5 ahead arms a 0.2 s slow-mode window. The window is not
				// refreshed while slow mode is already on, so it ends 0.2 s after it was last
				// armed.
				if(hitforward.collider != null && isFloatingTime < Time.time && hitforward.collider.tag == "Block" && !GameController.isSlowMode)
				{
					freezTimer = Time.time + freezTimerDurationWall;
					facingWall = true;
				}
			}
			else if(!isDead && foundBack && direction == Directions.Left)
			{
				
				if(hitback.collider != null && isFloatingTime < Time.time && hitback.collider.tag == "Block" && !GameController.isSlowMode)
				{
					freezTimer = Time.time + freezTimerDurationWall;
					facingWall = true;
				}
			}
			else
			{
				facingWall = false;
			}
			
			// A tap or key while facing a Block arms the bounce for 0.5 s and clears the swipe
			// flags so that input is not also read as a swipe.
			if(!isDead && foundForward && (Input.GetMouseButton(0) || fakeTap) && touchOverburn < 15 && direction == Directions.Right) //wall bounces
			{
				if(hitforward.collider != null && hitforward.collider.tag == "Block" )
				{
					bounceTime = Time.time + 0.5f;
					swipeUp = false;
					swipeRight = false;
					swipeLeft = false;
					alreadySwiped = true;
				}
			}
			
			
			else if(!isDead && foundBack)
			{
				if(Input.GetMouseButton(0) || fakeTap)
				{
					if(touchOverburn < 15)
					{
						if(direction == Directions.Left)
						{
							
							if( hitback.collider != null &&hitback.collider.tag == "Block" )
							{
								bounceTime = Time.time + 0.5f;
								swipeUp = false;
								swipeRight = false;
								swipeLeft = false;
								alreadySwiped = true;
							}
						}
					}
				}
			}

			//sliding boom mechanic(slingotron)
			if(!isDead && isOnSlidingCounter > 0)
			{
				// On a sliding surface the fall is capped at -10, and horizontal motion is stopped
				// when the runner faces a wall it is moving into.
				float tempV =rigidbody.velocity.y;
				if(tempV < -10)
				{
					tempV = -10;
				}


				if(foundBack && direction == Directions.Left)
				{
					rigidbody.velocity = new Vector3(rigidbody.velocity.x,tempV,0);
				}
				
				if(foundForward && direction == Directions.Right)
				{
					rigidbody.velocity = new Vector3(rigidbody.velocity.x,tempV,0);	
				}

				if(foundBack)
				{
					if(rigidbody.velocity.x < 0 && direction == Directions.Left)
					{
						rigidbody.velocity = new Vector3(0, tempV,0);
					}
				}

				if(foundForward)
				{
					if(rigidbody.velocity.x > 0 && direction == Directions.Right)
					{
						rigidbody.velocity = new Vector3(0, tempV,0);
					}
				}
				
				if(foundBack)
				{
					if(Input.GetMouseButton(0) || fakeTap)
					{
						if(touchOverburn < 15)
						{
							// A tap next to a Slider launches the runner away from it and resets
							// double jump and boosts; the sound plays only if the runner was
							// facing the slider.
							if(hitback.collider != null &&hitback.collider.tag == "Slider")
							{
								if(direction == Directions.Left)
								{
									GameController.PlaySound(bounceSound);
								}
								
								jumpTime = 0;


								animatedObject.animation.Play("bouncejump");
								
								rotatorObject = null;
								direction = Directions.Right;
								
								doubleJumped = false;
								boostedLeft = false;
								boostedRight = false;
							
								
								// Each slider branch launches away from its slider: (15, 15)
								// from a slider behind, (-15, 15) from one ahead.
								rigidbody.velocity = new Vector3(15f,15,0);
								isOnRotateCounter = 0;
								swipeUp = false;
								swipeRight = false;
								swipeLeft = false;
								alreadySwiped = true;
							}
						}
					}
				}
				
				if(foundForward)
				{
					if(Input.GetMouseButton(0) || fakeTap)
					{
						if(touchOverburn < 15)
						{
							if( hitforward.collider != null &&hitforward.collider.tag == "Slider")
							{
								if(direction == Directions.Right)
								{
									GameController.PlaySound(bounceSound);
								}

								animatedObject.animation.Play("bouncejump");
								jumpTime = 0;
								direction = Directions.Left;
								
								rotatorObject = null;
								
								rigidbody.velocity = new Vector3(-15f,15,0);
								isOnRotateCounter = 0;
								doubleJumped = false;
								boostedLeft = false;
								boostedRight = false;

								swipeUp = false;
								swipeRight = false;
								swipeLeft = false;
								alreadySwiped = true;
							}
						}
					}
				}

			}



			
			if(Input.GetMouseButton(0))
			{
				// Hold counter; it only grows while the button is down and drops to 0 on the first
				// step without it.
				touchOverburn++;
			}
			
			if(!Input.GetMouseButton(0))
			{
				touchOverburn = 0;
			}
			

			
			if(foundDown && !isStartJumping) //find ground and fix it
			{
				// Only these floors re-arm ground jumps; landing also detaches the runner from any
				// rotator.
				if(hitDown.collider.tag == "Block" || hitDown.collider.tag == "Rotated" || aboveSlide)
				{
					jumpTime = 0;
					isStartJumping = true;
					
					wasOnTheFloor = true;
					rotatorObject = null;
				}
			}
			



			//start rotating
			if(isRotating && rotatorObject != null)
			{
				// Gravity is still on only on the first step after joining a rotator, so the
				// starting angle is chosen once from the facing: 0 for Left, 360 for Right.
				if(rigidbody.useGravity)
				{
					if(direction == Directions.Left)
					{
						rotateAngle = 0;
					}
					if(direction == Directions.Right)
					{
						rotateAngle = 360;
					}
				}

				doubleJumped = false;
				boostedLeft = false;
				boostedRight = false;


				// A large count keeps the ground run speed off while orbiting; landing zeroes it.
				isOnRotateCounter = 960;

				rigidbody.useGravity = false;
				rigidbody.velocity = new Vector3(0, 0, 0);


				float radi = 1.75f;

				// The orbit radius grows by one unit for every 3.5 units the anchor sits above the
				// player. Note that PointOnCircle overrides both radius and angle, always placing
				// the target 1.5 straight below the anchor.
				float diff = (rotatorObject.transform.position.y - transform.position.y)/3.5f;

				radi += diff;

				// A fresh velocity is passed every step, so SmoothDamp carries no momentum between
				// steps and simply eases toward the target with a 0.06 s smoothing time.
				Vector3 vel = new Vector3(0.3f,0.3f,0.3f);

				transform.position = Vector3.SmoothDamp(transform.position,  PointOnCircle( rotatorObject.transform.position, radi)  , ref vel, 0.06f);
			}
			else if(isOnLadderCounter > 0 && wasOnTheFloor)
			{
				// On joining a ladder with a press held for 4 or more steps, the hold count is
				// pushed to 14, so the next held step reaches the 15 cutoff and the press stops
				// acting.
				if(rigidbody.useGravity && touchOverburn >= 4)
				{
					touchOverburn = 14;
				}

				doubleJumped = false;

				boostedLeft = false;
				boostedRight = false;

				rigidbody.useGravity = false;
				rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 0);

				if(swipeLeft && !isDead)
				{
					keyAlreadyDown = true;
				}
				if(swipeRight && !isDead)
				{
					keyAlreadyDown = true;
				}

				// A down swipe drops the runner from the ladder: with wasOnTheFloor cleared, this
				// branch is skipped from the next step on.
				if(swipeDown && !isDead)
				{
					wasOnTheFloor = false;
					alreadySwiped = true;
				}
			}
			else if(isOnSlidingCounter > 0)
			{
				//keep the current gravity state while sliding
			}
			else
			{
				// Outside rotator, ladder and sliding states, gravity is restored and the pitch
				// reset.
				roundRotation = 0;
				rigidbody.useGravity = true;
			}

			if(!isDead && !isRotating)
			{
			if(isOnLadderCounter > 0)
			{
					// Horizontal speed by state: ladder 10, belt 14 when facing beltDirection,
					// stairs 10, ground 13 × runSpeedFactor; in the air the current speed is kept.
					rigidbody.velocity = new Vector3(10*leftXmod, rigidbody.velocity.y,0);
			}
			else if(isOnMovingCounter > 0)
			{
				//conveyor mode
				if(direction == beltDirection)
				{
					rigidbody.velocity = new Vector3(14*leftXmod, rigidbody.velocity.y , 0);
				}
				else
				{

					// Facing against the belt drops belt mode at once, and a runner that is not
					// rising (and not rolling) is nearly stopped at 0.2.
					isOnMovingCounter = 0;
					if(rigidbody.velocity.y <= 0 && !animatedObject.animation.IsPlaying("land"))
					{
						rigidbody.velocity = new Vector3(0.2f*leftXmod, rigidbody.velocity.y , 0);
					}
				}
			}
			else if(isOnRotateCounter <= 0 && isOnSlidingCounter <= 0)
			{
				if(foundDown && hitDown.collider.tag == "Stairs")
				{
					rigidbody.velocity = new Vector3(10*leftXmod, rigidbody.velocity.y,0);

					// On stairs the runner is snapped to 1.05 above the hit point, so it follows
					// the steps instead of bumping on them.
					transform.position = new Vector3(transform.position.x, hitDown.point.y + 1.05f, 0);
				}
				else if(foundDown)
				{
					rigidbody.velocity = new Vector3(13*leftXmod*runSpeedFactor,rigidbody.velocity.y,0);
				}

				//add downforce

				if(foundDownFar && jumpTime == 0)
				{
					// Extra downforce applies only when a floor lies within 9.2 below and no jump
					// has started since landing.
					rigidbody.AddForce(new Vector3(0, additionalGravity, 0));
				}
			}
			}

			if(aboveSlide && ableToVerticalSlideRepos < Time.time)
			{
				// Over a slide the runner is held 0.8 above the surface unless it jumped within
				// the last 0.2 s.
				transform.position = new Vector3(transform.position.x, hitDown.point.y  + 0.8f ,0);
			}

			if(aboveSlide && nextSlideSoundTime < Time.time)
			{
				GameController.PlaySound(slidingSound);
				nextSlideSoundTime = Time.time + 0.2f;
			}

			if(foundDown)
			{
				// Touching ground refreshes the double jump and both air boosts and ends any
				// rotate hold.
				isOnRotateCounter = 0;

				doubleJumped = false;
				boostedLeft = false;
				boostedRight = false;
			}
			
			
			//up arrow jump
			if(swipeUp && foundDown && !isDead && touchOverburn < 15)
			{
				if(isStartJumping || hitDown.collider.tag == "Stairs")
				{

					// The launch depends on the stair collider's name against facing: a name
					// matching the facing launches straight up at 20, the opposite name launches
					// at 25 sideways and 18.75 up, and any other floor gives (13 × sign, 16.25).
					if((hitDown.collider.name == "Stairs left" && direction == Directions.Left) || (hitDown.collider.name == "Stairs right" && direction == Directions.Right) )
					{
						rigidbody.velocity = new Vector3(rigidbody.velocity.x,20,0);
					}
					else if((hitDown.collider.name == "Stairs left" && direction == Directions.Right) || (hitDown.collider.name == "Stairs right" && direction == Directions.Left))
					{
						rigidbody.velocity = new Vector3(25 * leftXmod,15*gravityModifierForJump,0);
					}
					else
					{
						rigidbody.velocity = new Vector3(13*leftXmod,13*gravityModifierForJump,0);
					}
					ableToVerticalSlideRepos = Time.time + 0.2f;
					if(isStartJumping)
					{
						GameController.PlaySound(jumpSound);

						GameObject clone = (GameObject) Instantiate(landParticle);
						clone.transform.position = transform.position + new Vector3(0, -0.5f, 0);
					}
					
					isStartJumping = false;
					jumpTime++;

					wasJumping = true;
					//jump happens here
					
					swipeUp = false;
				}
			}

			else if(isOnLadderCounter <= 0 && !doubleJumped && swipeUp && !foundDown && !isDead)
			{
				// The double jump works only below an upward speed of 7 and sets (13 × sign,
				// 12.5); it cannot repeat until ground, a wall run, a rotator, a ladder or a
				// bounce clears doubleJumped.
				if(rigidbody.velocity.y < 7)
				{
					rigidbody.velocity = new Vector3(13*leftXmod, 10*gravityModifierForJump , 0);
					
					if(! doubleJumped)
					{
						GameController.PlaySound(doubleJumpSound);
						animatedObject.animation.Play("Running");
						Instantiate(jetpackParticle, transform.position, transform.rotation);
					}
					doubleJumped = true;
				}
			}
			
			//end up arrow jump
			
			//start player move directions
			
			if(swipeLeft && direction == (Directions.Right) && foundDown && !isDead && touchOverburn < 15)
			{
				// Turning by swipe works only on the ground, and only once jumps are armed or the
				// floor is Stairs.
				if(isStartJumping || hitDown.collider.tag == "Stairs")
				{
					direction = Directions.Left;
				}
			}

			if(swipeRight && direction == (Directions.Left) && foundDown && !isDead && touchOverburn < 15)
			{
				if(isStartJumping || hitDown.collider.tag == "Stairs")
				{
					direction = Directions.Right;
				}
			}
		
			
			//end player move directions
			
			
			//start down arrow case
			if(foundDown && !isDead && touchOverburn < 15 && isStartJumping && swipeDown && !aboveSlide)
			{
				// The roll plays the jumpDown and land clips and shrinks the collider through the
				// land check above.
				if(rollOffset < Time.time)
				{
					GameController.PlaySound(rollSound);
					animatedObject.animation.Play("jumpDown");
					animatedObject.animation.Play("land");
					rollOffset = Time.time + 0.2f;
					GameObject clone = (GameObject) Instantiate(landParticle);
					clone.transform.position = transform.position + new Vector3(0, -0.5f, 0);

				}
			}
			
			//down arrow case
			else if(!foundDown  && !GameController.isSlowMode && !isDead && touchOverburn < 15 && !animatedObject.animation.IsPlaying("jumpDown"))
			{
				//possible boost down
				if(isOnLadderCounter <= 0 && swipeDown)
				{
					// The dive sets the fall to -15 only when the runner is falling slower than
					// -10, so it never slows a faster fall.
					if(rigidbody.velocity.y > -10)
					{
						GameController.PlaySound(doubleJumpSound);
						Instantiate(diveParticle, transform.position, transform.rotation);
						animatedObject.animation.Play("jumpDown");
						rigidbody.velocity = new Vector3(rigidbody.velocity.x, -15, 0);
					}
				}



				// Each side boost sets a flat 17 sideways with zero vertical speed and is allowed
				// once per side until the air moves are refreshed.
				if(swipeLeft && !boostedLeft)
				{
					direction = Directions.Left;
					rigidbody.velocity = new Vector3(-17,0,0);
					GameController.PlaySound(doubleJumpSound);

					GameObject clone = (GameObject) Instantiate(boostRightParticle);
					clone.transform.position = transform.position;

					boostedLeft = true;
					animatedObject.animation.Play("Running");
				}
				else if(swipeRight && !boostedRight)
				{
					GameController.PlaySound(doubleJumpSound);

					GameObject clone = (GameObject) Instantiate(boostLeftParticle);
					clone.transform.position = transform.position;

					animatedObject.animation.Play("Running");
					direction = Directions.Right;
					rigidbody.velocity = new Vector3(17,0,0);

					boostedRight = true;

				}
			}
			//end direction
			
			//rotator direction change left
			if(isRotating && swipeLeftRotator && longSwipeDone && direction == Directions.Right)
			{
				// On a rotator, a swipe against the current facing only turns the runner; any
				// other swipe ejects it.
				direction = Directions.Left;
				keyAlreadyDown = true;
				longSwipeDone = false;
			}
			
			//rotator direction change right
			else if(isRotating && swipeRightRotator && longSwipeDone && direction == Directions.Left)
			{
				direction = Directions.Right;
				longSwipeDone = false;
				keyAlreadyDown = true;
			}

			//rotator ejection start
			else if(isRotating && longSwipeDone && touchOverburn < 4 && rotatorObject != null)
			{
				// Ejection launches along the swipe at 17 × 1.25 = 21.25, so a right swipe gives
				// (21.25, 4.25). Adding 4 to the hold count blocks a second ejection until
				// release.
				wasOnTheFloor = true;
				longSwipeDone = false;
				
				GameController.PlaySound(bounceSound);

				touchOverburn += 4;
				Vector3 ejectionDirection = rotatorObject.transform.position - transform.position;

				ejectionDirection = new Vector3(ejectionDirection.y, -ejectionDirection.x, 0);
				
				ejectionDirection.Normalize();
				
				keyAlreadyDown = true;
				rigidbody.velocity = longSwipeDirection*17* gravityModifierForJump;
				if(longSwipeDirection.x > 0)
				{
					direction = Directions.Right;
				}
				if(longSwipeDirection.x < 0)
				{
					direction = Directions.Left;
				}

				isRotating = false;
			}
			//rotator ejection end
			
			//update animations
			
			if(Input.GetMouseButtonUp(0))
			{
				// Release disarms ground jumps and the downforce until the ground check re-arms
				// them on a later step.
				isStartJumping = false;
				jumpTime = 100;
				
			}
			
			if(!isDead)
			{
				// Right faces +90° yaw and Left -90°, with the pitch mirrored.
				if(direction == Directions.Right)
				{
					animatedObject.transform.eulerAngles = new Vector3(roundRotation, 90, 0);
				}
				if(direction == Directions.Left)
				{
					animatedObject.transform.eulerAngles = new Vector3(-roundRotation, -90, 0);
				}
				
				
				// Clips are chosen by priority: rotate, ground run, slide, sliding bounce, ladder,
				// bounce window, wall run, then fly unless a climb, bounce jump or dive clip is
				// still playing.
				if(isRotating)
				{
					animatedObject.animation.Play("rotate");
				}
				
				else if(foundDown && !isRotating && !aboveSlide)
				{
					if(hitDown.collider.tag == "Block" || hitDown.collider.tag == "Rotated" || hitDown.collider.tag =="Stairs")
					{
						if(animatedObject.animation.IsPlaying("fly") || animatedObject.animation.IsPlaying("bouncejump"))
						{
							animatedObject.animation.Play("jumpToRun");
							wasJumping = false;
						}
						else if( !animatedObject.animation.IsPlaying("land") && !animatedObject.animation.IsPlaying("jumpToRun"))
						{
							animatedObject.animation.Play("Running");
							if(stepSoundOffset < Time.time)
							{
								GameController.PlaySound(stepSound);
								stepSoundOffset = Time.time + 0.25f;
							}
						}
					}
				}
				else if(aboveSlide)
				{
					animatedObject.animation.Play("slide");
				}
				else if(isOnSlidingCounter > 0)
				{
					animatedObject.animation.Play("bounce");
				}
				
				else if(isOnLadderCounter > 0)
				{
					animatedObject.animation.Play("ladder");
					
				}
				
				else if(bounceTime > Time.time)
				{
					animatedObject.animation.Play("bounce");
				}
				
				else if(isWallWalkingTime > Time.time)
				{
					if(stepSoundOffset < Time.time)
					{
						GameController.PlaySound(stepSound2);
						stepSoundOffset = Time.time + 0.25f;
					}
				
					if(direction == Directions.Right)
					{
						animatedObject.animation.Play("wallRunRight");
					}
					if(direction == Directions.Left)
					{
						animatedObject.animation.Play("wallRunLeft");
					}
				}
				
				else if(!animatedObject.animation.IsPlaying("climbEdge") && !animatedObject.animation.IsPlaying("bouncejump") &&!animatedObject.animation.IsPlaying("jumpDown"))
				{
					animatedObject.animation.Play("fly");
				}
				//end animations
				
				if(rigidbody.velocity.y < - 20)
				{
					// Caps the fall speed at -20 for any living runner.
					rigidbody.velocity = new Vector3(rigidbody.velocity.x, - 20, 0);
				}
			}



			
			//init ragdoll
			if(isDead && !ragdollCreated)
			{
				// Runs once: the ragdoll is spawned at the model's pose, copies its bone
				// transforms and takes over the runner's velocity.
				GameController.gameState = GameController.GameState.dead;
				ragdollCreated = true;
				collider.isTrigger = true;

				GameController.PlaySound(boneCrush);
				
				GameObject clone = (GameObject) Instantiate(ragdollPrefab, animatedObject.transform.position, animatedObject.transform.rotation);
				
				CopyTransformsRecurse(animatedObject.transform, clone.transform);
				Rigidbody[] rigList = clone.GetComponentsInChildren<Rigidbody>();
				foreach(Rigidbody rig in rigList)
				{
					
					if(isExploded)
					{
						// Mine deaths push every bone with force 218 × 15 = 3270 from the mine
						// within radius 15 and then copy the runner's velocity; other deaths
						// launch the bones at 1.3 × the runner's velocity.
						rig.AddExplosionForce(218 * 15, explosionPosition,15);
						rig.velocity = gameObject.rigidbody.velocity;
					}
					else
					{
						rig.velocity = gameObject.rigidbody.velocity*1.3f;
					}
				}
				
				// Unity carries out Destroy at the end of the frame, so the rest of this step
				// still runs on the runner.
				Destroy(gameObject);
				
				// The camera follows the ragdoll's first child.
				Camera.mainCamera.GetComponent<SmoothFollowCamera2D>().target = clone.transform.GetChild(0);
			}
			//end ragdoll
		}

		if((freezTimer > Time.time) && bounceTime < Time.time  && !isDead && !isRotating && facingWall)
		{
			// Slow mode is on only inside the wall window, with no bounce armed, a living runner,
			// no rotator and a wall ahead.
			GameController.isSlowMode = true;
		}
		else
		{
			GameController.isSlowMode = false;
		}
		// Swipe flags last a single physics step; input must be raised again in Update to act
		// again.
		swipeUp = false;
		swipeRight = false;
		swipeLeft = false;
		swipeDown = false;
		swipeUpRotator = false;
		swipeRightRotator = false;
		swipeLeftRotator = false;
		swipeDownRotator = false;
		fakeTap = false;
	}

	/// <summary>
	/// Cleared by ground, wall run, rotator, ladder, bounce and slider contact.
	/// </summary>
	public bool doubleJumped;
	
	
	/// <summary>
	/// Once-per-air-time side boosts; the wall run sets both true, which blocks boosting during it.
	/// </summary>
	public bool boostedLeft;
	public bool boostedRight;
	
	
	/// <summary>
	/// One-step input flags written by Update and read and cleared by FixedUpdate.
	/// </summary>
	public bool swipeUp ;
	
	public bool swipeRight ;
	
	public bool swipeLeft;
	
	public bool swipeDown;
	
	
	/// <summary>
	/// Rotator swipe flags, paired with longSwipeDone and longSwipeDirection.
	/// </summary>
	public bool swipeUpRotator ;
	
	public bool swipeRightRotator ;
	
	public bool swipeLeftRotator;
	
	public bool swipeDownRotator ;

	CapsuleCollider capsule;

	public bool isSurvival;

	/// <summary>
	/// Deadline compared with Time.time; while it is in the future the float lift and damping apply
	/// and wall bounce, wall death and slow mode are held off.
	/// </summary>
	public float isFloatingTime;
	
	/// <summary>
	/// Deadline compared with Time.time; while it is in the future the wall-run lift, dust and
	/// animation apply.
	/// </summary>
	public float isWallWalkingTime;
	
	/// <summary>
	/// Latch so the landing effect fires once per touchdown.
	/// </summary>
	bool spawnedLandDust = false;

	//mouse swipe
	
	float startMouseY ;
	float startMouseX ;

	/// <summary>
	/// Blocks further swipe detection until release; taps and bounces also set it to stop one press
	/// from counting twice.
	/// </summary>
	bool alreadySwiped;

	
	/// <summary>
	/// Copies world position and rotation from src onto dst and walks dst's children, pairing each
	/// with the child of the same name under src; children without a match keep their prefab pose.
	/// </summary>
	public static void CopyTransformsRecurse (Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		// Recursion follows dst's hierarchy, so only bones present in both trees under matching
		// names are posed.
		foreach (Transform child in dst)
		{
			// Match the transform with the same name
			var curSrc = src.Find (child.name);
			if (curSrc)
				CopyTransformsRecurse (curSrc, child);
		}
	}
}
