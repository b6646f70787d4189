/*
 * Drives the player through a tutorial run. Each frame it sets a horizontal run velocity and
 * applies gravity while airborne. A tap on the right half of the screen is read as a jump and a
 * tap on the left half as a roll, and the controller is moved once at the end of Update. Trigger
 * zones in OnTriggerEnter freeze time with Time.timeScale 0, show a tutorial object and set
 * rightHandBool or leftHandBool; the matching tap in Update restores time and performs the move.
 * Start must run first, because Update and the triggers use the references it caches.
 */
using UnityEngine;
public class PlayerTutorailScript : MonoBehaviour
{
    #region Variables
    //obntain the player data..
    private CharacterController player;
    private PackedSprite playerSpriteAnim;
    public Animation myAnim;
    private Transform myTransform;
	private GameState gameManagerState;
	private PowerUpManager gameManagerPower;
	private ScoreManager gameManagerScore;
	
    //public variables....
    public bool jumpEnable;
    //settings for player movement
    private Vector3 moveDirection = Vector3.zero;
    public float playerRunSpeed = 40.0f;
    public float playerJumpHeight = 120.0f;
	
    public float gravity = 370.0f;
	private GameObject playerMesh;
	
    /// <summary>
    /// While true, the next GameStart Update copies -playerRunSpeed into moveDirection.x and clears
    /// the flag, so a new run speed takes effect only after TriggerSpeed is set again.
    /// </summary>
    private bool triggerSpeed = true;
	/// <summary>
	/// Set by a left-half tap while airborne and cleared on release; while true, the roll branch in
	/// Update runs every frame, not only on the press frame.
	/// </summary>
	private bool allowRoll = false;
	/// <summary>
	/// Stops the kidRoll sprite animation from restarting on each frame that the roll branch
	/// repeats.
	/// </summary>
	private bool spritePlayed = false;
    private bool allowControls = true;
	
	private GameObject kidTrailRenderer;
	
    //jump and roll..

    private RaycastHit hit;
    private int selectJumpAnim;
	//power up support....
	
 
    private PackedSprite tornadoAnim;
    private Vector3 tornadoAnimTransform;
	// power up
	private bool activateTornado = false;
	private bool rolling = false;
	
	private bool standTornadoPlayed = false;
	private bool activateMagnet = false;
	 private GameObject jumpPuff;
	
	public GameObject magnetInHand;
	
	public float playerOldSpeed;
	
	private Animation cameraAnimation;
	private bool tornadoRollPlayed = false;
	
	public bool activateBoost = false;
	
	//tutorial varibales
	
	public GameObject leftSideTutorialScreen;
	public GameObject rightSideTutorialScreen;
	private bool jumped = false;
	 public GameObject arrow;
public GameObject flyingLukaTxtScreen;
	/// <summary>
	/// Gates the jump: a right-half press does nothing unless a trigger zone has set this.
	/// </summary>
	private bool rightHandBool;
	/// <summary>
	/// Gates the roll the same way for left-half presses.
	/// </summary>
	private bool leftHandBool;
	private bool check;
	private bool timeFrozen ;
	 private AudiomanagerScript audiomanagerScriptReff;
		
    #endregion
	 void Start()
    {
		// Each lookup is dereferenced at once, so these children and the AudioManager and
		// GameManager scene objects must exist.
		jumpPuff = transform.Find("JumpPuf").gameObject;
		audiomanagerScriptReff = GameObject.Find("AudioManager").GetComponent<AudiomanagerScript>();
		tornadoAnimTransform = transform.position;
		tornadoAnim = transform.Find("Tornado").GetComponent<PackedSprite>();
			playerSpriteAnim = GetComponent<PackedSprite>();
		kidTrailRenderer = transform.Find ("RollTrailRender").gameObject;
		kidTrailRenderer.active = false;
		playerMesh = GameObject.FindGameObjectWithTag ("PlayerMeshTag");
		gameManagerState = GameObject.Find("GameManager").GetComponent<GameState>();
		cameraAnimation = Camera.main.GetComponent<Animation>();
		myTransform = transform;
		 myAnim = myTransform.Find("astroboy").GetComponent<Animation>();
		
        player = GetComponent<CharacterController>();
		//begin animation
			
		InitializeAnimations();
		
		//collision ignore
		
		Physics.IgnoreLayerCollision(11, 13, true);
		
		// Setting this state is what enables the movement block in Update.
		gameManagerState.gameStateObj = GameState.GameStateEnum.GameStart;
		
  	}
    // Update is called once per frame
    void Update()
    {
		
	
		if(gameManagerState.gameStateObj == GameState.GameStateEnum.GameStart)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, 3.063862f);
			
			if(triggerSpeed)
			{
    	       	// Negative x is the run direction; at the default of 40 the player covers 40 units
    	       	// per second.
    	       	moveDirection.x = -playerRunSpeed;
    	        triggerSpeed = false;
				
    	    }
			
    	     
    	    if(player.isGrounded)
    	    {
				jumped = false;
				
    		    // Only ground tagged plat within 5 units below tilts the player. The Slerp factor,
    		    // smoothDeltaTime times 10, is about 0.17 at 60 frames per second, so the up axis
    		    // eases toward the surface normal over several frames.
    		    if(Physics.Raycast (transform.position, -transform.up, out hit,5))
				{
    		        if(hit.transform.tag == "plat")
					{
    			        Quaternion rotation = Quaternion.LookRotation(transform.forward, hit.normal);
    			        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.smoothDeltaTime * 10);
    		        }
    		    }
				
    		    // allowControls only chooses between the idle and run clips; the jump and roll
    		    // input below ignores it.
    		    if(allowControls)
				{
    			   // A zero x speed means the player is stopped, so the idle clip loops. Otherwise
    			   // the magnet state picks the run clip, and an active tornado suppresses both
    			   // clips.
    			   if(moveDirection.x == 0 && !myAnim.IsPlaying("IdleFootWorkRefine"))
    			 	 	{
    							myAnim.Play("IdleFootWorkRefine");
    						
    				 	}
    			    else if(moveDirection.x != 0 && !activateTornado)
    				{
    					if(activateMagnet)
						{
							myAnim.Play("RunMeg");
						}
						else if(!activateMagnet)
						{
							myAnim.Play("kidRunNew");
						}
    			   }
           		 }
			
    	    }
		
    	     
    	     if(!player.isGrounded)
			{
				if(Input.GetMouseButtonDown(0))
				{
				
					if(Input.mousePosition.x <Screen.width/2)
	   	        	{
				            allowRoll = true;
				            // The raised gravity gives a fast fall: an upward speed of 120 is
				            // cancelled in about 0.08 s instead of 0.32 s at 370.
				            gravity = 1500.0f;
				    		
	    	    	}
    	        }
    		 
    	        // Gravity acts only in the air and only in the GameStart state.
    	        moveDirection.y -= gravity * Time.deltaTime;
					
				
    		}
		
		
        }
		
        // Releasing the press ends any roll. The roll sprite is hidden, the mesh returns unless a
        // tornado is active, and the roll flags reset for the next press.
        if(Input.GetMouseButtonUp(0))
		{

			rolling = false;
			tornadoRollPlayed = false;
			spritePlayed = false;
			standTornadoPlayed = false;
			allowRoll = false;
			
			gameObject.renderer.enabled = false;

			if(!activateTornado)
			{
				playerMesh.active = true;
			}
			
			kidTrailRenderer.active = false;
			
			if(activateMagnet && !activateTornado)
			{
				magnetInHand.active = true;
			}
		}
	
	// jumped blocks a second jump until the controller is grounded again, where it is cleared.
	if(Input.GetMouseButtonDown(0) && Input.mousePosition.x > Screen.width/2 && !jumped)
		{
							if(rightHandBool)
							{
							
						
								// timeFrozen marks a freeze set by a trigger zone, so the tap
								// resumes time only once per zone.
								if(timeFrozen)
				{
				Time.timeScale = 1.0f;
				
				timeFrozen = false;
			}
				check = true;
						jumped = true;
			jumpEnable = true;
			
			rightSideTutorialScreen.SetActive(false);
			arrow.SetActive(false);
			flyingLukaTxtScreen.SetActive(false);
			
			if(!activateTornado)
			{
				// With int bounds, Random.Range excludes the upper bound, so this picks 0 or 1
				// with equal chance.
				selectJumpAnim = Random.Range (0,2);
		
				if(selectJumpAnim == 0)
				{
					myAnim.Play("jump");
				}
				else if(selectJumpAnim == 1)
				{
					myAnim.Play("jumpRol");
				}
			}

    		// Resetting gravity undoes any fast fall. At speed 120 against 370, the jump peaks
    		// after about 0.32 s and roughly 19 units up.
    		gravity = 370.0f;

    	   		audiomanagerScriptReff.JumpSound();

    	   		moveDirection.y = playerJumpHeight;
		}
		}
		else if(Input.GetMouseButtonDown(0) || allowRoll)
	 	{
							if(Input.mousePosition.x <Screen.width/2 && leftHandBool )
				{
			
				leftSideTutorialScreen.SetActive(false);
			
				flyingLukaTxtScreen.SetActive(false);
						
				rolling = true;
				if(timeFrozen)
				{
				Time.timeScale = 1.0f;
				timeFrozen = false;
				}
				
				check = true;
				// The roll is shown by this object's sprite, so the 3D mesh and the hand magnet
				// are hidden while it plays.
				playerMesh.active = false;
				gameObject.renderer.enabled = true;
				
				if(activateMagnet)
				{
					magnetInHand.active = false;
				}
				
				if(!activateTornado && !spritePlayed)
				{
					playerSpriteAnim.PlayAnim("kidRoll");
					
					spritePlayed = true;
				}
				
				kidTrailRenderer.active = true;
	     	}
		}
		
    	// MOVE THE CONTROLLER
    player.Move(moveDirection * Time.deltaTime);
    }
    //initializing animations....
    void InitializeAnimations()
    {
		// Each indexer needs the named clip on the astroboy Animation. Layer 1 clips such as jump
		// and hit play over the layer 0 run and idle loops, and KidNewHitRoll uses ClampForever so
		// it holds its last frame.
		myAnim["run"].wrapMode = WrapMode.Loop;
		myAnim["run"].speed = 1.3f;
		
		myAnim["IdleFootWorkRefine"].wrapMode = WrapMode.Loop;
		myAnim["IdleFootWorkRefine"].speed = 1f;
		
		myAnim["kidRunNew"].wrapMode = WrapMode.Loop;
		
		myAnim["kidRunNew"].speed = 1.8f;
		
		
		myAnim["RunMeg"].wrapMode = WrapMode.Loop;
		
		myAnim["RunMeg"].speed = 1.3f;
		
        myAnim["jump"].wrapMode = WrapMode.Once;
        myAnim["jump"].speed = 0.7f;
		myAnim["jump"].layer = 1;
		
		myAnim["jumpRol"].wrapMode = WrapMode.Once;
		myAnim["jumpRol"].speed = 1f;
		myAnim["jumpRol"].layer = 1;
		
		
		myAnim["Roll"].wrapMode = WrapMode.Loop;
		myAnim["Roll"].speed = 4.5f;
		
		
		myAnim["antis"].wrapMode = WrapMode.Once; 
		myAnim["antis"].speed = 0.8f;
		
		
		myAnim["hit"].wrapMode = WrapMode.Once;
		myAnim["hit"].speed = 0.8f;
		myAnim["hit"].layer = 1;
		
		myAnim["KidNewHitRoll"].wrapMode = WrapMode.ClampForever;
		myAnim["KidNewHitRoll"].speed = 1f;
		myAnim["KidNewHitRoll"].layer = 1;
		
		myAnim["KidHitNewBaricade1"].wrapMode = WrapMode.Once;
		myAnim["KidHitNewBaricade1"].speed = 0.9f;
		myAnim["KidHitNewBaricade1"].layer = 1;
		
		myAnim["KidGetUp"].wrapMode = WrapMode.Once;
		myAnim["KidGetUp"].speed = 1f;
		myAnim["KidGetUp"].layer = 1;
		
		myAnim["KidGetUp1"].wrapMode = WrapMode.Once;
		myAnim["KidGetUp1"].speed = 1f;
		myAnim["KidGetUp1"].layer = 1;
		
    }
	
    //collision detection
    void OnTriggerEnter(Collider other)
    {
		// The tags in this else-if chain exclude one another. The Enable and Disable tags further
		// down are checked separately, so one collider can match both.
		if(other.collider.tag == "FlyLukaTriger")
		{
			// Time scale zero freezes the level; only a tap handled in Update with timeFrozen set
			// restores it to 1.
			Time.timeScale = 0.0f;
			
			rightSideTutorialScreen.SetActive(true);
			
			// Schedules the finger hint on the right screen through RightFingerEnabled.
			Invoke("RightFingerEnabled",0f);
			rightHandBool = true;
			timeFrozen = true;
		}
		else if(other.collider.tag == "BericadeTut")
		{
			Time.timeScale = 0.0f;
			leftHandBool = true;
			leftSideTutorialScreen.SetActive(true);
Invoke("LeftFingerEnabled",0f);

			
		timeFrozen = true;
		}
		
		else if(other.collider.tag == "FrontLukaTut")
		{
			// Freezes at the front obstacle with the jump allowed and the roll blocked, so only a
			// right-side tap continues.
			arrow.SetActive(true);
			rightHandBool = true;
			Time.timeScale = 0.0f;
			leftHandBool = false;
			timeFrozen = true;
		}
		else if(other.collider.tag == "AboveTag")
		{
				audiomanagerScriptReff.KillLukaSound();
		// The component that handles the kill sits two levels above the collider that was touched.
		other.collider.gameObject.transform.parent.parent.gameObject.GetComponent<FrontLukaObstTuTorial>().LukaDead();
		}
		
		
		else if(other.collider.tag == "FlylukaTut")
		{
			rightHandBool = true;
			flyingLukaTxtScreen.SetActive(true);
			
			Time.timeScale = 0.0f;
			timeFrozen = true;
		}
		
		
		else if(other.collider.tag == "BarrigadeSmall")
		{
      			myAnim.Play("KidNewHitRoll");
		}
		
		else if(other.collider.tag == "MainScene")
		{
			audiomanagerScriptReff.BreakBarrigadeSound();
			// Leaving the tutorial loads the scene named test.
			Application.LoadLevel("test");
			 
		}
		// These zones switch which tap works, without freezing time.
		if(other.collider.tag == "JumpDisable")
    	{
    	
			       rightHandBool = false;
    	}

    	if(other.collider.tag == "JumpEnable")
    	{
    	    
	    	  rightHandBool = true;
    	}

    	if(other.collider.tag == "RollEnable")
    	{
    	    
	    	  leftHandBool = true;
    	}

    	if(other.collider.tag == "RollDisable")
    	{
    	    
	    	  leftHandBool = false;
    	}
    }

    #region Public Getters and Setters
    /// <summary>
    /// Writing this changes the live speed directly, unlike PlayerRunSpeed, which applies only once
    /// TriggerSpeed is set true.
    /// </summary>
    public float PlayerMoveDirectionX
    {
        get
        {
            return moveDirection.x;
        }
        set
        {
            moveDirection.x = value;
        }
    }

    //tigger speed setter
    public bool TriggerSpeed
    {
        // Setting this true makes the next GameStart Update reapply -playerRunSpeed to x.
        set
        {
            triggerSpeed = value;
        }
    } 
	public float PlayerRunSpeed
	{
		get
		{
			   return playerRunSpeed;
		}
		set
		{
			playerRunSpeed = value;
		}
	}
	public float PlayerOldSpeed
	{
		get
		{
			return playerOldSpeed;
		}
		set
		{
			playerOldSpeed = value;
		}
	}
    public bool AllowControls
    {
        get
        {
            return allowControls;
        }
        set
        {
            allowControls = value;
        }
    }
    /// <summary>
    /// Reflects the ground contact found by the most recent Move call.
    /// </summary>
    public bool IsGrounded
    {
        get
        {
            return player.isGrounded;
        }
    }
	
    #endregion
	
 
	
	/// <summary>
	/// Shows the finger hint under the left screen; the child must be named exactly Sprite
	/// (finger_01).
	/// </summary>
	void LeftFingerEnabled()
	{
		Debug.Log("jhasgdjhsdjhdgsss"+leftSideTutorialScreen.transform.FindChild("Sprite (finger_01)").gameObject);
		leftSideTutorialScreen.transform.FindChild("Sprite (finger_01)").gameObject.SetActive(true);
		
	}
	/// <summary>
	/// Same as LeftFingerEnabled, for the right screen.
	/// </summary>
	void RightFingerEnabled()
	{
		Debug.Log("Right jhfjh "+rightSideTutorialScreen.transform.FindChild("Sprite (finger_01)").gameObject);
		rightSideTutorialScreen.transform.FindChild("Sprite (finger_01)").gameObject.SetActive(true);
		
	}
}
