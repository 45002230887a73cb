// Job 17: ads, analytics and leaderboard (VungleIxmevia, VungleIxmeviaJS, UpsightIxmevia, Flurry_pr, ShowLeaderBoards).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest, IDisposable
{
	// The plug-in stand-ins log every call they get.
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Each test gets a fresh log because xUnit builds a new instance per test.
	/// </summary>
	public AdsTests() { Console.SetOut(log); }

	/// <summary>
	/// The real console must be restored before base cleanup, or later tests would keep writing
	/// into this test's log.
	/// </summary>
	public new void Dispose()
	{
		Console.SetOut(console);
		base.Dispose();
	}

	/// <summary>
	/// Occurrences are the pieces minus one: a log "A call B call" split on "call" gives 3 pieces,
	/// so 2.
	/// </summary>
	int Count(string call) { return log.ToString().Split(call).Length - 1; }

	[Fact]
	public void CallsReachThePlugIns()
	{
		Scene.Build();
		VungleIxmevia video = null;
		UpsightIxmevia upsight = null;
		ShowLeaderBoards leaderboards = null;
		Host.Load(() => {
			GameObject go = new GameObject("Plugins");
			video = go.AddComponent<VungleIxmevia>();
			upsight = go.AddComponent<UpsightIxmevia>();
			upsight.androidAppToken = "token";
			go.AddComponent<Flurry_pr>();
			leaderboards = go.AddComponent<ShowLeaderBoards>();
		});
		// The first frame runs the components' startup, which is where the init, app-open, session
		// and silent sign-in calls are logged.
		Host.Frame();
		Assert.Equal(1, Count("Vungle: init"));
		Assert.Equal(1, Count("Upsight: init token"));
		Assert.Equal(1, Count("Upsight: requestAppOpen"));
		Assert.Equal(1, Count("Flurry: onStartSession"));
		Assert.Equal(1, Count("PlayGameServices: attemptSilentAuthentication"));

		video.VunglePlay();
		Assert.Equal(1, Count("Vungle: playAd"));
		upsight.MainMenuUpsight();
		Assert.Equal(1, Count("Upsight: sendContentRequest main_menu"));
		upsight.noAds = true;
		upsight.MoreGamesButton();
		// With noAds set, the button must send no content request at all.
		Assert.Equal(0, Count("more_games"));
		// Coming back to the app opens it again.
		Host.Pause(false);
		Assert.Equal(2, Count("Upsight: requestAppOpen"));
		Flurry_pr.logEventParameters("COINS_SPENT", new Dictionary<string, string> { { "coins", "150" } });
		Assert.Equal(1, Count("Flurry: logEvent COINS_SPENT coins=150"));

		// Signed out, the leaderboard asks to sign in and shows only once signed in.
		leaderboards._leaderBoards_Click();
		Host.Run(1f);
		Assert.Equal(1, Count("PlayGameServices: authenticate"));
		Assert.Equal(0, Count("showLeaderboard"));
		Assert.Empty(Host.Errors);
	}

	// The progress's rewards: power-ups, owned costume pieces, and coins (0 on a fresh save).
	static int Rewards()
	{
		GameProgress p = Scene.Progress;
		// Coins add at most one, so any positive total counts the same as a single reward.
		int n = p.scoreBoosterAmount + p.megaStartAmount + (p.totalCoins > 0 ? 1 : 0);
		// Checks costume slots 0 to 10 of each of the three possession arrays.
		for (int i = 0; i < 11; i++)
			n += (p.hats_possesion[i] ? 1 : 0) + (p.jacket_possesion[i] ? 1 : 0) + (p.trouser_possesion[i] ? 1 : 0);
		return n;
	}

	[Fact]
	public void AFullyWatchedVideoGrantsOneRewardAndSavesIt()
	{
		Scene.Build();
		VungleIxmeviaJS video = null;
		Host.Load(() => {
			// The reward popup: window 7 of the menu.
			GameObject popup = Scene.Make("VideoReward", Scene.Windows.transform, Vector3.zero, null);
			GameObject panel = Scene.Make("Panel", popup.transform, Vector3.zero, null);
			panel.SetActive(false);
			Window_state[] windows = Scene.Windows.windows;
			// The array grows to 8 entries so that index 7 exists for the popup.
			Array.Resize(ref windows, 8);
			windows[7] = new Window_state { mWindow = popup, showGameCamera = true };
			Scene.Windows.windows = windows;
			video = popup.AddComponent<VungleIxmeviaJS>();
			video.rewardText = Scene.Make("Text", panel.transform, Vector3.zero, null).AddComponent<UILabel>();
			video.completeSound = Scene.Sound("RewardSound", popup.transform, null);
			video.completeTweener = Scene.Make("Banner", panel.transform, Vector3.zero, null).AddComponent<TweenScale>();
			video.completeTweener.enabled = false;
		});
		Host.Frame();
		int before = Rewards();
		// Child 0 of the popup is the Panel made in the loader above.
		GameObject panelShown = Scene.Windows.windows[7].mWindow.transform.GetChild(0).gameObject;

		video.VunglePlay();
		Assert.True(panelShown.activeSelf);
		Assert.Equal(1, Count("Vungle: playAd"));
		Assert.True(Host.RunUntil(() => !panelShown.activeSelf, 4f));

		// A video left before its end grants nothing.
		Vungle.RaiseAdViewedEvent(10, 30);
		Host.Run(4f);
		Assert.Equal("Complete video to be rewarded", video.rewardText.text);
		Assert.Equal(before, Rewards());

		Vungle.RaiseAdViewedEvent(30, 30);
		Host.Frame();
		Assert.True(panelShown.activeSelf);
		Assert.True(Host.RunUntil(() => !panelShown.activeSelf, 4f));
		// A full view adds exactly one reward.
		Assert.Equal(before + 1, Rewards());
		int granted = Rewards();

		// Rebuilding on the same data path reloads progress from the save, so the reward must
		// still be there afterwards.
		Host.PersistentDataPath = Host.PersistentDataPath;
		Scene.Build();
		Host.Frame();
		Assert.Equal(granted, Rewards());
		Assert.Empty(Host.Errors);
	}
}
