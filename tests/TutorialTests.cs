/*
 * Checks the tutorial level: hint zones that freeze time until the shown tap, zones that allow or
 * block jumping and rolling, and the end zone that loads the main run. The constructor presses
 * Play on the main menu before every test, which loads TutorialScene, and the tests then move the
 * player by touching named zones and tapping either side of the screen.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	public TutorialTests ()
	{
		// xUnit builds a new instance for each test, so every test starts from its own press of
		// Play.
		Run ("wait 0.1", "press ClickManagerHUD PlayButtonMainMenu", "wait 0.1");
	}

	/// <summary>
	/// The player's height: 0 on the ground, above 0 during a jump.
	/// </summary>
	static float Height { get { return Obj ("Alex").transform.position.y; } }

	/// <summary>
	/// Whether the finger sprite on the given hint screen is active.
	/// </summary>
	static bool Finger (string screen)
	{
		return Obj (screen).transform.Find ("Sprite (finger_01)").gameObject.activeSelf;
	}

	[Fact]
	public void HintZonesFreezeTimeUntilTheHintedTap ()
	{
		Assert.Equal ("TutorialScene", Engine.LoadedLevel);
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
		Run ("wait 0.5");
		Assert.True (Obj ("Alex").transform.position.x < -15);
		Run ("touch FlyLukaTriger", "wait 0.1");
		// Time scale 0 freezes play until the hinted tap; a right tap jumps and a left tap rolls.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("RightScreen") && Finger ("RightScreen"));
		Run ("tap right");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("RightScreen"));
		Assert.True (Height > 0);
		Run ("wait 1", "touch BericadeTut", "wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("LeftScreen") && Finger ("LeftScreen"));
		Run ("tap left");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("LeftScreen"));
		Assert.Equal ("kidRoll", Get<PackedSprite> ("Alex").playing);
	}

	[Fact]
	public void ArrowAndFlyingEnemyHintsWaitForAJump ()
	{
		Run ("touch FrontLukaTut");
		Assert.True (Shown ("Arrow"));
		Assert.Equal (0, Time.timeScale);
		Run ("tap left");
		// A left tap does not clear the arrow hint; only the right tap that follows goes on.
		Assert.Equal (0, Time.timeScale);
		Run ("tap right", "wait 1", "touch FlylukaTut");
		Assert.False (Shown ("Arrow"));
		Assert.True (Shown ("FlyingLukaText"));
		Assert.Equal (0, Time.timeScale);
		Run ("tap right");
		Assert.False (Shown ("FlyingLukaText"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ZonesGateTheTaps ()
	{
		Run ("wait 0.2", "tap right", "tap left");
		// Before any enable zone, taps do nothing: no jump and no roll animation.
		Assert.Equal (0, Height);
		Assert.Null (Get<PackedSprite> ("Alex").playing);
		Run ("touch JumpEnable", "tap right");
		Assert.True (Height > 0);
		Run ("wait 1", "touch JumpDisable", "tap right");
		Assert.Equal (0, Height);
		Run ("touch RollEnable", "tap left");
		Assert.Equal ("kidRoll", Get<PackedSprite> ("Alex").playing);
		// Clearing the animation lets the next check tell whether a new roll started.
		Get<PackedSprite> ("Alex").playing = null;
		Run ("touch RollDisable", "tap left");
		Assert.Null (Get<PackedSprite> ("Alex").playing);
	}

	[Fact]
	public void EnemyBeatenFromAboveAndTheEndZoneStartsTheRun ()
	{
		Run ("touch AboveTag");
		Assert.False (Shown ("FrontLuka"));
		Assert.Contains ("sound: kill", log);
		Run ("touch BarrigadeSmall");
		Assert.Equal ("KidNewHitRoll", Get<Animation> ("astroboy").playing);
		Run ("touch MainScene", "wait 0.1");
		Assert.Contains ("sound: barricade", log);
		// The end zone loads the "test" scene straight into GameStart with the main menu hidden.
		Assert.Equal ("test", Engine.LoadedLevel);
		Assert.Equal (GameState.GameStateEnum.GameStart, State);
		Assert.False (Shown ("MainMenu"));
	}
}
