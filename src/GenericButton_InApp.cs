/*
 * Fills a store button's title, price and reward labels from an in-app product list, then sends
 * clicks to CaliIAPMAnager as purchases using tierAndroid. mStart waits until the manager is ready
 * and picks the first product whose id contains either tier string. For one particular pack id,
 * the button shows Purchased and deactivates itself once GameProgress.packPurchased is set.
 * Enabling or disabling asks a parent UITable to reposition.
 */
using System;
using UnityEngine;

[Serializable]
public class GenericButton_InApp : MonoBehaviour {
	public string tieriOS;
	public string tierAndroid;
	public UILabel titleText;
	public UILabel realPriceText;
	public string rewardDesc;
	public UILabel rewardText;
	public System.Collections.Generic.List<IAPProduct> recivedProducts;
	public GenericButton_InApp () {
	}

	public virtual void Start () {
		// These placeholders stay until mStart finds a matching product.
		realPriceText.text = "---";
		titleText.text = "---";
		rewardText.text = rewardDesc;
		StartCoroutine_Auto (mStart (recivedProducts));
	}

	public virtual void OnEnable () {
		// Reruns the lookup on every enable, using the last list stored in recivedProducts.
		StartCoroutine_Auto (mStart (recivedProducts));
		// A parent table, if present, is told to relayout because this button's visibility changes
		// its rows.
		if (GetComponentInParent (typeof(UITable)) != null)
			 ((UITable)GetComponentInParent (typeof(UITable))).repositionNow = true;
		if (tieriOS.Contains ("com.melvifen.ixmevia.inapp.005")) {
			StartCoroutine_Auto (_hidePack ());
			GameProgress gameProgress = GameGlobal.GetInstance ().gameProgress;
			if (gameProgress.packPurchased != 0) {
				realPriceText.text = "Purchased";
				gameObject.active = false;
			}
		}
	}

	public virtual void OnDisable () {
		Debug.Log ("On Disable");
		if (GetComponentInParent (typeof(UITable)) != null)
			 ((UITable)GetComponentInParent (typeof(UITable))).repositionNow = true;
	}

	public virtual System.Collections.IEnumerator _hidePack () {
		if (!tierAndroid.Contains ("com.melvifen.ixmevia.inapp.005"))
			yield break;
		GameProgress gameProgress = GameGlobal.GetInstance ().gameProgress;
		while (true) {
			// Rechecks the purchase flag twice a second for as long as the coroutine runs.
			yield return new WaitForSeconds (0.5f);
			if (gameProgress.packPurchased != 0) {
				realPriceText.text = "Purchased";
				if (GetComponentInParent (typeof(UITable)) != null)
					 ((UITable)GetComponentInParent (typeof(UITable))).repositionNow = true;
				gameObject.active = false;
			}
		}
	}

	public virtual System.Collections.IEnumerator mStart (System.Collections.Generic.List<IAPProduct> mProductList) {
		recivedProducts = mProductList;
		// Polls once a second. Any init value other than exactly 2 keeps waiting.
		while (CaliIAPMAnager.isInit != 2)
			yield return new WaitForSeconds (1);
		IAPProduct mProduct2 = null;
		if (mProductList != null) {
			foreach (IAPProduct mProduct3 in mProductList) {
				// The first product whose id contains either tier string wins, and later matches
				// are ignored.
				if (mProduct3.productId.Contains (tieriOS) || mProduct3.productId.Contains (tierAndroid)) {
					mProduct2 = mProduct3;
					break;
				}
			}
		}
		if (mProduct2 != null) {
			Debug.Log ("-----------Button Info------------");
			Debug.Log (mProduct2.productId);
			Debug.Log (mProduct2.title);
			Debug.Log (mProduct2.price);
			Debug.Log (mProduct2.description);
			Debug.Log (mProduct2.currencyCode);
			Debug.Log ("-----------------------------------");
		}
		titleText.text = mProduct2 != null ? mProduct2.title : "---";
		realPriceText.text = mProduct2 != null ? mProduct2.price : "---";
		rewardText.text = mProduct2 != null ? mProduct2.description : rewardDesc;
		// Cuts the title at the first '(' after index 0, so 'Coins (Game)' becomes 'Coins '. With
		// no '(' or one at index 0, the title stays whole.
		int num = titleText.text.IndexOf ("(");
		if (num > 0) {
			titleText.text = titleText.text.Substring (0, num);
		}
	}

	public virtual void ClickInapp () {
		if (tieriOS.Contains ("com.melvifen.ixmevia.inapp.005")) {
			GameProgress gameProgress = GameGlobal.GetInstance ().gameProgress;
			// A pack already bought is not purchased again; only the label is updated.
			if (gameProgress.packPurchased != 0) {
				realPriceText.text = "Purchased";
				return;
			}
		}
		CaliIAPMAnager.PurchaseConsumible (tierAndroid);
	}

	public virtual void ClickInapp_NonConsumbile () {
		CaliIAPMAnager.PurchaseNonConsumible (tierAndroid);
	}

	public virtual void Update () {
	}

}
