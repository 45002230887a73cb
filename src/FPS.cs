using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	//FPS display
	public float updateInterval = 0.5f;
	
	private float accum; // FPS accumulated over the interval
	private int frames; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	// Start this instance
	public virtual void Start()
	{
		// Without a GUIText the display cannot draw, so the component turns itself off instead of
		// failing every frame.
		if(!((GUIText) GetComponent(typeof(GUIText))))
		{
			UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
		var pixelOffset = guiText.pixelOffset;
		// Offsets are authored for a 320-pixel-wide screen; on a 640-wide screen both x and y
		// double.
		pixelOffset.x = pixelOffset.x * (Screen.width / 320f);
		guiText.pixelOffset = pixelOffset;
		pixelOffset.y = pixelOffset.y * (Screen.width / 320f);
		guiText.pixelOffset = pixelOffset;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Dividing by the unscaled frame time and multiplying by timeScale reports slowed frames
		// as lower rates.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		//Interval ended - update GUI text and start new interval
		if(timeleft <= 0.0)
		{
			//display two fractional digits (f2 format)
			guiText.text = (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
