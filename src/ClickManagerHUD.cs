/*
 * Drives the game's UI panels: it switches between the main menu, gameplay, pause, game over,
 * leaderboard and shop panels, mutes or unmutes the audio sources found at Start according to the
 * "sound" preference, and updates the score, coin, life and power-up displays. Start collects
 * references by scene object names, then reads the GAME_STATE and FirstHUD preferences to decide
 * whether a fresh load of the scene opens the main menu or goes straight into play. Restart and
 * play-again set GAME_STATE to 1 and reload the "test" scene, and that Start check consumes the
 * flag. Pausing sets Time.timeScale to 0 and starts a self-repeating idle animation chain driven
 * by Invoke, and resuming cancels it.
 */
using UnityEngine;

public class ClickManagerHUD : MonoBehaviour
{

	public GameObject ShareButtonUp;
	public GameObject ShareButtonDown;
	public GameObject _mainMenuHUD;
	public GameObject _settingMenuHUD;
	public GameObject _scrollViewHUD;
	public GameObject _leaderBoardHUD;
	public GameObject grid;
	public GameObject bgGrid;
	public GameObject loadingSprite;
	StoreManagement storeInformation;
	public GameObject _facebookLeaderBoardHUD;
	public GameObject _centerHUD;
	public GameObject _gamePlayHUD;
	public GameObject _soundButton;
	public GameObject _gamePauseHUD;
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	public GameObject _glowMultiplyerIcon;
	public GameObject _glowSecondMultiplyerIcon;
	public GameObject _gameOverHUD;
	public GameObject MyPlayer;
	public GameState gameStateScript;
	public UILabel TotalScoreGamPlay;
	public UILabel TotalScoreGameOver;
	public UILabel TotalStarGamPlay;
	public UILabel TotalStarGameOver;
	public UISprite Head1;
	public UISprite Head2;
	public UISprite Head3;
	public bool check;
	GameObject PlyerMesh;
	float AnimSpeedOnPauseG1;
	float AnimSpeedOnPauseG2;
	float AnimSpeedOnPauseJng1;
	float AnimSpeedOnPauseJng2;
	AnimationState AnimationStateObj;
	public Texture idleTexture;
	/// <summary>
	/// Text passed to the Java sharing methods by both ShareBtnCommon and ShareBtnWhatsapp.
	/// </summary>
	private string shareText = "Bored of endless running through temples, tombs and cities? Welcome to the NightRuner with CUTE ALEX.Download it at:https://play.google.com/store/apps/details?id=com.nightrunner.melrilin";

	/// <summary>
	/// Records which of the two tween targets the share grid was last sent to. It flips at the
	/// moment of the click, not when the tween ends.
	/// </summary>
	bool shareGridShown;
	private PowerUpManager powerUpManagerScript;
	public float frist;
	public float second;
	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	private UISprite glowProgressBar_Sprite;
	private UISprite glowSecondProgressBar_Sprite;
	private UISlider slider;
	private UISlider secondSlider;
	private AudioSource audioSound;
	FacebookManagement facebookInformation;

	float pauseEndTime;
	Applicasa.User currentUser;
	BG_anim_Script bG_anim_ScriptReff;
	BG_anim_Script bG_anim_ScriptReff2;
	AudioSource[] audioSources;
	BoardScript boardScript;
	ScoreManager scoreScript;
	UISlicedSprite bg;

	/// <summary>
	/// Static, so it is shared by every instance. It is assigned only in Start on Android and stays
	/// null elsewhere.
	/// </summary>
	public static AndroidJavaObject mCurrentActivity = null;
	public static AndroidJavaClass mShareContext;
	AudiomanagerScript audiomanagerScriptReff;


	#region awake...

	void Awake ()
	{

	}
	#endregion

	#region Start...
	void Start ()
	{
		shareGridShown = false;
		// Each lookup here depends on a scene object with that exact name being active when Start
		// runs.
		bG_anim_ScriptReff = GameObject.Find("Jungle_Layer_01").GetComponent<BG_anim_Script>();
		bG_anim_ScriptReff2 = GameObject.Find("Jungle_Layer_02").GetComponent<BG_anim_Script>();
		scoreScript = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		audiomanagerScriptReff = GameObject.Find("AudioManager").GetComponent<AudiomanagerScript>();


		// The Java bridge exists only on an Android device, so calling these classes in the editor
		// or on an iPhone would throw.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			mCurrentActivity = jc.GetStatic < AndroidJavaObject > ("currentActivity");
			mShareContext = new AndroidJavaClass ("com.melrilin.sharingsdk.MainActivity");
			boardScript = GameObject.Find ("BoardManager").GetComponent<BoardScript> ();
		}
		storeInformation = GameObject.Find ("ApplicasaManagement").GetComponent<StoreManagement> ();
		// The list is captured once. StartSound and StopSound only touch these sources, so audio
		// sources created later are not muted or unmuted by them.
		audioSources = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];


		// Only the exact value "off" mutes. Any other stored value unmutes.
		if (PlayerPrefs.GetString ("sound").Equals ("off")) {
			StopSound ();
		} else {
			StartSound ();
		}

		// Cached so that CallSoundButton and GamePauseHUD can read and set the sound icon by its
		// sprite name.
		bg = _soundButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			currentUser = GameObject.Find ("ApplicasaManagement").GetComponent<StoreManagement> ().CurrentUser;
			facebookInformation = GameObject.Find ("ApplicasaManagement").GetComponent<FacebookManagement> ();
		}


		// A nonzero GAME_STATE means the scene was reloaded by a restart or play-again button. The
		// flag is reset to 0 so that the next plain reload shows the main menu again.
		if (PlayerPrefs.GetInt ("GAME_STATE") == 0 ) {
		} else {
			_mainMenuHUD.SetActive (false);
			_gamePlayHUD.SetActive (true);
			PlayerPrefs.SetInt ("GAME_STATE", 0);
			gameStateScript.gameStateObj = GameState.GameStateEnum.GameStart;	
		}
        

		// The value 2 is tested before 1 on purpose. A stored 1 becomes 2 on this load and 3 on
		// the next, so each value skips the menu once. If the order were reversed, a stored 1
		// would pass both checks in one Start and jump straight to 3.
		if (PlayerPrefs.GetInt ("FirstHUD") == 2) {
			PlayerPrefs.SetInt ("FirstHUD", 3);
			_mainMenuHUD.SetActive (false);
			_gamePlayHUD.SetActive (true);
			gameStateScript.gameStateObj = GameState.GameStateEnum.GameStart;
		}

		if (PlayerPrefs.GetInt ("FirstHUD") == 1) {
			PlayerPrefs.SetInt ("FirstHUD", 2);
			_mainMenuHUD.SetActive (false);
			_gamePlayHUD.SetActive (true);
			gameStateScript.gameStateObj = GameState.GameStateEnum.GameStart;
		}
		// These cached components are used by the power-up methods below, so those methods must
		// not run before Start.
		powerUpManagerScript = GameObject.Find ("GameManager").GetComponent<PowerUpManager> ();
		glowProgressBar_Sprite = _glowMultiplyerIcon.GetComponent<UISprite> ();

		glowSecondProgressBar_Sprite = _glowSecondMultiplyerIcon.GetComponent<UISprite> ();

		progressBar_Sprite = _multiplyerIcon.GetComponent<UISprite> ();
		secondProgressBar_Sprite = _secondMultiplyerIcon.GetComponent<UISprite> ();

		slider = _progressbar.GetComponent<UISlider> ();
		secondSlider = _secondProgressbar.GetComponent<UISlider> ();
        
		audioSound = GameObject.Find ("/MyCam/Main Camera").GetComponent<AudioSource> ();
	}
	#endregion

	#region ButtonGroupForMainMenu

	public void PlayButtonMainMenu ()
	{
				scoreScript.mNerdFlurry.LogEvent ("PlayButtonMainMenu", false);
		AdMobAndroid.requestInterstital("YOUR_ADMOB_PUBLISHER_ID");

		bG_anim_ScriptReff.StartBgAnim ();
		bG_anim_ScriptReff2.StartBgAnim ();
		audiomanagerScriptReff.MenuBtnSoundSound ();
		PlayerPrefs.SetInt ("ForFirst_Time",1);

		_mainMenuHUD.SetActive (false);
		_gamePlayHUD.SetActive (true);
		// On the first play only, this sets FirstHUD to 1 and loads the tutorial. When the game
		// scene loads again, Start sees FirstHUD 1 and goes straight into play.
		if (PlayerPrefs.GetInt ("tutorial899") == 0) {
			PlayerPrefs.SetInt ("FirstHUD", 1);
			PlayerPrefs.SetInt ("tutorial899", 1);
			Application.LoadLevel ("TutorialScene"); 
			Debug.Log ("load");
		} else {
			gameStateScript.gameStateObj = GameState.GameStateEnum.GameStart;	
		}
	}

	/// <summary>
	/// Toggles the share grid between its shown and hidden positions. shareGridShown records which
	/// position the grid was last tweened to.
	/// </summary>
	public void ShareButtonClick ()
	{
	
		if (!shareGridShown) {
		
			// Both the grid and its background tween to the same point over 0.5 seconds so that
			// they move together. The else branch sends both back to the other point.
			TweenPosition.Begin (grid, 0.5f, new Vector3 (-11.44696f, -19.07788f, 0));
			TweenPosition.Begin (bgGrid, 0.5f, new Vector3 (-11.44696f, -19.07788f, 0));
			shareGridShown = true;
		
		} else {
		
			TweenPosition.Begin (grid, 0.5f, new Vector3 (-11.44696f, -225.1249f, 0f));
			TweenPosition.Begin (bgGrid, 0.5f, new Vector3 (-11.44696f, -225.1249f, 0f));
			shareGridShown = false;

		}
	}


      /// Main menu rate this app
	public void RateThisApp ()
	{
		scoreScript.mNerdFlurry.LogEvent ("RateAppButtonClick", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		Application.OpenURL("market://details?id=com.nightrunner.melrilin");
	}


    /// Main menu more apps
	public void MoreApp ()
	{
		audiomanagerScriptReff.MenuBtnSoundSound ();
		scoreScript.mNerdFlurry.LogEvent ("MoreAppButtonClick",false);
		Application.OpenURL("http://melrilin.example/webmoreapp/index.php?packagename=com.nightrunner.melrilin");
	}

    /// Main Menu Highscore button
	public void HighScoreBtnMainMenu ()
	{
		scoreScript.mNerdFlurry.LogEvent ("leaderboard_screenclick", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		_mainMenuHUD.SetActive (false);
		if (!_mainMenuHUD.active) {
			_leaderBoardHUD.SetActive (true);

		}
	}

	public void ShopBtnMainMenu ()
	{
	}
		
	public void ShareBtnMainMenu ()
	{
	}

	public void SettingBtnMainMenu ()
	{
	}
	#endregion

	#region Main menu sound replace

	public void CallSoundButton ()
	{
		audiomanagerScriptReff.MenuBtnSoundSound ();
		// The sprite name, not the preference, is read as the current state. Both are updated
		// together in each branch so they stay in step.
		if (bg.spriteName == "sound_on") {
			PlayerPrefs.SetString("sound", "off");
			bg.spriteName = "sound_off";
			Debug.Log ("Sound Off");
			StopSound ();
		} else {
			bg.spriteName = "sound_on";
			PlayerPrefs.SetString("sound", "on");
			StartSound ();
		}
	}

	#endregion


	#region game play action
	public void GamePauseHUD ()
	{



		// A time scale of 0 freezes scaled-time movement until ResumeBtnGmPause sets it back to 1.
		Time.timeScale = 0;
		audiomanagerScriptReff.MenuBtnSoundSound ();




		_gamePauseHUD.SetActive (true);


		// Starts the Breath, Jog, Foot cycle. The chain keeps scheduling itself until CancelInvoke
		// is called.
		Invoke ("IdleBreathAnimMethod", 0f);


		// Re-reads the preference because SettingHUD writes the same "sound" key and can change it
		// while this icon is not updated.
		if (PlayerPrefs.GetString ("sound").Equals ("off")) {
			bg.spriteName = "sound_off";
		} else {
			bg.spriteName = "sound_on";
		}
	}


	public void showProgressPowerImage (string power, string glow_power)
	{
		// The glow sprite is set here but not shown. progressSliderUpdate turns it on once the bar
		// runs low.
		progressBar_Sprite.spriteName = power;
		glowProgressBar_Sprite.spriteName = glow_power;

		_multiplyerIcon.SetActive (true);
		_progressbar.SetActive (true);
	}

	public void showSecondProgressPowerImage (string secondpower, string glow_power)
	{
		secondProgressBar_Sprite.spriteName = secondpower;
		glowSecondProgressBar_Sprite.spriteName = glow_power;
		_secondMultiplyerIcon.SetActive (true);
		_secondProgressbar.SetActive (true);
	}

	public void invisibleProgressPowerImage ()
	{
		// The glow icon is hidden as well, so the next power-up starts without glow until its bar
		// drops to the threshold.
		_multiplyerIcon.SetActive (false);
		_progressbar.SetActive (false);
		_glowMultiplyerIcon.SetActive (false);

	}

	public void invisibleSecondProgressPowerImage ()
	{
		_secondMultiplyerIcon.SetActive (false);
		_secondProgressbar.SetActive (false);
		_glowSecondMultiplyerIcon.SetActive (false);

	}


	public void progressSliderUpdate (float x)
	{
		// Once x is at or below 0.296 the glow turns on, and it stays on until
		// invisibleProgressPowerImage is called. For example, 0.5 only moves the bar, while 0.25
		// also lights the glow.
		if (x <= 0.296f) {
			if (!_glowMultiplyerIcon.active) {
				_glowMultiplyerIcon.SetActive (true);
			}

		}
		
		
		slider.sliderValue = x;

	}

	public void secondProgressSliderUpdate (float x)
	{

		if (x <= 0.296f) {
			if (!_glowSecondMultiplyerIcon.active) {
				_glowSecondMultiplyerIcon.SetActive (true);
			}
		}
		
		
		secondSlider.sliderValue = x;

	}
	#endregion

	#region Game Pause Action
	public void ResumeBtnGmPause ()
	{
		// Undoes the freeze from GamePauseHUD.
		Time.timeScale = 1;
		audiomanagerScriptReff.MenuBtnSoundSound ();
		scoreScript.mNerdFlurry.LogEvent ("GamePauseResumeButton_Click", false);
		// Cancels every pending Invoke on this component, which stops the idle animation chain.
		CancelInvoke ();

		_gamePauseHUD.SetActive (false);
		gameStateScript.gameStateObj = GameState.GameStateEnum.GameStart;	
	}

	public void RestartBtnGmPause ()
	{
		scoreScript.mNerdFlurry.LogEvent ("RestartButtonGmaePauseClick", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		// Makes the reloaded scene's Start skip the main menu and begin play at once.
		PlayerPrefs.SetInt ("GAME_STATE", 1);
		Application.LoadLevel ("test");
	}

	public void HomeBtnGmPause ()
	{
		scoreScript.mNerdFlurry.LogEvent ("HomeBtnGamePauseClick", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		// Reloads without setting GAME_STATE, so Start shows the main menu.
		Application.LoadLevel ("test");
	}




	public void SoundBtnGmPause ()
	{
	}
	#endregion


	#region button common operation

	private void SettingButton ()
	{
		audiomanagerScriptReff.MenuBtnSoundSound ();
		_settingMenuHUD.SetActive (true);
		_mainMenuHUD.SetActive (false);
	}

	private void ShowScrollView ()
	{
		scoreScript.mNerdFlurry.LogEvent ("ShopButton_Click_mainmenu", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		PlayerPrefs.SetString ("Back_Handle", "Menu_HUD");
		_mainMenuHUD.SetActive (false);
		if (!_mainMenuHUD.active) {
			_scrollViewHUD.SetActive (true);
		}
	}

	#endregion

	#region Update...

	void Update ()
	{
		
	}
	#endregion

	public void GameOverHUD (float score, int star)
	{

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			// Works only on Android or iPhone. The distance is cast to int, so 123.9 is shown as
			// 123. The labels read totals from ScoreManager, not from the parameters.
			TotalScoreGameOver.text = ((int)scoreScript.DistanceCoverd).ToString ();
			TotalStarGameOver.text = scoreScript.totalCoinCollect.ToString ();
		}

		_gamePlayHUD.SetActive (false);
		_gameOverHUD.SetActive (true);


	}

	#region Game Over

	public void ShopBtnGmOver ()
	{
		
		loadingSprite.SetActive (false);
		scoreScript.mNerdFlurry.LogEvent ("ShopButtonClick_GameOver", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
		// Records which panel opened the shop. ShowScrollView stores "Menu_HUD" instead.
		PlayerPrefs.SetString ("Back_Handle", "GameOver_HUD");
		// Setting the state to None stops this component from treating the game as running, so
		// OnApplicationPause will not open the pause panel.
		gameStateScript.gameStateObj = GameState.GameStateEnum.None;
		_gameOverHUD.SetActive (false);
		if (!_gameOverHUD.active) {
			_scrollViewHUD.SetActive (true);
		}


	}


	public void HomeButtonClick ()
	{
		scoreScript.mNerdFlurry.LogEvent ("leaderboard_screenclick", false);
		audiomanagerScriptReff.MenuBtnSoundSound ();
        loadingSprite.SetActive(false);
		_mainMenuHUD.SetActive (true);
		_leaderBoardHUD.SetActive (false);
	}


	public void PlayBtnGmOver ()
	{
		audiomanagerScriptReff.MenuBtnSoundSound ();

		// Same restart flag as RestartBtnGmPause.
		PlayerPrefs.SetInt ("GAME_STATE", 1);
		Application.LoadLevel ("test");
		CancelInvoke ();
	}


	public void HomeBtnGmOver ()
	{
		AdMobAndroid.displayInterstital ();
		audiomanagerScriptReff.MenuBtnSoundSound ();

		Application.LoadLevel ("test");
	}

	public void HomeBtnGmOverStore ()
	{
		audiomanagerScriptReff.MenuBtnSoundSound ();
		Application.LoadLevel ("test");
	}


	public void ShareBtnCommon ()
	{
		// Calls a static method on the Java class cached in Start. That class is set only on
		// Android.
		mShareContext.CallStatic ("commomnSharing", new object[]{ shareText });
	}

	public void ShareBtnWhatsapp ()
	{
		mShareContext.CallStatic ("whatAppSharing", new object[]{ shareText });
	}
	#endregion


	public void ShowScore ( float score )
	{
		TotalScoreGamPlay.text = ((int)score).ToString ();
	}

	public void ShowStar ( int star )
	{
        TotalStarGamPlay.text = star.ToString ();
	}

	public void ShowLife ( int lifeCount )
	{

		// Each count hides one head icon: 1 hides Head3, 2 hides Head2 and 3 hides Head1. Any
		// other value changes nothing, and nothing here shows a head again.
		if (lifeCount == 1) {
			Head3.enabled = false;
		} else if (lifeCount == 2) {
			Head2.enabled = false;
		} else if (lifeCount == 3) {
			Head1.enabled = false;
		}

	}

	public void IdleBreathAnimMethod ()
	{
		// Each of the three idle methods cross-fades to its clip and schedules the next after 4
		// seconds, so the cycle repeats every 12 seconds.
		MyPlayer.animation.CrossFade ("IdleBreath");
		Invoke ("IdleJogAnimMethod", 4f);
	}

	void IdleJogAnimMethod ()
	{

		MyPlayer.animation.CrossFade ("idleJog");
		Invoke ("IdleFootAnimMethod", 4f);

	}

	void IdleFootAnimMethod ()
	{

		MyPlayer.animation.CrossFade ("IdleFootWorkRefine");
		Invoke ("IdleBreathAnimMethod", 4f);

	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Auto-pauses only while the state is GameStart, so leaving the app from a menu or from
		// game over opens no pause panel.
		if (pauseStatus && gameStateScript.gameStateObj == GameState.GameStateEnum.GameStart) {
			GamePauseHUD ();
		}
	}


	#region FacebookBtn_Music
	private void FaceBookLogIN ()
	{
		
	}

	private void FacebookLogInGameOver ()
	{
	}

	private void StartSound ()
	{
		// Unmutes only the sources in the list cached in Start.
		foreach (AudioSource asc in audioSources) {
			asc.mute = false;
		}
	}

	private void StopSound ()
	{
		foreach (AudioSource asc in audioSources) {
			asc.mute = true; 
		}
	}

	#endregion
    
	void OnApplicationQuit ()
	{
		// Writes preference changes made this session to storage before the app exits.
		PlayerPrefs.Save ();
	}
}
