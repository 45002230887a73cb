/*
 * Loads scene 2 in the background with activation held back, then lets it switch in once any key
 * or touch is seen or 21 seconds have passed; WaitAndLoad checks both flags every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SkipComic : MonoBehaviour {


	private bool once;
	private bool mTime;
	private AsyncOperation async; 

   	public IEnumerator Start ()
	{
		async = Application.LoadLevelAsync(2);
		async.allowSceneActivation = false;
		StartCoroutine (WaitAndLoad());

		yield return new WaitForSeconds(21);
		mTime = true;
	}

	// Update is called once per frame
	public void  Update () {
		if(once)
		{
			return;
		}
		else if(Input.touchCount >= 1 || Input.anyKeyDown)
		{
			once = true;
		}
	}


	public IEnumerator WaitAndLoad ()
	{
		while (true)
		{
			if (once)
				async.allowSceneActivation = true;

			if (mTime)
				async.allowSceneActivation = true;
			
			yield return null;
		}
	}
}
