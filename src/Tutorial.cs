/*
 * Runs a timed tutorial that shows move, jump and slide hint planes in turn. It is skipped and
 * deactivated when the ScoreLocal StageScore already holds a nonzero checkpoint score. Update
 * hides each hint early once the player does the action: tilting both ways, jumping, or sliding.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tutorial : MonoBehaviour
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


	public virtual IEnumerator Start ()
	{
		foxRunner = (FoxfRunner)GameObject.FindWithTag ("FoxTag").GetComponent (typeof(FoxfRunner));
		StageScore scoreLocal = (StageScore)GameObject.FindWithTag ("ScoreLocal").transform.GetComponent (typeof(StageScore));
		if (scoreLocal.check1Puntuacion != 0 || scoreLocal.check2Puntuacion != 0) {
			transform.gameObject.SetActiveRecursively (false);
			yield break;
		}

		thisTransform = transform;
		
		moveTransform = transform.Find ("PlaneMove");
		moveTransform.gameObject.SetActiveRecursively (false);

		saltoTransform = transform.Find ("PlaneSalto");
		saltoTransform.gameObject.SetActiveRecursively (false);

		deslizTransform = transform.Find ("PlaneDesliz");
		deslizTransform.gameObject.SetActiveRecursively (false);

		// Timeline from start: move hint at 3 s, hidden at 8.5 s, jump hint at 15 s, slide hint at
		// 20 s, all hidden at 25 s.
		yield return new WaitForSeconds (3);

		// Within this class, this is cleared only when the slide hint is satisfied in Update.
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
			
			// Both tilt directions must be seen, in any order, before the move hint hides.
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
			
			foxRunner.invalidateBoost = false;
			// Deactivating the object also stops the Start coroutine, so the rest of the schedule
			// does not run.
			transform.gameObject.SetActiveRecursively (false);
		}
	

	}
}
