// The engine's part that a scene file would hold: the two scenes built in code, with the objects
// that the scripts look up by name, path or tag and every public field they read wired.
using System;
using UnityEngine;

/// <summary>
/// Builds each scene as a tree of objects in code. Make, Hidden and Widget create, parent, tag,
/// hide and label objects, and the builders then assign the public fields the scripts read.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// The run scene is "test" and the tutorial is "TutorialScene". Host.Main loads only
		// "test".
		Engine.RegisterScene ("test", BuildTest);
		Engine.RegisterScene ("TutorialScene", BuildTutorial);
	}

	/// <summary>An object under its parent, with its tag and components; inactive when asked.</summary>
	static GameObject Make (string name, GameObject parent, string tag, params Type[] components)
	{
		GameObject go = new GameObject (name);
		// A null parent leaves the object at the root and a null tag leaves its tag unset.
		// Components are added in the order given, and the object stays active unless Hidden is
		// applied.
		if (parent != null)
			go.transform.parent = parent.transform;
		if (tag != null)
			go.tag = tag;
		foreach (Type t in components)
			go.AddComponent (t);
		return go;
	}

	static GameObject Hidden (GameObject go)
	{
		// Hides the object and returns it, so the call can wrap Make or Widget and still feed an
		// assignment, as click._leaderBoardHUD = Hidden (Make (...)) does.
		go.SetActive (false);
		return go;
	}

	static T Widget<T> (string name, GameObject parent, string text = "") where T : UIWidget
	{
		T widget = Make (name, parent, null, typeof(T)).GetComponent<T> ();
		// A UILabel gets text as its text, and any other T is cast to UISprite and gets text as
		// its spriteName. A Background UISlicedSprite thus gets, for example, "sound_on". The
		// default "" leaves the label text or sprite name empty.
		if (widget is UILabel)
			(widget as UILabel).text = text;
		else
			(widget as UISprite).spriteName = text;
		return widget;
	}

	static GameObject Camera ()
	{
		// Main Camera sits under a root object MyCam and carries the MainCamera tag, with CamStart
		// and AudioManager as its children.
		GameObject cam = Make ("Main Camera", Make ("MyCam", null, null), "MainCamera", typeof(Camera), typeof(AudioSource), typeof(Animation));
		Make ("CamStart", cam, null);
		// The AudioSource is listed before AudiomanagerScript, so it is already on the object when
		// the script is added. The script's Awake takes it from there.
		AudiomanagerScript audio = Make ("AudioManager", cam, null, typeof(AudioSource), typeof(AudiomanagerScript)).GetComponent<AudiomanagerScript> ();
		audio.menuBtnClip = new AudioClip { name = "button" };
		audio.powerClip = new AudioClip { name = "power" };
		audio.coinClip = new AudioClip { name = "coin" };
		audio.jumpClip = new AudioClip { name = "jump" };
		audio.killLukaClip = new AudioClip { name = "kill" };
		audio.breakBarrigadeClip = new AudioClip { name = "barricade" };
		return cam;
	}

	/// <summary>The hero with its model, mesh, trails, shield and roll sprite.</summary>
	static GameObject Hero (Type script)
	{
		// The hero is tagged MyPlayer, which Host.Touch looks up. script is PlayerScript in the
		// run and PlayerTutorailScript in the tutorial. The hero's own renderer starts off, and
		// PlayerScript.Roll turns it on only for the roll sprite.
		GameObject hero = Make ("Alex", null, "MyPlayer", script, typeof(CharacterController), typeof(PackedSprite), typeof(Renderer), typeof(Collider));
		hero.renderer.enabled = false;
		// PlayerScript.Start finds these objects by name or tag: the model must be named astroboy,
		// the mesh tagged PlayerMeshTag, and Tornado and RollTrailRender must be direct children.
		// Tornado starts hidden because ActivateTornado shows it.
		GameObject model = Make ("astroboy", hero, null, typeof(Animation), typeof(PlayerEventScript));
		PlayerTextureChanger eyes = Make ("alex_mesh", model, "PlayerMeshTag", typeof(Renderer), typeof(PlayerTextureChanger)).GetComponent<PlayerTextureChanger> ();
		eyes.eyeOpenTexture = new Texture { name = "eyes_open" };
		eyes.eyeCloseTexture = new Texture { name = "eyes_closed" };
		Hidden (Make ("Tornado", hero, null, typeof(PackedSprite)));
		Make ("JumpPuf", hero, null);
		Make ("RollTrailRender", hero, null);
		Hidden (Make ("MagnetInHand", hero, null));
		return hero;
	}

	static void BuildTest ()
	{
		GameObject manager = Make ("GameManager", null, null, typeof(GameState), typeof(ScoreManager), typeof(PowerUpManager), typeof(ObstacleEntryScript), typeof(AllArrayHolderScript));
		GameObject cam = Camera ();
		GameObject store = Make ("ApplicasaManagement", null, null, typeof(StoreManagement), typeof(FacebookManagement), typeof(Highscore));
		Make ("ApplicasaStore", null, null, typeof(ApplicasaStore), typeof(PlayerOnlineInformation));
		Make ("Jungle_Layer_01", null, null, typeof(Animation), typeof(BG_anim_Script));
		Make ("Jungle_Layer_02", null, null, typeof(Animation), typeof(BG_anim_Script));
		Make ("BoardManager", null, null, typeof(BoardScript));
		Make ("Rays", null, null, typeof(RayRotationScript));

		// The hero
		GameObject hero = Hero (typeof(PlayerScript));
		PlayerScript player = hero.GetComponent<PlayerScript> ();
		// PlayerScript.Start does not look up magnetInHand, so it is assigned here. transform.Find
		// searches children whatever their active state, which is why the hidden MagnetInHand is
		// still found.
		player.magnetInHand = hero.transform.Find ("MagnetInHand").gameObject;
		Make ("CoinCollector", hero, null, typeof(Collider), typeof(CoinRot));
		// BoostTrail is tagged BoostTrailRender, and its renderer starts off.
		Make ("BoostTrail", hero, "BoostTrailRender", typeof(TrailRenderer)).renderer.enabled = false;

		// Pooled flashes: active at load, CoinRot switches them off.
		for (int i = 1; i <= 3; i++) {
			// Each pass makes CoinFlashN at the root, tagged FlashFX with a ParticleDestruct
			// child, and PowerFlashN, tagged PowerFlashFX, for N from 1 to 3.
			Make ("ParticleDestruct", Make ("CoinFlash" + i, null, "FlashFX"), null, typeof(ParticleDestruct));
			Make ("PowerFlash" + i, null, "PowerFlashFX");
		}

		// Screens
		GameObject ui = Make ("UI Root", null, null);
		// HUDManager stands at the root, not under UI Root, so Host.Show never lists it as a
		// panel.
		ClickManagerHUD click = Make ("HUDManager", null, null, typeof(ClickManagerHUD)).GetComponent<ClickManagerHUD> ();
		FadeInOut splash = Make ("Splash", ui, null, typeof(FadeInOut)).GetComponent<FadeInOut> ();
		splash.Image_One = Widget<UISprite> ("Image_One", splash.gameObject, "splash_one").gameObject;
		// Only Image_One starts fully transparent. The other three keep their colour as created.
		splash.Image_One.GetComponent<UISprite> ().color = new Color (1, 1, 1, 0);
		splash.Image_Two = Widget<UISprite> ("Image_Two", splash.gameObject, "splash_two").gameObject;
		splash.Image_Three = Widget<UISprite> ("Image_Three", splash.gameObject, "splash_three").gameObject;
		splash.Image_Four = Widget<UISprite> ("Image_Four", splash.gameObject, "splash_four").gameObject;

		GameObject menu = Make ("MainMenu", ui, null, typeof(MenuBackHandleScript));
		// RateDialogBox is a child of UI Root, not of MainMenu. It starts hidden, so it appears
		// among Show's panels only once it is turned on.
		menu.GetComponent<MenuBackHandleScript> ().RateDialogBox = Hidden (Make ("RateDialogBox", ui, null));
		click._mainMenuHUD = menu;
		click._soundButton = Make ("SoundButton", ui, null);
		Widget<UISlicedSprite> ("Background", click._soundButton, "sound_on");
		click.grid = Make ("ShareGrid", ui, null);
		click.bgGrid = Make ("ShareGridBg", ui, null);
		click.grid.transform.localPosition = click.bgGrid.transform.localPosition = new Vector3 (-11.44696f, -225.1249f, 0);
		// Loading carries a UISlider, so Show lists it under bars as "UI Root/Loading".
		click.loadingSprite = Make ("Loading", ui, null, typeof(UISlider), typeof(ProgressBarScript));
		click._leaderBoardHUD = Hidden (Make ("LeaderBoard", ui, null));

		SettingHUD settings = Make ("Settings", ui, null, typeof(SettingHUD)).GetComponent<SettingHUD> ();
		// One chained assignment hides Settings and gives the same object to both ClickManagerHUD
		// and SettingHUD.
		click._settingMenuHUD = settings.settingHUD = Hidden (settings.gameObject);
		settings.menuHUD = menu;
		// Each of the three settings buttons holds a Background sprite named with _on and a label
		// ending in "On".
		settings.soundBtn = Make ("SoundBtn", settings.gameObject, null);
		Widget<UISlicedSprite> ("Background", settings.soundBtn, "sound_on");
		Widget<UILabel> ("Sound_Label", settings.soundBtn, "Sound On");
		settings.reminderBtn = Make ("ReminderBtn", settings.gameObject, null);
		Widget<UISlicedSprite> ("Background", settings.reminderBtn, "reminder_on");
		Widget<UILabel> ("Reminder_Label", settings.reminderBtn, "Reminder On");
		settings.notificationBtn = Make ("NotificationBtn", settings.gameObject, null);
		Widget<UISlicedSprite> ("Background", settings.notificationBtn, "notification_on");
		Widget<UILabel> ("Notification_Label", settings.notificationBtn, "Notification On");

		// The play HUD
		GameObject play = Hidden (Make ("PlayHUD", ui, null, typeof(GamePlayBackHanldeScript)));
		// The scripts are linked by fields: the pause HUD's script is given this play script, and
		// the play script is given ClickManagerHUD.
		play.GetComponent<GamePlayBackHanldeScript> ().clickHUD = click;
		click._gamePlayHUD = play;
		click.TotalScoreGamPlay = Widget<UILabel> ("Score", play, "0");
		click.TotalStarGamPlay = Widget<UILabel> ("CoinCount", play, "0");
		click.Head1 = Widget<UISprite> ("Head1", play, "head");
		click.Head2 = Widget<UISprite> ("Head2", play, "head");
		click.Head3 = Widget<UISprite> ("Head3", play, "head");
		// The second bar, icon and glow mirror the first, and all six start hidden. The two glow
		// objects are also handed to PowerUpManager below.
		click._progressbar = Hidden (Make ("PowerBar", play, null, typeof(UISlider)));
		click._multiplyerIcon = Hidden (Widget<UISprite> ("PowerIcon", play).gameObject);
		click._glowMultiplyerIcon = Hidden (Widget<UISprite> ("PowerGlow", play).gameObject);
		click._secondProgressbar = Hidden (Make ("SecondPowerBar", play, null, typeof(UISlider)));
		click._secondMultiplyerIcon = Hidden (Widget<UISprite> ("SecondPowerIcon", play).gameObject);
		click._glowSecondMultiplyerIcon = Hidden (Widget<UISprite> ("SecondPowerGlow", play).gameObject);

		GameObject pause = Hidden (Make ("PauseHUD", ui, null, typeof(GamePauseBackHandleScript)));
		pause.GetComponent<GamePauseBackHandleScript> ().gamevalue = play.GetComponent<GamePlayBackHanldeScript> ();
		click._gamePauseHUD = pause;
		click._gameOverHUD = Hidden (Make ("GameOverHUD", ui, null));
		click.TotalScoreGameOver = Widget<UILabel> ("Distance", click._gameOverHUD, "0");
		click.TotalStarGameOver = Widget<UILabel> ("Stars", click._gameOverHUD, "0");
		// MyPlayer here is the astroboy model, not the hero root that carries the MyPlayer tag.
		click.MyPlayer = hero.transform.Find ("astroboy").gameObject;
		click.gameStateScript = manager.GetComponent<GameState> ();

		ScoreManager score = manager.GetComponent<ScoreManager> ();
		// ScoreManager and PlayerScript share one ClickManagerHUD. PlayerScript calls its
		// GameOverHUD on the third hit, passing distance and coins from ScoreManager.
		score.clickmanager = player.clickmanager = click;
		score.alexMovementScript = player;
		PowerUpManager powers = manager.GetComponent<PowerUpManager> ();
		powers.clickmanager = click;
		powers.scoreMultiplierLabel = Widget<UILabel> ("Multiplier", play, "1x");
		powers.FirstGlowProgressbarIcon = click._glowMultiplyerIcon;
		powers.SecondGlowProgressbarIcon = click._glowSecondMultiplyerIcon;
		powers.boostTexture = new Texture { name = "boost" };
		powers.DubleJumpTexture = new Texture { name = "double_jump" };

		// The shop is built after the HUDs it refers to, because BuildShop reads
		// click._mainMenuHUD and click._gameOverHUD.
		BuildShop (ui, click, store.GetComponent<StoreManagement> ());
		BuildRun (manager);
	}

	static void BuildShop (GameObject ui, ClickManagerHUD click, StoreManagement store)
	{
		// Both scripts on Shop receive the same grid and button objects through chained
		// assignments. Only BoostGrid starts visible, and its button's sprite is boost_pressed
		// while the other two end in _normal.
		GameObject shop = Hidden (Make ("Shop", ui, null, typeof(ScrollViewScript), typeof(NewBehaviourScript)));
		click._scrollViewHUD = shop;
		ScrollViewScript view = shop.GetComponent<ScrollViewScript> ();
		NewBehaviourScript tabs = shop.GetComponent<NewBehaviourScript> ();
		view._mainMenuHUD = click._mainMenuHUD;
		view._scrollViewHUD = shop;
		view.GameOverHUD = click._gameOverHUD;
		view.boostGridPanel = tabs.boostGridPanel = Make ("BoostGrid", shop, null);
		view.storeGridPanel = tabs.storeGridPanel = Hidden (Make ("StoreGrid", shop, null));
		view.earncoinGridPanel = tabs.earncoinGridPanel = Hidden (Make ("EarnCoinGrid", shop, null, typeof(UIGrid)));
		// earnGridPanel is the UIGrid component on the same EarnCoinGrid object.
		view.earnGridPanel = view.earncoinGridPanel.GetComponent<UIGrid> ();
		view.facebookLikeGrid = Make ("FacebookLike", view.earncoinGridPanel, null);
		// TwitterLike sits 100 units below FacebookLike in the earn-coin grid, and no field refers
		// to it.
		Make ("TwitterLike", view.earncoinGridPanel, null).transform.localPosition = new Vector3 (0, -100, 0);
		view.boostButton = tabs.boostButton = Make ("BoostButton", shop, null);
		Widget<UISlicedSprite> ("Background", view.boostButton, "boost_pressed");
		view.storeButton = tabs.storeButton = Make ("StoreButton", shop, null);
		Widget<UISlicedSprite> ("Background", view.storeButton, "store_normal");
		view.earncoinButton = tabs.earncoinButton = Make ("EarnCoinButton", shop, null);
		Widget<UISlicedSprite> ("Background", view.earncoinButton, "earncoin_normal");
		view.topText = Widget<UISprite> ("TopText", shop, "boost_text").gameObject;

		store.storeCoinDisplay = Widget<UILabel> ("StoreCoins", shop);
		store.storeKeyDisplay = Widget<UILabel> ("StoreKeys", shop);
		store.scoreMultiplier = Widget<UILabel> ("MultiplierLevel", shop, "x1");
		store.highScoreManagement = store.GetComponent<Highscore> ();
		GameObject boosts = view.boostGridPanel;
		// Each Upgrade call fills three StoreManagement fields: the returned name label, plus the
		// price label and level bar through out. "Magnet" gives MagnetText="Magnet", an empty
		// MagnetPrice and the bar "Magnet/MagnetBar".
		store.Coindoubler_Label = Upgrade (boosts, "CoinDoubler", out store.coinDoublerLabel, out store.coinDoublerProgressBar);
		store.Magnet_Label = Upgrade (boosts, "Magnet", out store.magnetLabel, out store.magnetButtonProgressBar);
		store.Tornado_Label = Upgrade (boosts, "Tornado", out store.tornadoLabel, out store.tornado_PowerButtonProgressBar);
		store.DoubleMultiplyer_Label = Upgrade (boosts, "Multiplier", out store.multiplierLabel, out store.multiplierButtonProgressBar);
		store.PowerBooster_Label = Upgrade (boosts, "PowerBooster", out store.powerBoosterLabel, out store.powerBoosterProgressBar);
		store.Jumbocoin_Label = Upgrade (boosts, "JumboCoin", out store.powerJumboLabel, out store.jumboProgressBar);
		store.Doublejump_Label = Upgrade (boosts, "DoubleJump", out store.doubleJumpLabel, out store.doubleJumpProgressBar);
	}

	/// <summary>One upgrade entry of the shop: its text, its price label and its level bar.</summary>
	static UILabel Upgrade (GameObject grid, string name, out UILabel price, out UISlider bar)
	{
		GameObject entry = Make (name, grid, null);
		price = Widget<UILabel> (name + "Price", entry);
		bar = Make (name + "Bar", entry, null, typeof(UISlider)).GetComponent<UISlider> ();
		return Widget<UILabel> (name + "Text", entry, name);
	}

	/// <summary>The run's world: obstacles, spawn markers, coin patterns, pickups and terrain.</summary>
	static void BuildRun (GameObject manager)
	{
		// The three pooled obstacles share two Mesh instances and all start hidden. The array
		// becomes ObstacleEntryScript.enemyPool, which PlayerScript.OnTriggerEnter checks before a
		// touch costs a life.
		GameObject pool = Make ("Obstacles", null, null);
		Mesh barricade = new Mesh { name = "barricade" }, barricadeSmall = new Mesh { name = "barricade_small" };
		GameObject[] obstacles = {
			Make ("barricade_new", pool, null, typeof(Collider), typeof(MeshFilter), typeof(Renderer), typeof(DeactivateEnemyScript)),
			Make ("barricade_small", pool, null, typeof(Collider), typeof(MeshFilter), typeof(Renderer), typeof(DeactivateEnemyScript)),
			Make ("Obstacle_stoneEnd", pool, null, typeof(Collider), typeof(Renderer), typeof(DeactivateEnemyScript), typeof(StoneScript), typeof(EnemyHandleScript))
		};
		Make ("stone_mesh", obstacles [2], null, typeof(Renderer));
		foreach (GameObject obstacle in obstacles) {
			DeactivateEnemyScript d = obstacle.GetComponent<DeactivateEnemyScript> ();
			d.barrigadeOriginalMesh = barricade;
			d.barrigadeSmallOriginalMesh = barricadeSmall;
			d.stoneOriginalTexture = new Texture { name = "stone" };
			Hidden (obstacle);
		}
		// The barricades' mesh filters get the same Mesh instances that DeactivateEnemyScript
		// keeps as their originals.
		obstacles [0].GetComponent<MeshFilter> ().mesh = barricade;
		obstacles [1].GetComponent<MeshFilter> ().mesh = barricadeSmall;
		manager.GetComponent<ObstacleEntryScript> ().enemyPool = obstacles;

		string[] lanes = { "PosFirstTerrain", "PosSecondTerrain", "PosThreeTerrain" };
		for (int i = 0; i < lanes.Length; i++) {
			GameObject marker = Make ("SpawnMarker" + (i + 1), null, null, typeof(Renderer), typeof(GenerateEnemyScript));
			// Marker i+1 sits at x = -200·(i+1) and its lane child at local z = 10·(i-1).
			// SpawnMarker1 is at -200 with PosFirstTerrain at z -10, and SpawnMarker3 is at -600
			// with PosThreeTerrain at z 10.
			marker.transform.position = new Vector3 (-200 * (i + 1), 0, 0);
			Make (lanes [i], marker, null).transform.localPosition = new Vector3 (0, 0, 10 * (i - 1));
		}

		GameObject patterns = Make ("CoinPatterns", null, null);
		GameObject[] pool2 = new GameObject[3];
		for (int i = 0; i < pool2.Length; i++) {
			GameObject pattern = pool2 [i] = Make ("CoinPattern" + (i + 1), patterns, null, typeof(CoinPatternScrpt));
			for (int c = 1; c <= 3; c++)
				Make ("Coin" + c, pattern, "Coins", typeof(Collider)).transform.localPosition = new Vector3 (-10 * c, 0, 0);
			Make ("CoinEntry", pattern, null, typeof(Renderer), typeof(CoinEntry));
			Make ("CoinExit", pattern, null, typeof(Renderer), typeof(CoinExit));
			// The patterns must start hidden, because AllArrayHolderScript.SelectCoinPattern keeps
			// drawing until it hits an inactive pattern.
			Hidden (pattern);
		}
		// The same array serves as AllArrayHolderScript's pool and as CoinHolderScript's
		// coinPattern.
		manager.GetComponent<AllArrayHolderScript> ().coinPatternPool = pool2;
		GameObject holder = Hidden (Make ("CoinHolder", null, null, typeof(CoinHolderScript)));
		holder.GetComponent<CoinHolderScript> ().coinPattern = pool2;
		Make ("CoinSpawn1", holder, null).transform.position = new Vector3 (-300, 5, 0);
		GameObject terrain = Make ("TerrainPiece", null, null, typeof(SelectCoinPattern), typeof(Renderer), typeof(CubicalScript), typeof(Testfall));
		terrain.GetComponent<SelectCoinPattern> ().coinsSpawnPointArray = new[] { Make ("CoinSpawnA", terrain, null) };
		// The spawn point is found again by name to set its world position at (-400, 5, 7).
		terrain.transform.Find ("CoinSpawnA").position = new Vector3 (-400, 5, 7);
		Make ("TerrainEnd", terrain, null, typeof(Renderer), typeof(CubicalScriptDest));
		terrain.GetComponent<Testfall> ().fallingStone = Make ("FallingStone", terrain, null);

		// Two pickups of each kind, so that the same power can be met again.
		string[] pickups = { "Coins", "CoinDubler", "DisDubler", "magnet", "invinci", "jumboCoin", "BoostPowerUp", "dublejumpPowerTag" };
		// This makes sixteen root objects, such as magnetPickup1 and magnetPickup2. "touch magnet"
		// fails the name lookup and then finds one of them by its tag.
		foreach (string tag in pickups)
			for (int i = 1; i <= 2; i++)
				Make (tag + "Pickup" + i, null, tag, typeof(Collider));
	}

	static void BuildTutorial ()
	{
		// In this smaller scene, GameManager has only GameState.
		Make ("GameManager", null, null, typeof(GameState));
		Camera ();
		GameObject hero = Hero (typeof(PlayerTutorailScript));
		PlayerTutorailScript player = hero.GetComponent<PlayerTutorailScript> ();
		player.magnetInHand = hero.transform.Find ("MagnetInHand").gameObject;
		GameObject ui = Make ("UI Root", null, null);
		// All four tutorial screens sit under UI Root and start hidden.
		player.leftSideTutorialScreen = Hidden (Make ("LeftScreen", ui, null));
		// Both screens hold a hidden finger sprite with the same name. Path tells them apart as
		// "LeftScreen/Sprite (finger_01)" and "RightScreen/Sprite (finger_01)".
		Hidden (Widget<UISprite> ("Sprite (finger_01)", player.leftSideTutorialScreen, "finger_01").gameObject);
		player.rightSideTutorialScreen = Hidden (Make ("RightScreen", ui, null));
		Hidden (Widget<UISprite> ("Sprite (finger_01)", player.rightSideTutorialScreen, "finger_01").gameObject);
		player.arrow = Hidden (Make ("Arrow", ui, null));
		player.flyingLukaTxtScreen = Hidden (Make ("FlyingLukaText", ui, null));
		Widget<UILabel> ("Text", player.flyingLukaTxtScreen, "Jump over the flying enemy");

		string[] zones = { "FlyLukaTriger", "BericadeTut", "FrontLukaTut", "FlylukaTut", "BarrigadeSmall", "MainScene", "JumpEnable", "JumpDisable", "RollEnable", "RollDisable" };
		// Each zone's name equals its tag, so touch finds it either way.
		foreach (string tag in zones)
			Make (tag, null, tag, typeof(Collider));
		GameObject enemy = Make ("FrontLuka", null, null, typeof(FrontLukaObstTuTorial));
		// The enemy's top collider is FrontLuka/Body/Above, tagged AboveTag, two levels below the
		// object that carries FrontLukaObstTuTorial.
		Make ("Above", Make ("Body", enemy, null), "AboveTag", typeof(Collider));
	}
}
