/*
 * Opens a Flurry analytics session on Start and exposes static helpers that forward named events,
 * with or without string parameters, to the Android plugin.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Flurry_pr : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
	}

	public static void logEvent(string @event)
	{
		FlurryAndroid.logEvent(@event);
	}

	public static void logEventParameters(string @event, Dictionary<string, string> parameters)
	{
		FlurryAndroid.logEvent(@event, parameters);
	}
}
