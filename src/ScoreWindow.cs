using UnityEngine;
using System.Collections;

/// <summary>
/// The end-of-run window, on the object tagged "CrackedScreen"; its first child holds what it
/// shows. The run's score, distance and coins are those GameProgress holds for the current run
/// (CameraRunnerUnl and Coins fill them).
/// </summary>
[System.Serializable]
public class ScoreWindow : MonoBehaviour {

	public UILabel scoreText;
	public UILabel distanceText;
	public UILabel coinsText;

	/// <summary>
	/// Shows the window and banks the run: its coins go to totalCoins and its score to totalScore,
	/// and the progress is saved. CameraRunnerUnl._Start hides the window at the start of every
	/// run, so a window still shown means this run is banked already.
	/// </summary>
	public IEnumerator customStart () {
		GameObject mWindow = transform.GetChild(0).gameObject;
		if (mWindow.active)
			yield break;

		GameProgress gameProgress = GameGlobal.GetInstance().gameProgress;
		mWindow.active = true;
		scoreText.text = "" + (int)gameProgress.currentScore;
		distanceText.text = "" + (int)gameProgress.distanceRunned;
		coinsText.text = "" + gameProgress.currentCoins;

		gameProgress.totalCoins += gameProgress.currentCoins;
		gameProgress.totalScore += gameProgress.currentScore;
		gameProgress.SaveGame();
	}
}
