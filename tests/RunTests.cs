/*
 * Plays the running scene through the SceneTest helpers and checks the rules of a run: distance
 * and its multiplier, coin pickups, the two power-up slots and their timers, speed steps,
 * obstacles and coin patterns taken from pools, lives, game over and pause. Score, Powers and Hero
 * call Get on each use, so they always read the ScoreManager and PowerUpManager on GameManager and
 * the PlayerScript on Alex as they are now. Most tests begin with StartRun. Checks on values that
 * change over time use a decimal-place tolerance or leave a margin of 0.1 s past the time that
 * matters.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
	static ScoreManager Score { get { return Get<ScoreManager> ("GameManager"); } }
	static PowerUpManager Powers { get { return Get<PowerUpManager> ("GameManager"); } }
	static PlayerScript Hero { get { return Get<PlayerScript> ("Alex"); } }

	[Fact]
	public void DistanceGrowsThirtyASecondAndTheHudFollows ()
	{
		// Before StartRun no distance is counted, so it stays 0 through the wait.
		Run ("wait 0.1");
		Assert.Equal (0, Score.DistanceCoverd);
		StartRun ();
		float start = Score.DistanceCoverd;
		Run ("wait 1");
		// A second of running adds 30, give or take one decimal place. The distance doubler raises
		// this to 60 and shows 2x; 4 s after the pickup the label is back to 1x and the rate to
		// 30. While paused by escape the distance does not change at all.
		Assert.Equal (30, Score.DistanceCoverd - start, 1);
		Assert.Equal (((int)Score.DistanceCoverd).ToString (), Text ("Score"));
		Run ("touch DisDubler");
		start = Score.DistanceCoverd;
		Run ("wait 1");
		Assert.Equal ("2x", Text ("Multiplier"));
		Assert.Equal (60, Score.DistanceCoverd - start, 1);
		Run ("wait 3");
		Assert.Equal ("1x", Text ("Multiplier"));
		start = Score.DistanceCoverd;
		Run ("wait 1");
		Assert.Equal (30, Score.DistanceCoverd - start, 1);
		Run ("key escape");
		start = Score.DistanceCoverd;
		Run ("wait 1");
		Assert.Equal (start, Score.DistanceCoverd);
	}

	[Fact]
	public void CoinAddsOneOrTwoWithTheDoublerInEitherSlot ()
	{
		StartRun ();
		Run ("touch Coins");
		// One coin adds 1 to the total at once, and the HUD shows the new count after the 0.1 s
		// wait. With magnet in slot one the coin doubler goes to slot two, and the next coin adds
		// 2, which gives 3.
		Assert.Equal (1, Score.totalCoinCollect);
		Assert.Contains ("sound: coin", log);
		Assert.False (Shown ("CoinsPickup1"));
		Assert.True (Shown ("CoinFlash1"));
		Run ("wait 0.1");
		Assert.Equal ("1", Text ("CoinCount"));
		Run ("touch magnet", "touch CoinDubler", "touch Coins");
		Assert.Equal (PowerUpManager.PowerState.CoinDubler, Powers.CurrentPower2);
		Assert.Equal (3, Score.totalCoinCollect);
	}

	[Fact]
	public void PowerFillsSlotOneDrainsGlowsAndEnds ()
	{
		StartRun ();
		Run ("touch magnet");
		Assert.Equal (PowerUpManager.PowerState.magnet, Powers.CurrntPower);
		Assert.True (Hero.ActivateMagnet && Shown ("MagnetInHand"));
		Assert.True (Shown ("PowerIcon") && Shown ("PowerBar"));
		Assert.Equal ("megnetpower_icon", Get<UISprite> ("PowerIcon").spriteName);
		Assert.Contains ("sound: power", log);
		Run ("wait 0.6");
		// After 0.6 s the bar has dropped by one seventh, about 0.857, compared to three places.
		// Over the run of waits the glow is hidden at 4.1 s, shown at 4.6 s, and at 7.1 s the
		// magnet and every sign of it are gone.
		Assert.Equal (1 - 1 / 7f, Get<UISlider> ("PowerBar").sliderValue, 3);
		Run ("wait 3.5");
		Assert.False (Shown ("PowerGlow"));
		Run ("wait 0.5");
		Assert.True (Shown ("PowerGlow"));
		Run ("wait 2.5");
		Assert.Equal (PowerUpManager.PowerState.none, Powers.CurrntPower);
		Assert.False (Hero.ActivateMagnet || Shown ("MagnetInHand") || Shown ("PowerIcon") || Shown ("PowerGlow"));
	}

	[Fact]
	public void SecondPowerTakesSlotTwoAndTheSameAgainRestartsItsTime ()
	{
		StartRun ();
		// A second power goes to slot two, and invinci turns on the tornado. At 5 s neither power
		// flashes. Taking magnet again at 5 s restarts its time: at 8 s slot two has ended but
		// magnet is still 3 s in, with no glow, and at 12.5 s, 7.5 s after the restart, it has
		// ended.
		Run ("touch magnet", "touch invinci");
		Assert.Equal (PowerUpManager.PowerState.invisiblity, Powers.CurrentPower2);
		Assert.True (Hero.ActivateTornado && Shown ("Tornado") && Shown ("SecondPowerIcon"));
		Run ("wait 5");
		Assert.False (Shown ("PowerFlash1") || Shown ("PowerFlash2"));
		Run ("touch magnet", "wait 3");
		Assert.Equal (PowerUpManager.PowerState.magnet, Powers.CurrntPower);
		Assert.Equal (PowerUpManager.PowerState.none, Powers.CurrentPower2);
		Assert.False (Hero.ActivateTornado || Shown ("SecondPowerIcon"));
		Assert.False (Shown ("PowerGlow"));
		Run ("wait 4.5");
		Assert.Equal (PowerUpManager.PowerState.none, Powers.CurrntPower);
	}

	[Fact]
	public void MultiplierStaysTwoXWhenThePowerInTheOtherSlotEnds ()
	{
		// With MultiplierCount1 saved as 2, DefaultDisVal is 2. These steps end a doubler both in
		// the slot beside another power and alone, and after each the multiplier must still be 2x
		// rather than falling to 1x.
		PlayerPrefs.SetInt ("MultiplierCount1", 2);
		StartRun ();
		Run ("touch DisDubler", "touch magnet", "wait 7.2");
		Assert.Equal (PowerUpManager.PowerState.none, Powers.CurrentPower2);
		Assert.Equal ("2x", Text ("Multiplier"));
		Assert.Equal (2, Score.DefaultDisVal);
		Run ("wait 3.5", "touch magnet", "wait 4", "touch DisDubler", "wait 3.2");
		Assert.Equal (PowerUpManager.PowerState.none, Powers.CurrntPower);
		Assert.Equal ("2x", Text ("Multiplier"));
		Assert.Equal (2, Score.DefaultDisVal);
	}

	[Fact]
	public void BoostAddsFortySpeedAndRestoresIt ()
	{
		StartRun ();
		Run ("touch BoostPowerUp");
		// Boost raises the run speed from 40 to 80 and changes the texture and trail. After 7.1 s
		// the speed is 40 again and the texture and run animation are restored.
		Assert.Equal (80, Hero.PlayerRunSpeed);
		Assert.True (Hero.ActiveBoost && Get<TrailRenderer> ("BoostTrail").enabled);
		Assert.Equal ("boost", Get<Renderer> ("alex_mesh").material.mainTexture.name);
		Run ("wait 7.1");
		Assert.Equal (40, Hero.PlayerRunSpeed);
		Assert.False (Hero.ActiveBoost || Get<TrailRenderer> ("BoostTrail").enabled);
		Assert.Equal ("eyes_open", Get<Renderer> ("alex_mesh").material.mainTexture.name);
		Assert.Equal ("kidRunNew", Get<Animation> ("astroboy").playing);
	}

	[Fact]
	public void JumboCoinAddsItsCoinsAndDoubleJumpAllowsASecondJump ()
	{
		StartRun ();
		Run ("touch jumboCoin");
		// One jumbo coin is worth 15 coins.
		Assert.Equal (15, Score.totalCoinCollect);
		Run ("wait 0.1", "tap right", "wait 0.2", "tap right");
		// The height after two taps without the power is the baseline; with double jump the same
		// taps must reach more than 10 units higher.
		float single = Obj ("Alex").transform.position.y;
		Run ("wait 1");
		Run ("touch dublejumpPowerTag");
		Assert.True (Hero.AllowDubleJump);
		Assert.Equal ("double_jump", Get<Renderer> ("alex_mesh").material.mainTexture.name);
		Run ("tap right", "wait 0.2", "tap right", "wait 0.1");
		Assert.True (Obj ("Alex").transform.position.y > single + 10);
		Run ("wait 7");
		Assert.False (Hero.AllowDubleJump);
	}

	[Fact]
	public void HeroRunsJumpsAndRolls ()
	{
		StartRun ();
		Run ("wait 0.5");
		// After half a second of running the hero's x is below -15. A right tap jumps and a left
		// tap rolls, and after a second the hero is back at ground height 0.
		Assert.True (Obj ("Alex").transform.position.x < -15);
		Run ("tap right");
		Assert.True (Obj ("Alex").transform.position.y > 0);
		Assert.Contains ("sound: jump", log);
		Run ("wait 1");
		Assert.Equal (0, Obj ("Alex").transform.position.y);
		Run ("tap left");
		Assert.Equal ("kidRoll", Get<PackedSprite> ("Alex").playing);
		Assert.True (Shown ("alex_mesh") && !Shown ("RollTrailRender"));
	}

	[Fact]
	public void RunSpeedStepsUpAfterItsIntervalAndStopsAtSeventyFive ()
	{
		StartRun ();
		Assert.True (Powers.generatePower);
		// After 9.1 s one speed step has run, raising 40 to 45 and setting ForPlayerSpeed to 2.2.
		// At 75, a further SpeedDivider seconds plus 0.1 s leaves the speed at 75, since that is
		// the cap.
		Run ("wait 9.1");
		Assert.Equal (45, Hero.playerRunSpeed);
		Assert.Equal (2.2f, Powers.ForPlayerSpeed, 3);
		Hero.playerRunSpeed = 75;
		Run ("wait " + (Powers.SpeedDivider + 0.1f));
		Assert.Equal (75, Hero.playerRunSpeed);
	}

	[Fact]
	public void ObstaclesArePlacedAfterFiveSecondsAndHiddenOffScreen ()
	{
		// The marker is already visible before the run starts, and seeing it during the run shows
		// no obstacle until PlaceObstacle places one.
		Obj ("SpawnMarker1").SendMessage ("OnBecameVisible");
		StartRun ();
		Run ("see SpawnMarker1");
		Assert.False (Shown ("barricade_new") || Shown ("barricade_small") || Shown ("Obstacle_stoneEnd"));
		PlaceObstacle ("barricade_new");
		Assert.True (Shown ("barricade_new"));
		// A placed barricade takes the z of PosFirstTerrain and is tilted to -16.65735 about z.
		// The marker turns green while it is seen and cyan once it is not.
		Assert.Equal (Obj ("PosFirstTerrain").transform.position.z, Obj ("barricade_new").transform.position.z);
		Assert.Equal (-16.65735f, Obj ("barricade_new").transform.eulerAngles.z);
		Assert.Equal (Color.green, Get<Renderer> ("SpawnMarker1").material.color);
		Run ("unsee SpawnMarker1");
		Assert.Equal (Color.cyan, Get<Renderer> ("SpawnMarker1").material.color);
		// The mesh, and later the stone texture, are replaced so the checks can see that hiding an
		// obstacle puts back the barricade mesh and the stone texture.
		Get<MeshFilter> ("barricade_new").mesh = new Mesh ();
		Run ("unsee barricade_new");
		Assert.False (Shown ("barricade_new"));
		Assert.Equal ("barricade", Get<MeshFilter> ("barricade_new").mesh.name);
		// Setting enemyPool to one object makes that obstacle the only choice. The reused
		// barricade placed at SpawnMarker2 has a z tilt of 0.
		Get<ObstacleEntryScript> ("GameManager").enemyPool = new[] { Obj ("Obstacle_stoneEnd") };
		Run ("see SpawnMarker2");
		Get<Renderer> ("stone_mesh").material.mainTexture = null;
		Run ("unsee Obstacle_stoneEnd");
		Assert.False (Shown ("Obstacle_stoneEnd"));
		Assert.Equal ("stone", Get<Renderer> ("stone_mesh").material.mainTexture.name);
		Get<ObstacleEntryScript> ("GameManager").enemyPool = new[] { Obj ("barricade_new") };
		Run ("see SpawnMarker2");
		Assert.Equal (0, Obj ("barricade_new").transform.eulerAngles.z);
	}

	[Fact]
	public void CoinPatternsArePlacedShownHiddenAndRestored ()
	{
		StartRun ();
		Run ("enable CoinHolder");
		// The pattern in use is the pool entry whose activeSelf is true, and it is placed at the x
		// of CoinSpawn1.
		GameObject pattern = System.Array.Find (Get<AllArrayHolderScript> ("GameManager").coinPatternPool, p => p.activeSelf);
		Assert.Equal (Obj ("CoinSpawn1").transform.position.x, pattern.transform.position.x);
		Run ("touch Coins");
		Run ("see CoinEntry");
		Assert.True (pattern.transform.Find ("Coin1").gameObject.activeSelf);
		// Once CoinExit is out of sight the pattern is hidden and the coin taken from it is active
		// again, so the pattern is whole when it is reused. A terrain piece cycled after 3 s
		// places exactly one pattern.
		Run ("touch Coin1", "unsee CoinExit");
		Assert.False (pattern.activeSelf);
		Assert.True (pattern.transform.Find ("Coin1").gameObject.activeSelf);
		Run ("wait 3", "disable TerrainPiece", "enable TerrainPiece");
		Assert.Single (System.Array.FindAll (Get<AllArrayHolderScript> ("GameManager").coinPatternPool, p => p.activeSelf));
	}

	[Fact]
	public void CoinHolderPlacesNothingWhileEveryPatternIsInUse ()
	{
		StartRun ();
		Run ("wait 3");
		// Three terrain cycles put every pattern in the pool in use, so enabling CoinHolder places
		// none of them, and all stay at the x of CoinSpawnA.
		for (int i = 0; i < 3; i++)
			Run ("disable TerrainPiece", "enable TerrainPiece");
		Run ("enable CoinHolder");
		Assert.All (Get<AllArrayHolderScript> ("GameManager").coinPatternPool, p => Assert.Equal (Obj ("CoinSpawnA").transform.position.x, p.transform.position.x));
	}

	[Fact]
	public void ObstacleCostsALifeUnlessShieldOrBoost ()
	{
		StartRun ();
		// life counts hits from 0: the first hit makes it 1 and hides Head3. Hits during the
		// shield and during the boost do not count. After 7.1 s both have ended, so the next hit
		// makes it 2, hides Head2 and leaves the run going.
		PlaceObstacle ("barricade_small");
		Run ("touch barricade_small", "wait 0.1");
		Assert.Equal (1, Hero.life);
		Assert.False (Get<UISprite> ("Head3").enabled);
		Assert.True (Get<UISprite> ("Head2").enabled);
		Run ("touch invinci", "touch barricade_small", "touch BoostPowerUp", "touch barricade_small");
		Assert.Equal (1, Hero.life);
		Run ("wait 7.1", "touch barricade_small", "wait 0.1");
		Assert.Equal (2, Hero.life);
		Assert.False (Get<UISprite> ("Head2").enabled);
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
	}

	[Fact]
	public void ThirdHitEndsTheRunAndKeepsCoinsAndHighScore ()
	{
		StartRun ();
		// The balance starts at 0 and one coin is taken. After EndRun the distance stops growing,
		// the coin is added to the balance, and the distance is saved as the high score and the
		// user score. A shorter second run leaves the stored high score as it was.
		SetBalance (0);
		Run ("touch Coins", "wait 1");
		EndRun ();
		Assert.Equal (GameState.GameStateEnum.GameOver, State);
		Assert.True (Shown ("GameOverHUD") && !Shown ("PlayHUD"));
		int distance = (int)Score.DistanceCoverd;
		Assert.Equal (distance.ToString (), Text ("Distance"));
		Assert.Equal ("1", Text ("Stars"));
		Run ("wait 1");
		Assert.Equal (distance, (int)Score.DistanceCoverd);
		Assert.Equal (1, Balance);
		Assert.Equal (distance, PlayerPrefs.GetInt ("HighScore"));
		Assert.Equal (distance, Applicasa.User.GetCurrentUser ().UserScore);
		Assert.Contains ("facebook: score " + distance + " posted", log);
		Run ("press ClickManagerHUD PlayBtnGmOver", "wait 0.1");
		EndRun ();
		Run ("wait 0.1");
		Assert.True (Score.DistanceCoverd < distance);
		Assert.Equal (distance, Get<StoreManagement> ("ApplicasaManagement").PlayerHighScore);
	}

	[Fact]
	public void GameOverButtonsPlayAgainGoHomeAndShare ()
	{
		StartRun ();
		EndRun ();
		// Both share buttons log their calls. Play again starts a fresh run with life back at 0,
		// and each home button goes back to the menu, with an interstitial shown on the first.
		Run ("press ClickManagerHUD ShareBtnCommon", "press ClickManagerHUD ShareBtnWhatsapp");
		Assert.Contains (log, line => line.StartsWith ("java: com.melrilin.sharingsdk.MainActivity.commomnSharing(Bored of endless running"));
		Assert.Contains (log, line => line.StartsWith ("java: com.melrilin.sharingsdk.MainActivity.whatAppSharing("));
		Run ("press ClickManagerHUD PlayBtnGmOver", "wait 0.1");
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
		Assert.Equal (0, Get<PlayerScript> ("Alex").life);
		EndRun ();
		log.Clear ();
		Run ("press ClickManagerHUD HomeBtnGmOver", "wait 0.1");
		Assert.Contains ("ad: interstitial shown", log);
		Assert.True (Shown ("MainMenu"));
		StartRun ();
		EndRun ();
		Run ("press ClickManagerHUD HomeBtnGmOverStore", "wait 0.1");
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void PauseFreezesTheRunAndItsButtonsResumeRestartOrGoHome ()
	{
		StartRun ();
		// Pause sets timeScale to 0 and plays the idle animation; resume sets it back to 1. Going
		// to the background also pauses, and home from the pause sets the state back to None.
		Run ("key escape", "wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseHUD"));
		Assert.Equal ("IdleBreath", Get<Animation> ("astroboy").playing);
		Run ("press ClickManagerHUD ResumeBtnGmPause");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseHUD"));
		Run ("background");
		Assert.True (Shown ("PauseHUD"));
		Run ("press ClickManagerHUD HomeBtnGmPause", "wait 0.1");
		Assert.True (Shown ("MainMenu"));
		Assert.Equal (GameState.GameStateEnum.None, State);
	}

	[Fact]
	public void BackKeyOnThePauseReloadsAfterASecond ()
	{
		StartRun ();
		// A second escape 0.5 s after pausing leaves the pause shown. An escape after 1.1 s
		// returns to the menu with timeScale back at 1.
		Run ("key escape", "wait 0.5", "key escape");
		Assert.True (Shown ("PauseHUD"));
		Run ("wait 0.6", "key escape", "wait 0.1");
		Assert.True (Shown ("MainMenu"));
		Assert.Equal (1, Time.timeScale);
	}
}
