/*
 * Agility power-up pickup whose duration depends on the agility level copied into ScoreLocalUnl.
 * When a layer-8 collider touches it, it hides its renderers, turns on agility on the FoxNode
 * runner and raises the music pitch. endBebida later undoes both changes and starts
 * ColocaPowerUP's nextPowerUp coroutine.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class agilidadUnl : MonoBehaviour {
	
	private int level;
	
	private ScoreLocalUnl scoreLU;
	private EnergyUnl energyBarra;
	private ColocaPowerUP colocaPU;
	
	public  Renderer render1;
	public  Renderer render2;
	
	private AudioSource recogeSound;
	private AudioSource fondoSound;

	public int tiempoLevel1 = 5;
	public int tiempoLevel2 = 10;
	public int tiempoLevel3 = 15;
	public int tiempoLevel4 = 20;
	public int tiempoLevel5 = 30;
	
	private FoxfRunnerUnl foxRunner;
	
	
	private int once;
	
	public virtual void  Start (){
		
		scoreLU = ( ScoreLocalUnl ) (  GameObject.FindGameObjectWithTag("generator")).GetComponent ( typeof ( ScoreLocalUnl )  ); 		
		level = scoreLU.numAgilityPU;
		colocaPU = ( ColocaPowerUP ) (  GameObject.FindGameObjectWithTag("generator")).GetComponent ( typeof ( ColocaPowerUP )  );  
		
		// At level 0 the whole parent hierarchy is deactivated, so the pickup never appears.
		if(level == 0){
			transform.parent.gameObject.SetActiveRecursively(false);
		}
		
		recogeSound = ( AudioSource ) transform.GetComponent ( typeof ( AudioSource )  );  
		foxRunner = ( FoxfRunnerUnl ) (  GameObject.Find("FoxNode")).GetComponent ( typeof ( FoxfRunnerUnl )  ); 
		
		fondoSound = GameObject.FindGameObjectWithTag("musicUNL").GetComponent<musicUnl>().actualMusic;
	}
	
	public virtual void  OnTriggerEnter ( Collider  other  ){
		if(other.gameObject.layer == 8){
			Debug.Log("triggered");
			if(once > 0){
				return;
			}
			// Nothing in this class decreases once, so each instance triggers only one time.
			once++;
			
			render1.enabled = false;
			render2.enabled = false;
			
			colocaPU.getLastPowerUp = true;
			recogeSound.Play();
			
			foxRunner.agility = true;
			foxRunner.activateAgility();
			
			fondoSound = GameObject.FindGameObjectWithTag("musicUNL").GetComponent<musicUnl>().actualMusic;	
			fondoSound.pitch = 1.2f;
			
			// Detaching the parent from its own parent keeps the pickup at its current world
			// position.
			transform.parent.parent = null;
			
			StartCoroutine ( endBebida (  )  );
		}
	}
	
	public virtual IEnumerator  endBebida (){
		float timeToRun;
		// Levels 1 to 5 use their inspector times, and any other value falls back to tiempoLevel1;
		// with the defaults, level 3 runs for 15 seconds and level 7 runs for 5.
		switch(level) {
				case 1:
					timeToRun = tiempoLevel1;
					break;
				case 2:
					timeToRun = tiempoLevel2;
					break;
				case 3:
					timeToRun = tiempoLevel3;
					break;
				case 4:
					timeToRun = tiempoLevel4;
					break;
				case 5:
					timeToRun = tiempoLevel5;
					break;
				default:
					timeToRun = tiempoLevel1;
					break;
			}
		float nextTime = Time.time + timeToRun;
		while(Time.time < nextTime){
			yield return null;
		}

		
		render1.enabled = true;
		render2.enabled = true;
		
		foxRunner.agility = false;
		foxRunner.DesactivateAgility();
		fondoSound.pitch = 1;
		
		StartCoroutine ( colocaPU.nextPowerUp (  )  );
	}
}
