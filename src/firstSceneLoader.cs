/*
 * Fades a splash texture in, holds it, fades it out, and then loads the scene at build index 1.
 * Awake makes the texture transparent before the first frame, and the Start coroutine also sets
 * vsync, frame rate and screen sleep.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class firstSceneLoader : MonoBehaviour
{
	public UITexture mTexture;

	public virtual void Awake()
	{
		Color color = mTexture.color;
		color.a = 0;
		mTexture.color = color;
	}

	public virtual IEnumerator Start()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = 0;
		while (mTexture.color.a < 1f)
		{
			// At 2 alpha units per second each fade lasts about half a second; the last frame may
			// overshoot past 1 or below 0, which ends the loop.
			float alpha = mTexture.color.a + Time.deltaTime * 2f;
			Color color = mTexture.color;
			color.a = alpha;
			mTexture.color = color;
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		while (mTexture.color.a > 0f)
		{
			float alpha = mTexture.color.a - Time.deltaTime * 2f;
			Color color = mTexture.color;
			color.a = alpha;
			mTexture.color = color;
			yield return null;
		}
		Application.LoadLevel(1);
	}
}
