// Stand-in for the Vungle video-ad plug-in: logs what it is asked and shows no ad, so none of its events fire
// by themselves. A test raises the "ad viewed" event through RaiseAdViewedEvent.
using System;
using UnityEngine;

public static class Vungle
{
#pragma warning disable 0067 // raised only by the plug-in, which shows no ad here
	public static event Action onAdStartedEvent;
	public static event Action onAdEndedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	public static void init(string androidAppId, string iosAppId)
	{
		Debug.Log("Vungle: init " + androidAppId + ", " + iosAppId);
	}

	public static void playAd(bool incentivized, string user)
	{
		Debug.Log("Vungle: playAd incentivized=" + incentivized + " user=" + user + " (no ad is shown)");
	}

	// For tests only: the plug-in reporting that an ad was watched for `watched` of its `length` seconds.
	public static void RaiseAdViewedEvent(double watched, double length)
	{
		if (onAdViewedEvent != null) onAdViewedEvent(watched, length);
	}
}
