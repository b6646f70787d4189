using UnityEngine;

/// <summary>
/// Drives the hero in a run, as PlayerTutorailScript does in the tutorial without its hints:
/// automatic run, right-half tap to jump (once more in the air while AllowDubleJump), left-half tap
/// to roll. An obstacle from the pool costs a life unless the shield or the boost is on; the third
/// hit ends the run.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	#region Variables
	private CharacterController player;
	private PackedSprite playerSpriteAnim;
	public Animation myAnim;
	private GameState gameManagerState;
	private ScoreManager gameManagerScore;
	private ObstacleEntryScript obstacleEntryScript;
	public ClickManagerHUD clickmanager;

	private Vector3 moveDirection = Vector3.zero;
	public float playerRunSpeed = 40.0f;
	public float playerJumpHeight = 120.0f;
	public float gravity = 370.0f;
	public float playerOldSpeed;
	private bool triggerSpeed = true;
	private bool spritePlayed = false;
	private bool dubleJumped = false;

	private GameObject playerMesh;
	private GameObject kidTrailRenderer;
	private GameObject tornadoObject;
	public GameObject magnetInHand;

	// hits taken in this run
	public int life;
	public bool hitwithObstacle = true;
	private bool activateMagnet = false;
	private bool activateTornado = false;
	private bool allowDubleJump = false;
	private bool activeBoost = false;
	private AudiomanagerScript audiomanagerScriptReff;
	#endregion

	void Start()
	{
		audiomanagerScriptReff = GameObject.Find("AudioManager").GetComponent<AudiomanagerScript>();
		tornadoObject = transform.Find("Tornado").gameObject;
		playerSpriteAnim = GetComponent<PackedSprite>();
		kidTrailRenderer = transform.Find("RollTrailRender").gameObject;
		kidTrailRenderer.active = false;
		playerMesh = GameObject.FindGameObjectWithTag("PlayerMeshTag");
		gameManagerState = GameObject.Find("GameManager").GetComponent<GameState>();
		gameManagerScore = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		obstacleEntryScript = GameObject.Find("GameManager").GetComponent<ObstacleEntryScript>();
		myAnim = transform.Find("astroboy").GetComponent<Animation>();
		player = GetComponent<CharacterController>();
	}

	void Update()
	{
		// Nothing moves while the run is paused or over.
		if(gameManagerState.gameStateObj != GameState.GameStateEnum.GameStart || Time.timeScale == 0)
		{
			return;
		}

		// The run speed is applied once; setting TriggerSpeed true reapplies playerRunSpeed on the
		// next frame. The hero runs along negative x.
		if(triggerSpeed)
		{
			moveDirection.x = -playerRunSpeed;
			triggerSpeed = false;
		}

		if(player.isGrounded)
		{
			dubleJumped = false;
			if(!activateTornado)
			{
				myAnim.Play(activateMagnet ? "RunMeg" : "kidRunNew");
			}
		}
		else
		{
			moveDirection.y -= gravity * Time.deltaTime;
		}

		if(Input.GetMouseButtonUp(0))
		{
			spritePlayed = false;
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

		if(Input.GetMouseButtonDown(0) && Input.mousePosition.x > Screen.width/2)
		{
			// A second jump in the air needs the double jump power, and is allowed once.
			if(player.isGrounded || (allowDubleJump && !dubleJumped))
			{
				dubleJumped = !player.isGrounded;
				Jump();
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			Roll();
		}

		player.Move(moveDirection * Time.deltaTime);
	}

	void Jump()
	{
		if(!activateTornado)
		{
			myAnim.Play(Random.Range(0, 2) == 0 ? "jump" : "jumpRol");
		}
		// A roll in the air may have left gravity at 1500, which would cut the jump short.
		gravity = 370.0f;
		audiomanagerScriptReff.JumpSound();
		moveDirection.y = playerJumpHeight;
	}

	void Roll()
	{
		// Rolling in the air pulls the hero down fast.
		if(!player.isGrounded)
		{
			gravity = 1500.0f;
		}
		// Rolling hides the 3D mesh and shows the packed sprite on this object instead.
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

	void OnTriggerEnter(Collider other)
	{
		if(gameManagerState.gameStateObj != GameState.GameStateEnum.GameStart || System.Array.IndexOf(obstacleEntryScript.enemyPool, other.gameObject) < 0)
		{
			return;
		}
		// The shield and the boost carry the hero through.
		if(activateTornado || activeBoost)
		{
			return;
		}
		life++;
		myAnim.Play("hit");
		if(life >= 3)
		{
			gameManagerState.gameStateObj = GameState.GameStateEnum.GameOver;
			moveDirection = Vector3.zero;
			clickmanager.GameOverHUD(gameManagerScore.DistanceCoverd, gameManagerScore.totalCoinCollect);
		}
	}

	#region Public Getters and Setters
	public bool TriggerSpeed
	{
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
	// The magnet shows in the hero's hand and switches the run to the magnet run.
	public bool ActivateMagnet
	{
		get
		{
			return activateMagnet;
		}
		set
		{
			activateMagnet = value;
			magnetInHand.active = value;
		}
	}
	// The tornado is the shield around the hero.
	public bool ActivateTornado
	{
		get
		{
			return activateTornado;
		}
		set
		{
			activateTornado = value;
			tornadoObject.active = value;
		}
	}
	public bool AllowDubleJump
	{
		get
		{
			return allowDubleJump;
		}
		set
		{
			allowDubleJump = value;
		}
	}
	public bool ActiveBoost
	{
		get
		{
			return activeBoost;
		}
		set
		{
			activeBoost = value;
		}
	}
	#endregion
}
