/*
 * Shows the total coin count on this object's UILabel. The count comes from scoreGlobalUNL on the
 * global singleton object, or is the fixed "6666" when no singleton exists. Start writes it once,
 * padded to four digits, then a coroutine rewrites it every 0.1 seconds, padded to five digits,
 * while the object stays active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class viewTotalCoins : UnityEngine.MonoBehaviour
{
	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	private UILabel textM;

	public virtual void Start()
	{
		textM = (UILabel)transform.GetComponent(typeof(UILabel));
		isGlobalMode = false;
		UnityEngine.GameObject singl = GameGlobal.GetInstance().singletonObject;
		// A Unity object converts to false when it is null or destroyed.
		if (singl)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)singl.GetComponent(typeof(scoreGlobalUNL));
		}
		string mText3 = null;
		if (isGlobalMode)
		{
			mText3 = globalScoreUNL.totalCoins.ToString();
		}
		else
		{
			mText3 = "6666";
		}
		// Start pads to four digits: 7 becomes "0007".
		if (mText3.Length == 1)
		{
			mText3 = string.Concat("000", mText3);
		}
		if (mText3.Length == 2)
		{
			mText3 = string.Concat("00", mText3);
		}
		if (mText3.Length == 3)
		{
			mText3 = string.Concat("0", mText3);
		}
		textM.text = mText3;
		StartCoroutine(mUpdate());
	}

	public virtual IEnumerator mUpdate()
	{
		bool loop = true;
		while (loop)
		{
			string mText3 = null;
			if (isGlobalMode)
			{
				mText3 = globalScoreUNL.totalCoins.ToString();
			}
			else
			{
				mText3 = "6666";
			}
			// The loop pads to five digits instead, so after the first refresh 7 becomes "00007"
			// and 6666 becomes "06666".
			if (mText3.Length == 1)
			{
				mText3 = "0000" + mText3;
			}
			if (mText3.Length == 2)
			{
				mText3 = "000" + mText3;
			}
			if (mText3.Length == 3)
			{
				mText3 = "00" + mText3;
			}
			if (mText3.Length == 4)
			{
				mText3 = "0" + mText3;
			}
			textM.text = mText3;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
