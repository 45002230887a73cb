// Stand-in for the Flurry analytics plug-in: the session and every event are logged, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppBilling, bool enableTestAds)
	{
		Debug.Log("Flurry: onStartSession " + apiKey);
	}

	public static void logEvent(string eventName)
	{
		Debug.Log("Flurry: logEvent " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		string text = string.Empty;
		foreach (KeyValuePair<string, string> pair in parameters)
			text += " " + pair.Key + "=" + pair.Value;
		Debug.Log("Flurry: logEvent " + eventName + text);
	}
}
