/*
 * Slows game time to a tenth for about one real second when a layer 8 collider enters and the fox
 * runner has no escudo, and plays a pitched entry sound and a later exit sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CapsuleEnSlowMotUNL2 : MonoBehaviour
{	
	FoxfRunner foxRunner;		
	AudioSource soundEntr;
	AudioSource soundSalida;
	float seconds1;	
	float seconds2;
	bool once;
	
	public void  Start ()
	{
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)); 				
		soundEntr = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("lentaEntSound").GetComponent(typeof(AudioSource));
		soundSalida = (AudioSource)GameObject.FindWithTag("Sounds").transform.Find("lentSalSound").GetComponent(typeof(AudioSource));		
	}	
	public void OnTriggerEnter(Collider other) 
	{	
		if(other.gameObject.layer == 8)
		{
			if(foxRunner.escudo)
				return;
			StartCoroutine(SlowMotionForSecond());
		}
	}
	
	public IEnumerator SlowMotionForSecond ()
	{
		// A lower timeScale means a slowdown is already active, so this returns without starting
		// another.
		if(Time.timeScale<1)
			yield break;

		seconds1 = Time.realtimeSinceStartup;
		Time.timeScale = 0.1f;
		soundEntr.pitch = 0.6f;
		soundEntr.Play();
		StartCoroutine(soundExit_());
		
		// Uses realtimeSinceStartup because scaled time now barely advances.
		while(seconds2-seconds1 < 1)
		{	
			yield return null;	
			seconds2 = Time.realtimeSinceStartup;					
		}
		
		seconds2 = Time.realtimeSinceStartup;
		Time.timeScale = 1;					
	}

	public IEnumerator soundExit_ ()
	{
		// Scaled delay: 0.035 s at timeScale 0.1 is roughly 0.35 s of real time.
		yield return new WaitForSeconds(0.035f);
		soundSalida.pitch = 0.8f;	
		soundSalida.Play();
	}
}
