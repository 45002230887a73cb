using UnityEngine;

using System;
/// <summary>
/// Empty component.
/// </summary>
[System.Serializable]
public class FoxParticle : MonoBehaviour
{
}
