/*
 * When a collider on layer 8 enters the trigger, shows the coin, hides the idle particle object
 * and turns flight emission on for five seconds; each enable turns flight emission off again.
 */
using System;
using System.Collections;

[Serializable]
public class Crows_particle : UnityEngine.MonoBehaviour
{
	
	public Coins mCoin;
	public UnityEngine.ParticleSystem mParticleIDLE;
	public UnityEngine.ParticleSystem mParticleFLY;
	private UnityEngine.Transform crowTransform;
	private UnityEngine.Vector3 lastPosition;
	private UnityEngine.Vector3 currentPos;
	
	public Crows_particle() : base()
	{
	}
	
	public virtual  void Start()
	{
	}
	
	public virtual  void OnEnable()
	{
		gameObject.layer = 18;
		_OnEnable();
	}
	
	public virtual  void _OnEnable()
	{
		mParticleFLY.enableEmission = false;
	}
	
	public virtual  IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			mCoin.ShowCoin();
			mParticleFLY.enableEmission = true;
			mParticleIDLE.gameObject.active = false;
			// Unity runs a trigger handler that returns IEnumerator as a coroutine, so this wait
			// spans frames without blocking.
			yield return new UnityEngine.WaitForSeconds(5f);
			mParticleFLY.enableEmission = false;
		}
	}
}
