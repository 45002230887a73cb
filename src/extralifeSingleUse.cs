/*
 * Runs a paid continue offer on an NGUI tween panel. Active_ExtreLife shows the panel with the
 * current price and plays the tween forward. Click_ExtraLife charges the coins, raises
 * camRunner.extra and plays the tween backward, and the finish delegate EndTweenerBackward then
 * hides the sprite and unregisters itself. Start must run first, since it builds mFinishDelegate
 * and finds camRunner through the "RailCam" tag. The price doubles with each continue bought, and
 * resetScene brings it back to the first price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class extralifeSingleUse : MonoBehaviour
{
	public Collider pauseCollider;

	public UILabel mText;

	public UITweener mTween;

	private CameraRunnerUnl camRunner;

	/// <summary>
	/// Count of paid continues plus one, passed to getPrice to pick the price; it starts at 1 and
	/// only grows until resetScene.
	/// </summary>
	private int numUsed = 1;

	private EventDelegate mFinishDelegate;

	public virtual void Active_ExtreLife()
	{
		camRunner.extra = 0;
		int price = getPrice(numUsed);
		mText.text = "Price of extra life : " + price;
		((UISprite)mTween.gameObject.GetComponent(typeof(UISprite))).enabled = true;
		mTween.enabled = true;
		mTween.PlayForward();
		// The forward play must not end by calling EndTweenerBackward, which would hide the sprite
		// just shown, so the delegate is taken off here.
		mTween.RemoveOnFinished(mFinishDelegate);
		transform.GetChild(0).active = true;
	}

	/// <summary>
	/// Grants a continue like Click_ExtraLife but charges no coins and leaves numUsed alone, so the
	/// next price is unchanged.
	/// </summary>
	public virtual void Click_ExtraLife_costume()
	{
		camRunner.extra++;
		mTween.enabled = true;
		mTween.PlayReverse();
		mTween.SetOnFinished(mFinishDelegate);
	}

	/// <summary>
	/// Doubles from 150 per level: 1 gives 150, 2 gives 300, 3 gives 600.
	/// </summary>
	public virtual int getPrice(int mLevel)
	{
		if (mLevel == 1)
		{
			return 150;
		}
		return getPrice(mLevel - 1) * 2;
	}

	public virtual void Click_ExtraLife()
	{
		GameProgress gameProgress = GameGlobal.GetInstance().gameProgress;
		int num = 150 * numUsed * numUsed;
		num = getPrice(numUsed);
		// With too few coins nothing happens and the panel stays open.
		if (gameProgress.totalCoins >= num)
		{
			gameProgress.totalCoins = gameProgress.totalCoins - num;
			PlayerPrefs.SetInt("totalCoins", gameProgress.totalCoins);
			camRunner.extra++;
			numUsed++;
			mTween.enabled = true;
			mTween.PlayReverse();
			mTween.SetOnFinished(mFinishDelegate);
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// Analytics bucket: races up to 10 are logged under numberRace minus one, so race 4 is
			// logged as "3"; later races share one bucket.
			if (gameProgress.numberRace <= 10)
			{
				dictionary.Add((gameProgress.numberRace - 1).ToString(), "1");
			}
			else
			{
				dictionary.Add("10+", "1");
			}
			Flurry_pr.logEventParameters("NUMBER_OF_CONTINUES", dictionary);
			dictionary = new Dictionary<string, string>();
			if (gameProgress.numberRace <= 10)
			{
				// The price actually charged for this continue.
				dictionary.Add("Continue " + (gameProgress.numberRace - 1), num.ToString());
			}
			else
			{
				dictionary.Add("Continue 11More", num.ToString());
			}
			Flurry_pr.logEventParameters("COINS_SPENT", dictionary);
		}
	}

	public virtual void EndTweenerBackward()
	{
		Debug.Log("end");
		mTween.enabled = false;
		((UISprite)mTween.gameObject.GetComponent(typeof(UISprite))).enabled = false;
		mTween.RemoveOnFinished(mFinishDelegate);
	}

	public virtual void resetScene()
	{
		camRunner.extra = 0;
		transform.GetChild(0).active = false;
		mTween.enabled = false;
		numUsed = 1;
		// Start is rerun to rebuild the finish delegate, rewind the tween and hide its sprite.
		Start();
	}

	public virtual void Start()
	{
		mFinishDelegate = new EventDelegate(EndTweenerBackward);
		((UISprite)mTween.gameObject.GetComponent(typeof(UISprite))).enabled = false;
		mTween.ResetToBeginning();
		mTween.enabled = false;
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
	}

	/// <summary>
	/// Five seconds after being started as a coroutine, it hides the panel.
	/// </summary>
	public virtual IEnumerator selfDestruction()
	{
		yield return new WaitForSeconds(5);
		transform.GetChild(0).active = false;
	}
}
