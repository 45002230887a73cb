/*
 * Turns the horizontal movement per frame of one tracked touch, in pixels, into commands. A fast
 * leftward move triggers a slide, and a fast rightward move triggers a jump. Holding still
 * sideways for 0.2 seconds sets boostState. Flags are consumed by the Get...Pressed_ methods or
 * cleared by coroutines after four end-of-frame waits. ResetScreen runs when no touch remains or
 * the tracked one ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TouchesGestures2 : MonoBehaviour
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
		bool dontSalto = false;
	
		public bool boostState = false;
		float turboTime = 0;
	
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
			boostState = false;
			dontSalto = false;
			firstDown = false;
			turboTime = 0;
	}
	
		/// <summary>
		/// Returns and clears the jump flag without resetting tracking, so the held finger can keep
		/// producing commands.
		/// </summary>
		public virtual bool GetSaltoPressed_ ()
		{
			bool stateReturn = saltoStatePressed;
			saltoStatePressed = false;
			return stateReturn;
		}
	
		public virtual bool GetSlideDownPressed_ ()
		{
			bool stateReturn = slideDownPressed;
			slideDownPressed = false;
			return stateReturn;
		}
	
		public virtual bool GetSlideDownPressedState_ ()
		{
			return slideDownState;
		}
	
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
						// rel is the movement since the previous frame, because mLastTouch is
						// overwritten after the tests below. For example, x going from 500 to 455
						// gives -45, enough for a slide.
						rel.x = touch.position.x - mLastTouch.x;
						rel.y = touch.position.y - mLastTouch.y;
						// Any sideways movement restarts the still time counted below.
						if(rel.x != 0) turboTime = 0;
						// A slide clears firstDown and sets dontSalto. No further slide or jump
						// then fires until a new touch begins or the finger holds still long
						// enough to re-arm them.
						if(rel.x < -40 && firstDown) //Primer toque
						{
							boostState = false;
							firstDown = false;
							dontSalto = true;
							
							saltoStatePressed = false;
							slideDownState = true;
							slideDownPressed = true;

						StartCoroutine(waitEndFrameSLIDE());
						}
						// Not chained to the slide test, and it needs only dontSalto false, so a
						// jump can fire on every frame that moves more than 40 pixels right.
						if(rel.x > 40 && dontSalto == false)
						{
							boostState = false;
							
							saltoStatePressed = true;
							
							StartCoroutine(waitEndFrameSALTO());
						}
					else if(rel.x == 0){
					// Grows only while there is no sideways movement; at 60 frames per second, 0.2
					// seconds takes about a dozen frames.
					if(turboTime < 0.2f) turboTime = turboTime + Time.deltaTime;
					if(turboTime >= 0.2f){
						boostState = true;
						dontSalto = false;
						firstDown = true;
					}
					}
					mLastTouch.x = touch.position.x;
					mLastTouch.y = touch.position.y;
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
}
