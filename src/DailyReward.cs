/*
 * Runs a once-per-day login reward. On Start it reads the last claim date and day counter from
 * PlayerPrefs and compares the calendar dates with today. Depending on the gap it grants the next
 * day's reward, restarts the streak at day 1, or closes the popup. RewardDay marks today and
 * tomorrow in the five label and sprite slots, adds coins scaled by the day, and saves. saveTime
 * stores the date in "R" (RFC1123) form so that recoverTime can parse it back.
 */
using System;
using UnityEngine;

[Serializable]
public class DailyReward : UnityEngine.MonoBehaviour
{
	private GameProgress gameProgress;

	public UILabel[] daysLabel;

	public UISprite[] daysSprite;

	public UISprite[] days2Sprite;

	public int debugDays;

	public virtual void Start()
	{
		// gameProgress must be set before recoverTime, which both reads and writes it.
		gameProgress = GameGlobal.GetInstance().gameProgress;
		recoverTime();
	}

	public virtual void Update()
	{
	}

	public virtual void ClickBack()
	{
		((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof(Windows_ngui))).UnShowSimple(8);
	}

	public virtual void saveTime(string _nowTime)
	{
		gameProgress.lastTime = _nowTime;
		PlayerPrefs.SetString("lastTime", gameProgress.lastTime.ToString());
		PlayerPrefs.SetInt("currentDay", gameProgress.currentDay);
	}

	public virtual void recoverTime()
	{
		Debug.Log("Comprobando tiempo ");
		gameProgress.lastTime = PlayerPrefs.GetString("lastTime");
		gameProgress.currentDay = PlayerPrefs.GetInt("currentDay");
		if (!string.IsNullOrEmpty(gameProgress.lastTime))
		{
			DateTime lastTimeD = default(DateTime);
			// "R" is the same pattern saveTime writes, so a stored string in any other format
			// would make ParseExact throw here.
			lastTimeD = DateTime.ParseExact(gameProgress.lastTime, "R", null);
			DateTime nowTime = DateTime.Now;
			// Only the dates are compared, so the difference is a whole number of days and the
			// checks below see 0, 86400 or a multiple of it.
			lastTimeD = lastTimeD.Date;
			nowTime = nowTime.Date;
			Debug.Log(lastTimeD.ToString());
			Debug.Log(nowTime.ToString());
			TimeSpan LastAndNow = nowTime.Subtract(lastTimeD);
			double totalSeconds = LastAndNow.TotalSeconds;
			// 172800 seconds is two days, so skipping a day restarts the streak at day 1.
			if (totalSeconds >= 172800)
			{
				Debug.Log("Reset totalTime");
				gameProgress.currentDay = 1;
				saveTime(nowTime.ToString("R"));
				RewardDay(1);
			}
			else if (totalSeconds == 0)
			{
				// The same calendar day means today's reward was already given, so the popup is
				// closed without paying.
				Debug.Log("Close PopUp");
				ClickBack();
			}
			else if (totalSeconds == 86400)
			{
				// Exactly one day later continues the streak: for example, currentDay 3 becomes 4
				// and pays 80 coins.
				gameProgress.currentDay = gameProgress.currentDay + 1;
				RewardDay(gameProgress.currentDay);
				saveTime(nowTime.ToString("R"));
			}
			Debug.Log("Total Acumulated seconds " + totalSeconds);
		}
		else
		{
			Debug.Log("else Total Acumulated seconds 0");
			gameProgress.currentDay = 1;
			DateTime nowTime = DateTime.Now;
			saveTime(nowTime.ToString("R"));
			RewardDay(1);
		}
	}

	public virtual void RewardDay(int day)
	{
		Debug.Log("Reward Day " + day);
		// Days past 5 are clamped, so the "Day 5+" slot and its 100 coins plus one mega start
		// repeat for every later day of the streak.
		if (day >= 5)
		{
			day = 5;
		}
		daysLabel[0].text = "Day 1";
		daysLabel[1].text = "Day 2";
		daysLabel[2].text = "Day 3";
		daysLabel[3].text = "Day 4";
		daysLabel[4].text = "Day 5+";
		// All labels are reset first so that only the current slot reads "Today", and for days 1
		// to 4 the next slot reads "Tomorrow". Each array needs at least five entries.
		daysLabel[day - 1].text = "Today";
		if (day <= 4)
		{
			daysLabel[day].text = "Tomorrow";
		}
		daysSprite[0].spriteName = "GUI_Blue_Bg";
		daysSprite[1].spriteName = "GUI_Blue_Bg";
		daysSprite[2].spriteName = "GUI_Blue_Bg";
		daysSprite[3].spriteName = "GUI_Blue_Bg";
		daysSprite[4].spriteName = "GUI_Blue_Bg";
		days2Sprite[0].spriteName = "GUI_Reward";
		days2Sprite[1].spriteName = "GUI_Reward";
		days2Sprite[2].spriteName = "GUI_Reward";
		days2Sprite[3].spriteName = "GUI_Reward";
		days2Sprite[4].spriteName = "GUI_Reward";
		daysSprite[day - 1].spriteName = "GUI_Button_Buy";
		days2Sprite[day - 1].spriteName = "GUI_Icon_Mission_Complete";
		// Days 1 to 4 pay 20 coins times the day number.
		if (day == 1)
		{
			gameProgress.totalCoins = gameProgress.totalCoins + 20;
		}
		if (day == 2)
		{
			gameProgress.totalCoins = gameProgress.totalCoins + 40;
		}
		if (day == 3)
		{
			gameProgress.totalCoins = gameProgress.totalCoins + 60;
		}
		if (day == 4)
		{
			gameProgress.totalCoins = gameProgress.totalCoins + 80;
		}
		if (day == 5)
		{
			gameProgress.totalCoins = gameProgress.totalCoins + 100;
			gameProgress.megaStartAmount = gameProgress.megaStartAmount + 1;
		}
		gameProgress.SaveGame();
	}
}
