using UnityEngine;
using System.Collections;

// MenuGUI sits on the object tagged "GUI_menu" (pauseIxmevia finds it by that tag). Each time it
// starts or resets a run it looks up, among the active scene objects:
//   name "FoxNode"          FoxfRunnerUnl
//   tag  "FoxCollider"      AnimationFoxUnl, FoxChocaCon
//   name "RailCamera"       CameraRunnerUnl
//   tag  "Energy"           EnergyUnl
//   tag  "MissionManager"   MissionManager
//   tag  "musicUNL"         musicUnl
//   tag  "generator"        ScoreLocalUnl, RandomLevel02, ColocaPowerUP
//   tag  "extralife"        extralifeSingleUse
//   tag  "PlusPunt"         coinsCount
//   FindObjectOfType        FollowNodeUnl (the game camera's follower)
//   FindObjectOfType, used only if the scene has them: EnergyUnl1, RandomLevel02_29_12,
//                           extralifeSingleUse1

/// <summary>
/// The game's start and reset. Click_Play, the home screen's play button, starts a run;
/// resetScene puts every run component back, and with restart starts a new run at once.
/// </summary>
[System.Serializable]
public class MenuGUI : MonoBehaviour {

	private FoxfRunnerUnl foxRunner;
	private AnimationFoxUnl animFox;
	private FoxChocaCon foxChoca;
	private CameraRunnerUnl camRunner;
	private FollowNodeUnl followNode;
	private EnergyUnl energy;
	private MissionManager missionManager;
	private musicUnl music;
	private ScoreLocalUnl scoreLocal;
	private RandomLevel02 randomLevel;
	private ColocaPowerUP colocaPU;
	private extralifeSingleUse extraLife;
	private coinsCount mCoins;

	public void Click_Play () {
		FindRunComponents();
		StartRun();
	}

	/// <summary>
	/// Back to the state before a run, at normal time; with restart a new run starts at once.
	/// </summary>
	public void resetScene (bool restart) {
		Time.timeScale = 1;
		FindRunComponents();

		// CheckMissions was started by name on ScoreLocalUnl, whose own reset leaves it running.
		scoreLocal.StopCoroutine("CheckMissions");

		// The runner first: it reactivates its hierarchy, where the fox's collider node lives.
		foxRunner.resetScene();
		animFox.resetScene();
		foxChoca.resetScene();
		camRunner.resetScene();
		followNode.resetScene();
		energy.resetScene();
		// The missions' reset clears the run's distance and coins; the run's score goes too, so the
		// still-running mission checks don't count it again.
		GameGlobal.GetInstance().gameProgress.currentScore = 0;
		missionManager.resetScene();
		music.resetScene();
		scoreLocal.resetScene();
		randomLevel.resetScene();
		colocaPU.resetScene();
		extraLife.resetScene();

		EnergyUnl1 energy1 = (EnergyUnl1)FindObjectOfType(typeof(EnergyUnl1));
		if (energy1) energy1.resetScene();
		RandomLevel02_29_12 randomLevel2 = (RandomLevel02_29_12)FindObjectOfType(typeof(RandomLevel02_29_12));
		if (randomLevel2) randomLevel2.resetScene();
		extralifeSingleUse1 extraLife1 = (extralifeSingleUse1)FindObjectOfType(typeof(extralifeSingleUse1));
		if (extraLife1) extraLife1.resetScene();

		mCoins.coins = 0;
		mCoins.updateNumbers();

		if (restart)
			StartRun();
	}

	/// <summary>
	/// Starts every run component, each coroutine on its own component so that component's reset
	/// stops it.
	/// </summary>
	void StartRun () {
		foxRunner._Start();
		animFox._Start();
		camRunner.StartCoroutine(camRunner._Start());
		followNode._Start();
		energy.StartCoroutine(energy._Start());
		EnergyUnl1 energy1 = (EnergyUnl1)FindObjectOfType(typeof(EnergyUnl1));
		if (energy1) energy1.StartCoroutine(energy1._Start());
		// The missions' reset starts their checks: single-run counts from 0, totals from their count.
		missionManager.resetScene();
		music._Start();

		// Nothing else starts these two: the speed ramp and the shoe missions.
		foxRunner.StartCoroutine("aumentarVelocidad");
		scoreLocal.StartCoroutine("CheckMissions");
	}

	void FindRunComponents () {
		foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		GameObject foxCollider = GameObject.FindWithTag("FoxCollider");
		animFox = (AnimationFoxUnl)foxCollider.GetComponent(typeof(AnimationFoxUnl));
		foxChoca = (FoxChocaCon)foxCollider.GetComponent(typeof(FoxChocaCon));
		camRunner = (CameraRunnerUnl)GameObject.Find("RailCamera").GetComponent(typeof(CameraRunnerUnl));
		followNode = (FollowNodeUnl)FindObjectOfType(typeof(FollowNodeUnl));
		energy = (EnergyUnl)GameObject.FindWithTag("Energy").GetComponent(typeof(EnergyUnl));
		missionManager = (MissionManager)GameObject.FindWithTag("MissionManager").GetComponent(typeof(MissionManager));
		music = (musicUnl)GameObject.FindWithTag("musicUNL").GetComponent(typeof(musicUnl));
		GameObject generator = GameObject.FindWithTag("generator");
		scoreLocal = (ScoreLocalUnl)generator.GetComponent(typeof(ScoreLocalUnl));
		randomLevel = (RandomLevel02)generator.GetComponent(typeof(RandomLevel02));
		colocaPU = (ColocaPowerUP)generator.GetComponent(typeof(ColocaPowerUP));
		extraLife = (extralifeSingleUse)GameObject.FindWithTag("extralife").GetComponent(typeof(extralifeSingleUse));
		mCoins = (coinsCount)GameObject.FindWithTag("PlusPunt").GetComponent(typeof(coinsCount));
	}
}
