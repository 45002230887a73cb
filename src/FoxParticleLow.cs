/*
 * Drives a legacy ParticleEmitter only at the Fastest quality level. It emits while the fox's
 * collision node is grounded and the runner is not turbing.
 */
using UnityEngine;

using System;

[System.Serializable]
public class FoxParticleLow : MonoBehaviour
{
	
	private ParticleEmitter particle_emitter;
	private CharacterController controller;
	/// <summary>
	/// Never read.
	/// </summary>
	private int llegadaAlSuelo = -1;
	private FoxfRunner foxRunner;

	public virtual void Start () 
	{
		// At any other quality level the object deactivates itself, so Update never runs; the
		// lookups below still run this once.
		if(QualitySettings.currentLevel != QualityLevel.Fastest ) 
			transform.gameObject.SetActiveRecursively(false);


		Transform foxRunnerTransform = GameObject.FindWithTag("FoxTag").transform;	
		foxRunner = (FoxfRunner) foxRunnerTransform.GetComponent(typeof (FoxfRunner));

		particle_emitter = (ParticleEmitter) transform.GetComponent(typeof (ParticleEmitter));
		controller = (CharacterController) GameObject.FindWithTag("FoxTag").transform.Find("Collision_Node").GetComponent(typeof (CharacterController));

		
	}

	public virtual void Update () 
	{
	
		bool turbing;
		turbing  = foxRunner.turbing;

		// Checked every frame, so emission stops in the first frame the fox is off the ground or
		// turbing.
		if(controller.isGrounded && !turbing)
		particle_emitter.emit = true; 
		else 
		particle_emitter.emit = false;  
	}

}
