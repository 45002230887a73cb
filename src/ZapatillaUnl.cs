/*
 * Shoe pickup. When a layer-8 collider touches it, it adds one to ScoreLocalUnl.shoes, tops up
 * EnergyUnl energy, plays a shared sound and shows zapaP at zapaPparent's position. The pickup's
 * children are hidden for one second and then restored, after which zapaP is hidden and parented
 * back under this object. The once flag blocks re-entry until that sequence finishes.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class ZapatillaUnl : MonoBehaviour {
	private puntSprites contadorZ;
	private bool contadorAvalible;
	
	private EnergyUnl energy;
	private bool energyAvalible;
	private int sumaEnergy;

	private StageScore scoreLocal;

	private AudioSource recogeSound;
	
	private bool firstEnable = true;
	public Transform zapaPparent;
	public GameObject zapaP;
	private bool once;

	private Vector3 originalPos;
	private Quaternion originalQuat;
	public bool isMoving;
	
	private ScoreLocalUnl scoreLU;

	private Animation mComplete;

	/// <summary>
	/// Records the current pose and, if isMoving is still set after 1.5 seconds, puts the pickup
	/// back there and retags it; a pickup in the meantime clears isMoving and restores the pose
	/// itself.
	/// </summary>
	public virtual IEnumerator  setPosition (){
		this.isMoving = true;
		originalPos = this.transform.position;
		originalQuat = this.transform.rotation;
		yield return new WaitForSeconds(1.5f);
		if(isMoving){
			this.isMoving = false;
			this.transform.position = originalPos;
			this.transform.rotation = originalQuat;
			this.transform.tag = "Zapatilla";
		}
	}


	/// <summary>
	/// After every enable, waitAndDisable hides zapaP a tenth of a second later; the reparenting
	/// below is skipped until the first pickup has cleared firstEnable.
	/// </summary>
	public virtual void  OnEnable (){
		this.gameObject.layer = 18;
		once = false;
		StartCoroutine ( waitAndDisable (  )  );
		if(firstEnable){
			return;
		}
		
		zapaP.active = false;
		zapaP.transform.parent = this.transform.parent;
	}

	public virtual void  OnDisable (){
		if(firstEnable){
			return;
		}
		if(zapaP){
			zapaP.active = false;
		}
	}

	public virtual IEnumerator  waitAndDisable (){
		yield return new WaitForSeconds(0.1f);
		zapaP.active = false;
	}


	public virtual void  Start ()
	{
		scoreLU = (ScoreLocalUnl) GameObject.FindGameObjectWithTag("generator").GetComponent ( typeof ( ScoreLocalUnl )  ) ;
		zapaP.active = false;
		recogeSound = ( AudioSource ) (  GameObject.FindGameObjectWithTag("zapaS")  ).GetComponent ( typeof ( AudioSource )  );  
		
		GameObject energyScore = GameObject.FindGameObjectWithTag ( "Energy" );  
		
		if(energyScore){
			energy = ( EnergyUnl ) ( energyScore ).GetComponent ( typeof ( EnergyUnl ) );
			energyAvalible = true;
			sumaEnergy = energy.suma;
		}
	}




	public virtual IEnumerator  OnTriggerEnter ( Collider  other  ){
		if(once){
			yield break;
		}
		if(other.gameObject.layer == 8){
			
			firstEnable = false;
			once = true;
			scoreLU.shoes += 1;
			
			zapaP.transform.parent = this.zapaPparent;
			zapaP.transform.localPosition = new Vector3(0,0,0);
			// Parenting to zapaPparent with a zero local position and then detaching leaves zapaP
			// at that parent's world position without following it afterwards.
			zapaP.transform.parent = null;
			
			yield return null;
			zapaP.active = true;
			
			if(energyAvalible){
				// Adds sumaEnergy without going past 100: with sumaEnergy 10, an energy of 85
				// becomes 95, while 95 is set to 100.
				if(energy.energy <= (100 - sumaEnergy)){
					energy.energy += sumaEnergy;
				}else{
					energy.energy = 100;
				}
			}
			
			recogeSound.Play();

			foreach(Transform child in this.transform){
				child.gameObject.SetActiveRecursively(false);
			}

			if(isMoving){
				this.isMoving = false;
				this.transform.position = originalPos;
				this.transform.rotation = originalQuat;
				this.transform.tag = "Zapatilla";
			}

			
			yield return new WaitForSeconds(1);
			foreach(Transform child in this.transform){
				child.gameObject.SetActiveRecursively(true);
			}

			yield return null;
			zapaP.active = false;
			zapaP.transform.parent = this.transform;
			once = false;
		}
		
	}
	
	public virtual IEnumerator  waitOneSecond (){
		yield return new WaitForSeconds(0.5f);
	}

}
