/*
 * Tries a silent Play Games sign-in on Start. The leaderboard button signs in interactively when
 * needed, waits half a second, and opens the leaderboard only if sign-in has succeeded by then.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShowLeaderBoards : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		PlayGameServices.attemptSilentAuthentication();
	}

	public virtual void _leaderBoards_Click()
	{
		StartCoroutine(LeaderBoards_click());
	}

	public virtual IEnumerator LeaderBoards_click()
	{
		if (!PlayGameServices.isSignedIn())
		{
			PlayGameServices.authenticate();
			// If sign-in takes longer than this half second, the second check fails and the click
			// shows nothing.
			yield return new WaitForSeconds(0.5f);
		}
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
		}
	}
}
