/*
 * Handles the fox's collisions and swaps its body materials between a normal set and a ghost set.
 * Start sets the collision matrix for layer 8, caches the hole objects, the sound and the runner,
 * then applies the shop textures. Each ghost mode changes the same layer-ignore pairs and shows
 * the holes, and a matching exit coroutine blinks the materials, fades the sound and restores the
 * pairs. The flags fantasma and isTurboUnl block re-entry while a mode is active.
 * Physics.IgnoreLayerCollision is global, so these calls affect every object on the layers
 * involved.
 */
using UnityEngine;
using System.Collections;

using System;
//Funcion principal de recepción de colisiones del zorro y actualización de las mallas

[System.Serializable]
public class FoxChocaCon : MonoBehaviour
{

	private FoxfRunner foxRunner;
	/// <summary>
	/// True from EnterFantasma or EnterFantasmaUnlSound until the matching exit coroutine finishes;
	/// it blocks a second entry and is read through isFantasma.
	/// </summary>
	private bool fantasma ;
	public Renderer malla;
	/// <summary>
	/// Slot order matters: MaterialsFromShop writes the trousers texture into index 1 and the
	/// jacket texture into index 2, so both arrays need at least three entries in matching slots.
	/// </summary>
	public Material[] matNormalArray;
	public Material[] matFantasmaArray;
	public Material hatMat;
	public Material hatMat_gost;
	public MeshFilter hatFilter;
	private AudioSource fantasmaSound;
	/// <summary>
	/// Blocks re-entry into enterFantasmaUnl; exitFantasmaUnl and resetScene clear it.
	/// </summary>
	private bool isTurboUnl;
	/// <summary>
	/// Objects tagged hueco, found once in Start; their renderers are turned on while a ghost mode
	/// is active.
	/// </summary>
	private GameObject[] huecos;

	public HatSelection hatSelection;
	public HatSelection jacketSelection;
	public HatSelection trousersSelection;

	

	/// <summary>
	/// Stopping every coroutine first cancels any pending exit sequence, and rerunning Start then
	/// restores the collision pairs and materials. Start clears fantasma; isTurboUnl is cleared
	/// here.
	/// </summary>
	public virtual void resetScene()
	{
		isTurboUnl = false;
		StopAllCoroutines();	
		StartCoroutine (Start());
	}

	/// <summary>
	/// Each selection's texture list is indexed by the choice saved in GameProgress, and an index
	/// outside the list throws. The same texture goes into both the normal and the ghost material,
	/// so either state shows the shop item.
	/// </summary>
	public virtual void MaterialsFromShop()
	{
		GameProgress gameProgress = GameGlobal.GetInstance().gameProgress;

		matNormalArray[1].SetTexture("_MainTex", trousersSelection.mTexture[gameProgress.current_trouser]);
		matFantasmaArray[1].SetTexture("_MainTex", trousersSelection.mTexture[gameProgress.current_trouser]);

		matNormalArray[2].SetTexture("_MainTex", jacketSelection.mTexture[gameProgress.current_jacket]);
		matFantasmaArray[2].SetTexture("_MainTex", jacketSelection.mTexture[gameProgress.current_jacket]);		

		hatMat.SetTexture("_MainTex", hatSelection.mTexture[gameProgress.current_hat]);
		hatMat_gost.SetTexture("_MainTex", hatSelection.mTexture[gameProgress.current_hat]);
		hatFilter.mesh = hatSelection.mMeshes[gameProgress.current_hat];
	}

	/// <summary>
	/// Runs as a coroutine so that the material swap happens 0.1 s after setup and the shop
	/// textures one frame after that. The pairs set here are the normal state that the exit
	/// coroutines return to.
	/// </summary>
	public virtual IEnumerator Start () 
	{	
		Physics.IgnoreLayerCollision(8,18, false);
		Physics.IgnoreLayerCollision(8,0, false);
		Physics.IgnoreLayerCollision(8,19, false);
		Physics.IgnoreLayerCollision(8,21, false);
		Physics.IgnoreLayerCollision(8,20, false);
		Physics.IgnoreLayerCollision(8,9, false);
		// In the normal state, pair 8–22 is the only one ignored; the ghost modes reverse this.
		Physics.IgnoreLayerCollision(8,22,true);
		huecos = GameObject.FindGameObjectsWithTag("hueco");
		// Throws if no object has the fantasmaSound tag.
		fantasmaSound = (AudioSource) GameObject.FindWithTag("fantasmaSound").GetComponent(typeof (AudioSource));		

		CharacterController controller = ((CharacterController) this.GetComponent(typeof (CharacterController)));
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof (FoxfRunner));
		fantasma = false;
		
		yield return new WaitForSeconds (0.1f);
		malla.sharedMaterials = matNormalArray;

		yield return null;

		MaterialsFromShop();
	}

	/// <summary>
	/// Turns on the renderer of each hole cached in Start.
	/// </summary>
	public virtual void showHueco()
	{
		for(int hue = 0 ; hue < huecos.Length ; ++hue)
		{
			((Renderer) huecos[hue].GetComponent(typeof (Renderer))).enabled = true;
		}
	}

	public virtual void unShowHuecos()
	{
		for(int hue = 0 ; hue < huecos.Length ; ++hue)
		{
			// Skips entries destroyed since Start, because the array keeps the references found at
			// that time.
			if(huecos[hue] != null)
				((Renderer) huecos[hue].GetComponent(typeof (Renderer))).enabled = false;
		}
	}

	/// <summary>
	/// Ghost mode with a timed end: the sound plays at full volume, the ghost materials go on,
	/// pairs 19, 21, 20 and 9 are ignored and pair 22 collides. ExitFantasma restores everything
	/// about 6 s later (4 s plus ten 0.2 s waits).
	/// </summary>
	public virtual void  EnterFantasma ()
	{
		if(fantasma) return;	
		fantasmaSound.volume = 1;
		fantasmaSound.pitch = 1;
		fantasmaSound.Play();	
		
		fantasma = true;
		malla.sharedMaterials = matFantasmaArray;
		Physics.IgnoreLayerCollision(8,18, false);
		Physics.IgnoreLayerCollision(8,19, true);
		Physics.IgnoreLayerCollision(8,21, true);
		Physics.IgnoreLayerCollision(8,20, true);
		Physics.IgnoreLayerCollision(8,9, true);
		Physics.IgnoreLayerCollision(8,22,false);		
		showHueco();
		StartCoroutine (ExitFantasma());
	}

	/// <summary>
	/// Sets only the ghost collision pairs, with no flag, sound or material change, so nothing here
	/// schedules their restoration.
	/// </summary>
	public virtual void EnterFantasma_Placaje()
	{
		Physics.IgnoreLayerCollision(8,18, false);
		Physics.IgnoreLayerCollision(8,19, true);
		Physics.IgnoreLayerCollision(8,21, true);
		Physics.IgnoreLayerCollision(8,20, true);
		Physics.IgnoreLayerCollision(8,9, true);
		Physics.IgnoreLayerCollision(8,22, false);
	}

	/// <summary>
	/// Same entry as EnterFantasma but with no exit scheduled. fantasma and the changed pairs stay
	/// as they are until ExitFantasmaUnlSound runs.
	/// </summary>
	public virtual void EnterFantasmaUnlSound ()
	{
		if(fantasma) return;	
			
		fantasmaSound.volume = 1;
		fantasmaSound.pitch = 1;
		fantasmaSound.Play();
		
		
		fantasma = true;
		malla.sharedMaterials = matFantasmaArray;
		
		Physics.IgnoreLayerCollision(8,19, true);
		Physics.IgnoreLayerCollision(8,21, true);
		Physics.IgnoreLayerCollision(8,20, true);
		Physics.IgnoreLayerCollision(8,9, true);
		Physics.IgnoreLayerCollision(8,22, false);	
		showHueco();
	}


	/// <summary>
	/// Called by the CharacterController for each contact during a move. Layers 19 and 21, and
	/// layers 9, 11 and 20, each report a crash with the hit object's tag and set placaje.
	/// MissionManager is looked up by tag on every matching hit.
	/// </summary>
	public virtual void  OnControllerColliderHit ( ControllerColliderHit  hit  ){
		
		if(hit.gameObject.layer == 19 || hit.gameObject.layer == 21){
		
			((MissionManager) GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof (MissionManager))).Crash(hit.gameObject.tag);
			foxRunner.placaje = true;
		
		}
		//coleccionable
		if(hit.gameObject.layer == 9){
			((MissionManager) GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof (MissionManager))).Crash(hit.gameObject.tag);
			foxRunner.placaje = true;
		}
		//cart
		else if(hit.gameObject.layer == 11){
			((MissionManager) GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof (MissionManager))).Crash(hit.gameObject.tag);
			foxRunner.placaje = true;
		}
		//slot_wall
		else if(hit.gameObject.layer == 20){
			((MissionManager) GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof (MissionManager))).Crash(hit.gameObject.tag);
			foxRunner.placaje = true;
		}
			
	}

	/// <summary>
	/// Applies the ghost collision pairs and reports a crash with the fixed tag Cart, not a hit
	/// object's tag.
	/// </summary>
	public virtual void ChocaConRigidBody()
	{
		Physics.IgnoreLayerCollision(8,18, false);
		Physics.IgnoreLayerCollision(8,19, true);
		Physics.IgnoreLayerCollision(8,21, true);
		Physics.IgnoreLayerCollision(8,20, true);
		Physics.IgnoreLayerCollision(8,9, true);
		Physics.IgnoreLayerCollision(8,22, false);
		foxRunner.placaje = true;
		
		((MissionManager) GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof (MissionManager))).Crash("Cart");
		
	}
		
	/// <summary>
	/// After 4 s the volume fades from 0.8 down to 0.3 in steps of 0.1 while the materials
	/// alternate every 0.2 s. Layer 21 is enabled again only if foxRunner.isDown is false;
	/// otherwise it stays ignored.
	/// </summary>
	public virtual IEnumerator  ExitFantasma (){		
		
		
		yield return new WaitForSeconds(4);
		fantasmaSound.volume = 0.8f;
		fantasmaSound.pitch = 0.9f;

		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.7f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.6f;
		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.5f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.4f;
		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.3f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);		
		fantasmaSound.Stop();
		
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
		// fantasma is cleared only at this point, so EnterFantasma is ignored until the whole
		// sequence has finished.
		fantasma = false;
		malla.sharedMaterials = matNormalArray;
		Physics.IgnoreLayerCollision(8,0, false);
		Physics.IgnoreLayerCollision(8,19, false);
		Physics.IgnoreLayerCollision(8,20, false);
		Physics.IgnoreLayerCollision(8,9, false);
		Physics.IgnoreLayerCollision(8,22, true);
		unShowHuecos();
		if(!foxRunner.isDown) Physics.IgnoreLayerCollision(8,21, false);
	}

	/// <summary>
	/// The same blink and fade as ExitFantasma but without the initial 4 s wait, about 2 s in
	/// total. Unlike ExitFantasma, it leaves layer 0 untouched.
	/// </summary>
	public virtual IEnumerator  ExitFantasmaUnlSound  (){		
			
		fantasmaSound.volume = 0.8f;
		fantasmaSound.pitch = 0.9f;

		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.7f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.6f;
		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.5f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.4f;
		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);
		fantasmaSound.volume = 0.3f;
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);		
		fantasmaSound.Stop();

		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
	
		yield return new WaitForSeconds (0.2f);
		fantasma = false;
		malla.sharedMaterials = matNormalArray;
		Physics.IgnoreLayerCollision(8,19, false);
		Physics.IgnoreLayerCollision(8,20, false);
		Physics.IgnoreLayerCollision(8,9, false);
		Physics.IgnoreLayerCollision(8,22, true);
		unShowHuecos();
		if(!foxRunner.isDown) Physics.IgnoreLayerCollision(8,21, false);
	}

	public virtual bool isFantasma  (){		
		return fantasma;
	}	
	
	/// <summary>
	/// Ghost look and collision pairs with no sound and without setting fantasma, so isFantasma
	/// stays false. exitFantasmaUnl reverses it.
	/// </summary>
	public virtual void enterFantasmaUnl()
	{	

		if(isTurboUnl) return;
			
		isTurboUnl = true;
		malla.sharedMaterials = matFantasmaArray;
		Physics.IgnoreLayerCollision(8,19, true);
		Physics.IgnoreLayerCollision(8,21, true);
		Physics.IgnoreLayerCollision(8,20, true);
		Physics.IgnoreLayerCollision(8,9, true);
		Physics.IgnoreLayerCollision(8,22, false);
		showHueco();
	}
	
	/// <summary>
	/// Twelve 0.2 s waits with alternating materials, 2.4 s in all, before restoring the normal
	/// pairs and clearing isTurboUnl.
	/// </summary>
	public virtual IEnumerator  exitFantasmaUnl  (){	
		
	
		Debug.Log("extiFantasmaUNL");

		malla.sharedMaterials = matNormalArray;
		
		yield return new WaitForSeconds (0.2f);		
		malla.sharedMaterials = matFantasmaArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
	
		yield return new WaitForSeconds (0.2f);		
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;

		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matNormalArray;
		yield return new WaitForSeconds (0.2f);
		malla.sharedMaterials = matFantasmaArray;
		
		yield return new WaitForSeconds (0.2f);
			
		isTurboUnl = false;
		malla.sharedMaterials = matNormalArray;
		Physics.IgnoreLayerCollision(8,19, false);
		Physics.IgnoreLayerCollision(8,20, false);
		Physics.IgnoreLayerCollision(8,9, false);
		Physics.IgnoreLayerCollision(8,22, true);
		unShowHuecos();
		// Layer 21 stays ignored while foxRunner.isDown is true.
		if(!foxRunner.isDown) Physics.IgnoreLayerCollision(8,21, false);
		
	}

}
