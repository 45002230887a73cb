using UnityEngine;
using System.Collections;

/// <summary>
/// The menu's window list, on the object tagged "nGUI_root". A window is shown when its first
/// child is active; mState follows that. The game camera (tag "gameCam") draws as the last
/// shown window in the list says (showGameCamera), and always when no window is shown.
/// background is the overlay that remindWindows fades while it switches windows.
/// </summary>
[System.Serializable]
public class Windows_ngui : MonoBehaviour {

	public Window_state[] windows;
	public UISprite background;

	public void Start () {
		_Update();
	}

	/// <summary>
	/// Shows window n over the others. A window with a remindWindows first gets the states from
	/// before it opened, so its Back can bring them back.
	/// </summary>
	public void ShowSimple (int n) {
		_Update();
		remindWindows mRemind = (remindWindows)windows[n].mWindow.GetComponent(typeof(remindWindows));
		if (mRemind)
			mRemind.Copy_Windows(windows);
		windows[n].mWindow.transform.GetChild(0).gameObject.active = true;
		windows[n].mState = true;
		setGameCamera();
	}

	public void UnShowSimple (int n) {
		windows[n].mWindow.transform.GetChild(0).gameObject.active = false;
		windows[n].mState = false;
		setGameCamera();
	}

	/// <summary>
	/// Reads the states again from the windows themselves, after something else switched them.
	/// </summary>
	public void _Update () {
		for (int i = 0; i < windows.Length; i++)
			windows[i].mState = windows[i].mWindow.transform.GetChild(0).gameObject.active;
	}

	void setGameCamera () {
		bool show = true;
		for (int i = 0; i < windows.Length; i++)
			if (windows[i].mState)
				show = windows[i].showGameCamera;
		GameObject gameCam = GameObject.FindGameObjectWithTag("gameCam");
		if (gameCam)
			((Camera)gameCam.GetComponent(typeof(Camera))).enabled = show;
	}
}
