/*
 * A coroutine polls touches each frame. The first new touch that hits simpleButton moves the
 * Loading object to z 20, starts loading scene index 1 asynchronously and ends the polling.
 */
using UnityEngine;
using System.Collections;

public class firstSceneInutilManager : MonoBehaviour {

	public GUITexture simpleButton;
	
	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(_Update());
	}
	
	public virtual IEnumerator _Update() {
			while(true){
			
			int count = Input.touchCount;
			for(int i=0; i<count; i++) {
				
				Touch touch = Input.GetTouch(i);
				// Only touches in their first frame count, so a held finger triggers once.
				if(touch.phase == TouchPhase.Began) {
					
					if(simpleButton.HitTest(touch.position)){
						GameObject.Find("Loading").transform.position = new Vector3(GameObject.Find("Loading").transform.position.x,GameObject.Find("Loading").transform.position.y,20);
						Application.LoadLevelAsync(1);
						yield break;
					}
				}
			}
			yield return null;
		}
	}
}
