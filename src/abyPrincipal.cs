/*
 * Loops the Aby_mapa clip on this object. Each animate call plays Aby_desv, shows aby2 and plays
 * its Aby2 clip forward and then backward, then hides aby2 and resumes the loop. isAnim makes
 * calls that arrive during a run return at once.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class abyPrincipal : MonoBehaviour {
	
	public  Renderer aby2;
	private Animation aby2Anim;

	private Animation abyMapAnim;

	private bool isAnim;
	
	public virtual void  Start (){
		aby2.enabled = false;
		aby2Anim = aby2.animation;

		abyMapAnim = this.transform.animation;

		abyMapAnim["Aby_mapa"].wrapMode = WrapMode.Loop;
		abyMapAnim.Play("Aby_mapa");

	}

	public virtual IEnumerator  animate (){
		if(isAnim){
			yield break;
		}
		isAnim = true;

		aby2.enabled = true;
		
		abyMapAnim["Aby_desv"].wrapMode = WrapMode.Once;
		abyMapAnim.Play("Aby_desv");

		aby2Anim["Aby2"].wrapMode = WrapMode.Once;
		aby2Anim["Aby2"].speed = 1;
		aby2Anim.Play("Aby2");

		while(aby2Anim.isPlaying){
			yield return null;
		}
		
		aby2Anim["Aby2"].wrapMode = WrapMode.Once;
		// Starting at the clip's end with speed -1 plays it in reverse back to the start.
		aby2Anim["Aby2"].time = aby2Anim["Aby2"].length;
		aby2Anim["Aby2"].speed = -1;
		aby2Anim.Play("Aby2");

		while(aby2Anim.isPlaying){
			yield return null;
		}

		abyMapAnim.Play("Aby_mapa");
		
		aby2.enabled = false;
		
		isAnim = false;
	}
}
