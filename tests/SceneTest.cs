using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the example's scene "test" afresh, as a new app start would.</summary>
public abstract class SceneTest : IDisposable
{
	protected readonly List<string> log = new List<string> ();

	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Engine.Quitting = false;
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Debug.Logged += log.Add;
		Scenes.Register ();
		Engine.LoadScene ("test");
	}

	public void Dispose ()
	{
		Debug.Logged -= log.Add;
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	/// <summary>An object of the scene by name, active or not.</summary>
	protected static GameObject Obj (string name)
	{
		return Engine.Objects.Find (go => go.name == name);
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Obj (name).GetComponent<T> ();
	}

	protected static string Text (string label)
	{
		return Get<UILabel> (label).text;
	}

	protected static string Sprite (string parent, string child = "Background")
	{
		return Obj (parent).transform.Find (child).GetComponent<UISprite> ().spriteName;
	}

	protected static bool Shown (string name)
	{
		return Obj (name).activeInHierarchy;
	}

	/// <summary>Starts a run from the menu, the tutorial already seen.</summary>
	protected static void StartRun ()
	{
		PlayerPrefs.SetInt ("tutorial899", 1);
		Run ("wait 0.1", "press ClickManagerHUD PlayButtonMainMenu");
	}

	/// <summary>After the start delay a spawn marker comes into view and places this obstacle.</summary>
	protected static void PlaceObstacle (string obstacle, string marker = "SpawnMarker1")
	{
		Get<ObstacleEntryScript> ("GameManager").enemyPool = new[] { Obj (obstacle) };
		Run ("wait 5", "see " + marker);
	}

	protected static void EndRun ()
	{
		PlaceObstacle ("barricade_new");
		Run ("touch barricade_new", "touch barricade_new", "touch barricade_new");
	}

	protected static int Balance { get { return Applicasa.IAP.GetCurrentUserMainBalance (); } }

	/// <summary>Spends the whole balance on the back end, then gives the coins.</summary>
	protected static void SetBalance (int coins)
	{
		Applicasa.Action done = (ok, error, id, action) => { };
		Applicasa.IAP.BuyVirtualGood (new Applicasa.VirtualGood ("all", Balance), 1, Applicasa.Currency.MainCurrency, done);
		Applicasa.IAP.GiveCurrency (coins, Applicasa.Currency.MainCurrency, done);
	}

	protected static GameState.GameStateEnum State {
		get { return Get<GameState> ("GameManager").gameStateObj; }
	}
}
