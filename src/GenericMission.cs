/*
 * Tracks one mission's progress. Event methods such as Jump, Crash or CareCrow raise progress only
 * while state is 0 and the kind (and item_mision, where compared) matches. For distance, coin and
 * score kinds, CheckCondition polls GameProgress each second and adds the run value to
 * lastProgress. When progress reaches amountToComplete, it asks the parent MissionManager to
 * complete the mission. resetScene zeroes the run counters and single-run progress, snapshots
 * progress and restarts polling.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GenericMission : MonoBehaviour {
	public int posInArray;
	public kindOfMission missionKind;
	public int state;
	public string title;
	public string item_mision;
	public int amountToComplete;
	public int progress;
	private int lastProgress;
	private GameProgress gameProgress;
	private MissionManager mMissionManager;
	private bool isChecking;
	public GenericMission () {
		// state starts at -1, so event methods ignore events until state becomes 0. The default
		// target of 1 means a single event completes the mission.
		state = -1;
		amountToComplete = 1;
	}

	public virtual void Start () {
		gameProgress = GameGlobal.GetInstance ().gameProgress;
		InitTexts ();
	}

	public virtual void resetScene () {
		// Clears this run's distance and coins. Total kinds keep their stored progress, while the
		// single-run kinds below restart at zero.
		gameProgress.distanceRunned = 0;
		gameProgress.currentCoins = 0;
		if (missionKind == kindOfMission.DistanceSingleRace)
			progress = 0;
		if (missionKind == kindOfMission.CoinsSingleRace)
			progress = 0;
		if (missionKind == kindOfMission.ScoreSingleRace)
			progress = 0;
		if (missionKind == kindOfMission.JumpSingleRun)
			progress = 0;
		if (missionKind == kindOfMission.SlideSingleRun)
			progress = 0;
		// lastProgress is the base that CheckCondition adds run values to. For example, a
		// DistanceTotal mission at 300 reads 340 after 40 m of this run.
		lastProgress = progress;
		StartCoroutine_Auto (CheckCondition ());
	}

	public virtual void SpendMoney (int amount) {
		// Each event method returns early unless state is 0, so no other state counts events.
		if (state != 0)
			return;
		if (missionKind == kindOfMission.SpendCoins)
			progress += amount;
	}

	public virtual void PurchaseSU (string su) {
		if (state != 0)
			return;
		// The item must equal item_mision exactly, using a case-sensitive string comparison.
		if (missionKind == kindOfMission.PurchaseSU && su.Equals (item_mision))
			progress++;
	}

	public virtual void PurchaseCustome (string custome) {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.PurchaseCustome && custome.Equals (item_mision))
			progress++;
	}

	public virtual void Ramp () {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.Ramp)
			progress++;
	}

	public virtual void Crash (string object_crash) {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.Crash && object_crash.Equals (item_mision))
			progress++;
	}

	public virtual void CareCrow () {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.CareCrow)
			progress++;
	}

	public virtual void UseItem (string su) {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.UseItem && su.Equals (item_mision))
			progress++;
	}

	/// <summary>
	/// JumpSingleRun and JumpTotal both count here; they differ only in that resetScene zeroes the
	/// single-run kind.
	/// </summary>
	public virtual void Jump () {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.JumpSingleRun)
			progress++;
		if (missionKind == kindOfMission.JumpTotal)
			progress++;
	}

	public virtual void Slide () {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.SlideSingleRun)
			progress++;
		if (missionKind == kindOfMission.SlideTotal)
			progress++;
	}

	public virtual void UsePowerUp () {
		if (state != 0)
			return;
		if (missionKind == kindOfMission.UsePowerUp)
			progress++;
	}

	public virtual IEnumerator CheckCondition () {
		// isChecking allows one polling loop per mission. Nothing in this class clears it, so
		// later calls return immediately.
		if (isChecking)
			yield break;
		if (state != 0)
			yield break;
		isChecking = true;
		InitTexts ();
		gameProgress = GameGlobal.GetInstance ().gameProgress;
		while (true) {
			if (missionKind == kindOfMission.DistanceSingleRace)
				progress = (int)(gameProgress.distanceRunned + lastProgress);
			if (missionKind == kindOfMission.DistanceTotal)
				progress = (int)(gameProgress.distanceRunned + lastProgress);
			if (missionKind == kindOfMission.CoinsSingleRace)
				progress = gameProgress.currentCoins + lastProgress;
			if (missionKind == kindOfMission.CoinsTotal)
				progress = gameProgress.currentCoins + lastProgress;
			if (missionKind == kindOfMission.ScoreSingleRace)
				progress = (int)(gameProgress.currentScore + lastProgress);
			if (missionKind == kindOfMission.ScoreTotal)
				progress = (int)(gameProgress.currentScore + lastProgress);
			// Completion is requested every tick while progress is at or above the target, until
			// state leaves 0 and the loop ends.
			if (progress >= amountToComplete)
				StartCoroutine_Auto (((MissionManager)transform.parent.GetComponent (typeof(MissionManager))).CompleteMission (this));
			if (state != 0)
				yield break;
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Called from Start and from CheckCondition, so the title follows changes to amountToComplete
	/// or item_mision.
	/// </summary>
	public virtual void InitTexts () {
		if (missionKind == kindOfMission.DistanceSingleRace)
			title = "Run " + amountToComplete + " meters in a single race";
		if (missionKind == kindOfMission.DistanceTotal)
			title = "Run " + amountToComplete + " meters in total";
		if (missionKind == kindOfMission.CoinsSingleRace)
			title = "Collect " + amountToComplete + " coins in a single race";
		if (missionKind == kindOfMission.CoinsTotal)
			title = "Collect " + amountToComplete + " coins in total";
		if (missionKind == kindOfMission.ScoreSingleRace)
			title = "Get " + amountToComplete + " Score Points in one run";
		if (missionKind == kindOfMission.ScoreTotal)
			title = "Get " + amountToComplete + " Score Points in total";
		if (missionKind == kindOfMission.SpendCoins)
			title = "Spend " + amountToComplete + " Coins in Store";
		if (missionKind == kindOfMission.PurchaseSU)
			title = "Purchase  " + amountToComplete + " " + item_mision;
		if (missionKind == kindOfMission.PurchaseCustome)
			title = "Buy or select " + item_mision + " in Costume Store";
		if (missionKind == kindOfMission.Ramp)
			title = "Fly " + amountToComplete + " times by a Boost Ramp";
		if (missionKind == kindOfMission.Crash)
			title = "Crash with " + amountToComplete + " " + item_mision;
		if (missionKind == kindOfMission.CareCrow)
			title = "Scare " + amountToComplete + " Crows";
		if (missionKind == kindOfMission.UseItem)
			title = "Use " + amountToComplete + " " + item_mision;
		if (missionKind == kindOfMission.JumpSingleRun)
			title = "Jump " + amountToComplete + " in one run";
		if (missionKind == kindOfMission.SlideSingleRun)
			title = "Roll " + amountToComplete + " in one run";
		if (missionKind == kindOfMission.JumpTotal)
			title = "Jump " + amountToComplete + " in total";
		if (missionKind == kindOfMission.SlideTotal)
			title = "Roll " + amountToComplete + " in total";
		if (missionKind == kindOfMission.UsePowerUp)
			title = "Pick Up " + amountToComplete + " Power Ups";
	}

}
