/*
 * Active_Pause shows the tween's sprite, plays it forward, shows the first child and nearly stops
 * time. DesActive_Pause plays it back, and when that ends EndTweenerBackward hides everything and
 * restores time. The delegate is made in Start, which must run first.
 */
using UnityEngine;

[System.Serializable]
public class pauseIxmevia : MonoBehaviour {
	public UITweener mTween;
	private EventDelegate mFinishDelegate;

	public void  Start () {
		mFinishDelegate = new EventDelegate(EndTweenerBackward);   
	}

	public void  Click_Restart () {
		transform.GetChild(0).gameObject.active = false;
		((MenuGUI) GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(true);
	}

	public void  Click_Home () {
		transform.GetChild(0).gameObject.active = false;
		((MenuGUI) GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).resetScene(false);
	}

	public void  Active_Pause () {
		((UISprite )mTween.gameObject.GetComponent(typeof(UISprite ))).enabled = true;
		mTween.enabled=true;
		mTween.PlayForward();
		// Removing the finish callback keeps the forward play from hiding the menu.
		mTween.RemoveOnFinished(mFinishDelegate);
		transform.GetChild(0).gameObject.active = true;
        Time.timeScale = 0.0001f;
	}

	public void  DesActive_Pause () {
		mTween.enabled=true;
		mTween.PlayReverse();
		mTween.SetOnFinished(mFinishDelegate);
	}

	public void  EndTweenerBackward () {
		Debug.Log("end");
		mTween.enabled=false;
		((UISprite )mTween.gameObject.GetComponent(typeof(UISprite ))).enabled = false;
		transform.GetChild(0).gameObject.active = false;
        Time.timeScale = 1;
		// Detaches itself so a later forward play does not trigger the hide.
		mTween.RemoveOnFinished(mFinishDelegate);
	}
}
