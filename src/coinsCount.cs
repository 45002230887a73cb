using UnityEngine;
using System.Collections;

/// <summary>
/// The run's coin counter on the HUD object tagged "PlusPunt"; it shows coins in that object's
/// TextMesh.
/// </summary>
[System.Serializable]
public class coinsCount : MonoBehaviour {

	public int coins;

	public void Start () {
		updateNumbers();
	}

	public void updateNumbers () {
		((TextMesh)GetComponent(typeof(TextMesh))).text = "" + coins;
	}
}
