using UnityEngine;

/// <summary>
/// Use this script to show a clickable sprite and to send a message if it's clicked. 
/// You don't even need to have a Main Camera in the level. This script will use the 
/// GameObject named "GUI Camera" if it finds it. Otherwise you just point to the camera 
/// you wish to use.
/// 
/// If the collider is not provided by the user then a simple BoxCollider is added to 
/// the button sprite's gameObject
/// 
/// To use it you need to create an empty GameObject somewhere near <0, 0> coordinates. 
/// Then position your button relative to this GameObject and attach a tk2dSprite to your 
/// button. Create a script that has a method to do whatever you want when this button 
/// is clicked. A good way to use this button is to create a prefab out of it and 
/// drag it to a level to your liking. Note that the button script won't have a reference 
/// to your "message receiver script". That's why it's a good idea to make a prefab out 
/// of this button.
/// 
/// In order for the button to work you need to have one instance of "GUI Camera" in your 
/// game scene (upper right hierarchy window). The GUI Camera is just a very simple Camera 
/// that can see two gameObjects named "GUI Mouse" and "GUI Touch" in the hierarchy.
/// Whenever you are tying a menu level you need to allow the clickedButtons script to 
/// position the GUI Mouse and GUI Touch gameObject in the correct place. This script does that.
/// 
/// </summary>
public class ButtonMessage : MonoBehaviour {
	/// <summary>
	/// Mode.ButtonDown fires the message when the pointer goes down.
	/// Mode.ButtonUp fires the message when the pointer comes up.
	/// </summary>
    public enum Mode { ButtonDown, ButtonUp };
    public Mode triggersOn = Mode.ButtonDown;
	
	/// <summary>
	/// Asth the standard says the button will send a message to whatever gameObject is provided 
	/// by this argument.
	/// If this array is empty the button will send a message to itself
	/// </summary>
    public GameObject[] targets = null;
	
	/// <summary>
	/// The message that the button will send
	/// </summary>
    public string message = null;

	/// <summary>
	/// Optional parameter to the message
	/// </summary>
    public string argument = null;
	
	/// <summary>
	/// Var to control which camera e will use to emmit a ray that will say if the user is pressing the button.
	/// The default is chosen only if the current one isn't set.
	/// </summary>
	public Camera camera;
	
	/// <summary>
	/// Use the "GUI Camera" when no camera is set; otherwise the main camera is used
	/// </summary>
	public bool isDefaultOrthoCamera = true;
	
	/// <summary>
	/// Sound played when the button is pressed
	/// </summary>
	public AudioClip pressedSound;
	
	/// <summary>
	/// Optional collider.
	/// </summary>
	[HideInInspector]
 	public new Collider collider;
	
	/// <summary>
	/// Keeps track if the user has pressed the button so we can know when the user has finished the pressing action
	/// </summary>
	private bool pressed;


	void Start () {
	   // A null or empty target list means the message goes to this object's own scripts.
	   if ( targets == null || targets.Length == 0)
	   {
			targets = new GameObject[] { gameObject };
	   }

		// The main camera is tried first. The GUI Camera lookup below runs only when the camera is
		// still unset and the ortho default is on.
		if(camera == null && !isDefaultOrthoCamera)
			camera = Camera.mainCamera;
		
		// use the ortho camera is no other camera is provided
		if(camera == null && isDefaultOrthoCamera)
		{
			// find the 2D camera
			GameObject c = GameObject.Find("GUI Camera");
			// Requires a GameObject named "GUI Camera" whenever no camera is assigned.
			camera = c.camera;
			
	  	}
		
	   	// An existing collider is reused; otherwise a BoxCollider is added so the ray test always
	   	// has something to hit.
	   	this.collider = GetComponent<Collider>();
	   	if (this.collider == null)
	   	{
		   	// if there is no collider then we'll add a box collider
		   	this.collider = gameObject.AddComponent<BoxCollider>();
		}
		
	}

	void Update () {
		bool hasSomethingToRun = true;
		// A null or empty message turns the button off entirely.
		hasSomethingToRun &= message != null && message.Length > 0;
		if (camera != null && hasSomethingToRun)
		{
			bool pressing = Input.GetMouseButtonDown(0);
			// A release counts only if the press began on this button in ButtonUp mode.
			bool releasing = Input.GetMouseButtonUp(0) && pressed;
			bool checkingCollider = pressing || releasing;	
			if (checkingCollider)
			{
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				// Only this button's collider is tested, out to the camera's far plane, so objects
				// in front of it do not block the click.
				bool hasHit = collider.Raycast(ray, out hit, camera.far);
				if ( hasHit )
				{
					// && binds tighter than ||. The message fires on down in ButtonDown mode, or
					// on a tracked release in ButtonUp mode.
					bool startPressedState = pressing && triggersOn==Mode.ButtonDown || releasing && triggersOn==Mode.ButtonUp;
					// Example in ButtonUp mode: down on the button sets pressed; up on it fires
					// and clears pressed.
					pressed = pressing && !startPressedState;

					if (startPressedState)
					{
						
			            if(pressedSound != null)
			            {
							// The sound plays only when soundOnOff is 0.
							if(GameController.soundOnOff == 0)
							{
			                	GameObject temp = new GameObject();
					            AudioSource asource = temp.AddComponent<AudioSource>();
					            asource.clip = pressedSound;
					            asource.loop = false;
					            asource.Play();
					            // The holder survives a level load so the clip can finish; it is
					            // then removed after the clip's length.
					            DontDestroyOnLoad(temp);
					            Destroy(temp, pressedSound.length);
						   	}
			            }
						// The argument is always sent as a string.
						bool hasArgument = argument != null && argument.Length > 0;
						if(hasArgument)
						{
							foreach(GameObject obj in targets)
								obj.SendMessage(message, argument);
						}
						else
						{
							foreach(GameObject obj in targets)
								obj.SendMessage(message);
						}
					}
				}
				else
				{
					// Missing the button cancels a pending press, so releasing elsewhere never
					// fires.
					pressed = false;
				}
			}
		}
		
	}
}
