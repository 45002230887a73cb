using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Four-command variant with its threshold scaled by screen dpi and movement measured per frame.
/// </summary>
[System.Serializable]
public class TouchesGestures22_10_2015 : MonoBehaviour
{
		private int screenFingerId = -1;
		private Touch mTouch; //user touch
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
			
		// Screen.dpi is 0 when the device does not report it, and 160 is used then.
		aspect = Screen.dpi;
		if (Screen.dpi == 0) aspect = 160;
		Debug.Log ("dpi : " + Screen.dpi);
		}
	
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
	
		public virtual bool GetSlideDownPressedState_ ()
		{
			return slideDownState;
		}
	
		/// <summary>
		/// Runs once per rendered frame, the rate at which touch phases are reported, so a touch's
		/// Began is always seen.
		/// </summary>
		public virtual void Update ()
		{
	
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
						abs.x = touch.position.x;
						abs.y = touch.position.y;
						mLastTouch.x = touch.position.x;
						mLastTouch.y = touch.position.y;
						dontSalto = false;
						firstDown = true;
						break;	
					}
					//Check if my chosen finger is moving
					if(screenFingerId == touch.fingerId){
						abs.x = touch.position.x;
						abs.y = touch.position.y;
						rel.x = touch.position.x - mLastTouch.x;
						rel.y = touch.position.y - mLastTouch.y;
					// rel is the delta since the previous frame.
					mLastTouch.x = touch.position.x;
					mLastTouch.y = touch.position.y;
						
				// Only the dominant axis is kept, so a diagonal drag fires in one direction. On an
				// exact tie both axes stay.
				if (Mathf.Abs(rel.y) >  Mathf.Abs(rel.x)) rel.x = 0;
				else if (Mathf.Abs(rel.y) <  Mathf.Abs(rel.x)) rel.y = 0;

					// The threshold is a twentieth of an inch per frame. For example, 320 dpi gives
					// 16 pixels.
					float threshold = aspect / 20f;
					
						// The else-chain fires at most one command per frame, in the order slide,
						// jump, right, left.
						if (rel.y < -threshold && firstDown)
						{
							boostState = false;
							// Only a slide clears firstDown. A jump or a sideways move leaves it
							// set, so one drag can repeat those while a slide needs a new touch.
							firstDown = false;
							dontSalto = true;
							
							saltoStatePressed = false;
							slideDownState = true;
							slideDownPressed = true;

							StartCoroutine(waitEndFrameSLIDE());
						}
						else if(rel.y > threshold && firstDown)
						{
							boostState = false;
							
							saltoStatePressed = true;
							
							StartCoroutine(waitEndFrameSALTO());
						}
						else if (rel.x > threshold && firstDown)
						{
							boostState = false;
							
							rightStatePressed = true;

							StartCoroutine(waitEndFrameRIGHT());
						}
						else if (rel.x < -threshold && firstDown)
						{
							boostState = false;
							
							leftStatePressed = true;
							
							StartCoroutine(waitEndFrameLEFT());
						}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) ResetScreen ();
					}
				}
			}
		}
	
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
