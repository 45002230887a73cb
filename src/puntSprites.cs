using UnityEngine;
using System.Collections;

/// <summary>
/// Marks the HUD shoe counter (tag "Cont_zap"); it has no behaviour of its own.
/// </summary>
[System.Serializable]
public class puntSprites : MonoBehaviour {
}
