/*
 * Exercises the shop screen end to end on a loaded scene: opening it from the main menu or the
 * game-over screen, leaving by the back key or the home button, switching tabs, and buying
 * upgrades, coin packs and social-link rewards. Each test drives input through Run, then checks
 * visibility, sprite names, label text, slider values, the coin balance and values saved in
 * PlayerPrefs. Several tests save levels first and reload the "test" scene so the shop reads them
 * when it starts. The upgrade expectations fit together: a first level costs 250, the next price
 * shown is 500, and each level fills 0.14 of its bar.
 */
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Opens the shop from the main menu, with short waits before and after the press so the scene
	/// has run a little on both sides of it.
	/// </summary>
	static void OpenShop ()
	{
		Run ("wait 0.1", "press ClickManagerHUD ShowScrollView", "wait 0.1");
	}

	[Fact]
	public void ShopOpensFromTheMenuAndTheBackKeyReturnsThere ()
	{
		OpenShop ();
		Assert.True (Shown ("Shop") && !Shown ("MainMenu"));
		// The shop saves which screen the back key should return to, here the menu HUD.
		Assert.Equal ("Menu_HUD", PlayerPrefs.GetString ("Back_Handle"));
		Run ("key escape");
		Assert.True (Shown ("MainMenu") && !Shown ("Shop"));
		// The back key must also leave the saved "bun" value at "bun_one".
		Assert.Equal ("bun_one", PlayerPrefs.GetString ("bun"));
	}

	[Fact]
	public void ShopOpensFromGameOverAndTheBackKeyReturnsThere ()
	{
		StartRun ();
		EndRun ();
		Run ("press ClickManagerHUD ShopBtnGmOver", "wait 0.1");
		Assert.True (Shown ("Shop") && !Shown ("GameOverHUD"));
		// While the shop is open over game over, the game state is expected to be None.
		Assert.Equal (GameState.GameStateEnum.None, State);
		Run ("key escape");
		Assert.True (Shown ("GameOverHUD") && !Shown ("Shop"));
		// The home button leads to the main menu rather than back to the screen the shop was
		// opened from.
		Run ("press ClickManagerHUD ShopBtnGmOver", "press ScrollViewScript homeButtonOnClick");
		Assert.True (Shown ("MainMenu") && !Shown ("Shop"));
	}

	[Fact]
	public void TabsShowOnePanelAndItsPressedSprite ()
	{
		OpenShop ();
		Run ("press ScrollViewScript performStoreButtonOnClick");
		// Only one of the three grids is visible at a time, so each tab press must hide the other
		// two.
		Assert.True (Shown ("StoreGrid") && !Shown ("BoostGrid") && !Shown ("EarnCoinGrid"));
		Assert.Equal ("store_pressed", Sprite ("StoreButton"));
		Assert.Equal ("store_text", Get<UISprite> ("TopText").spriteName);
		Run ("press ScrollViewScript performEarnCoinButtonOnClick");
		Assert.True (Shown ("EarnCoinGrid") && !Shown ("StoreGrid"));
		Assert.Equal ("earncoin_pressed", Sprite ("EarnCoinButton"));
		// Leaving a tab puts its button back on the normal sprite, and the earn-coin button's
		// normal sprite is "earn_coin".
		Assert.Equal ("store_normal", Sprite ("StoreButton"));
		// The boost tab handler is pressed on NewBehaviourScript, not on ScrollViewScript.
		Run ("press NewBehaviourScript performBoostButtonOnClick");
		Assert.True (Shown ("BoostGrid") && !Shown ("EarnCoinGrid"));
		Assert.Equal ("boosts_pressed", Sprite ("BoostButton"));
		Assert.Equal ("earn_coin", Sprite ("EarnCoinButton"));
	}

	[Fact]
	public void UpgradeTakesItsPriceAndRaisesTheLevel ()
	{
		OpenShop ();
		SetBalance (300);
		Run ("press ScrollViewScript coinDoubler_BuyButtonClick");
		// 300 minus 250 leaves 50, so the first coin doubler level costs 250; the price then shows
		// 500 and the bar reads 0.14.
		Assert.Equal (50, Balance);
		Assert.Equal (1, PlayerPrefs.GetInt ("CoinDoublerCount2"));
		Assert.Equal ("500", Text ("CoinDoublerPrice"));
		Assert.Equal (0.14f, Get<UISlider> ("CoinDoublerBar").sliderValue);
		Assert.Equal (10.5f, Get<PowerUpManager> ("GameManager").PowerTimeCoindubler);
	}

	[Fact]
	public void UpgradeWithTooFewCoinsChangesNothing ()
	{
		OpenShop ();
		// One coin short of the 250 price: the balance, saved level and price label must all stay
		// unchanged, and the refusal shows only in the log.
		SetBalance (249);
		Run ("press ScrollViewScript magnet_BuyButtonClick");
		Assert.Equal (249, Balance);
		Assert.Equal (0, PlayerPrefs.GetInt ("MagnetCount1"));
		Assert.Equal ("", Text ("MagnetPrice"));
		Assert.Contains ("Virtual Good Could Not be Buyied", log);
	}

	[Fact]
	public void TheSeventhLevelReachesTheLimit ()
	{
		// Saving level 6 and reloading makes the next purchase the seventh, and the shop reads the
		// saved count only when the scene loads.
		PlayerPrefs.SetInt ("DoubleJumpCount", 6);
		Engine.LoadScene ("test");
		OpenShop ();
		SetBalance (16000);
		Run ("press ScrollViewScript doubleJump_BuyButtonClick");
		Assert.Equal (7, PlayerPrefs.GetInt ("DoubleJumpCount"));
		Assert.Equal ("Oops! You have reached the Limit", Text ("DoubleJumpText"));
		// At level 7 the bar reads exactly 1 and the text turns into the limit message.
		Assert.Equal (1f, Get<UISlider> ("DoubleJumpBar").sliderValue);
		SetBalance (32000);
		Run ("press ScrollViewScript doubleJump_BuyButtonClick");
		// Past the limit a purchase is refused even with plenty of coins, so 32000 stays.
		Assert.Equal (32000, Balance);
		Assert.Equal (7, PlayerPrefs.GetInt ("DoubleJumpCount"));
	}

	[Fact]
	public void EachUpgradeRaisesItsOwnLevelAndPowerTime ()
	{
		OpenShop ();
		// Five first-level upgrades at 250 each spend exactly 1250, leaving 0.
		SetBalance (5 * 250);
		foreach (string item in new[] { "magnet", "tornado", "multiplyer", "powerBooster", "jumboCoin" })
			Run ("press ScrollViewScript " + item + "_BuyButtonClick");
		Assert.Equal (0, Balance);
		foreach (string key in new[] { "MagnetCount1", "TornadoPowerCount1", "MultiplierCount1", "PowerBoostCount", "PowerJumboCount" })
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		PowerUpManager powers = Get<PowerUpManager> ("GameManager");
		Assert.Equal (10.5f, powers.PowerTimeMagnet);
		Assert.Equal (10.5f, powers.PowerTimeSheild);
		// After one level most power times read 10.5, but the multiplier gets 7 and jumbo 30,
		// whose label shows the doubled 60.
		Assert.Equal (7f, powers.PowerTimeMultiPlyer);
		Assert.Equal (10.5f, powers.PowerTimeBoost);
		Assert.Equal (30, powers.PowerTimeJumbo);
		Assert.Equal ("Double your Power to 60", Text ("JumboCoinText"));
		Assert.Equal ("x1", Text ("MultiplierLevel"));
		Assert.Equal ("500", Text ("PowerBoosterPrice"));
	}

	[Fact]
	public void CoinPacksAndKeysAreUnpaid ()
	{
		OpenShop ();
		SetBalance (0);
		foreach (string pack in new[] { "stackOfCoins_BuyButtonClick", "bagOfCoins_BuyButtonOnClick", "pileOfCoins_BuyButtonClick", "pilesOfCoins_BuyButtonClick", "saveMeKeys_BuyButtonClick" })
			Run ("press ScrollViewScript " + pack);
		// None of the packs or the keys change the balance or the key count, first with the
		// network on and then with it off.
		Assert.Equal (0, Balance);
		Assert.Equal ("0", Text ("StoreKeys"));
		Application.internetReachability = NetworkReachability.NotReachable;
		Run ("press ScrollViewScript bagOfCoins_BuyButtonOnClick");
		Assert.Equal (0, Balance);
	}

	[Fact]
	public void FacebookLikeOnlineRewardsOnceAndHidesTheEntry ()
	{
		OpenShop ();
		SetBalance (0);
		// Online, the like pays 500 once; opening the earn-coin tab afterwards shows the like
		// entry hidden and the Twitter entry moved up to y 0.
		Run ("press ScrollViewScript facebook_LikeButtonClick", "press ScrollViewScript performEarnCoinButtonOnClick", "wait 0.1");
		Assert.Equal (500, Balance);
		Assert.Contains (log, line => line.StartsWith ("open url: https://www.facebook.com/"));
		Assert.False (Shown ("FacebookLike"));
		Assert.Equal (0, Obj ("TwitterLike").transform.localPosition.y);
		// After a reload the like entry is still inactive, so the reward state survives the scene.
		Engine.LoadScene ("test");
		OpenShop ();
		Assert.False (Obj ("FacebookLike").activeSelf);
		Run ("press ScrollViewScript twitter_LikeButtonClick");
		Assert.Contains ("open url: https://twitter.com/ExampleGameStudio", log);
	}

	[Fact]
	public void FacebookLikeOfflineChangesNothing ()
	{
		OpenShop ();
		// With the network off before the press there is no reward, the entry stays, and nothing
		// is saved under "FacebookLiked".
		Application.internetReachability = NetworkReachability.NotReachable;
		SetBalance (0);
		Run ("press ScrollViewScript facebook_LikeButtonClick");
		Assert.Equal (0, Balance);
		Assert.True (Obj ("FacebookLike").activeSelf);
		Assert.Equal ("", PlayerPrefs.GetString ("FacebookLiked"));
	}

	[Fact]
	public void LabelsShowTheSavedLevelsAfterTwoSeconds ()
	{
		PlayerPrefs.SetInt ("MagnetCount1", 3);
		PlayerPrefs.SetInt ("PowerJumboCount", 2);
		Engine.LoadScene ("test");
		// Labels are filled only after about two seconds from load: still empty at 1.9 seconds and
		// set by 2.1.
		Run ("wait 1.9");
		Assert.Equal ("", Text ("MagnetPrice"));
		Run ("wait 0.2");
		// Saved magnet level 3 gives price 2000 and bar 0.42, three times 0.14; the unbought coin
		// doubler keeps 250 and 0; jumbo level 2 shows 120.
		Assert.Equal ("2000", Text ("MagnetPrice"));
		Assert.Equal (0.42f, Get<UISlider> ("MagnetBar").sliderValue);
		Assert.Equal ("250", Text ("CoinDoublerPrice"));
		Assert.Equal (0f, Get<UISlider> ("CoinDoublerBar").sliderValue);
		Assert.Equal ("Double your Power to 120", Text ("JumboCoinText"));
		// ChangeTextAccordingPower puts its argument straight into the jumbo text.
		Get<StoreManagement> ("ApplicasaManagement").ChangeTextAccordingPower ("999");
		Assert.Equal ("Double your Power to 999", Text ("JumboCoinText"));
	}
}
