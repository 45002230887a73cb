using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Splash logo: fades in, holds one second, fades out, then loads scene 1.
/// </summary>
[Serializable]
public class firstSceneLoader : MonoBehaviour
{
	public UITexture mTexture;

	public virtual void Awake()
	{
		// Starts fully transparent so the first frame does not flash the logo.
		float a = 0;
		Color color = mTexture.color;
		float num;
		color.a = (num = a);
		Color color2;
		mTexture.color = (color2 = color);
	}

	public virtual IEnumerator Start()
	{
		int cgr = 0;
		// vSync is turned off so that the 60 fps target takes effect; a sleep timeout of 0 keeps
		// the screen awake.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = cgr;
		while (mTexture.color.a < 1f)
		{
			float value;
			// At 2 per second each fade lasts about half a second, e.g. 30 frames of 1/60 s.
			float @as = value = mTexture.color.a + Time.deltaTime * 2f;
			Color color = mTexture.color;
			float num = (color.a = @as);
			Color color2;
			mTexture.color = (color2 = color);
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		while (mTexture.color.a > 0f)
		{
			float value2;
			float @by = value2 = mTexture.color.a - Time.deltaTime * 2f;
			Color color3 = mTexture.color;
			float num2 = (color3.a = @by);
			Color color4;
			mTexture.color = (color4 = color3);
			yield return null;
		}
		// Alpha may overshoot past 0 or 1 on the last frame; the loops only test the bound.
		Application.LoadLevel(1);
	}

	public void Main()
	{
	}
}
