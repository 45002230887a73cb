/*
 * Keeps three active missions taken from consecutive child missions, forwards each gameplay event
 * to all three, and stores their position, state and progress in PlayerPrefs. Start fills the
 * array from the children in order, then loads or seeds the trio and checks for completion; _Start
 * launches each mission's condition coroutine. State 0 is active, 1 is complete and 2 is retired.
 * When all three reach 1, the window moves forward by three and the saved multiplier grows by one.
 * CompleteMission shows the completion popup and tween, and the tween's end callback runs the
 * check again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MissionManager : UnityEngine.MonoBehaviour
{
	
	public GenericMission active01;
	
	public GenericMission active02;
	
	public GenericMission active03;
	
	/// <summary>
	/// Index in mMissions of active01; active02 and active03 sit at the next two indices.
	/// </summary>
	public int posActive01;
	
	/// <summary>
	/// Rebuilt in Start from the children, so whatever is assigned in the inspector is replaced.
	/// </summary>
	public GenericMission[] mMissions;
	
	public UITweener completeTweener;
	
	private GameProgress gameProgress;
	
	public UnityEngine.AudioSource completeSound;
	
	public MissionManager() : base()
	{
	}
	
	public virtual  void Start()
	{
		gameProgress = GameGlobal.GetInstance().gameProgress;
		mMissions = new GenericMission[transform.childCount];
		int j = 0;
		// The order of the children sets the mission order, and a child without a GenericMission
		// leaves a null slot.
		foreach (Transform child in transform)
		{
			mMissions[j] = (GenericMission)child.GetComponent(typeof(GenericMission));
			j++;
		}
		posActive01 = 0;
		LoadMissions();
		CheckCompleteMissions();
	}
	
	public virtual  void _Start()
	{
		StartCoroutine(active01.CheckCondition());
		StartCoroutine(active02.CheckCondition());
		StartCoroutine(active03.CheckCondition());
	}
	
	public virtual  void resetScene()
	{
		// Completion is checked before each mission's reset, so a finished trio is swapped out
		// before the missions are reset and saved.
		CheckCompleteMissions();
		active01.resetScene();
		active02.resetScene();
		active03.resetScene();
		SaveMissions();
	}
	
	/// <summary>
	/// Each event handler from here on forwards the same call to all three active missions, in
	/// order.
	/// </summary>
	public virtual  void SpendMoney(int amount)
	{
		active01.SpendMoney(amount);
		active02.SpendMoney(amount);
		active03.SpendMoney(amount);
	}
	
	public virtual  void PurchaseSU(string su)
	{
		active01.PurchaseSU(su);
		active02.PurchaseSU(su);
		active03.PurchaseSU(su);
	}
	
	public virtual  void PurchaseCustome(string custome)
	{
		active01.PurchaseCustome(custome);
		active02.PurchaseCustome(custome);
		active03.PurchaseCustome(custome);
	}
	
	public virtual  void Ramp()
	{
		active01.Ramp();
		active02.Ramp();
		active03.Ramp();
	}
	
	public virtual  void Crash(string object_crash)
	{
		active01.Crash(object_crash);
		active02.Crash(object_crash);
		active03.Crash(object_crash);
	}
	
	public virtual  void CareCrow()
	{
		active01.CareCrow();
		active02.CareCrow();
		active03.CareCrow();
	}
	
	public virtual  void UseItem(string su)
	{
		active01.UseItem(su);
		active02.UseItem(su);
		active03.UseItem(su);
	}
	
	public virtual  void Jump()
	{
		active01.Jump();
		active02.Jump();
		active03.Jump();
	}
	
	public virtual  void Slide()
	{
		active01.Slide();
		active02.Slide();
		active03.Slide();
	}
	
	public virtual  void UsePowerUp()
	{
		active01.UsePowerUp();
		active02.UsePowerUp();
		active03.UsePowerUp();
	}
	
	public virtual System.Collections.IEnumerator CompleteMission(GenericMission completeMission)
	{
		// Only a mission whose state is below 1 is handled, so a second call for the same mission
		// does nothing.
		if (completeMission.state < 1)
		{
			completeMission.state = 1;
			completeSound.Play();
			((Windows_ngui)UnityEngine.GameObject.FindWithTag("nGUI_root").GetComponent(typeof(Windows_ngui))).ShowSimple(6);
			yield return null;
			// The listeners are cleared before the forward play so its end triggers nothing;
			// EndTween is added only after the reverse starts, so it runs when the reverse
			// finishes.
			completeTweener.onFinished.Clear();
			completeTweener.Play();
			yield return new UnityEngine.WaitForSeconds(2f);
			completeTweener.PlayReverse();
			completeTweener.onFinished.Clear();
			completeTweener.onFinished.Add(new EventDelegate(new EventDelegate.Callback(EndTween)));
		}
	}
	
	public virtual  void EndTween()
	{
		((Windows_ngui)UnityEngine.GameObject.FindWithTag("nGUI_root").GetComponent(typeof(Windows_ngui))).UnShowSimple(6);
		CheckCompleteMissions();
	}
	
	public virtual  void CheckCompleteMissions()
	{
		if (active01.state == 1 && active02.state == 1 && active03.state == 1)
		{
			active01.state = 2;
			active02.state = 2;
			active03.state = 2;
			// Advances when index posActive01 + 3 exists: with 9 missions and posActive01 at 3, 9
			// > 6 moves the window to 6..8; at 6, 9 > 9 fails, so the trio stays at state 2 and
			// the multiplier is still saved.
			if (mMissions.Length > posActive01 + 3)
			{
				posActive01 += 3;
				active01 = mMissions[posActive01];
				active02 = mMissions[posActive01 + 1];
				active03 = mMissions[posActive01 + 2];
				active01.state = 0;
				active02.state = 0;
				active03.state = 0;
				gameProgress.multiplier = gameProgress.multiplier + 1;
			}
			PlayerPrefs.SetInt("multiplier", gameProgress.multiplier);
			SaveMissions();
		}
	}
	
	public virtual  void LoadMissions()
	{
		// On the first run no key is saved, so the first three children become active and are
		// saved at once.
		if (!PlayerPrefs.HasKey("active01_number"))
		{
			Debug.Log("no previous Missions");
			active01 = mMissions[0];
			active02 = mMissions[1];
			active03 = mMissions[2];
			active01.state = 0;
			active02.state = 0;
			active03.state = 0;
			SaveMissions();
		}
		else
		{
			Debug.Log("Load previous Missions");
			// The saved active01 number is the window start; each mission's posInArray, state and
			// progress are then restored from its own keys.
			posActive01 = PlayerPrefs.GetInt("active01_number");
			active01 = mMissions[posActive01];
			active02 = mMissions[posActive01 + 1];
			active03 = mMissions[posActive01 + 2];
			active01.posInArray = PlayerPrefs.GetInt("active01_number");
			active01.state = PlayerPrefs.GetInt("active01_state");
			active01.progress = PlayerPrefs.GetInt("active01_progress");
			active02.posInArray = PlayerPrefs.GetInt("active02_number");
			active02.state = PlayerPrefs.GetInt("active02_state");
			active02.progress = PlayerPrefs.GetInt("active02_progress");
			active03.posInArray = PlayerPrefs.GetInt("active03_number");
			active03.state = PlayerPrefs.GetInt("active03_state");
			active03.progress = PlayerPrefs.GetInt("active03_progress");
		}
	}
	
	public virtual  void SaveMissions()
	{
		// LoadMissions reads active01's posInArray back as the window start.
		PlayerPrefs.SetInt("active01_number", active01.posInArray);
		PlayerPrefs.SetInt("active01_state", active01.state);
		PlayerPrefs.SetInt("active01_progress", active01.progress);
		PlayerPrefs.SetInt("active02_number", active02.posInArray);
		PlayerPrefs.SetInt("active02_state", active02.state);
		PlayerPrefs.SetInt("active02_progress", active02.progress);
		PlayerPrefs.SetInt("active03_number", active03.posInArray);
		PlayerPrefs.SetInt("active03_state", active03.state);
		PlayerPrefs.SetInt("active03_progress", active03.progress);
	}
}
