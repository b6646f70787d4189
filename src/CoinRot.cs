/*
 * Handles what the player touches during a run. On each trigger entry the collider's tag is
 * matched against coin and power-up tags, and a match does four things: it updates PowerUpManager
 * or its ScoreManager, plays a sound, places a pooled flash effect, and hides the touched object.
 * Start must run before any pickup, because it fills both flash pools by tag, turns every flash
 * off, and caches the managers. Power flashes are switched off again by a short coroutine. Coin
 * flashes are only chosen and placed here.
 */
using UnityEngine;
using System.Collections;

public class CoinRot : MonoBehaviour
{
	public bool sartCamBool;
	private GameObject MyAudiomanager;
	private GameObject[] coinParticleEffects;
	private GameObject[] PowerParticleEffects;
	private GameObject selectParticleEffect;
	private GameObject selectPowerParticleEffect;
	/// <summary>
	/// Holds the PowerUpManager on the GameManager object; the ScoreManager is reached through it
	/// with GetComponent on that same object.
	/// </summary>
	PowerUpManager gameManager;
    GameState gameManagerState;
	public Texture particlatexture;
	public ClickManagerHUD _click ;
	public GameObject MyPlayer;
	AudiomanagerScript audioManager;
	PlayerScript playerScript;
	// Use this for initialization
	void Start ()
	{
		// Taken from the hierarchy root, so this collider is expected to sit under the object
		// carrying PlayerScript; it is used only by the magnet branch.
		playerScript = transform.root.GetComponent<PlayerScript>();
		// FindGameObjectsWithTag returns only active objects, so the pools must be gathered here
		// before HandleFlashFX switches them off; gathered later, they would come back empty.
		coinParticleEffects = GameObject.FindGameObjectsWithTag("FlashFX");
		PowerParticleEffects = GameObject.FindGameObjectsWithTag("PowerFlashFX");
		// GameManager is looked up by name twice, once for each component.
		gameManager = GameObject.Find("GameManager").GetComponent<PowerUpManager>();
        gameManagerState = GameObject.Find("GameManager").GetComponent<GameState>();
		MyAudiomanager=GameObject.Find("/MyCam/Main Camera/AudioManager");
		audioManager = MyAudiomanager.GetComponent<AudiomanagerScript>();
		// Turning every flash off marks all of them as free, since the Select methods treat an
		// inactive effect as available.
		HandleFlashFX();
		HandlePowerFlashFX();
	}

	void OnTriggerEnter(Collider other)
	{	
		
		// The checks are separate ifs, but an object has one tag, so at most one branch runs per
		// collision.
		if(other.gameObject.tag == "CoinDubler")
		{
			  
			  // Storing CoinDubler here is what makes later coin pickups pass 2 instead of 1 to
			  // the score.
			  gameManager.SetPowerUp(PowerUpManager.PowerState.CoinDubler);
			  audioManager.PowerSound ();
			  selectPowerParticleEffect = SelectPowerParticle();
			  selectPowerParticleEffect.SetActiveRecursively(true);
			  // The flash is raised 8 units above the pickup; a pickup at y = 1 shows its flash at
			  // y = 9.
			  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
			  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
			  StartCoroutine(PowerParticalReset());
			  // Deactivating the pickup stops it from firing this trigger again.
			  other.gameObject.SetActiveRecursively(false);
		}
		
			if(other.gameObject.tag == "DisDubler")
		{
			
			 
			  gameManager.SetPowerUp(PowerUpManager.PowerState.nxMultiplyer);			  
			  audioManager.PowerSound ();
			  selectPowerParticleEffect = SelectPowerParticle();
			  selectPowerParticleEffect.SetActiveRecursively(true);
			  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
			  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
			  StartCoroutine(PowerParticalReset());
			  // Besides the nxMultiplyer state, this pickup sets ScoreManager's DefaultDisVal
			  // directly to 2.
			  gameManager.GetComponent<ScoreManager>().DefaultDisVal = 2;
			  other.gameObject.SetActiveRecursively(false);
		}
		
		if(other.gameObject.tag == "Coins")
		{
				
			  audioManager.CoinSound ();
			  // Either power slot holding CoinDubler is enough, so one coin calls
			  // totalCoinNormal(1, 2) instead of (1, 1).
			  if(gameManager.CurrntPower == PowerUpManager.PowerState.CoinDubler || gameManager.CurrentPower2 == PowerUpManager.PowerState.CoinDubler)
			  {
					gameManager.GetComponent<ScoreManager>().totalCoinNormal(1, 2);
			  }else{
					gameManager.GetComponent<ScoreManager>().totalCoinNormal(1, 1);
			  }

			  selectParticleEffect = SelectCoinParticle();
			  selectParticleEffect.SetActiveRecursively(true);
			  // Coin flashes appear exactly at the coin, with no vertical offset.
			  selectParticleEffect.transform.position = other.gameObject.transform.position;
			  selectParticleEffect.transform.rotation = Quaternion.identity;
			  other.gameObject.SetActive(false);
			}
		
			if(other.gameObject.tag == "magnet")
			{
				  gameManager.SetPowerUp(PowerUpManager.PowerState.magnet);				  
				  audioManager.PowerSound ();
				  selectPowerParticleEffect = SelectPowerParticle();
				  selectPowerParticleEffect.SetActiveRecursively(true);
				  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
				  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
				  // The magnet sets both the power state and the player's own ActivateMagnet flag.
				  playerScript.ActivateMagnet = true;
				  StartCoroutine(PowerParticalReset());
				  other.gameObject.SetActiveRecursively(false);				 
			}
			
			if(other.gameObject.tag == "invinci")
			{
				  gameManager.SetPowerUp(PowerUpManager.PowerState.invisiblity);				  
				  audioManager.PowerSound ();
				  selectPowerParticleEffect = SelectPowerParticle();
				  selectPowerParticleEffect.SetActiveRecursively(true);
				  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
				  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
				  StartCoroutine(PowerParticalReset());
				  other.gameObject.SetActiveRecursively(false);				 
			}		
		
		if(other.gameObject.tag =="jumboCoin")
			{
				
				  // A jumbo coin does not change the power state; it passes PowerTimeJumbo as the
				  // second score argument.
				  gameManager.GetComponent<ScoreManager>().totalCoinNormal(1,  gameManager.PowerTimeJumbo);
				  selectPowerParticleEffect = SelectPowerParticle();
				  selectPowerParticleEffect.SetActiveRecursively(true);
				  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
				  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
				  StartCoroutine(PowerParticalReset());
				  audioManager.PowerSound ();
				  other.gameObject.SetActiveRecursively(false);
            
			}
		
		if(other.gameObject.tag =="BoostPowerUp")
			{
				gameManager.SetPowerUp(PowerUpManager.PowerState.BoostPowerup);
			  audioManager.PowerSound ();
			  selectPowerParticleEffect = SelectPowerParticle();
			  selectPowerParticleEffect.SetActiveRecursively(true);
			  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
			  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
			  StartCoroutine(PowerParticalReset());
			  other.gameObject.SetActiveRecursively(false);	
			}
		
		if(other.gameObject.tag =="dublejumpPowerTag")
			{
				gameManager.SetPowerUp(PowerUpManager.PowerState.DubleJump);
			  audioManager.PowerSound ();
			  selectPowerParticleEffect = SelectPowerParticle();
			  selectPowerParticleEffect.SetActiveRecursively(true);
			  selectPowerParticleEffect.transform.position = new Vector3(other.gameObject.transform.position.x , other.gameObject.transform.position.y + 8 , other.gameObject.transform.position.z);
			  selectPowerParticleEffect.transform.rotation = Quaternion.identity;
			  StartCoroutine(PowerParticalReset());
			  other.gameObject.SetActiveRecursively(false);	
			}
	}
	
	/// <summary>
	/// Scans in array order and returns the first inactive flash, or null once every pooled flash
	/// is active.
	/// </summary>
	GameObject SelectCoinParticle()
	{		
		foreach		(GameObject fx in coinParticleEffects)
		{
			if(!fx.active)
			{
				return fx;				
			}
		}		
		return null;
	}
	
	/// <summary>
	/// Same first-inactive search as SelectCoinParticle, over the power flash pool.
	/// </summary>
	GameObject SelectPowerParticle()
	{		
		foreach		(GameObject fx in PowerParticleEffects)
		{
			if(!fx.active)
			{
				return fx;				
			}
		}		
		return null;
	}
	
	void HandleFlashFX()
	{
		foreach(GameObject fx in coinParticleEffects)
		{
			fx.SetActiveRecursively(false);	
		}	
	}
	
	void HandlePowerFlashFX()
	{
		foreach(GameObject fx in PowerParticleEffects)
		{
			fx.SetActiveRecursively(false);	
		}	
	}	
	
	/// <summary>
	/// Each power pickup starts its own instance, so overlapping pickups each switch off only the
	/// flash they captured.
	/// </summary>
	IEnumerator PowerParticalReset()
	{	
		// The flash is kept here, as the next pickup changes the field before this one is hidden.
		GameObject flash = selectPowerParticleEffect;
		yield return new WaitForSeconds(0.2f);
		flash.SetActiveRecursively(false);
	}
}
