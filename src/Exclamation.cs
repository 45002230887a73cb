/*
 * Hides this object's renderer when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Exclamation : MonoBehaviour
{
	public virtual void Start()
	{
		renderer.enabled = false;
	}
}
