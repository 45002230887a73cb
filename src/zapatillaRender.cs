/*
 * Tracks whether this renderer is on screen by switching zapaP's tag between "Zapatilla" and
 * "ZapaVis" as it becomes visible or invisible. Start stores the generator and parent transforms,
 * and animate has no body.
 */
using System;
using UnityEngine;

[Serializable]
public class zapatillaRender : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject zapaP;

	private bool shouldAnimate;

	private UnityEngine.Transform parentTransform;

	private UnityEngine.Transform myTransform;

	public virtual void OnBecameInvisible()
	{
		zapaP.tag = "Zapatilla";
		shouldAnimate = false;
	}

	public virtual void OnBecameVisible()
	{
		shouldAnimate = true;
		zapaP.tag = "ZapaVis";
		animate();
	}

	public virtual void Start()
	{
		zapaP.tag = "Zapatilla";
		parentTransform = GameObject.FindWithTag("generator").transform;
		// myTransform holds the parent's transform, not this object's own.
		myTransform = transform.parent;
	}

	public virtual void animate()
	{
	}
}
