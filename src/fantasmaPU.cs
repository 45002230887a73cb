/*
 * Ghost power-up pickup. Start reads the ghost level and disables the whole parent object at level
 * 0. The first layer-8 trigger, if the fox isn't already invisible, records a power-up use for
 * missions, detaches and hides the pickup, calls setUpFantasma and starts desactivateTurbo. That
 * coroutine waits a level-based time, shows the renderers again and starts setDownFantasma and
 * colocaPU.nextPowerUp.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fantasmaPU : MonoBehaviour
{
	private int level;

	private ScoreLocalUnl scoreLU;

	private FoxfRunnerUnl foxRunner;

	private ColocaPowerUP colocaPU;

	public int tiempoLevel1 = 5;

	public int tiempoLevel2 = 10;

	public int tiempoLevel3 = 15;

	public int tiempoLevel4 = 20;

	public int tiempoLevel5 = 30;

	public Renderer render1;

	public Renderer render2;

	private int once;

	public virtual void Start()
	{
		level = GameGlobal.GetInstance().gameProgress.ghostAmount;
		colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		if (level == 0)
		{
			transform.parent.gameObject.SetActiveRecursively(false);
		}
		foxRunner = (FoxfRunnerUnl)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			Debug.Log("triggered");
			if (once <= 0)
			{
				// The counter rises before the invisibility check, so a pickup touched while the
				// fox is already invisible is spent with no effect.
				once++;
				if (!foxRunner.isInvisibleBoostUnl)
				{
					((MissionManager)GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager))).UsePowerUp();
					transform.parent.tag = "Untagged";
					transform.parent.parent = null;
					render1.enabled = false;
					render2.enabled = false;
					colocaPU.getLastPowerUp = true;
					foxRunner.setUpFantasma();
					StartCoroutine(desactivateTurbo());
				}
			}
		}
	}

	public virtual IEnumerator desactivateTurbo()
	{
		float timeToRun;
		float nextTime;
		level = GameGlobal.GetInstance().gameProgress.ghostAmount;
		// Levels 1 to 5 pick their own field, so level 3 gives 15 seconds by default; any other
		// level uses tiempoLevel1.
		if (level == 1)
		{
			timeToRun = tiempoLevel1;
		}
		else if (level == 2)
		{
			timeToRun = tiempoLevel2;
		}
		else if (level == 3)
		{
			timeToRun = tiempoLevel3;
		}
		else if (level == 4)
		{
			timeToRun = tiempoLevel4;
		}
		else if (level == 5)
		{
			timeToRun = tiempoLevel5;
		}
		else
		{
			timeToRun = tiempoLevel1;
		}
		nextTime = Time.time + timeToRun;
		while (Time.time < nextTime)
		{
			yield return null;
		}
		render1.enabled = true;
		render2.enabled = true;
		StartCoroutine_Auto(foxRunner.setDownFantasma());
		StartCoroutine_Auto(colocaPU.nextPowerUp());
	}
}
