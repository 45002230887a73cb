// Job 9: missions (MissionManager, GenericMission, showChallengesGUI; ScoreLocalUnl.CheckMissions).
using System;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest, IDisposable
{
	public new void Dispose()
	{
		Host.Platform = RuntimePlatform.Android;
		base.Dispose();
	}

	// The game started anew: PlayerPrefs read back from their file, the scene built, its first frame.
	static MissionManager Restart()
	{
		Host.PersistentDataPath = Host.PersistentDataPath;
		Scene.Build();
		Host.Frame();
		return Scene.Missions;
	}

	// A saved group of three starting at first, with each one's state and progress.
	static void SaveGroup(int first, int state, params int[] progress)
	{
		for (int i = 0; i < 3; i++)
		{
			PlayerPrefs.SetInt("active0" + (i + 1) + "_number", first + i);
			PlayerPrefs.SetInt("active0" + (i + 1) + "_state", state);
			PlayerPrefs.SetInt("active0" + (i + 1) + "_progress", progress.Length > i ? progress[i] : 0);
		}
	}

	[Fact]
	public void RunEventsCompleteTheGroupWhichAdvancesTheMultiplierAndSurvivesARestart()
	{
		// A desktop player, so that the up arrow jumps.
		Host.Platform = RuntimePlatform.WindowsPlayer;
		MissionManager m = Restart();
		GenericMission coins = m.mMissions[0], jump = m.mMissions[1], distance = m.mMissions[2];
		Scene.Menu.Click_Play();
		Host.Run(Program.IntroSeconds);
		Host.PressKey(KeyCode.UpArrow);
		Host.Frame();
		Assert.Equal(1, jump.progress);

		// Ten coins complete the first mission and show the popup.
		Assert.True(Host.RunUntil(() => coins.state == 1, 15f));
		Assert.True(coins.progress >= 10);
		Assert.True(Scene.Windows.windows[6].mWindow.transform.GetChild(0).gameObject.activeSelf);

		// 200 m complete the third; its popup's end takes the next group and raises the multiplier.
		Assert.True(Host.RunUntil(() => m.posActive01 == 3, 30f));
		Assert.True(distance.progress >= 200);
		Assert.Equal(2, Scene.Progress.multiplier);
		Assert.Equal(new[] { 2, 2, 2, 0, 0, 0 }, Array.ConvertAll(m.mMissions[0..6], x => x.state));
		Assert.False(Scene.Windows.windows[6].mWindow.transform.GetChild(0).gameObject.activeSelf);
		Assert.Empty(Host.Errors);

		m = Restart();
		Assert.Same(m.mMissions[3], m.active01);
		Assert.Same(m.mMissions[5], m.active03);
		Assert.Equal(2, Scene.Progress.multiplier);

		// The challenges panel, opened from the menu, shows the new group.
		GameObject go = new GameObject("Challenges");
		go.SetActive(false);
		showChallengesGUI panel = go.AddComponent<showChallengesGUI>();
		panel.title01_text = go.AddComponent<UILabel>();
		panel.youHave01_text = new GameObject("Progress01").AddComponent<UILabel>();
		panel.sprite01 = go.AddComponent<UISprite>();
		panel.title02_text = panel.youHave02_text = panel.title03_text = panel.youHave03_text = new GameObject("Others").AddComponent<UILabel>();
		panel.sprite02 = panel.sprite03 = panel.youHave02_text.gameObject.AddComponent<UISprite>();
		go.SetActive(true);
		Assert.Equal("Collect 100 coins in total", panel.title01_text.text);
		Assert.Equal("Progress: 0 / 100", panel.youHave01_text.text);
		Assert.Equal("GUI_Icon_Mission1", panel.sprite01.spriteName);
		Assert.Empty(Host.Errors);
	}

	// Nine missions under the manager, with the progress singleton; the game started anew with
	// PlayerPrefs read from their file.
	static MissionManager MissionsOnly()
	{
		Host.Reset();
		GameGlobal.Instance = null;
		Host.PersistentDataPath = Host.PersistentDataPath;
		MissionManager manager = null;
		Host.Load(() => {
			MenuParts.Singleton();
			GameObject go = new GameObject("Missions");
			go.tag = "MissionManager";
			for (int i = 0; i < 9; i++)
			{
				GameObject child = new GameObject("Mission" + i);
				child.transform.parent = go.transform;
				child.AddComponent<GenericMission>().posInArray = i;
			}
			manager = go.AddComponent<MissionManager>();
		});
		Host.Frame();
		return manager;
	}

	// A saved group that was complete advances when the game starts, but the last group has
	// nowhere to go: it stays, marked done, and the multiplier stays.
	[Theory]
	[InlineData(3, 6, 4)]
	[InlineData(6, 6, 3)]
	public void ACompleteSavedGroupAdvancesAtStartUnlessItIsTheLast(int saved, int loaded, int multiplier)
	{
		SaveGroup(saved, 1);
		PlayerPrefs.SetInt("multiplier", 3);
		MissionManager m = MissionsOnly();
		Assert.Equal(loaded, m.posActive01);
		Assert.Same(m.mMissions[loaded + 2], m.active03);
		Assert.Equal(loaded == saved ? 2 : 0, m.active01.state);
		Assert.Equal(multiplier, GameGlobal.GetInstance().gameProgress.multiplier);
		// What was decided is saved at once.
		m = MissionsOnly();
		Assert.Equal(loaded, m.posActive01);
		Assert.Equal(loaded == saved ? 2 : 0, m.active02.state);
		Assert.Equal(multiplier, GameGlobal.GetInstance().gameProgress.multiplier);
		Assert.Empty(Host.Errors);
	}

	// Totals carry their saved count into every run and Home saves them; the single-run counts
	// start from nothing in every run, the first after a start included, and Home saves them so.
	[Fact]
	public void TotalsKeepTheirSavedCountThroughRunsAndSingleRunCountsRestart()
	{
		SaveGroup(6, 0, 500, 1059, 0);
		MissionManager m = Restart();
		GenericMission distanceTotal = m.active01, scoreRun = m.active02;
		Assert.Equal(1059, scoreRun.progress);
		Scene.Menu.Click_Play();
		Host.Run(3.1f);
		Assert.InRange(distanceTotal.progress, 501, 500 + (int)Scene.Progress.distanceRunned);
		Assert.InRange(scoreRun.progress, 1, (int)Scene.Progress.currentScore);
		int total = distanceTotal.progress;
		Scene.Menu.resetScene(false);
		Host.Run(1.1f);
		Assert.Equal(0, scoreRun.progress);
		Assert.Equal(0, PlayerPrefs.GetInt("active02_progress"));
		Assert.Equal(total, distanceTotal.progress);
		Assert.Equal(total, PlayerPrefs.GetInt("active01_progress"));
		Assert.Empty(Host.Errors);
	}

	// Shoe missions kept by the global record: mission 14 (250 shoes) goes on from its saved count,
	// mission 1 (10 shoes in one run) starts each run from nothing.
	[Fact]
	public void ShoesOfTheRunFinishACarriedShoeMissionButNotAPerRunOne()
	{
		PlayerPrefs.SetInt("global_activeM1", 1);
		PlayerPrefs.SetInt("M01estado", 1);
		PlayerPrefs.SetInt("M01numCompletado", 9);
		PlayerPrefs.SetInt("global_activeM2", 14);
		PlayerPrefs.SetInt("M14estado", 1);
		PlayerPrefs.SetInt("M14numCompletado", 249);
		Restart();
		Scene.Menu.Click_Play();
		Assert.True(Host.RunUntil(() => Scene.ScoreLocal.shoes == 1, 30f));
		Host.Run(1.1f);
		scoreGlobalUNL global = Scene.GlobalScore;
		Assert.Equal(2, global.activeM2.estado);
		Assert.Equal(2, PlayerPrefs.GetInt("M14estado"));
		Assert.Equal(1, global.activeM1.estado);
		Assert.InRange(global.activeM1.numCompletado, 1, Scene.ScoreLocal.shoes);
		Assert.Empty(Host.Errors);
	}
}
