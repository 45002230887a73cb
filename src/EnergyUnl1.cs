/*
 * Drains a 0 to 100 energy value on a timer and shows it as a bar whose x-scale is energy / 103.
 * Below 40 the bar flashes red and warning sounds play. Nothing runs until _Start has found the
 * runner, sounds and bar by tag and cleared dontUpdate. resetScene restores full energy and sets
 * dontUpdate again. restarEnergy is the drain: at zero energy it sets the runner's placaje flag,
 * and Update stops the drain while placaje holds and restarts it at full energy when extralife
 * follows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnergyUnl1 : MonoBehaviour
{
	public float energy;
	public GUIText muestraText;
	public int suma;
	public float seconds;
	private GameObject energyBarraGO;
	private Transform energyBarra;
	private bool energyAvalible;
	private FoxfRunnerUnl foxRunner;
	private bool isColor;
	private bool stopColor;
	private Color colorBarra;
	private AudioSource lowEnergy;
	private AudioSource foxEnergy1;
	private AudioSource foxEnergy2;
	public bool gastarEnergia;
	private bool isBebidaPU;
	private bool once;
	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;
	private bool loop;
	bool dontUpdate;
	Vector3 mInitPos;
	Quaternion mInitRot;
	
	/// <summary>
	/// dontUpdate starts true so Update does nothing until _Start has looked up every reference it
	/// uses.
	/// </summary>
	public EnergyUnl1 ()
	{
		gastarEnergia = true;
		dontUpdate = true;
	}
	
	/// <summary>
	/// Resets the scene.
	/// </summary>
	public virtual void resetScene()
	{
		energyAvalible = false;
		isColor = false;
		stopColor = false;
		gastarEnergia = true;
		isBebidaPU = false;
		once = false;
		loop = false;
		energy = 100;
		// The bar is there only once _Start has found an object tagged "BarraEnergy".
		if(energyBarra)
		{
			energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
			var scale = energyBarra.localScale;
			// At 100 energy the bar scale is about 0.97; at 40 it is about 0.39.
			scale.x = energy / 103f;
			energyBarra.localScale = scale;
		}
		// This ends the drain, any flashing and a pending resetState. isColor was cleared above
		// because a stopped flash coroutine never reaches its own isColor = false.
		StopAllCoroutines();
		dontUpdate = true;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void setUpBebidaPU()
	{
		isBebidaPU = true;
		// While isBebidaPU is set, restarEnergy skips its decrement, so the green tint marks a
		// frozen drain.
		energyBarra.renderer.material.color = new Color(0.5764706f, 0.78431374f, 0.12156863f, 1);
	}
	
	public virtual void setDownBebidaPU()
	{
		isBebidaPU = false;
		energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
	}
	
	public virtual bool getBebidaPU()
	{
		return isBebidaPU;
	}
	
	/// starts the coroutine
	public virtual IEnumerator _Start()
	{
		isGlobalMode = false;
		GameObject globalUNL = GameGlobal.GetInstance().singletonObject;
		if(globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
		}
		// Each of these tags must be present in the scene, since the results are dereferenced
		// directly.
		foxRunner = (FoxfRunnerUnl) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
		lowEnergy = (AudioSource) GameObject.FindWithTag("lowEnergy1").GetComponent(typeof(AudioSource));
		foxEnergy1 = (AudioSource) GameObject.FindWithTag("energyFox1").GetComponent(typeof(AudioSource));
		foxEnergy2 = (AudioSource) GameObject.FindWithTag("energyFox2").GetComponent(typeof(AudioSource));
		energyBarraGO = GameObject.FindWithTag("BarraEnergy");
		if(energyBarraGO)
		{
			energyAvalible = true;
			energyBarra = energyBarraGO.transform;
			energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		energy = 100;
		// Started by name, so StopCoroutine("restarEnergy") in Update reaches it.
		if(gastarEnergia)
			StartCoroutine("restarEnergy");
		dontUpdate = false;
		if(isGlobalMode)
		{
			// In global mode the shared exhaustion flag is cleared five seconds after start.
			yield return new WaitForSeconds(5);
			globalScoreUNL.exahustion = false;
		}
	}
	
	public virtual void Update()
	{
		if(dontUpdate)
			return;
		if(energyAvalible)
		{
			var scale = energyBarra.localScale;
			scale.x = energy / 103f;
			energyBarra.localScale = scale;
			if(energy < 40)
			{
				// isColor stops a new flash coroutine from starting every frame: at energy 39 the
				// first frame starts one and later frames skip.
				if(!isColor)
					StartCoroutine(startChangeColor());
			}
			else if(isColor)
				stopChangeColor();
		}
		if(foxRunner.placaje)
		{
			lowEnergy.Stop();
			foxEnergy1.Stop();
			foxEnergy2.Stop();
			// once makes the drain stop only on the first placaje frame; loop = false also ends it
			// if it is mid-wait.
			if(!once)
			{
				loop = false;
				StopCoroutine("restarEnergy");
				once = true;
			}
		}
		else if(foxRunner.extralife && once)
		{
			// The drain was started by name, so stopping it by name leaves only the new one running.
			StopCoroutine("restarEnergy");
			StopCoroutine("restarEnergy");
			StartCoroutine("restarEnergy");
			// The restarted drain counts down again from full.
			energy = 100;
			once = false;
		}
	}
	
	public virtual IEnumerator restarEnergy()
	{
		loop = true;
		while(loop)
		{
			yield return new WaitForSeconds(seconds);
			// Energy floors at 0. With seconds = 0.5, a full bar empties in 100 ticks, that is 50
			// seconds.
			if(energy > 0 && !isBebidaPU)
				energy -= 1;
			if(isGlobalMode)
			{
				// The checks on exhaustion and placaje make this fire once per exhaustion;
				// resetState clears both eight seconds later.
				if(energy <= 0 && !globalScoreUNL.exahustion && !foxRunner.placaje)
				{
					foxRunner.placaje = true;
					globalScoreUNL.exahustion = true;
					StartCoroutine_Auto(resetState());
				}
			}
			else if(energy <= 0)
				foxRunner.placaje = true;
		}
	}
	
	public virtual IEnumerator resetState()
	{
		yield return new WaitForSeconds(8);
		foxRunner.placaje = false;
		globalScoreUNL.exahustion = false;
	}
	
	public virtual IEnumerator startChangeColor()
	{
		isColor = true;
		stopColor = true;
		lowEnergy.Play();
		if(!foxEnergy1.isPlaying)
			foxEnergy1.Play();
		// One flash cycle takes 0.4 s, red then grey, and the second warning sound joins once
		// energy is below 20.
		while(stopColor)
		{
			energyBarra.renderer.material.color = Color.red;
			yield return new WaitForSeconds(0.2f);
			energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
			yield return new WaitForSeconds(0.2f);
			if(energy < 20 && !foxEnergy2.isPlaying)
				foxEnergy2.Play();
		}
		isColor = false;
	}
	
	public virtual void stopChangeColor()
	{
		lowEnergy.Stop();
		energyBarra.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		// The flash loop sees this only after its current cycle ends, up to 0.4 s later, and then
		// clears isColor.
		stopColor = false;
	}
}
