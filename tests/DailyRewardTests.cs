// Job 11: the daily reward (DailyReward.Start) and its day rules.
using System;
using UnityEngine;
using Xunit;

public class DailyRewardTests : GameTest
{
	// The game started (PlayerPrefs read from their file) with the daily reward popup, window 8 of
	// the menu, open over it.
	static DailyReward OpenGame()
	{
		Host.PersistentDataPath = Host.PersistentDataPath;
		DailyReward reward = null;
		Host.Load(() => {
			MenuParts.Singleton();
			Windows_ngui windows = MenuParts.Windows(9);
			Transform panel = windows.windows[8].mWindow.transform.GetChild(0);
			panel.gameObject.SetActive(true);
			reward = panel.gameObject.AddComponent<DailyReward>();
			reward.daysLabel = new UILabel[5];
			reward.daysSprite = new UISprite[5];
			reward.days2Sprite = new UISprite[5];
			for (int i = 0; i < 5; i++)
			{
				reward.daysLabel[i] = Scene.Make("Day" + i, panel, Vector3.zero, null).AddComponent<UILabel>();
				reward.daysSprite[i] = Scene.Make("Back" + i, panel, Vector3.zero, null).AddComponent<UISprite>();
				reward.days2Sprite[i] = Scene.Make("Icon" + i, panel, Vector3.zero, null).AddComponent<UISprite>();
			}
		});
		Host.Frame();
		return reward;
	}

	// daysAgo: when the last reward was given (-1 never), on which day of the series (savedDay).
	// The popup then shows the series' day (0: it closes instead) and adds its coins.
	[Theory]
	[InlineData(-1, 0, 1, 20)] // the first start ever
	[InlineData(1, 3, 4, 80)] // the next day goes on with the series
	[InlineData(1, 5, 5, 100)] // from the fifth day on, day 5's reward
	[InlineData(2, 3, 1, 20)] // a day missed starts the series again
	[InlineData(0, 3, 0, 0)] // a second start on the same day gives nothing
	public void TheRewardFollowsTheDaysSinceTheLastOne(int daysAgo, int savedDay, int day, int coins)
	{
		PlayerPrefs.SetInt("totalCoins", 100);
		if (daysAgo >= 0)
		{
			PlayerPrefs.SetString("lastTime", DateTime.Now.AddDays(-daysAgo).ToString("R"));
			PlayerPrefs.SetInt("currentDay", savedDay);
		}
		DailyReward reward = OpenGame();
		GameProgress p = GameGlobal.GetInstance().gameProgress;
		Assert.Equal(100 + coins, p.totalCoins);
		Assert.Equal(100 + coins, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(day == 0, !reward.gameObject.activeSelf);
		Assert.Equal(day == 0 ? savedDay : day == 5 ? savedDay + 1 : day, PlayerPrefs.GetInt("currentDay"));
		Assert.Equal(DateTime.Now.Date, DateTime.ParseExact(PlayerPrefs.GetString("lastTime"), "R", null).Date);
		if (day > 0)
		{
			Assert.Equal("Today", reward.daysLabel[day - 1].text);
			Assert.Equal("GUI_Icon_Mission_Complete", reward.days2Sprite[day - 1].spriteName);
			Assert.Equal(day < 5 ? "Tomorrow" : "Day 4", reward.daysLabel[day < 5 ? day : 3].text);
			Assert.Equal(day == 5 ? 1 : 0, p.megaStartAmount);
		}
		Assert.Empty(Host.Errors);
	}
}

// Parts of the menu scene that more than one test file sets up.
static class MenuParts
{
	// The progress singleton, made before the scene's other objects, as if it came from the game's
	// earlier scene, so it has read the saved progress before they start.
	public static GameProgress Singleton()
	{
		GameObject global = new GameObject("00_GameGlobal");
		global.tag = "Singleton";
		return global.AddComponent<GameProgress>();
	}

	// The menu's window list (tag nGUI_root): count windows, each showing its first child, all closed.
	public static Windows_ngui Windows(int count)
	{
		GameObject root = Scene.Make("nGUI_root", null, Vector3.zero, "nGUI_root");
		Windows_ngui windows = root.AddComponent<Windows_ngui>();
		windows.windows = new Window_state[count];
		for (int i = 0; i < count; i++)
		{
			windows.windows[i] = new Window_state();
			windows.windows[i].mWindow = Scene.Make("Window" + i, root.transform, Vector3.zero, null);
			Scene.Make("Panel", windows.windows[i].mWindow.transform, Vector3.zero, null).SetActive(false);
		}
		return windows;
	}
}
