using UnityEngine;

using System;
/// <summary>
/// Empty component with only the Main stub.
/// </summary>
[System.Serializable]
public class FoxParticle : MonoBehaviour
{
	public virtual void Main() {
	}
}
