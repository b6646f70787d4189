/*
 * Runs the store and the bookkeeping at the end of a run. On Android and iPhone it refreshes the
 * coin and key labels every frame. Once per game over it credits the run's coins through
 * Applicasa, raises the stored best distance when the run beats it, and calls one of the two
 * Highscore posting methods. Each upgrade has a tier count that Start loads from PlayerPrefs; the
 * count indexes the matching ApplicasaStore price array and is saved again after a successful
 * purchase. Buy methods record what is being bought in static fields, and the static Applicasa
 * callbacks reach this component through the static instance set in Start, so Start must run
 * before any callback arrives.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using System.Text.RegularExpressions;
public class StoreManagement : MonoBehaviour {
     
	public UILabel Jumbocoin_Label;
	public UILabel Coindoubler_Label;
	public UILabel Magnet_Label;
	public UILabel Doublejump_Label;
	public UILabel Tornado_Label;
	public UILabel DoubleMultiplyer_Label; 
	public UILabel PowerBooster_Label;
	public Highscore highScoreManagement; 
	public UILabel scoreMultiplier; 
	private Applicasa.VirtualGood save_me_keys;
	/// <summary>
	/// Fetched once in Start. Update reads its key count every frame on mobile, and the game-over
	/// branch writes UserScore and saves it to the server.
	/// </summary>
	private Applicasa.User currentUser;
	private GameState gameInformation;
	private ScoreManager scoreInformation;
	private PlayerOnlineInformation playerOnlineInformation;
	/// <summary>
	/// Starts as the locally stored best distance and becomes this run's distance only when the run
	/// beats it.
	/// </summary>
	public int ScoreToBeSubmitted;
	/// <summary>
	/// Latch that lets the game-over branch in Update run once; that branch clears it, and any
	/// frame whose state is not GameOver sets it again.
	/// </summary>
	bool submitScore = true;
	private int oldScore; 
	private int scoreToSubmit; 
	public UISlider coinDoublerProgressBar; 
	public UILabel coinDoublerLabel; 
	public UISlider magnetButtonProgressBar;
	public UILabel magnetLabel; 
	public UISlider multiplierButtonProgressBar; 
	public UILabel multiplierLabel; 
	public UISlider tornado_PowerButtonProgressBar; 
	public UILabel tornadoLabel;
	public UISlider powerBoosterProgressBar; 
	public UILabel powerBoosterLabel;
	public UISlider jumboProgressBar;
	public UILabel powerJumboLabel; 
	public UISlider doubleJumpProgressBar; 
	public UILabel doubleJumpLabel; 
	public UILabel storeCoinDisplay; 
	public UILabel storeKeyDisplay; 
	/// <summary>
	/// Tier counts for each upgrade. Start replaces these 1s with PlayerPrefs values, which read as
	/// 0 for a key that was never saved. Each count is the index of the next price in its
	/// ApplicasaStore array and chooses how full its progress bar is.
	/// </summary>
	int coinDoublerCount = 1;
	int magnetCount = 1;
	int tornadoPowerCount = 1;
	int doubleMultiplierCount = 1;
	int powerBoostCount = 1;
	int powerJumboCount = 1;
	int doubleJumpCount = 1;
	private int highScore;
	/// <summary>
	/// Jumbo coin value that GetjamboTime picks from powerJumboCount; it stays 0 until that method
	/// runs.
	/// </summary>
	private int powerJumboCountNew; 
	private PowerUpManager powerUpManager;
	/// <summary>
	/// Static so the static purchase callbacks can read which coin pack or good the latest Buy call
	/// started.
	/// </summary>
	private static string coinPackBeingBought; 
	private static string goodBeingBought;  
	/// <summary>
	/// Static backing for NumberOfKeys, so every StoreManagement shares one value.
	/// </summary>
	private static int numberOfKeys;
	
	//Singleton
	static StoreManagement instance = null; 
	
	// Use this for initialization
	void Start () {
		//setting up singleton
		
		instance = this;
		
		//get the power up scirpt 
		
		powerUpManager = GameObject.Find("GameManager").GetComponent<PowerUpManager>();
		
		//Retrieve the user to get his Online keys and the High Score
		
		currentUser = Applicasa.User.GetCurrentUser();
		// PlayerPrefs.GetInt yields 0 when no high score was ever saved, so a first run beats any
		// positive distance.
		highScore = PlayerPrefs.GetInt("HighScore");	
		
		//getting script for current score management
		
		gameInformation = GameObject.Find("GameManager").GetComponent<GameState>();
		// GameState supplies the current game state and ScoreManager the coins and distance of the
		// run; Update reads both at game over.
		scoreInformation = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		
		//The online store is only used on Android and iPhone
	
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			
		//Initialize the Progress Bar and Add the new increment prices to the Nggui Labels
		
			StartCoroutine( InitializeLabelsAndProgressBars());
		
		}
		
		//set the displayable store labels 
		storeCoinDisplay.text = Applicasa.IAP.GetCurrentUserMainBalance().ToString();
		//set the scorwe to be submitted initially 
		ScoreToBeSubmitted = PlayerPrefs.GetInt ("HighScore");
		
		//get the powerup counts from the player prefs 
		coinDoublerCount  = PlayerPrefs.GetInt("CoinDoublerCount2");
		// These key strings must match the ones HandleVirtualGoodPurchase writes, such as
		// CoinDoublerCount2 and MagnetCount1, or bought tiers are lost on the next start. The
		// label coroutine started above waits two seconds, so it sees these loaded counts rather
		// than the initial 1s.
		magnetCount = PlayerPrefs.GetInt("MagnetCount1"); 
		tornadoPowerCount = PlayerPrefs.GetInt("TornadoPowerCount1"); 
		doubleMultiplierCount = PlayerPrefs.GetInt("MultiplierCount1"); 
		powerBoostCount = PlayerPrefs.GetInt("PowerBoostCount"); 
		powerJumboCount = PlayerPrefs.GetInt("PowerJumboCount"); 
		doubleJumpCount = PlayerPrefs.GetInt("DoubleJumpCount");
		//set the powerups 
		powerUpManager.SetPowers();
		// playerOnlineInformation is looked up only on Android and iPhone; the coin-pack and key
		// Buy methods read it to decide whether to call the store.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//get the online player information
			playerOnlineInformation = GameObject.Find("ApplicasaStore").GetComponent<PlayerOnlineInformation>();
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Balances are read again every frame here, rather than in the purchase callbacks, which
		// leave these labels alone.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//Player Coins are given to the player when he has finished
			//Update the store coins
			
			storeKeyDisplay.text = currentUser.UserSaveMeKeys.ToString();
			storeCoinDisplay.text =Applicasa.IAP.GetCurrentUserMainBalance().ToString();
			
			//See if the player has finished the game and call the upload score function
			
			if(gameInformation.gameStateObj == GameState.GameStateEnum.GameOver && submitScore)
			{
				//Check the coins collected and update the player with it on the server
				
				scoreToSubmit = scoreInformation.totalCoinCollect;
				// Credits the run's collected coins as main currency; HandleGiveVirtualCurrency
				// takes no action on the result.
				Applicasa.IAP.GiveCurrency(scoreToSubmit, Applicasa.Currency.MainCurrency,HandleGiveVirtualCurrency);
				//Check to see if the player highscore is greater than the previous highscore 
				
				if(PlayerPrefs.GetInt("HighScore") < scoreInformation.DistanceCoverd)
				{
					///Set the player high score to the new and save it too
							
							currentUser.UserScore = (int)scoreInformation.DistanceCoverd;							
							//set the saveable score 
							ScoreToBeSubmitted = (int)scoreInformation.DistanceCoverd;
							//save the player score on the server
							currentUser.Save(HandleSaveAction);
							//Save the score locally
							PlayerPrefs.SetInt("HighScore",(int)scoreInformation.DistanceCoverd);
							
							//set the coin int to the new high score
							
							highScore = (int)scoreInformation.DistanceCoverd;
				}
				else if(currentUser.UserScore >= scoreInformation.DistanceCoverd)
				{
					//Dont raise its High Score 
					
					//set the submit score variable to the last high score since we are losing this one 
					ScoreToBeSubmitted = PlayerPrefs.GetInt("HighScore");
				}
				
					//set the coin int to the best distance, this run's or an earlier one
					highScore = PlayerPrefs.GetInt("HighScore");
		
					// The else-if tests the exact opposite condition, so each game over calls
					// exactly one of the two Highscore posting methods.
					if(currentUser.UserIsRegisteredFacebook)
					{
						//Submit score to Facebook
						highScoreManagement.PostScoreLoggedInToFacebook();
					}
					
					else if(!currentUser.UserIsRegisteredFacebook)
					{
						//Submit score to facebook
						highScoreManagement.PostScoreToFacebook();	
					}
							
				// Blocks a second credit and post in later frames while the state stays GameOver.
				submitScore = false;
			}
		
		}
		// Any frame outside GameOver re-arms the latch, so a run that ends, restarts and ends
		// again is credited once for each GameOver.
		if(gameInformation.gameStateObj != GameState.GameStateEnum.GameOver){
			submitScore = true;
		}
	
	}
	//return the highscore 
	public int PlayerHighScore{
		// After a game over this is the PlayerPrefs best distance, whether or not that run beat
		// it; before any game over it is the value read in Start.
		get{return highScore;}
	}
	
	/// <summary>
	/// Each coin-pack method works the same way: when the player is online it stores the pack name
	/// for HandleVirtualCurrencyPurchase and starts the purchase; offline nothing happens.
	/// </summary>
	public void BuyStackOfCoins(){

		if(playerOnlineInformation.IsPlayerOnline){

			coinPackBeingBought = "StackOfCoins";

			Applicasa.IAP.BuyVirtualCurrency(ApplicasaStore.stackOfCoins,HandleVirtualCurrencyPurchase);	
		}

		else if(!playerOnlineInformation.IsPlayerOnline){

		}
	}
	public void BuyBagOfCoins(){

		if(playerOnlineInformation.IsPlayerOnline){

			coinPackBeingBought = "BagOfCoins";
			Applicasa.IAP.BuyVirtualCurrency(ApplicasaStore.bagOfCoins,HandleVirtualCurrencyPurchase);
		}
		else if(!playerOnlineInformation.IsPlayerOnline){

		}
	}
	public void BuyPileOfCoins(){
		
		if(playerOnlineInformation.IsPlayerOnline){

			coinPackBeingBought = "PileOfCoins";
			Applicasa.IAP.BuyVirtualCurrency(ApplicasaStore.pileOfCoins,HandleVirtualCurrencyPurchase);
		}

		else if(!playerOnlineInformation.IsPlayerOnline){
		}
	}
	public void BuyPilesOfCoins(){
		
		if(playerOnlineInformation.IsPlayerOnline){

			coinPackBeingBought = "PilesOfCoins";
			Applicasa.IAP.BuyVirtualCurrency(ApplicasaStore.pilesOfCoins,HandleVirtualCurrencyPurchase);
		}

		else if(!playerOnlineInformation.IsPlayerOnline){
		}
	}
	
	/// <summary>
	/// Unlike the coin packs and keys, the upgrade purchases are not gated on the online check.
	/// </summary>
	public void BuyCoinDoubler(){
			
			// goodBeingBought is set before the purchase, because the static callback uses it to
			// decide which upgrade to raise. Two overlapping purchases would share this one value.
			goodBeingBought = "CoinDoubler";
		
			// Counts 0 to 6 buy the good at that index, e.g. count 3 buys coinDoublers[3]. At 7
			// the purchase is skipped, but goodBeingBought has already been set.
			if(coinDoublerCount<7){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.coinDoublers[coinDoublerCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	/// <summary>
	/// Paid with real money. Its name matches no branch in HandleVirtualGoodPurchase, so a success
	/// there only reapplies powers through SetPowers and changes no count.
	/// </summary>
	public void BuySaveMeKeys(){
		
		if(playerOnlineInformation.IsPlayerOnline){
			
			goodBeingBought = "SaveMeKeys";
			
			
			Applicasa.IAP.BuyWithRealMoney(ApplicasaStore.save_me_keys,HandleVirtualGoodPurchase);
			
		}
		
		else if(!playerOnlineInformation.IsPlayerOnline){
			
		}
	}
	
	public void BuyMagnet(){
			
			goodBeingBought = "Magnet";
			
			// The other upgrades test count <= 6, which covers the same range as the coin
			// doubler's < 7 test.
			if(magnetCount<=6){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.magnets[magnetCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	
	public void BuyTornadoPower(){
			
			goodBeingBought = "tornado_Power";
			
			if(tornadoPowerCount<=6){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.tornadoPowers[tornadoPowerCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	
	public void BuyMultiplier(){
			
			goodBeingBought = "Multiplier";
			
			if(doubleMultiplierCount<=6){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.multipliers[doubleMultiplierCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	public void BuyPowerBooster(){
			
			goodBeingBought = "PowerBooster";
			if(powerBoostCount<=6){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.powerBoosters[powerBoostCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	
	public void BuyJumboCoin(){
			
			goodBeingBought = "JumboCoin";
			if(powerJumboCount<=6){
				Applicasa.IAP.BuyVirtualGood(ApplicasaStore.jumboCoins[powerJumboCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	
	public void BuyDoubleJump(){
			
			goodBeingBought = "DoubleJump";
			
			if(doubleJumpCount<=6){
			Applicasa.IAP.BuyVirtualGood(ApplicasaStore.doubleJumps[doubleJumpCount],1,Applicasa.Currency.MainCurrency,HandleVirtualGoodPurchase);
			}
	}
	 
	/// <summary>
	/// MonoPInvokeCallback marks a static method that native plugin code calls back, which
	/// ahead-of-time platforms such as iOS require. The success branch is empty, so the result of
	/// saving the user is not acted on.
	/// </summary>
	[MonoPInvokeCallback(typeof(Applicasa.Action))]
	public static  void HandleSaveAction(bool success, Applicasa.Error error, string itemID, Applicasa.Actions action)
	{
	    if (success)
	    {
		     
	    }
	}
	
	/// <summary>
	/// Result of crediting the run's coins; both outcomes leave state unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(Applicasa.Action))]
	public static  void HandleGiveVirtualCurrency(bool success, Applicasa.Error error, string itemID, Applicasa.Actions action)
	{
		if (success)
		{
			
		}
		
	} 
	
	/// <summary>
	/// This is static, so it reaches the shop through the singleton instance and reads goodBeingBought
	/// from the most recent Buy call.
	/// </summary>
	[MonoPInvokeCallback(typeof(Applicasa.Action))]
	public static void HandleVirtualGoodPurchase(bool success, Applicasa.Error error, string itemID, Applicasa.Actions action)
	{
		
		// Each branch raises the count first, so the label shows the price at the new index, which
		// is the price of the next purchase. It then refreshes the bar and saves the count.
		// Example: magnetCount 2 becomes 3, the label shows magnets[3], and MagnetCount1 is saved
		// as 3.
		if (success)
		{
			//Update the jump counts and make changes locally
			
			if(goodBeingBought.Equals("CoinDoubler"))
			{
				instance.coinDoublerCount++;
				instance.coinDoublerLabel.text = ApplicasaStore.coinDoublers[instance.coinDoublerCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeCoinDoublerProgressBar();
				PlayerPrefs.SetInt("CoinDoublerCount2", instance.coinDoublerCount);
	
			}
			
			else if(goodBeingBought.Equals("Magnet"))
			{
				instance.magnetCount++;
				instance.magnetLabel.text =  ApplicasaStore.magnets[instance.magnetCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeMagnetProgressBar();
				PlayerPrefs.SetInt("MagnetCount1",instance.magnetCount);
	
			}
			
			else if(goodBeingBought.Equals("tornado_Power"))
			{
				
				instance.tornadoPowerCount++;
				instance.tornadoLabel.text =  ApplicasaStore.tornadoPowers[instance.tornadoPowerCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeTornadoProgressBar();
				PlayerPrefs.SetInt("TornadoPowerCount1",instance.tornadoPowerCount);

			}
			
			else if(goodBeingBought.Equals("Multiplier"))
			{
				instance.doubleMultiplierCount++;
				// The in-game multiplier label shows the new count, e.g. 3 appears as x3.
				instance.scoreMultiplier.text = "x"+instance.doubleMultiplierCount;
				instance.multiplierLabel.text =  ApplicasaStore.multipliers[instance.doubleMultiplierCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeMultiplierProgressBar();
				PlayerPrefs.SetInt("MultiplierCount1",instance.doubleMultiplierCount);

			}
			else if(goodBeingBought.Equals("PowerBooster"))
			{
				instance.powerBoostCount++;
				instance.powerBoosterLabel.text =  ApplicasaStore.powerBoosters[instance.powerBoostCount].VirtualGoodMainCurrency.ToString();
				instance.InitializePowerBoosterProgressBar();
				// The PowerBoostCount property returns the field just raised, so the saved value
				// is the new count.
				PlayerPrefs.SetInt("PowerBoostCount",instance.PowerBoostCount);

			}
			else if(goodBeingBought.Equals("JumboCoin"))
			{
				instance.powerJumboCount++;
				// Here the count is saved before the label and bar update, unlike in the other
				// branches; the saved value is the same either way.
				PlayerPrefs.SetInt("PowerJumboCount",instance.PowerJumboCount);
				instance.powerJumboLabel.text =  ApplicasaStore.jumboCoins[instance.powerJumboCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeJumboCoinProgressBar();
			}
			else if (goodBeingBought.Equals("DoubleJump"))
			{
				instance.doubleJumpCount++;
				instance.doubleJumpLabel.text =  ApplicasaStore.doubleJumps[instance.doubleJumpCount].VirtualGoodMainCurrency.ToString();
				instance.InitializeDoubleJumpProgressBar();
				PlayerPrefs.SetInt("DoubleJumpCount",instance.DoubleJumpCount);
	
			}
			
			//set power 
			instance.powerUpManager.SetPowers();
		}

		else
		{
			// On failure no count, label or saved value changes, and SetPowers is not called.
			NGUIDebug.Log("Virtual Good Could Not be Buyied");

		}

	}
		
	[MonoPInvokeCallback(typeof(Applicasa.Action))]
	public static void HandleVirtualCurrencyPurchase(bool success, Applicasa.Error error, string itemID, Applicasa.Actions action)
	{
		
		// Every branch is empty; the coin label is refreshed from the balance each frame in Update
		// instead.
		if (success)
		{
			//Do Nothing
			if(coinPackBeingBought.Equals("StackOfCoins"))
			{
			 
			}
			if(coinPackBeingBought.Equals("BagOfCoins"))
			{
				
			}
			if(coinPackBeingBought.Equals("PileOfCoins"))
			{
				
			}
			if(coinPackBeingBought.Equals("PilesOfCoins"))
			{
				
			}
			
		}
		
		else
		{
			
		}
		
	}

	//This function would read all the powers and set the labels of the progress bar and initialize the progress bar 
	IEnumerator InitializeLabelsAndProgressBars()
	{
			//Wait for the player to be initialwized
		 yield return new WaitForSeconds(2.0f);
		
		/// Initialize all the labels and Progress bars according to the PlayerCurrentState
		 
			//Initialize all the Progress Bars
			InitializeCoinDoublerProgressBar();
			InitializeMagnetProgressBar();
		 	InitializeMultiplierProgressBar();
		    InitializeTornadoProgressBar();
			InitializePowerBoosterProgressBar();
			InitializeJumboCoinProgressBar();
		 	InitializeDoubleJumpProgressBar();
		 
			// Each label shows the price at the current count, which is the price of the next
			// purchase of that upgrade.
			coinDoublerLabel.text = ApplicasaStore.coinDoublers[coinDoublerCount].VirtualGoodMainCurrency.ToString();
			magnetLabel.text =  ApplicasaStore.magnets[magnetCount].VirtualGoodMainCurrency.ToString();
			tornadoLabel.text =  ApplicasaStore.tornadoPowers[tornadoPowerCount].VirtualGoodMainCurrency.ToString();
		 	multiplierLabel.text =  ApplicasaStore.multipliers[doubleMultiplierCount].VirtualGoodMainCurrency.ToString();
			powerBoosterLabel.text =  ApplicasaStore.powerBoosters[powerBoostCount].VirtualGoodMainCurrency.ToString();
			powerJumboLabel.text =  ApplicasaStore.jumboCoins[powerJumboCount].VirtualGoodMainCurrency.ToString();
		 	doubleJumpLabel.text =  ApplicasaStore.doubleJumps[doubleJumpCount].VirtualGoodMainCurrency.ToString();
	
	}
	//propery to return the current user 
	public Applicasa.User CurrentUser { get{return currentUser;} }
	
	/// <summary>
	/// Maps the count to a fill of about count/7: 1 gives 0.14, 4 gives 0.57, and 7 gives 1.0 plus
	/// the limit text. Counts outside 0 to 7 leave the slider as it was. The other bar methods use
	/// the same table.
	/// </summary>
	private void InitializeDoubleJumpProgressBar()
	{
		if(doubleJumpCount == 0 )
		{
			doubleJumpProgressBar.sliderValue =0.0f;
		}
		
		else if(doubleJumpCount == 1 )
		{
			doubleJumpProgressBar.sliderValue =0.14f;
		}
		
		else if(doubleJumpCount == 2)
		{
			doubleJumpProgressBar.sliderValue =0.28f;
		}
		
		
		else if(doubleJumpCount == 3)
		{
			doubleJumpProgressBar.sliderValue =0.42f;
		}
		
		else if(doubleJumpCount == 4)
		{
			doubleJumpProgressBar.sliderValue =0.57f;
		}
		
		else if(doubleJumpCount == 5)
		{
			doubleJumpProgressBar.sliderValue =0.71f;
		}
		else if(doubleJumpCount == 6)
		{
			doubleJumpProgressBar.sliderValue =0.85f;
		}
		
		else if(doubleJumpCount == 7)
		{
			doubleJumpProgressBar.sliderValue =1.0f;

			// Only the count 7 step changes this label; lower counts never reset it.
			Doublejump_Label.text ="Oops! You have reached the Limit";
		}
	}
	
	private void InitializeCoinDoublerProgressBar()
	{
		if(coinDoublerCount == 0)
		{
			coinDoublerProgressBar.sliderValue = 0.0f;
		}
		
		else if(coinDoublerCount == 1)
		{
			coinDoublerProgressBar.sliderValue = 0.14f;
		}
		
		else if(coinDoublerCount == 2)
		{
			coinDoublerProgressBar.sliderValue = 0.28f;
		}
		
		
		else if(coinDoublerCount == 3)
		{
			coinDoublerProgressBar.sliderValue = 0.42f;
		}
		
		else if(coinDoublerCount == 4)
		{
			coinDoublerProgressBar.sliderValue = 0.57f;
		}
		
		else if(coinDoublerCount == 5)
		{
			coinDoublerProgressBar.sliderValue = 0.71f;
		}
		else if(coinDoublerCount == 6)
		{
			coinDoublerProgressBar.sliderValue = 0.85f;
		}
		else if(coinDoublerCount == 7)
		{
			coinDoublerProgressBar.sliderValue = 1.0f;

			Coindoubler_Label.text ="Oops! You have reached the Limit";
		}
		
	}
	
	/// <summary>
	/// Unlike the other bars, reaching 7 writes no limit text here, and count 8 changes nothing.
	/// </summary>
	private void InitializeJumboCoinProgressBar()
	{
		if(powerJumboCount == 0)
		{
			jumboProgressBar.sliderValue = 0.0f;
		}
		
		else if(powerJumboCount == 1)
		{
			jumboProgressBar.sliderValue = 0.14f;
		}
		
		else if(powerJumboCount == 2)
		{
			jumboProgressBar.sliderValue = 0.28f;
		}
		
		
		else if(powerJumboCount == 3)
		{
			jumboProgressBar.sliderValue = 0.42f;
		}
		
		else if(powerJumboCount == 4)
		{
			jumboProgressBar.sliderValue = 0.57f;
		}
		
		else if(powerJumboCount == 5)
		{
			jumboProgressBar.sliderValue = 0.71f;
		}
		else if(powerJumboCount == 6)
		{
			jumboProgressBar.sliderValue = 0.85f;
		}
		else if(powerJumboCount == 7)
		{
			jumboProgressBar.sliderValue = 1.0f;
		}
		else if(powerJumboCount == 8)
		{
			
		}
	}
	private void InitializeMagnetProgressBar()
	{
		if(magnetCount == 0)
		{
			magnetButtonProgressBar.sliderValue = 0.0f;
		}
		
		else if(magnetCount == 1)
		{
			magnetButtonProgressBar.sliderValue = 0.14f;
		}
		
		else if(magnetCount == 2)
		{
			magnetButtonProgressBar.sliderValue = 0.28f;
		}
		
		
		else if(magnetCount == 3)
		{
			magnetButtonProgressBar.sliderValue = 0.42f;
		}
		
		else if(magnetCount == 4)
		{
			magnetButtonProgressBar.sliderValue = 0.57f;
		}
		
		else if(magnetCount == 5)
		{
			magnetButtonProgressBar.sliderValue = 0.71f;
		}
		else if(magnetCount == 6)
		{
			magnetButtonProgressBar.sliderValue = 0.85f;
		}
		
		else if(magnetCount == 7)
		{
			magnetButtonProgressBar.sliderValue = 1.0f;

			Magnet_Label.text ="Oops! You have reached the Limit";
		}
		
	}
	private void InitializeTornadoProgressBar()
	{
		if(tornadoPowerCount == 0)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.0f;
		}
		
		else if(tornadoPowerCount == 1)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.14f;
		}
		
		else if(tornadoPowerCount == 2)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.28f;
		}
		
		else if(tornadoPowerCount == 3)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.42f;
		}
		
		else if(tornadoPowerCount == 4)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.57f;
		}
		
		else if(tornadoPowerCount == 5)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.71f;
		}
		else if(tornadoPowerCount == 6)
		{
			tornado_PowerButtonProgressBar.sliderValue = 0.85f;
		}
		
		else if(tornadoPowerCount == 7)
		{
			tornado_PowerButtonProgressBar.sliderValue = 1.0f;

			Tornado_Label.text = "Oops! You have reached the Limit";
		}
		
	}
	private void InitializeMultiplierProgressBar()
	{
		if(doubleMultiplierCount == 0)
		{
			multiplierButtonProgressBar.sliderValue = 0.0f;
		}
		
		else if(doubleMultiplierCount == 1)
		{
			multiplierButtonProgressBar.sliderValue = 0.14f;
		}
		
		else if(doubleMultiplierCount == 2)
		{
			multiplierButtonProgressBar.sliderValue =0.28f;
		}
		
		else if(doubleMultiplierCount == 3)
		{
			multiplierButtonProgressBar.sliderValue =0.42f;
		}
		
		else if(doubleMultiplierCount == 4)
		{
			multiplierButtonProgressBar.sliderValue = 0.57f;
		}
		
		else if(doubleMultiplierCount == 5)
		{
			multiplierButtonProgressBar.sliderValue = 0.71f;
		}
		else if(doubleMultiplierCount == 6)
		{
			multiplierButtonProgressBar.sliderValue = 0.85f;
		}
		
		else if(doubleMultiplierCount == 7)
		{
			multiplierButtonProgressBar.sliderValue =1.0f;

			DoubleMultiplyer_Label.text ="Oops! You have reached the Limit"; 
		}
		
	}
	private void InitializePowerBoosterProgressBar()
	{
		if(powerBoostCount == 0)
		{
			powerBoosterProgressBar.sliderValue = 0.0f;
		}
		
		else if(powerBoostCount== 1)
		{
			powerBoosterProgressBar.sliderValue = 0.14f;
		}
		
		else if(powerBoostCount ==2)
		{
			powerBoosterProgressBar.sliderValue = 0.28f;
		}
		
		else if(powerBoostCount ==3)
		{
			powerBoosterProgressBar.sliderValue = 0.42f;
		}
		
		else if(powerBoostCount ==4)
		{
			powerBoosterProgressBar.sliderValue =0.57f;
		}
		
		else if(powerBoostCount ==5)
		{
			powerBoosterProgressBar.sliderValue = 0.71f;
		}
		else if(powerBoostCount ==6)
		{
			powerBoosterProgressBar.sliderValue = 0.85f;
		}
		else if(powerBoostCount ==7)
		{
			powerBoosterProgressBar.sliderValue = 1.0f;
			PowerBooster_Label.text = "Oops! You have reached the Limit";				
		}
		
	}
	
	/// <summary>
	/// Read-only views of the tier counts that Start loads and HandleVirtualGoodPurchase raises.
	/// </summary>
	public int CoinDoublerCount { get{return coinDoublerCount;}}
	public int MagnetCount{ get{return magnetCount;}}
	public int TornadoPowerCount{ get{return tornadoPowerCount;}}
	public int DoubleMultiplierCount{get{return doubleMultiplierCount;}} 
	public int PowerBoostCount{get{return powerBoostCount;}} 
	public int PowerJumboCount{get{return powerJumboCount;}}
	
	/// <summary>
	/// Returns the value set by GetjamboTime, not the jumbo tier count itself.
	/// </summary>
	public int PowerJumboCountNew { get {return powerJumboCountNew;}}
	
	public  int DoubleJumpCount{get{return doubleJumpCount;}}
	
	/// <summary>
	/// Reads and writes the static field, so the setter changes the value for every
	/// StoreManagement.
	/// </summary>
	public int NumberOfKeys{
		get{return numberOfKeys;}
		set{numberOfKeys = value;}
	}
	
	/// <summary>
	/// Sets the jumbo value to 15 doubled once per tier, and the label offers double that value.
	/// For example, count 3 gives 15×2×2×2 = 120, and count 7 gives 1920 with the limit text. Other
	/// counts leave both unchanged.
	/// </summary>
	public void GetjamboTime(){	
		if(powerJumboCount==0){
			powerJumboCountNew = 15;
			Jumbocoin_Label.text = "Double your Power to 30";
		}else if(powerJumboCount==1){
			powerJumboCountNew = 30;
			Jumbocoin_Label.text = "Double your Power to 60";
		}else if(powerJumboCount==2){
			powerJumboCountNew =  60;
			Jumbocoin_Label.text = "Double your Power to 120";
		}else if(powerJumboCount==3){
			powerJumboCountNew =120;
			Jumbocoin_Label.text = "Double your Power to 240";
		}else if(powerJumboCount==4){
			powerJumboCountNew = 240;
			Jumbocoin_Label.text = "Double your Power to 480";
		}else if(powerJumboCount==5){
			powerJumboCountNew =480;
			Jumbocoin_Label.text = "Double your Power to 960";
		}else if(powerJumboCount==6){
			powerJumboCountNew = 960;
			Jumbocoin_Label.text = "Double your Power to 1920";
		}else if(powerJumboCount==7){
			powerJumboCountNew =1920;

			Jumbocoin_Label.text = "Oops! You have reached the Limit";
		}
	}
	
	public void ChangeTextAccordingPower(string value){
		
		// Splitting on runs of non-digits leaves only the digit groups, plus an empty first piece
		// when the text starts with a non-digit. The loop keeps the last piece, so for Double your
		// Power to 240 the pieces are an empty string and 240, and number ends as 240.
		string[] digits =  Regex.Split(Jumbocoin_Label.text, @"\D+");
		
		string number = null ; 
		
		//handle the text here 
		
		foreach (string piece in digits) {
			
			number = piece;
			
			
		}
		
		// If the text ends in a non-digit, the last piece is empty and the label stays as it is.
		// Otherwise every occurrence of that number in the label is replaced with value.
		if(!string.IsNullOrEmpty(number))
			Jumbocoin_Label.text =	Jumbocoin_Label.text.Replace(number,value);
		
	}
	
	
	
	
	
}
