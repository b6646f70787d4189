// Stand-ins for the game's outside services and plug-ins, not rebuilt: AdMob ads, Flurry
// analytics, the Facebook score post and the PackedSprite sprite animation print what they
// would do. MonoPInvokeCallbackAttribute marks native callbacks; Vectrosity is only named.
using System;
using UnityEngine;

public static class AdMobAndroid
{
	public static void requestInterstital (string publisherId)
	{
		Debug.Log ("ad: interstitial requested");
	}

	public static void displayInterstital ()
	{
		Debug.Log ("ad: interstitial shown");
	}
}

public class NerdFlurry
{
	public void StartSession (string apiKey)
	{
		Debug.Log ("flurry: session started");
	}

	public void LogEvent (string eventName, bool timed)
	{
		Debug.Log ("flurry: " + eventName);
	}
}

/// <summary>The Facebook sign-in and score post: printed, nothing is sent.</summary>
public static class Facebook
{
	public static void Login ()
	{
		Debug.Log ("facebook: login");
	}

	public static void PostScore (int score)
	{
		Debug.Log ("facebook: score " + score + " posted");
	}
}

/// <summary>Sprite animation: remembers and prints the animation it plays.</summary>
public class PackedSprite : MonoBehaviour
{
	public string playing;

	public void PlayAnim (string name)
	{
		playing = name;
		Debug.Log ("sprite: " + name);
	}
}

[AttributeUsage (AttributeTargets.Method)]
public class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute (Type type)
	{
	}
}

namespace Vectrosity
{
	/// <summary>The scripts only name the namespace.</summary>
	public static class VectrosityStandIn
	{
	}
}
