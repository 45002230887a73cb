/*
 * Empty MonoBehaviour whose Update method does nothing each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionsDificult : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
