/*
 * Turns its object into a trigger on layer 18. When an object on layer 8 that has a
 * CharacterController enters, it starts a coroutine on the generator's RandomLevel02. With
 * repositionTrack off, that coroutine makes the parent track piece movable. With it on, the
 * coroutine repositions the level and also starts the runner's speed coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class setMovableTrack : MonoBehaviour
{
	public bool repositionTrack;
	private FoxfRunnerUnl foxRunner;

	public virtual void OnEnable()
	{
		// The layer is set on every enable, whatever the scene assigned.
		gameObject.layer = 18;
		foxRunner = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		int layer = other.gameObject.layer;
		
		if (layer == 8)
		{
			// Layer 8 objects without a CharacterController are ignored.
			if (other.gameObject.GetComponent(typeof(CharacterController)) == null)
			{
				return;
			}
			RandomLevel02 randomLevel = (RandomLevel02)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(RandomLevel02));
			if (!repositionTrack)
			{
				// The coroutines run on this component, so disabling or destroying it stops them.
				StartCoroutine(randomLevel.setMovable(transform.parent.gameObject, transform));
			}
			else
			{
				StartCoroutine(randomLevel.rePosition());
				StartCoroutine(foxRunner.plusFiveSpeed());
			}
		}
	}
}
