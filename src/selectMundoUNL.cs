using UnityEngine;
using System.Collections;

/// <summary>
/// The city and route selector; focus says what has its input, and the confirm dialog
/// (menuSureSelectMund) sets it back to 0 when it closes.
/// </summary>
[System.Serializable]
public class selectMundoUNL : MonoBehaviour {
	public int focus;
}
