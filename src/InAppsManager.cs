/*
 * Connects the game to the CaliIAPMAnager purchase plugin. Start registers this object's receivers
 * as the plugin's callbacks and calls Init when isInit is 0. Once isInit reads 1, it waits one
 * second and requests the product list. The product list is kept and handed to every shop button.
 * Purchase and restore callbacks match the product id against the per-platform tier arrays, grant
 * rewards through GameProgress, and play the sound from the AudioSource added in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InAppsManager : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public List<IAPProduct> mProductList;

	[UnityEngine.HideInInspector]
	public UnityScript.Lang.Array mPendingProducts;

	public GenericButton_InApp[] GenericButtonS_InApp;

	public string[] iosTiers;

	public string[] androidTiers;

	public AudioClip purchasedSound;

	public virtual void Start()
	{
		mPendingProducts = new UnityScript.Lang.Array();
		StartCoroutine(initIAPCali());
		// This AudioSource is the one fetched and played after each successful purchase.
		AudioSource source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		source.clip = purchasedSound;
	}

	public virtual IEnumerator initIAPCali()
	{
		// isInit is shared state: 0 is uninitialised, 1 means ready to request products, 2 means
		// products were received, and -1 means an empty list came back.
		if (CaliIAPMAnager.isInit == 0)
		{
			CaliIAPMAnager.mRequestProductsDelegate = RequestProductsReciver;
			CaliIAPMAnager.mPurchaseConsumibleDelegate = PurchaseConsumibleReciver;
			CaliIAPMAnager.mPurchaseNonConsumibleDelegate = PurchaseNonConsumibleReciver;
			CaliIAPMAnager.mRestoreCompleted = RestoreCompletedReciver;
			Debug.Log("init INAPPS");
			CaliIAPMAnager.Init();
		}
		// Products are requested only if isInit is 1 at this check, just after Init may have run.
		if (CaliIAPMAnager.isInit == 1)
		{
			yield return new WaitForSeconds(1);
			CaliIAPMAnager.RequestProducts();
		}
	}

	public virtual void RequestProductsReciver(List<IAPProduct> productList)
	{
		Debug.Log("RequestProductsReciver ");
		// The entries are counted only to tell an empty list from a non-empty one.
		int num = 0;
		foreach (IAPProduct product in productList)
		{
			num++;
		}
		if (num > 0)
		{
			mProductList = productList;
			CaliIAPMAnager.isInit = 2;
		}
		else
		{
			mProductList = null;
			CaliIAPMAnager.isInit = -1;
		}
		int number = 0;
		GenericButton_InApp[] inApp_array = GenericButtonS_InApp;
		// Every button gets productList as received, even when it is empty and mProductList was
		// cleared.
		for (int inApp_ref = inApp_array.Length; number < inApp_ref; number++)
		{
			Debug.Log("actualizando inapp");
			StartCoroutine(inApp_array[number].mStart(productList));
		}
	}

	public virtual void PurchaseConsumibleReciver(string productId, bool success, string error)
	{
		Debug.Log("PurchaseConsumibleReciver");
		if (success)
		{
			Debug.Log("success " + productId);
		}
		else
		{
			Debug.Log("fail " + productId + "error: " + error);
		}
		if (!success)
		{
			return;
		}
		GameProgress gameProgress = GameGlobal.GetInstance().gameProgress;
		// inAppPurchased is set and stored for any successful consumable purchase, before the tier
		// is known.
		gameProgress.inAppPurchased = 1;
		PlayerPrefs.SetInt("inAppPurchased", gameProgress.inAppPurchased);
		// Tiers are checked in order with Contains, so the first id found inside productId wins,
		// and both arrays need at least five entries. Tier 5 is a pack that gives 500 coins, 10
		// score boosters and 10 mega starts.
		if (productId.Contains(iosTiers[0]) || productId.Contains(androidTiers[0]))
		{
			Debug.Log("reward tier01");
			gameProgress.totalCoins = gameProgress.totalCoins + 500;
		}
		else if (productId.Contains(iosTiers[1]) || productId.Contains(androidTiers[1]))
		{
			Debug.Log("reward tier02");
			gameProgress.totalCoins = gameProgress.totalCoins + 2000;
		}
		else if (productId.Contains(iosTiers[2]) || productId.Contains(androidTiers[2]))
		{
			Debug.Log("reward tier03");
			gameProgress.totalCoins = gameProgress.totalCoins + 5000;
		}
		else if (productId.Contains(iosTiers[3]) || productId.Contains(androidTiers[3]))
		{
			Debug.Log("reward tier04");
			gameProgress.totalCoins = gameProgress.totalCoins + 10000;
		}
		else if (productId.Contains(iosTiers[4]) || productId.Contains(androidTiers[4]))
		{
			Debug.Log("reward tier05");
			gameProgress.totalCoins = gameProgress.totalCoins + 500;
			gameProgress.scoreBoosterAmount = gameProgress.scoreBoosterAmount + 10;
			gameProgress.megaStartAmount = gameProgress.megaStartAmount + 10;
			gameProgress.packPurchased = 1;
			PlayerPrefs.SetInt("packPurchased", gameProgress.packPurchased);
		}
		gameProgress.SaveGame();
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}

	public virtual void PurchaseNonConsumibleReciver(string productId, bool success, string error)
	{
		Debug.Log("PurchaseConsumibleReciver");
		if (success)
		{
			Debug.Log("success " + productId);
		}
		else
		{
			Debug.Log("fail " + productId + "error: " + error);
		}
		if (!success)
		{
			return;
		}
		GameProgress gameProgress = GameGlobal.GetInstance().gameProgress;
		gameProgress.inAppPurchased = 1;
		PlayerPrefs.SetInt("inAppPurchased", gameProgress.inAppPurchased);
		// Index 5 is the only non-consumable tier: it sets doubleCoin and its multiplier to 2 and
		// writes both straight to PlayerPrefs.
		if (productId.Contains(iosTiers[5]) || productId.Contains(androidTiers[5]))
		{
			Debug.Log("reward tier06");
			gameProgress.doubleCoin = 2;
			gameProgress.doubleCointMult = 2;
			PlayerPrefs.SetInt("doubleCoin", gameProgress.doubleCoin);
			PlayerPrefs.SetInt("doubleCointMult", gameProgress.doubleCointMult);
		}
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}

	public virtual void RestoreCompletedReciver(string productId)
	{
		// Restored items go through the non-consumable path as successful purchases with empty
		// error text.
		PurchaseNonConsumibleReciver(productId, true, string.Empty);
	}

	public virtual void ClickInapp_RestorePurchses()
	{
		CaliIAPMAnager.RestorePurchases();
	}
}
