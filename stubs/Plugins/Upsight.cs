// Stand-in for the Upsight marketing plug-in (Upsight, UpsightManager): logs what it is asked, shows no
// content and sends no notification; its badge-count event never fires.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Upsight
{
	public static void init(string appToken, string appSecret, string gcmProjectNumber)
	{
		Debug.Log("Upsight: init " + appToken);
	}

	public static void registerForPushNotifications()
	{
		Debug.Log("Upsight: registerForPushNotifications");
	}

	public static void requestAppOpen()
	{
		Debug.Log("Upsight: requestAppOpen");
	}

	public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions)
	{
		Debug.Log("Upsight: sendContentRequest " + placementID + " (nothing is shown)");
	}
}

public static class UpsightManager
{
#pragma warning disable 0067 // raised only by the plug-in, which shows no ad here
	public static event Action<int> badgeCountRequestSucceededEvent;
}
