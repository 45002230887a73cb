/*
 * Holds the player's run state, currency, power-up levels and clothing ownership, and loads and
 * stores them through PlayerPrefs. The constructor sets defaults, and Start calls RestoreSaveGame
 * to overwrite those with any stored keys. SaveGame writes back only a subset of the fields.
 * saveTime records the current time, and DisableAds flags an ad component when a purchase is
 * stored. Other components read fields such as mForcedLanguage through GameGlobal.
 */
using System;
using UnityEngine;

[Serializable]
public class GameProgress : MonoBehaviour
{
	/// <summary>
	/// The value "none" makes the localize components fall back to the system language; any other
	/// unlisted value leaves text at size 1.
	/// </summary>
	public string mForcedLanguage;
	public float distanceRunned;
	public float currentScore;
	public int currentCoins;
	public int tempMultiplier;
	public int tempMultiplierX2;
	public int totalCoins;
	public float totalScore;
	public int multiplier;
	public int doubleCointMult;
	public int scoreBoosterAmount;
	public int megaStartAmount;
	public int megaStartDistance;
	public int magnetMount;
	public int ghostAmount;
	public int multiplierPuAmount;
	/// <summary>
	/// Each array is rebuilt with 11 slots in RestoreSaveGame, and the index is the item number
	/// used in the PlayerPrefs key.
	/// </summary>
	public bool[] hats_possesion;
	public bool[] jacket_possesion;
	public bool[] trouser_possesion;
	public int current_hat;
	public int current_jacket;
	public int current_trouser;
	public int doubleCoin;
	public string lastTime;
	public int currentDay;
	public int numberRace;
	public int costumeExtraLife;
	public int inAppPurchased;
	public int numSkippedMissions1;
	public int numSkippedMissions2;
	public int numSkippedMissions3;
	public int packPurchased;

	/// <summary>
	/// These defaults apply only where RestoreSaveGame finds no stored key; for example,
	/// megaStartDistance stays 450 because no key is ever read for it.
	/// </summary>
	public GameProgress()
	{
		mForcedLanguage = "none";
		tempMultiplierX2 = 1;
		multiplier = 1;
		doubleCointMult = 1;
		megaStartDistance = 450;
		magnetMount = 1;
		ghostAmount = 1;
		multiplierPuAmount = 1;
		doubleCoin = 1;
		currentDay = 1;
	}

	public virtual void Start()
	{
		RestoreSaveGame();
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Each field is overwritten only when its key exists, so a fresh install keeps the constructor
	/// defaults, such as multiplier 1.
	/// </summary>
	public virtual void RestoreSaveGame()
	{
		if (PlayerPrefs.HasKey("current_hat"))
		{
			current_hat = PlayerPrefs.GetInt("current_hat");
		}
		if (PlayerPrefs.HasKey("current_jacket"))
		{
			current_jacket = PlayerPrefs.GetInt("current_jacket");
		}
		if (PlayerPrefs.HasKey("current_trouser"))
		{
			current_trouser = PlayerPrefs.GetInt("current_trouser");
		}
		// The arrays are reallocated on every call, so earlier in-memory ownership changes are
		// replaced by stored values.
		hats_possesion = new bool[11];
		jacket_possesion = new bool[11];
		trouser_possesion = new bool[11];
		// Keys are the field name plus the index, so slot 3 reads hats_possesion3 and falls back
		// to false when that key is missing.
		for (int num = 0; num < 11; num++)
		{
			hats_possesion[num] = PlayerPrefsBool.GetBool("hats_possesion" + num, false);
		}
		for (int num = 0; num < 11; num++)
		{
			jacket_possesion[num] = PlayerPrefsBool.GetBool("jacket_possesion" + num, false);
		}
		for (int num = 0; num < 11; num++)
		{
			trouser_possesion[num] = PlayerPrefsBool.GetBool("trouser_possesion" + num, false);
		}
		// Slot 0 of each category is forced to owned after loading, so the starting outfit can
		// never be lost through saved data.
		hats_possesion[0] = true;
		jacket_possesion[0] = true;
		trouser_possesion[0] = true;
		if (PlayerPrefs.HasKey("totalCoins"))
		{
			totalCoins = PlayerPrefs.GetInt("totalCoins");
		}
		else
		{
			// Unlike most fields, totalCoins is explicitly reset to 0 when no key exists, which
			// discards any in-memory value.
			totalCoins = 0;
		}
		if (PlayerPrefs.HasKey("totalScore"))
		{
			totalScore = PlayerPrefs.GetFloat("totalScore");
		}
		if (PlayerPrefs.HasKey("multiplier"))
		{
			multiplier = PlayerPrefs.GetInt("multiplier");
		}
		if (PlayerPrefs.HasKey("doubleCointMult"))
		{
			doubleCointMult = PlayerPrefs.GetInt("doubleCointMult");
		}
		if (PlayerPrefs.HasKey("scoreBoosterAmount"))
		{
			scoreBoosterAmount = PlayerPrefs.GetInt("scoreBoosterAmount");
		}
		if (PlayerPrefs.HasKey("megaStartAmount"))
		{
			megaStartAmount = PlayerPrefs.GetInt("megaStartAmount");
		}
		if (PlayerPrefs.HasKey("magnetMount"))
		{
			magnetMount = PlayerPrefs.GetInt("magnetMount");
		}
		if (PlayerPrefs.HasKey("ghostAmount"))
		{
			ghostAmount = PlayerPrefs.GetInt("ghostAmount");
		}
		if (PlayerPrefs.HasKey("multiplierPuAmount"))
		{
			multiplierPuAmount = PlayerPrefs.GetInt("multiplierPuAmount");
		}
		if (PlayerPrefs.HasKey("doubleCoin"))
		{
			doubleCoin = PlayerPrefs.GetInt("doubleCoin");
		}
		if (PlayerPrefs.HasKey("numberRace"))
		{
			numberRace = PlayerPrefs.GetInt("numberRace");
		}
		if (PlayerPrefs.HasKey("inAppPurchased"))
		{
			inAppPurchased = PlayerPrefs.GetInt("inAppPurchased");
		}
		// DisableAds is called only when the stored value is exactly 1, and it needs an object
		// tagged Upsight in the scene at that moment.
		if (inAppPurchased == 1)
		{
			DisableAds();
		}
		if (PlayerPrefs.HasKey("numSkippedMissions1"))
		{
			numSkippedMissions1 = PlayerPrefs.GetInt("numSkippedMissions1");
		}
		if (PlayerPrefs.HasKey("numSkippedMissions2"))
		{
			numSkippedMissions2 = PlayerPrefs.GetInt("numSkippedMissions2");
		}
		if (PlayerPrefs.HasKey("numSkippedMissions3"))
		{
			numSkippedMissions3 = PlayerPrefs.GetInt("numSkippedMissions3");
		}
		if (PlayerPrefs.HasKey("packPurchased"))
		{
			packPurchased = PlayerPrefs.GetInt("packPurchased");
		}
	}

	/// <summary>
	/// Writes ten keys. The current_* items, possession flags, doubleCoin, inAppPurchased, skipped
	/// missions and packPurchased are read by RestoreSaveGame but are not written here.
	/// </summary>
	public virtual void SaveGame()
	{
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetFloat("totalScore", totalScore);
		PlayerPrefs.SetInt("multiplier", multiplier);
		PlayerPrefs.SetInt("doubleCointMult", doubleCointMult);
		PlayerPrefs.SetInt("scoreBoosterAmount", scoreBoosterAmount);
		PlayerPrefs.SetInt("megaStartAmount", megaStartAmount);
		PlayerPrefs.SetInt("magnetMount", magnetMount);
		PlayerPrefs.SetInt("ghostAmount", ghostAmount);
		PlayerPrefs.SetInt("multiplierPuAmount", multiplierPuAmount);
		PlayerPrefs.SetInt("numberRace", numberRace);
	}

	public virtual void saveTime()
	{
		DateTime dateTime = DateTime.Now;
		// Format "R" produces the RFC1123 pattern string, which is stored under the lastTime key.
		lastTime = dateTime.ToString("R");
		PlayerPrefs.SetString("lastTime", lastTime);
	}

	/// <summary>
	/// Needs an object tagged "Upsight" with UpsightIxmevia in the scene, otherwise this throws.
	/// </summary>
	public virtual void DisableAds()
	{
		((UpsightIxmevia)GameObject.FindGameObjectWithTag("Upsight").GetComponent(typeof(UpsightIxmevia))).noAds = true;
		((UpsightIxmevia)GameObject.FindGameObjectWithTag("Upsight").GetComponent(typeof(UpsightIxmevia))).noAds = true;
	}
}
