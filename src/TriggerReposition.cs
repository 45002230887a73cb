/*
 * Caches the generator's RandomLevel02 and the FoxNode runner at Start and sets the track type to
 * 1; its trigger handler does nothing with them.
 */
using UnityEngine;


[System.Serializable]
public class TriggerReposition : MonoBehaviour {
	
	private RandomLevel02 mRandomLevel;
	
	private FoxfRunnerUnl foxRunner;
	
	private int typeOfTrack;
	
	public virtual void  Start (){
		mRandomLevel = ( RandomLevel02 ) (  GameObject.FindWithTag("generator")).GetComponent ( typeof ( RandomLevel02 )  );  
		foxRunner = ( FoxfRunnerUnl ) (  GameObject.Find("FoxNode")).GetComponent ( typeof ( FoxfRunnerUnl )  ); 
		typeOfTrack = 1;
	}
	
	
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
	}
}
