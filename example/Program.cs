// The example: does the engine's part. It loads scene "test", reads one command a line from
// standard input until its end and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Main ()
	{
		Scenes.Register ();
		// Scenes.Register comes first because it hands the "test" builder to Engine under that
		// name.
		Engine.LoadScene ("test");
		Console.WriteLine ("scene test loaded; commands: press <Script> <handler>, key escape, tap left|right, touch <name or tag>, see|unsee <name>, enable|disable <name>, wait <seconds>, background, network off|on, show");
		string line;
		// The loop stops at the end of input or once Engine.Quitting turns true, and in both cases
		// OnApplicationQuit is broadcast once afterwards.
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null)
			Run (line);
		Engine.Broadcast ("OnApplicationQuit");
	}

	/// <summary>Runs one command; one that can't be read, or names nothing, prints a line saying so.</summary>
	public static void Run (string line)
	{
		// The line is split into at most three words, with runs of spaces dropped. The third word
		// keeps the rest of the line, so "press GameState Foo bar" asks for a method named "Foo
		// bar", which reflection won't find. A blank line yields no words and is ignored.
		string[] word = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		// seconds is written only by the TryParse in the wait branch. That branch parses with the
		// invariant culture, so "wait 0.5" works under any locale, while "wait 0,5" falls through
		// to "can't read".
		float seconds;
		// what is the second word, or empty when there is none. The tap and network branches
		// accept only their listed values and otherwise fall through to "can't read".
		string what = word.Length > 1 ? word [1] : "";
		// rest is everything after the first word with its inner spaces kept, so names with spaces
		// reach touch, see, unsee, enable and disable whole. For "touch UI Root", rest is "UI
		// Root" while word[1] is only "UI".
		string rest = line.Trim ().Substring (word [0].Length).Trim ();
		// press needs exactly three words. The handler is looked up by reflection on the script's
		// own type, public or not, before anything goes to Engine.Frame, so a misspelled handler
		// prints a line instead.
		if (word [0] == "press" && word.Length == 3) {
			Component script = Script (what);
			if (script == null)
				Console.WriteLine ("no active " + what);
			else if (script.GetType ().GetMethod (word [2], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
				Console.WriteLine (what + " has no " + word [2]);
			else
				Engine.Frame (() => Engine.Send (script, word [2]));
		} else if (word [0] == "key" && word.Length == 2)
			Engine.HoldKey (what);
		else if (word [0] == "tap" && (what == "left" || what == "right"))
			Engine.Tap (what == "right");
		else if (word [0] == "touch")
			Touch (rest);
		else if (word [0] == "see" || word [0] == "unsee")
			Send (rest, word [0] == "see" ? "OnBecameVisible" : "OnBecameInvisible");
		else if (word [0] == "enable" || word [0] == "disable")
			Switch (rest, word [0] == "enable");
		else if (word [0] == "wait" && float.TryParse (what, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Wait (seconds);
		else if (word [0] == "background")
			Engine.Frame (() => Engine.Broadcast ("OnApplicationPause", true));
		else if (word [0] == "network" && (what == "off" || what == "on"))
			Application.internetReachability = what == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		else if (word [0] == "show")
			Console.Write (Show ());
		else
			Console.WriteLine ("can't read: " + line);
	}

	/// <summary>
	/// Walks Engine.Objects in order and returns the component of the first object that is active
	/// in the hierarchy and has the named type. It returns null when no object yields one.
	/// </summary>
	static Component Script (string type)
	{
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy && go.GetComponent (type) != null)
				return go.GetComponent (type);
		return null;
	}

	static GameObject Active (string nameOrTag)
	{
		// Looks up by name first and by tag only when the name finds nothing, so a matching name
		// wins. It prints "no active" and returns null when both fail.
		GameObject go = GameObject.Find (nameOrTag) ?? GameObject.FindGameObjectWithTag (nameOrTag);
		if (go == null)
			Console.WriteLine ("no active " + nameOrTag);
		return go;
	}

	/// <summary>The hero meets the object: OnTriggerEnter on the hero and its children.</summary>
	static void Touch (string nameOrTag)
	{
		GameObject other = Active (nameOrTag);
		// The hero is the object tagged MyPlayer. If it is missing, Touch returns without
		// printing, because only the other object's lookup prints.
		GameObject hero = GameObject.FindGameObjectWithTag ("MyPlayer");
		if (other == null || hero == null)
			return;
		// The touched object's collider is the argument of OnTriggerEnter. An object without one
		// gets a collider added, and it stays on the object for later touches.
		Collider collider = other.collider ?? other.AddComponent<Collider> ();
		Engine.Frame (() => {
			// The list is built inside the lambda, so it reflects the tree when the frame runs.
			// Components on inactive objects are skipped. Besides PlayerScript, this reaches
			// CoinCollector, which sits under the hero.
			foreach (Component c in Descendants (hero))
				if (c.gameObject.activeInHierarchy)
					Engine.Send (c, "OnTriggerEnter", collider);
		});
	}

	/// <summary>
	/// Depth-first: the Behaviour components of go come first, then those of each child in turn.
	/// Components that are not Behaviours are left out.
	/// </summary>
	static List<Component> Descendants (GameObject go)
	{
		List<Component> all = new List<Component> ();
		all.AddRange (go.GetComponents<Behaviour> ());
		foreach (Transform child in go.transform)
			all.AddRange (Descendants (child.gameObject));
		return all;
	}

	static void Send (string name, string message)
	{
		GameObject go = Active (name);
		// SendMessage reaches only the components on this one object, not its children.
		if (go != null)
			Engine.Frame (() => go.SendMessage (message));
	}

	/// <summary>Switches an object on or off, as the level does when it recycles its terrain.</summary>
	static void Switch (string name, bool on)
	{
		// Searches Engine.Objects by exact name instead of using GameObject.Find, so an inactive
		// object can still be found and enabled. When names repeat, as "Background" does, the
		// first match is used.
		GameObject go = Engine.Objects.Find (o => o.name == name);
		if (go == null)
			Console.WriteLine ("no " + name);
		else
			Engine.Frame (() => go.SetActive (on));
	}

	/// <summary>The active panels, labels, sprites and bars, the game state, distance, coins and balance.</summary>
	public static string Show ()
	{
		List<string> panels = new List<string> (), labels = new List<string> (), sprites = new List<string> (), bars = new List<string> ();
		GameObject ui = GameObject.Find ("UI Root");
		if (ui != null)
			foreach (Transform panel in ui.transform)
				if (panel.gameObject.activeSelf)
					panels.Add (panel.name);
		foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType (typeof(UILabel)))
			labels.Add (label.name + "=" + label.text);
		foreach (UISprite sprite in (UISprite[])UnityEngine.Object.FindObjectsOfType (typeof(UISprite)))
			if (sprite.enabled && UnderUi (sprite.transform))
				sprites.Add (Path (sprite) + "=" + sprite.spriteName + (sprite.color.a < 1 ? "@" + sprite.color.a.ToString ("0.00", CultureInfo.InvariantCulture) : ""));
		foreach (UISlider bar in (UISlider[])UnityEngine.Object.FindObjectsOfType (typeof(UISlider)))
			bars.Add (Path (bar) + "=" + bar.sliderValue.ToString ("0.00", CultureInfo.InvariantCulture));
		string text = "panels: " + string.Join (", ", panels) + "\nlabels: " + string.Join ("; ", labels)
			+ "\nsprites: " + string.Join ("; ", sprites) + "\nbars: " + string.Join ("; ", bars) + "\n";
		GameObject manager = GameObject.Find ("GameManager");
		// In TutorialScene, GameManager has GameState but no ScoreManager, so the state line
		// prints there without distance or coins. The cast to int drops any fraction of the
		// distance.
		ScoreManager score = manager == null ? null : manager.GetComponent<ScoreManager> ();
		if (manager != null)
			text += "state: " + manager.GetComponent<GameState> ().gameStateObj;
		if (score != null)
			text += ", distance: " + (int)score.DistanceCoverd + ", coins: " + score.totalCoinCollect;
		// The balance is always appended, even when GameManager is absent.
		return text + ", balance: " + Applicasa.IAP.GetCurrentUserMainBalance () + "\n";
	}

	static bool UnderUi (Transform t)
	{
		// Returns true when t or any of its ancestors is named UI Root. The walk ends at the root,
		// whose parent is null.
		for (; t != null; t = t.parent)
			if (t.name == "UI Root")
				return true;
		return false;
	}

	static string Path (Component c)
	{
		// Goes up only one parent level, and a root object shows its bare name. Names repeat
		// across the scene, so this tells "SoundButton/Background" apart from
		// "SoundBtn/Background".
		return (c.transform.parent == null ? "" : c.transform.parent.name + "/") + c.name;
	}
}
