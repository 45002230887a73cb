/*
 * Turns one tracked touch into at most one swipe command per touch: slide down, jump, right or
 * left. Update claims the first finger that begins while none is tracked. It then measures that
 * finger's drag from its start point in screen-height units. On the first drag past the threshold
 * along the dominant axis, it sets a pressed flag and drops the finger. A flag is read once
 * through its Get...Pressed_ method, or cleared by a coroutine after four end-of-frame waits.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class TouchesGestures : MonoBehaviour
{
	/// <summary>
	/// Finger id of the tracked touch, or -1 when none is tracked; only a touch in the Began phase
	/// can claim it.
	/// </summary>
	private int screenFingerId = -1;
	private Touch mTouch; //user touch
	/// <summary>
	/// Start point of the tracked touch, set only when it begins, so rel is the total drag since
	/// then, not movement per frame.
	/// </summary>
	private Vector2 mLastTouch;
	public Vector2 rel = new Vector2 (0, 0); //resulting movement
	public Vector2 abs = new Vector2 (0, 0); //resulting movement

	public bool slideDownState = false;
	bool slideDownPressed = false;
	bool firstDown = false;
	bool saltoStatePressed = false;
	bool rightStatePressed = false;
	bool leftStatePressed = false;
	bool dontSalto = false;

	public bool boostState = false;
	float turboTime = 0;
	
	private float sHeight;
	private float sWidth;
	
	private float aspect = 1;

	public virtual void Start ()
	{
		mLastTouch.x = 0;
		mLastTouch.y = 0;
		rel.x = 0;
		rel.y = 0;
		abs.x = 0;
		abs.y = 0;
		slideDownState = false;
		slideDownPressed = false;
		saltoStatePressed = false;
		rightStatePressed = false;
		leftStatePressed = false;
		boostState = false;
		dontSalto = false;
		firstDown = false;
		turboTime = 0;

		sHeight =  Screen.height;
		sWidth = Screen.width;
		aspect = Screen.dpi;
		if (Screen.dpi == 0) aspect = 160;
		Debug.Log ("dpi : " + Screen.dpi);
	}

	/// <summary>
	/// Consumes a pending jump: a true result also resets tracking and drops the finger, so one
	/// swipe is read once. The other Get...Pressed_ methods work the same way.
	/// </summary>
	public virtual bool GetSaltoPressed_ ()
	{
		bool stateReturn = saltoStatePressed;
		if (stateReturn) ResetScreen();
		saltoStatePressed = false;
		return stateReturn;
	}

	public virtual bool GetRightPressed_ ()
	{
		bool stateReturn = rightStatePressed;
		if (stateReturn) ResetScreen();
		rightStatePressed = false; 
		return stateReturn;
	}

	public virtual bool GetLeftPressed_ ()
	{
		bool stateReturn = leftStatePressed;
		if (stateReturn) ResetScreen();
		leftStatePressed = false;
		return stateReturn;
	}
	
	public virtual bool GetSlideDownPressed_ ()
	{
		bool stateReturn = slideDownPressed;
		if (stateReturn) ResetScreen();
		slideDownPressed = false;
		return stateReturn;
	}
	
	/// <summary>
	/// Unlike the pressed flags, this stays true after a downward swipe until ResetScreen runs.
	/// </summary>
	public virtual bool GetSlideDownPressedState_ ()
	{
		return slideDownState;
	}
	
	public virtual void Update ()
	{

		float axis;
		float threshold;
		
		int count = Input.touchCount;
		if (count == 0)
			ResetScreen ();
		else {    
			for (int i = 0; i < count; i++) {
				Touch touch = Input.GetTouch (i);
				
				//check if there is a new touch (if my finger_id = -1) then select the finger tha started TouchPhase.Began as my mobile input 
				if (touch.phase == TouchPhase.Began && screenFingerId == -1) {
					screenFingerId = touch.fingerId;
					mTouch = touch;
					rel.x = 0;
					rel.y = 0;
					abs.x = touch.position.x / sHeight;
					abs.y = touch.position.y / sHeight;
					mLastTouch.x = abs.x;
					mLastTouch.y = abs.y;
					dontSalto = false;
					firstDown = true;
					// Stops scanning touches for this frame, so the new touch's drag is first
					// measured next frame.
					break;	
				}
				//Check if my chosen finger is moving
				if(screenFingerId == touch.fingerId){
					abs.x = touch.position.x / sHeight;
					abs.y = touch.position.y / sHeight;
					rel.x = abs.x - mLastTouch.x;
					rel.y = abs.y - mLastTouch.y;

					// axis is 1 for a mainly vertical drag and -1 for a mainly horizontal one. An
					// exact tie leaves 0 and fires nothing.
					axis = 0f;
					if (Mathf.Abs(rel.y) >  Mathf.Abs(rel.x)) axis = 1f;
					if (Mathf.Abs(rel.y) < Mathf.Abs(rel.x)) axis = -1f;
					// Both axes are divided by the screen height, so the comparison above sees the
					// drag's true direction. The threshold is in those units: with sHeight at 1920,
					// a swipe needs more than 96 pixels of drag.
					threshold = 0.05f;

					// Example with sHeight 1000: a touch starting at (0.3, 0.6) that now reads
					// (0.31, 0.53) has rel (0.01, -0.07) and axis 1, and rel.y is below -0.05, so
					// a slide fires.
					if (axis == 1 && rel.y < -threshold && firstDown)
					{
						boostState = false;
						firstDown = false;
						dontSalto = true;
						
						saltoStatePressed = false;
						slideDownState = true;
						slideDownPressed = true;

						StartCoroutine(waitEndFrameSLIDE());
						// Each branch sets screenFingerId to -1, so that finger is no longer
						// matched and a new touch must begin before another command fires.
						screenFingerId = -1;
					}
					else if(axis == 1 && rel.y > threshold && firstDown)
					{
						boostState = false;
						
						saltoStatePressed = true;
						
						StartCoroutine(waitEndFrameSALTO());
						screenFingerId = -1;
					}
					else if (axis == -1 && rel.x > threshold && firstDown)
					{
						boostState = false;
						
						rightStatePressed = true;

						StartCoroutine(waitEndFrameRIGHT());
						screenFingerId = -1;
					}
					else if (axis == -1 && rel.x < -threshold && firstDown)
					{
						boostState = false;
						
						leftStatePressed = true;
						
						StartCoroutine(waitEndFrameLEFT());
						screenFingerId = -1;
					}
					
					// Runs after the swipe tests, so a touch that ends in the frame it crosses the
					// threshold still sets its flag.
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) ResetScreen ();
				}
			}
		}
	}
	
	/// <summary>
	/// Leaves the pressed flags alone, so a command set this frame stays readable after tracking is
	/// cleared.
	/// </summary>
	public virtual void ResetScreen ()
	{
		screenFingerId = -1;
		rel.x = 0;
		rel.y = 0;
		abs.x = 0;
		abs.y = 0;
		mLastTouch.x = 0;
		mLastTouch.y = 0;
		slideDownState = false;
		boostState = false;
		turboTime = 0;
	}

	/*
	 * Wait for all rendering to finish before disabling the state press. Wait 4 frames
	 */ 
	public virtual IEnumerator waitEndFrameSALTO()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		saltoStatePressed = false;
	}
	
	public virtual IEnumerator waitEndFrameSLIDE()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		slideDownPressed = false;
	}

	public virtual IEnumerator waitEndFrameRIGHT()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		rightStatePressed = false;
	}

	public virtual IEnumerator waitEndFrameLEFT()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		leftStatePressed = false;
	}
}
