/*
 * Turbo power-up pickup. Start reads the turbo level from ScoreLocalUnl and hides the pickup
 * entirely at level 0. When a layer-8 object touches it and no boost is running, it detaches and
 * hides the pickup and starts the fox's boost. A coroutine then waits until the rail camera has
 * covered the distance for that level, ends the boost and asks ColocaPowerUP for the next
 * power-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class turboUnl : MonoBehaviour
{
	private int level;

	private ScoreLocalUnl scoreLU;

	private FoxfRunnerUnl foxRunner;

	private CameraRunnerUnl camRunner;

	private ColocaPowerUP colocaPU;

	public int distanceLevel1 = 100;

	public int distanceLevel2 = 200;

	public int distanceLevel3 = 400;

	public int distanceLevel4 = 600;

	public int distanceLevel5 = 1000;

	public Renderer render1;

	public Renderer render2;

	/// <summary>
	/// This counter is never reset, so each instance acts on at most one trigger.
	/// </summary>
	private int once = 0;

	public virtual void Start()
	{
		scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
		level = scoreLU.numTurboPU;
		colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		if (level == 0)
		{
			// At level 0 the whole pickup parent is deactivated recursively.
			gameObject.transform.parent.gameObject.SetActiveRecursively(false);
		}
		foxRunner = (FoxfRunnerUnl)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			Debug.Log("triggered");
			if (once > 0)
			{
				return;
			}
			// once is raised before the boost check, so touching the pickup during an active boost
			// uses it up without any effect.
			once++;
			if (!foxRunner.boostStateUNL)
			{
				transform.parent.tag = "Untagged";
				transform.parent.parent = null;
				render1.enabled = false;
				render2.enabled = false;
				colocaPU.getLastPowerUp = true;
				foxRunner.setUpBoost();
				StartCoroutine(desactivateTurbo());
			}
		}
	}

	public virtual IEnumerator desactivateTurbo()
	{
		// The distance is measured from the camera's distanceRunned at pickup: at level 3 starting
		// at 1500, the boost ends once it reaches 1900.
		float actualDistance = camRunner.distanceRunned;
		float distanceToRun;
		int turboLevel = level;
		if (turboLevel == 1)
		{
			distanceToRun = distanceLevel1;
		}
		else if (turboLevel == 2)
		{
			distanceToRun = distanceLevel2;
		}
		else if (turboLevel == 3)
		{
			distanceToRun = distanceLevel3;
		}
		else if (turboLevel == 4)
		{
			distanceToRun = distanceLevel4;
		}
		else if (turboLevel == 5)
		{
			distanceToRun = distanceLevel5;
		}
		else
		{
			// Levels outside 1 to 5 fall back to the level 1 distance.
			distanceToRun = distanceLevel1;
		}
		Debug.Log(distanceToRun);
		while (camRunner.distanceRunned - actualDistance < distanceToRun)
		{
			yield return null;
		}
		// The renderers hidden at pickup come back on when the boost ends.
		render1.enabled = true;
		render2.enabled = true;
		StartCoroutine(foxRunner.setDownBoost());
		StartCoroutine(colocaPU.nextPowerUp());
	}
}
