/*
 * Runs the same timed hint sequence as Tutorial, but gated by the GameGlobal singleton object
 * instead of stage scores. Without that object, the tutorial object is deactivated at once. With
 * it, the tutorial is skipped once scoreGlobalUNL.firstTime exceeds 2. Otherwise, after three
 * seconds, boost is disabled and the move, jump and slide hints show on a schedule. Update hides a
 * hint when the player tilts both ways, jumps or slides, and sliding also restores boost and ends
 * the tutorial.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialUnl : MonoBehaviour
{
	Transform thisTransform;
	Transform moveTransform;
	Transform saltoTransform;
	Transform deslizTransform;
	
	bool moveLeft = false;
	bool moveRight = false;
	bool desectiveMove = false;
	bool desactiveSalto = false;
	bool desactiveDesliz = false;
	
	private FoxfRunner foxRunner;
	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;

	public virtual IEnumerator Start ()
	{
		
isGlobalMode = false;
GameObject globalUNL = GameGlobal.GetInstance().singletonObject;
if (globalUNL) {
	isGlobalMode = true;
    globalScoreUNL =  (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL) );
}else{transform.gameObject.SetActiveRecursively(false);}
		
		foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));

		thisTransform = transform;
		
		moveTransform = transform.Find ("PlaneMove");
		moveTransform.gameObject.SetActiveRecursively (false);

		saltoTransform = transform.Find ("PlaneSalto");
		saltoTransform.gameObject.SetActiveRecursively (false);

		deslizTransform = transform.Find ("PlaneDesliz");
		deslizTransform.gameObject.SetActiveRecursively (false);

		// A firstTime of 3 or more skips the tutorial; 0 through 2 let it run.
		if (isGlobalMode && globalScoreUNL.firstTime > 2) {
			transform.gameObject.SetActiveRecursively(false);
			yield break;
		}

		// Timeline from start: move hint at 3 s, hidden at 8.5 s, jump hint at 15 s, slide hint at
		// 20 s, all hidden at 25 s.
		yield return new WaitForSeconds (3);

		foxRunner.invalidateBoost = true;
		
		moveTransform.gameObject.SetActiveRecursively (true);
		moveLeft = false;
		moveRight = false;
		desectiveMove = true;
		yield return new WaitForSeconds (5.5f);
		moveTransform.gameObject.SetActiveRecursively (false);
		
		yield return new WaitForSeconds (6.5f);
		
		desactiveSalto = true;

		saltoTransform.gameObject.SetActiveRecursively (true);
		yield return new WaitForSeconds (5);
		saltoTransform.gameObject.SetActiveRecursively (false);
		deslizTransform.gameObject.SetActiveRecursively (true);
		
		desactiveDesliz = true;
		
		yield return new WaitForSeconds (5);
		
		deslizTransform.gameObject.SetActiveRecursively (false);
		transform.gameObject.SetActiveRecursively (false);
	}

	public virtual void Update ()
	{
		if (desectiveMove) {
			float acc_x = Input.acceleration.x;
			
			// A reading above 0.4 sets moveLeft and one below -0.4 sets moveRight; the hint hides
			// once both are seen.
			if (acc_x > 0.4f) {
				moveLeft = true;
				
			}
			if (acc_x < -0.4f) {
				moveRight = true;
			}
			if (moveLeft && moveRight) {
				moveTransform.gameObject.SetActiveRecursively (false);
				desectiveMove = false;
			}
		}
		
		if ((desactiveSalto) && (foxRunner.saltando == true)) {
			saltoTransform.gameObject.SetActiveRecursively (false);
			desactiveSalto = false;
		}
		
		if ((desactiveDesliz) && (foxRunner.isDown == true)) {
			deslizTransform.gameObject.SetActiveRecursively (false);
			
			desactiveDesliz = false;
			
			// Only this slide check restores boost; a tutorial that ends by timeout leaves
			// invalidateBoost as it was set.
			foxRunner.invalidateBoost = false;
			transform.gameObject.SetActiveRecursively (false);
		}
	

	}
}
