/*
 * Drives the menu scene through the SceneTest helpers: each test runs a script of steps such as
 * waits, button presses and key presses, then checks what is shown, the saved PlayerPrefs values,
 * the game state and the lines written to the log. Several tests reload the scene with
 * Engine.LoadScene to see which values carry over from one load to the next. Broadcasting
 * OnApplicationQuit between loads ends an app session, which resets what the game allows only once
 * per session.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SplashFadesTheFirstImageInThenEachImageOut ()
	{
		// The waits add up: at 0.9 s the first image is still clear, at 2.1 s the first and fourth
		// images are fully opaque, and at 10.2 s all four have faded back to clear.
		Run ("wait 0.9");
		Assert.Equal (0, Get<UISprite> ("Image_One").color.a);
		Run ("wait 1.2");
		Assert.Equal (1, Get<UISprite> ("Image_One").color.a);
		Assert.Equal (1, Get<UISprite> ("Image_Four").color.a);
		Run ("wait 8.1");
		foreach (string image in new[] { "Image_One", "Image_Two", "Image_Three", "Image_Four" })
			Assert.Equal (0, Get<UISprite> (image).color.a);
	}

	[Fact]
	public void FirstPlayLoadsTheTutorial ()
	{
		// With no FirstHUD value saved, the first press of Play loads the tutorial instead of
		// starting a run, and saves both FirstHUD and tutorial899 as 1.
		Run ("wait 0.1", "press ClickManagerHUD PlayButtonMainMenu");
		Assert.Equal ("TutorialScene", Engine.LoadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstHUD"));
		Assert.Equal (1, PlayerPrefs.GetInt ("tutorial899"));
	}

	[Fact]
	public void LaterPlayStartsTheRun ()
	{
		StartRun ();
		Assert.Equal ("test", Engine.LoadedLevel);
		Assert.False (Shown ("MainMenu"));
		Assert.True (Shown ("PlayHUD"));
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
		Assert.True (Get<Animation> ("Jungle_Layer_01").isPlaying && Get<Animation> ("Jungle_Layer_02").isPlaying);
		Assert.Contains ("ad: interstitial requested", log);
		Assert.Contains ("flurry: PlayButtonMainMenu", log);
	}

	[Fact]
	public void ReloadsAfterTheTutorialSkipTheMenuTwiceThenShowIt ()
	{
		// Starting from FirstHUD 1, each of the next two loads raises it to 2 and then to 3 and
		// goes straight into a run; the third load shows the menu with the state None.
		PlayerPrefs.SetInt ("FirstHUD", 1);
		foreach (int step in new[] { 2, 3 }) {
			Engine.LoadScene ("test");
			Run ("wait 0.1");
			Assert.Equal (step, PlayerPrefs.GetInt ("FirstHUD"));
			Assert.Equal (GameState.GameStateEnum.GameStart, State);
			Assert.False (Shown ("MainMenu"));
		}
		Engine.LoadScene ("test");
		Run ("wait 0.1");
		Assert.True (Shown ("MainMenu"));
		Assert.Equal (GameState.GameStateEnum.None, State);
	}

	[Fact]
	public void PlayAgainStartsTheRunOnceOnReload ()
	{
		StartRun ();
		// Restart from the pause clears GAME_STATE to 0 and goes straight into a run; the later
		// reload shows the menu, so a restart skips the menu for one load only.
		Run ("key escape", "press ClickManagerHUD RestartBtnGmPause", "wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("GAME_STATE"));
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
		Assert.True (Shown ("PlayHUD") && !Shown ("MainMenu"));
		Engine.LoadScene ("test");
		Run ("wait 0.1");
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void SoundButtonsFlipTheSettingAndMuteEveryAudioSource ()
	{
		Run ("wait 0.1", "press ClickManagerHUD CallSoundButton");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.Equal ("sound_off", Sprite ("SoundButton"));
		Assert.True (Get<AudioSource> ("AudioManager").mute && Get<AudioSource> ("Main Camera").mute);
		// The log is emptied so the next check sees only the press that turns sound back on, and
		// that press must not log the button sound.
		log.Clear ();
		Run ("press ClickManagerHUD CallSoundButton");
		Assert.DoesNotContain ("sound: button", log);
		Assert.Equal ("on", PlayerPrefs.GetString ("sound"));
		Assert.False (Get<AudioSource> ("AudioManager").mute);

		// The settings panel has its own sound button, which flips the same saved setting and
		// changes its label text.
		Run ("press ClickManagerHUD SettingButton", "wait 0.1", "press SettingHUD SoundButton");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.Equal ("Sound Off", Obj ("SoundBtn").transform.Find ("Sound_Label").GetComponent<UILabel> ().text);
		Assert.True (Get<AudioSource> ("AudioManager").mute);
	}

	[Fact]
	public void SavedSoundOffIsAppliedOnTheNextStart ()
	{
		Run ("wait 0.1", "press ClickManagerHUD CallSoundButton");
		// OnApplicationQuit runs before the reload, and the sound setting saved as off must be
		// applied on the next start, both to the AudioManager and to the settings button sprite.
		Engine.Broadcast ("OnApplicationQuit");
		Engine.LoadScene ("test");
		Run ("wait 0.1", "press ClickManagerHUD SettingButton", "wait 0.1");
		Assert.True (Get<AudioSource> ("AudioManager").mute);
		Assert.Equal ("sound_off", Sprite ("SoundBtn"));
	}

	[Fact]
	public void StartsOnAnIPhoneWithoutTheAndroidBridge ()
	{
		// The platform is set before the load, so this start takes the iPhone path, and the sound
		// button must still work there.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Engine.LoadScene ("test");
		Run ("wait 0.1", "press ClickManagerHUD CallSoundButton");
		Assert.Equal ("sound_off", Sprite ("SoundButton"));
	}

	[Fact]
	public void SettingsPanelTogglesOpensThePolicyAndGoesBack ()
	{
		Run ("wait 0.1", "press ClickManagerHUD SettingButton", "wait 0.1");
		Assert.True (Shown ("Settings") && !Shown ("MainMenu"));
		Run ("press SettingHUD ReminderBtn", "press SettingHUD NotificationBtn");
		Assert.Equal ("reminder_off", Sprite ("ReminderBtn"));
		Assert.Equal ("Notification Off", Obj ("NotificationBtn").transform.Find ("Notification_Label").GetComponent<UILabel> ().text);
		Run ("press SettingHUD ReminderBtn");
		Assert.Equal ("reminder_on", Sprite ("ReminderBtn"));
		Run ("press SettingHUD PrivacyBtn");
		Assert.Contains ("open url: http://melrilin.example/unity/policy.html", log);
		Run ("press SettingHUD CancelBtn");
		Assert.True (Shown ("MainMenu") && !Shown ("Settings"));
	}

	[Fact]
	public void LinksOpenTheirPagesAndTheShareGridSlidesUpAndDown ()
	{
		Run ("wait 0.1", "press ClickManagerHUD RateThisApp", "press ClickManagerHUD MoreApp");
		Assert.Contains ("open url: market://details?id=com.nightrunner.melrilin", log);
		Assert.Contains (log, line => line.StartsWith ("open url: http://melrilin.example/webmoreapp/"));
		Run ("press ClickManagerHUD ShareButtonClick", "wait 0.6");
		// After 0.6 s the slide has finished; y is compared to three decimal places, and a second
		// press moves the grid back down.
		Assert.Equal (-19.07788f, Obj ("ShareGrid").transform.localPosition.y, 3);
		Assert.Equal (-19.07788f, Obj ("ShareGridBg").transform.localPosition.y, 3);
		Run ("press ClickManagerHUD ShareButtonClick", "wait 0.6");
		Assert.Equal (-225.1249f, Obj ("ShareGrid").transform.localPosition.y, 3);
	}

	[Fact]
	public void LeaderboardOpensAndHomeGoesBack ()
	{
		Run ("wait 0.1", "press ClickManagerHUD HighScoreBtnMainMenu");
		Assert.True (Shown ("LeaderBoard") && !Shown ("MainMenu"));
		Run ("press ClickManagerHUD HomeButtonClick");
		Assert.True (Shown ("MainMenu") && !Shown ("LeaderBoard"));
	}

	[Fact]
	public void BackKeyOnTheMenuOffersRatingThenEndsTheApp ()
	{
		// The interstitial is shown as the menu starts; the back key does nothing in the first
		// second, after that it opens the rate dialog, the rate link closes the dialog without
		// quitting, and the next back key quits.
		Run ("wait 0.1");
		Assert.Contains ("ad: interstitial shown", log);
		Run ("key escape");
		Assert.False (Shown ("RateDialogBox"));
		Run ("wait 1", "key escape");
		Assert.True (Shown ("RateDialogBox"));
		Run ("press MenuBackHandleScript ShowRateLink");
		Assert.Contains ("open url: market://details?id=com.nightrunner.melrilin", log);
		Assert.False (Shown ("RateDialogBox") || Engine.Quitting);
		Run ("key escape");
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void InterstitialOnceAnAppSessionAndRateLaterEndsTheApp ()
	{
		// A reload in the same session shows no second interstitial; after OnApplicationQuit it is
		// shown again, and choosing to rate later quits.
		Run ("wait 0.1");
		log.Clear ();
		Engine.LoadScene ("test");
		Run ("wait 0.1");
		Assert.DoesNotContain ("ad: interstitial shown", log);
		Engine.Broadcast ("OnApplicationQuit");
		Engine.LoadScene ("test");
		Run ("wait 0.1");
		Assert.Contains ("ad: interstitial shown", log);
		Run ("press MenuBackHandleScript RateLaterButton");
		Assert.True (Engine.Quitting);
	}
}
