// Job 15: saved progress (GameGlobal, GameProgress: RestoreSaveGame, SaveGame, saveTime, DisableAds).
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	// The program starting again: a new scene and singleton, PlayerPrefs read back from its file.
	static GameProgress NextStart(Action build = null)
	{
		Host.PersistentDataPath = Host.PersistentDataPath;
		Scene.Build();
		if (build != null)
			Host.Load(build);
		Host.Frame();
		return Scene.Progress;
	}

	[Fact]
	public void ProgressSavedInOneRunIsThereInTheNext()
	{
		GameProgress first = NextStart();
		first.totalCoins = 1234;
		first.totalScore = 5678.5f;
		first.multiplier = 3;
		first.magnetMount = 4;
		first.numberRace = 7;
		// Saves the fields just set, then the current time, which the second start and the check
		// on "lastTime" below read back.
		first.SaveGame();
		first.saveTime();

		GameProgress next = NextStart();
		// A different instance proves the values below come from stored data, not from the first
		// object.
		Assert.NotSame(first, next);
		Assert.Equal(1234, next.totalCoins);
		Assert.Equal(5678.5f, next.totalScore);
		Assert.Equal(3, next.multiplier);
		Assert.Equal(4, next.magnetMount);
		Assert.Equal(7, next.numberRace);
		DateTime saved = DateTime.Parse(PlayerPrefs.GetString("lastTime"), CultureInfo.InvariantCulture);
		// The window from -1 to 60 seconds allows for clock rounding and a slow test run.
		Assert.InRange((DateTime.Now - saved).TotalSeconds, -1, 60);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFreshSaveKeepsTheDefaultsAndAPurchaseTurnsAdsOffOnLoad()
	{
		GameProgress fresh = NextStart();
		Assert.Equal(0, fresh.totalCoins);
		Assert.Equal(1, fresh.multiplier);
		Assert.Equal(1, fresh.magnetMount);
		Assert.Equal("none", fresh.mForcedLanguage);
		// Costume slot 0 of each kind is owned from the start; slot 3 is not, until a save sets
		// it.
		Assert.True(fresh.hats_possesion[0] && fresh.jacket_possesion[0] && fresh.trouser_possesion[0]);
		Assert.False(fresh.hats_possesion[3]);

		PlayerPrefs.SetInt("inAppPurchased", 1);
		PlayerPrefsBool.SetBool("hats_possesion3", true);
		UpsightIxmevia ads = null;
		// The Upsight-tagged object is built before the next start's first frame, so loading the
		// purchase flag finds it and sets noAds.
		GameProgress next = NextStart(() => {
			GameObject go = new GameObject("Upsight");
			go.tag = "Upsight";
			ads = go.AddComponent<UpsightIxmevia>();
		});
		Assert.True(next.hats_possesion[3]);
		Assert.True(ads.noAds);
		Assert.Empty(Host.Errors);
	}
}
