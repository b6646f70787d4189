/*
 * Runs a tabbed shop screen. Three tab handlers each show one of the boost, store and earn-coin
 * grids, hide the other two, and swap the header and button sprites. Buy handlers play a click
 * sound, most log an analytics event through ScoreManager, and they pass the purchase on to
 * StoreManagement. Start caches every reference and each grid's starting position, which the tab
 * handlers use to restore that grid's height. Escape and the home button leave the screen, and the
 * like offer hides itself for good once it has been claimed.
 */
using UnityEngine;

public class ScrollViewScript : MonoBehaviour {
	public GameObject  boostGridPanel;
	public GameObject  storeGridPanel;
	public GameObject  earncoinGridPanel;

	public GameObject  boostButton;
	public GameObject  earncoinButton;		
	public GameObject  storeButton;

	public GameObject  _mainMenuHUD;
	public GameObject  _scrollViewHUD;

	public GameObject topText;
	
	//Initial Bar Value.
	private float increaseCoinDoublerBarValue;
	private float increaseMagnetBarValue;
	private float increaseMultiplyerBarValue;
	private float increaseVicinityBarValue;
	
	//Store Management Class Reference.
	private StoreManagement storeInformation;
	
	/// <summary>
	/// Captured once in Start; only the y component is ever restored from them.
	/// </summary>
	private Vector3 boostGridPosition;
	private Vector3 storeGridPosition;
	private Vector3 earnCoinGridPosition;

	public GameObject facebookLikeGrid;

	public UIGrid earnGridPanel;

	private PlayerOnlineInformation playerOnlineInformation;
	private ScoreManager scoreScript;

	//Gameover Hud.
	public GameObject GameOverHUD;
	
	private AudiomanagerScript audiomanagerScriptReff;
	private UISprite topTextSprite;
	
	private UISlicedSprite boostButtonBackground_Sprite;
	private UISlicedSprite earncoinButtonBackground_Sprite;
	private UISlicedSprite storeButtonBackground_Sprite;

	// Use this for initialization
	void Start () 
	{
		// Looked up by object name alone, so the first object named AudioManager supplies the
		// click sound.
		audiomanagerScriptReff  = GameObject.Find("AudioManager").GetComponent<AudiomanagerScript>();  

		//Fetching Scoremanager Class.
		scoreScript = GameObject.Find ("GameManager").GetComponent<ScoreManager> ();
		
		//Fetching Player Online Information. 
		playerOnlineInformation = GameObject.Find ("ApplicasaStore").GetComponent<PlayerOnlineInformation>();
		
		
		//Instantiate Grid Position.
		boostGridPosition = boostGridPanel.transform.position;
		storeGridPosition = storeGridPanel.transform.position ;
		earnCoinGridPosition = earncoinGridPanel.transform.position;

		boostButtonBackground_Sprite  = boostButton.GetComponentInChildren<UISlicedSprite>();
		earncoinButtonBackground_Sprite  = earncoinButton.GetComponentInChildren<UISlicedSprite>();
		storeButtonBackground_Sprite  = storeButton.GetComponentInChildren<UISlicedSprite>();
		
		//Store Managemnent Script Reference.
		storeInformation = GameObject.Find("ApplicasaManagement").GetComponent<StoreManagement>();
		
		topTextSprite = topText.GetComponent<UISprite>();
		
		// A saved Yes hides the like entry on later visits; repositionNow makes the UIGrid lay out
		// its remaining children again so no gap is left.
		if(PlayerPrefs.GetString("FacebookLiked").Equals("Yes")){
			facebookLikeGrid.SetActive(false);
			earnGridPanel.repositionNow = true;
		}
	}

	// Update is called once per frame
	void Update () {
	
		// GetKey reports true on every frame the key is held, so the switch repeats while it is
		// held; a Back_Handle value other than the two checked does nothing.
		if(Input.GetKey("escape"))
		{
			if(PlayerPrefs.GetString("Back_Handle").Equals("Menu_HUD")){
				_mainMenuHUD.SetActive(true);
				_scrollViewHUD.SetActive(false);
			}else if(PlayerPrefs.GetString("Back_Handle").Equals("GameOver_HUD"))
			{
				GameOverHUD.SetActive(true);
				_scrollViewHUD.SetActive(false);
			}
		}
	}

	void OnDisable()
	{
		// Each time this screen is disabled, the bun key in PlayerPrefs is written as bun_one.
		PlayerPrefs.SetString("bun","bun_one");
	}
	
	void performBoostButtonOnClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();

		// Only y is reset to its Start value, which undoes vertical movement of the grid while
		// keeping its current x and z.
		boostGridPanel.transform.position = new Vector3(boostGridPanel.transform.position.x,boostGridPosition.y ,boostGridPanel.transform.position.z);

		// Each tab sets its own pressed sprite and the normal sprite on the other two; these names
		// must exist in the atlas.
		topTextSprite.spriteName = "boost_text";		
		boostButtonBackground_Sprite.spriteName = "boost_pressed";
		earncoinButtonBackground_Sprite.spriteName = "earncoin_normal";
		storeButtonBackground_Sprite.spriteName = "store_normal";
		
		// Exactly one of the three grids stays active after a tab click.
		boostGridPanel.SetActive(true);
		earncoinGridPanel.SetActive(false);
		storeGridPanel.SetActive(false);
	}

	void performStoreButtonOnClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();

		storeGridPanel.transform.position = new Vector3 (storeGridPanel.transform.position.x,storeGridPosition.y,storeGridPanel.transform.position.z);
		topTextSprite.spriteName = "store_text";
		boostButtonBackground_Sprite.spriteName = "boost_normal";
		earncoinButtonBackground_Sprite.spriteName = "earncoin_normal";
		storeButtonBackground_Sprite.spriteName = "store_pressed";
		boostGridPanel.SetActive(false);
		earncoinGridPanel.SetActive(false);
		storeGridPanel.SetActive(true);
		
	}

	void performEarnCoinButtonOnClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		earncoinGridPanel.transform.position = new Vector3(earncoinGridPanel.transform.position.x,earnCoinGridPosition.y ,earncoinGridPanel.transform.position.z);
		topTextSprite.spriteName = "earn_text";
		boostButtonBackground_Sprite.spriteName = "boost_normal";
		earncoinButtonBackground_Sprite.spriteName = "earncoin_pressed";
		storeButtonBackground_Sprite.spriteName = "store_normal";
		boostGridPanel.SetActive(false);
		earncoinGridPanel.SetActive(true);
		storeGridPanel.SetActive(false);
		
	}

	
	void coinDoubler_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();

		// The analytics event is logged before the purchase is passed to StoreManagement; each buy
		// handler follows this same order.
		scoreScript.mNerdFlurry.LogEvent("CoinDoublerBuyButtonClick", false);
		storeInformation.BuyCoinDoubler();
	}
	
	void magnet_BuyButtonClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("MagnetBuyButtonClick", false);
		storeInformation.BuyMagnet();
	}
	
	void tornado_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("TornadoBuyButtonClick", false);
		
		storeInformation.BuyTornadoPower();
	}
	
	void multiplyer_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("MultiplyerBuyButtonClick", false);
		storeInformation.BuyMultiplier();
	}
	
	void saveMeKeys_BuyButtonClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("SaveMeKeysBuyButtonClick", false);
		storeInformation.BuySaveMeKeys ();
		
	}
	
	void powerBooster_BuyButtonClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("PowerBoosterBuyButtonClick", false);
		storeInformation.BuyPowerBooster ();
		
	}
	
	void jumboCoin_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("JumboCoinBuyButtonClick", false);
		storeInformation.BuyJumboCoin ();
	}
	
	void doubleJump_BuyButtonClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("DoubleJumpBuyButtonClick", false);
		storeInformation.BuyDoubleJump ();
		
	}

	void twitter_LikeButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("FaceBookLikeButtonClick", false);
		// Opens an external page only; no currency or PlayerPrefs flag is set here.
		Application.OpenURL ("https://twitter.com/ExampleGameStudio");

	}

	void bagOfCoins_BuyButtonOnClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("bagOfCoinsBuyButtonClick", false);
		storeInformation.BuyBagOfCoins ();

	}

	void stackOfCoins_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("StackOfCoinsBuyButtonClick", false);
		storeInformation.BuyStackOfCoins ();

	}

	void pileOfCoins_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("PileOfCoinsBuyButtonClick", false);
		storeInformation.BuyPileOfCoins ();

	}

	void pilesOfCoins_BuyButtonClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		storeInformation.BuyPilesOfCoins ();
	}

	void homeButtonOnClick()
	{
		audiomanagerScriptReff.MenuBtnSoundSound();

		// Returns to the main menu directly, without reading Back_Handle.
		_mainMenuHUD.SetActive(true);
		_scrollViewHUD.SetActive(false);
	}

	
	//Facebook Like Buy Integration.
	public void facebook_LikeButtonClick()
	{	
		audiomanagerScriptReff.MenuBtnSoundSound();
		
		scoreScript.mNerdFlurry.LogEvent("FaceBookLikeButtonClick", false);
		
		// The reward path runs only when online: it opens the page, asks for 500 main currency,
		// hides the entry, re-lays the grid and saves the flag that Start checks. When offline,
		// nothing happens beyond the sound and log.
		if(playerOnlineInformation.IsPlayerOnline == true){
			Application.OpenURL ("https://www.facebook.com/pages/ExampleGamePage/000000000000000?skip_nax_wizard=true");
			
			Applicasa.IAP.GiveCurrency(500, Applicasa.Currency.MainCurrency, HandleGiveVirtualCurrency);
			facebookLikeGrid.SetActive(false);
			earnGridPanel.repositionNow = true;
			PlayerPrefs.SetString("FacebookLiked","Yes");
		}else if(playerOnlineInformation.IsPlayerOnline == false) {
		}
		
		
		
	}


	/// <summary>
	/// The attribute lets native code call this static method back under ahead-of-time compilation,
	/// which is why it must stay static.
	/// </summary>
	[MonoPInvokeCallback(typeof(Applicasa.Action))]
	public static void HandleGiveVirtualCurrency(bool success, Applicasa.Error error, string itemID, Applicasa.Actions action)
	{
		if (success)
		{
		
		}
	}
}
