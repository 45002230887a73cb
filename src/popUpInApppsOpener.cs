/*
 * Opens window 9 on click, but ignores clicks while any Chartboost view is visible. A coroutine
 * started on enable checks every 0.25 s and re-allows clicks 0.5 s after a visible view is seen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class popUpInApppsOpener : MonoBehaviour {

	private bool shouldClick = true;

	public void  OnEnable () {
		StartCoroutine(CheckCartBoost());
	}

	public IEnumerator CheckCartBoost(){
		while(true){
			if(ChartboostSDK.Chartboost.isAnyViewVisible()){
				shouldClick= false;
			}
			yield return new WaitForSeconds(0.25f);
			if(!shouldClick){
				yield return new WaitForSeconds(0.5f);
				shouldClick= true;
			}
		}
	}

	public void  OpenInAppsPopUp () {
		if(!shouldClick) return;
		Debug.Log("click popUp inapps");
        GameObject.FindWithTag("nGUI_root").GetComponent<Windows_ngui>().ShowSimple(9);
	}

	// Update is called once per frame
	public void Update () {

	}
}
