/*
 * Shop panel that shows the double-coin offer as "activated" once GameProgress.doubleCoin reaches
 * 2, and checks again each time the panel is enabled. Its other click handlers are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class InApps_Click : UnityEngine.MonoBehaviour
{
	protected GameProgress gameProgress;

	public UILabel price_dobleCoin;

	public UILabel price_startPack;

	public UILabel price_coins1;

	public UILabel price_coins2;

	public UILabel price_coins3;

	public UILabel price_coins4;

	public virtual void Start()
	{
		gameProgress = GameGlobal.GetInstance().gameProgress;
	}

	public virtual void OnEnable()
	{
		// The reference is fetched again because OnEnable can run before Start on the first
		// activation.
		gameProgress = GameGlobal.GetInstance().gameProgress;
		if (gameProgress.doubleCoin >= 2)
		{
			price_dobleCoin.text = "activated";
		}
	}

	public virtual void Click_ProductPack()
	{
	}

	public virtual void Click_DoubleCoin()
	{
		// At 2 or more the bonus is already active, so repeated clicks change nothing.
		if (gameProgress.doubleCoin >= 2)
		{
			return;
		}
		gameProgress.doubleCoin = 2;
		PlayerPrefs.SetInt("gameProgress.doubleCoin", 2);
		price_dobleCoin.text = "activated";
	}

	public virtual void Click_coins01()
	{
	}

	public virtual void Click_coins02()
	{
	}

	public virtual void Click_coins03()
	{
	}

	public virtual void Click_coins04()
	{
	}
}
