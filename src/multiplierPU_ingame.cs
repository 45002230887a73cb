/*
 * A pickup that sets a temporary multiplier to 2 for a time chosen by the stored power-up level.
 * Start reads that level and deactivates the pickup's parent when it is 0. On the first layer 8
 * contact the pickup reports to MissionManager, hides its renderers, plays a sound, sets
 * tempMultiplierX2 and detaches its parent. endBebida then restores the multiplier to 1 after the
 * level's duration and asks the generator for the next power-up.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class multiplierPU_ingame : MonoBehaviour
{
	
	private int level;
	
	private EnergyUnl energyBarra;
	
	private ColocaPowerUP colocaPU;
	
	public Renderer render1;
	
	public Renderer render2;
	
	private AudioSource recogeSound;
	
	private AudioSource fondoSound;
	
	public int tiempoLevel1 = 5;
	
	public int tiempoLevel2 = 10;
	
	public int tiempoLevel3 = 15;
	
	public int tiempoLevel4 = 20;
	
	public int tiempoLevel5 = 30;
	
	private FoxfRunnerUnl foxRunner;
	
	private int once;
	
	public TweenScale multiplierTween;
	
	public multiplierPU_ingame() : base()
	{
	}
	
	public virtual  void Start()
	{
		level = GameGlobal.GetInstance().gameProgress.multiplierPuAmount;
		colocaPU = (ColocaPowerUP)UnityEngine.GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		if (level == 0) transform.parent.gameObject.SetActiveRecursively(false);
		recogeSound = (AudioSource)transform.GetComponent(typeof(AudioSource));
		foxRunner = (FoxfRunnerUnl)UnityEngine.GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		fondoSound = ((musicUnl)UnityEngine.GameObject.FindGameObjectWithTag("musicUNL").GetComponent(typeof(musicUnl))).actualMusic;
	}
	
	public virtual  void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			Debug.Log("triggered");
			// once stops repeated contacts from firing again; nothing in this class resets it.
			if (once > 0) return;
			once++;
			((MissionManager)UnityEngine.GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager))).UsePowerUp();
			render1.enabled = false;
			render2.enabled = false;
			colocaPU.getLastPowerUp = true;
			recogeSound.Play();
			GameGlobal.GetInstance().gameProgress.tempMultiplierX2 = 2;
			multiplierTween.style = UITweener.Style.Loop;
			multiplierTween.enabled = true;
			transform.parent.parent = null;
			StartCoroutine(endBebida());
		}
	}
	
	public virtual  IEnumerator endBebida()
	{
		float timer;
		float endTime;
		// Levels 1 to 5 pick their own duration field and any other level falls back to
		// tiempoLevel1; for example, level 3 waits 15 seconds with the default values.
		level = GameGlobal.GetInstance().gameProgress.multiplierPuAmount;
		if (level == 1)
		{
			timer = tiempoLevel1;
		}
		else if (level == 2)
		{
			timer = tiempoLevel2;
		}
		else if (level == 3)
		{
			timer = tiempoLevel3;
		}
		else if (level == 4)
		{
			timer = tiempoLevel4;
		}
		else if (level == 5)
		{
			timer = tiempoLevel5;
		}
		else
		{
			timer = tiempoLevel1;
		}
		endTime = Time.time + timer;
		// The wait is checked each frame against Time.time, so changes to the time scale stretch
		// or shorten it.
		while (Time.time < endTime)
		{
			yield return null;
		}
		render1.enabled = true;
		render2.enabled = true;
		GameGlobal.GetInstance().gameProgress.tempMultiplierX2 = 1;
		multiplierTween.style = UITweener.Style.Once;
		StartCoroutine(colocaPU.nextPowerUp());
	}
}
