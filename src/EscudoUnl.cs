/*
 * Gives the runner a shield when Escudo is called or a collider on layer 8 enters the trigger,
 * unless the runner already has one. Each path plays the shield sound, turns on the runner's
 * shield graphic and starts selfDestruction2, which fades the sound and turns the graphic off.
 * Start must run first to find the sound and the runner by tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EscudoUnl : MonoBehaviour
{
	FoxfRunner foxRunner;
	public MeshRenderer render1;
	public MeshRenderer render2;
	AudioSource escudoSound;

	public virtual void Start()
	{
		escudoSound = (AudioSource) GameObject.FindWithTag("escudoSound").GetComponent(typeof(AudioSource));
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
	}
	
	/// Escudo this instance.
	public virtual void Escudo()
	{
		if(foxRunner.escudo)
			return;
		// Volume and pitch go back to 1 because selfDestruction2 leaves them lowered.
		escudoSound.volume = 1;
		escudoSound.pitch = 1;
		escudoSound.Play();
		foxRunner.ActiveGraphicEscudo();
		StartCoroutine(selfDestruction2());
	}
	
	public virtual bool isEscudo()
	{
		return foxRunner.escudo;
	}
	
	/// Raises the trigger enter event.
	/// <param name='other'>
	/// Other.
	/// </param>
	public virtual void OnTriggerEnter(Collider other)
	{
		// Only layer 8 colliders pick up the shield; the runner's escudo flag blocks a second
		// pickup while one is active.
		if(other.gameObject.layer == 8)
		{
			if(foxRunner.escudo)
				return;
			escudoSound.volume = 1;
			escudoSound.pitch = 1;
			escudoSound.Play();
			transform.parent= null;//Soltamos el item de la Mano
			foxRunner.ActiveGraphicEscudo();
			StartCoroutine(selfDestruction2());
		}
	}
	
	public virtual IEnumerator selfDestruction()
	{
		yield return new WaitForSeconds(5);
		foxRunner.DesActiveGraphicEscudo();
		gameObject.SetActiveRecursively(false);
	}
	
	public virtual IEnumerator selfDestruction2()
	{
		// The shield lasts 4 + 6 × 0.2 = 5.2 s, with the volume stepping from 0.8 to 0.3 over the
		// last 1.2 s.
		yield return new WaitForSeconds(4);
		escudoSound.volume = 0.8f;
		escudoSound.pitch = 0.9f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.7f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.6f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.5f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.4f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.volume = 0.3f;
		yield return new WaitForSeconds(0.2f);
		escudoSound.Stop();
		foxRunner.DesActiveGraphicEscudo();
	}
}
