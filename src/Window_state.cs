using UnityEngine;
using System.Collections;

/// <summary>
/// One menu window: the window object (its first child holds what it shows), whether it is
/// shown, and whether the game camera draws while it is shown.
/// </summary>
[System.Serializable]
public class Window_state {
	public GameObject mWindow;
	public bool mState;
	public bool showGameCamera;
}
