/*
 * Spawns power-ups on a repeating timer. Start shuffles the three prefabs into power1 to power3
 * and starts nextPowerUp. After secondsToNext it asks RandomLevel02 for a track and places the
 * current prefab at the first child of that track's DUMMYPU. nextNextPowerUp then waits about 22 s
 * and starts the next round, unless getLastPowerUp was set meanwhile. resetScene destroys every
 * spawned power-up, stops the timers and runs Start again.
 */
using System;
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ColocaPowerUP : MonoBehaviour
{
	#region Members
	
	public GameObject bebidaPU;
	public GameObject fantasmaPU;
	public GameObject imanPU;
	public GameObject turboPU;
	public GameObject multiplierPU;
	private Transform foxTransform;
	private RandomLevel02 randomScript;
	private GameObject power1;
	private GameObject power2;
	private GameObject power3;
	private GameObject power4;
	private GameObject power5;
	private int actualPower;
	private int numPowerUps;
	private bool isCounting;
	public int secondsToNext = 20;
	public bool getLastPowerUp;
	private Array arrayPowerUps;
	private FoxfRunner foxRunner;
	public GameObject newPowerUP;

	#endregion

	#region Methods

	public virtual void resetScene()
	{
		actualPower = 0;
		isCounting = false;
		getLastPowerUp = false;
		if (arrayPowerUps != null)
		{
			for (var i = 0; i < arrayPowerUps.length; i++)
			{
				// The Object cast turns entries that are already destroyed into false, so they are
				// skipped.
				if ((Object) arrayPowerUps[i])
				{
					Destroy((Object) arrayPowerUps[i]);
				}
			}
			arrayPowerUps.Clear();
		}
		if (newPowerUP)
			Destroy(newPowerUP);
		// Stops the running timer chain before Start launches a new one, so two chains never spawn
		// side by side.
		StopAllCoroutines();
		Start();
	}
	
	public virtual void Start()
	{
		arrayPowerUps = new Array();
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent("FoxfRunner");
		foxTransform = GameObject.FindGameObjectWithTag("FoxCollider").transform;
		randomScript = (RandomLevel02) GameObject.FindGameObjectWithTag("generator").GetComponent(typeof (RandomLevel02));
		randomOrder();
		StartCoroutine(nextPowerUp());
	}

	public virtual void randomOrder()
	{
		Array arrayPU = new Array();
		arrayPU.Add(imanPU);
		arrayPU.Add(fantasmaPU);
		arrayPU.Add(multiplierPU);
		// numPowerUps sets the cycle length; here it is 3.
		numPowerUps = arrayPU.Count;
		RandomizeArray(arrayPU);
		power1 = (GameObject) arrayPU[0];
		power2 = (GameObject) arrayPU[1];
		power3 = (GameObject) arrayPU[2];
	}

	/// <summary>
	/// Swaps from the end down, each slot with any of the slots up to and including its own, so
	/// every order is equally likely.
	/// </summary>
	public virtual void RandomizeArray(Array arr)
	{
		for (var i = arr.length - 1; i > 0; i--)
		{
			var r = (int)UnityEngine.Random.Range(0, i + 1);
			var tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
	
	public virtual IEnumerator nextPowerUp()
	{
		// Keeps a second call from spawning while one is already waiting.
		if (isCounting)
			yield break;
		isCounting = true;
		actualPower++;
		// With three prefabs, actualPower goes 1, 2, 3. The next call sees 4 >= 4, reshuffles and
		// restarts at 1, so each shuffled order is used in full before a new one.
		if (actualPower >= numPowerUps + 1)
		{
			randomOrder();
			actualPower = 1;
		}
		yield return new WaitForSeconds(secondsToNext);
		// Returns without scheduling another round and leaves isCounting set, so later calls exit
		// at once until resetScene clears it.
		if (foxRunner.placaje)
			yield break;
		print("COLOCANDO POWERUP");
		Transform powerUpTrack = randomScript.getPowerUpTrack();
		// If no track is free, this round places nothing, but the timer chain goes on.
		if (powerUpTrack == null)
		{
			isCounting = false;
			getLastPowerUp = false;
			StartCoroutine(nextNextPowerUp());
			yield break;
		}
		
		Transform powerUpTransf = powerUpTrack.Find ("DUMMYPU");
		if (powerUpTransf != null)
		{
			// The spawn pose comes from the first child of DUMMYPU, not from DUMMYPU itself.
			var powerUpPos = powerUpTransf.GetChild(0).transform.position;
			var powerUpRot = powerUpTransf.GetChild(0).transform.rotation;
			if(actualPower == 1)
			{
				newPowerUP = (GameObject) Instantiate(power1, powerUpPos, powerUpRot);
				newPowerUP.active = true;
				arrayPowerUps.Add(newPowerUP);
			}
			else if(actualPower == 2)
			{
				newPowerUP = (GameObject) Instantiate(power2, powerUpPos, powerUpRot);
				newPowerUP.active = true;
				arrayPowerUps.Add(newPowerUP);
			}
			else if(actualPower == 3)
			{
				newPowerUP = (GameObject) Instantiate(power3, powerUpPos, powerUpRot);
				newPowerUP.active = true;
				arrayPowerUps.Add(newPowerUP);
			}
			else if(actualPower == 4)
			{
				newPowerUP = (GameObject) Instantiate(power4, powerUpPos, powerUpRot);
				newPowerUP.active = true;
				arrayPowerUps.Add(newPowerUP);
			}
			else if(actualPower == 5)
			{
				newPowerUP = (GameObject) Instantiate(power5, powerUpPos, powerUpRot);
				newPowerUP.active = true;
				arrayPowerUps.Add(newPowerUP);
			}
		}
		isCounting = false;
		getLastPowerUp = false;
		StartCoroutine(nextNextPowerUp());
	}
	
	public virtual IEnumerator nextNextPowerUp()
	{
		var seconds1 = Time.timeSinceLevelLoad;
		var seconds2 = Time.timeSinceLevelLoad;
		// Polls every 2 s of level time until 22 s have passed (11 checks), or stops early when
		// getLastPowerUp is set.
		while(seconds2 - seconds1 < 22)
		{
			yield return new WaitForSeconds(2);
			seconds2 = Time.timeSinceLevelLoad;
			if(getLastPowerUp)
				yield break;
		}
		// The next spawn then waits another secondsToNext, so with the default 20, unbroken rounds
		// come about 22 + 20 = 42 s apart.
		if (!getLastPowerUp)
			breakCycle();
	}
	
	public virtual void breakCycle()
	{
		StartCoroutine(nextPowerUp());
	}

	#endregion

	
}
