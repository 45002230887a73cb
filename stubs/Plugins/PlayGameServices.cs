// Stand-in for the Play Games sign-in and leaderboard plug-in: sign-in attempts are logged and the player
// stays signed out, so no leaderboard is shown.
using UnityEngine;

public static class PlayGameServices
{
	public static void attemptSilentAuthentication()
	{
		Debug.Log("PlayGameServices: attemptSilentAuthentication (stays signed out)");
	}

	public static void authenticate()
	{
		Debug.Log("PlayGameServices: authenticate (stays signed out)");
	}

	public static bool isSignedIn()
	{
		return false;
	}

	public static void showLeaderboard(string leaderboardId)
	{
		Debug.Log("PlayGameServices: showLeaderboard " + leaderboardId + " (not shown)");
	}
}
