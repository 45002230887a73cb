/*
 * Raises the NGUI camera's depth by 50 while the in-app popup is shown, and lowers it by the same
 * amount on Back before hiding window 9.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpInApps : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera nGuiCam;

	public virtual void OnEnable()
	{
		nGuiCam.depth = nGuiCam.depth + 50;
	}

	public virtual void ClickBack()
	{
		// This must undo exactly the +50 from OnEnable, or each show and close cycle shifts the
		// depth.
		nGuiCam.depth = nGuiCam.depth - 50;
		((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof(Windows_ngui))).UnShowSimple(9);
	}
}
