/*
 * Handles a collectible coin. Start reads a coin multiplier from the global GameProgress when the
 * singleton exists, finds the counter, the sound and the coin mesh, and hides the mesh. The mesh
 * is hidden again on enable, on disable and one frame after enabling, so only ShowCoin makes it
 * visible. A layer-8 trigger collects the coin once: it adds mult to the counter and to global
 * progress, hides the mesh, plays the sound, and restores any pose saved by setPosition.
 */
using UnityEngine;
using System.Collections;

public class Coins : MonoBehaviour {
	bool firstEnable = true;
	Vector3 originalPos;
	Quaternion originalQuat;
	public bool isMoving;
	AudioSource sound;
	bool isGlobalMode;
	scoreGlobalUNL globalScoreUNL;
	int mult = 1;
	Vector3 originalPosPart;
	FoxfRunnerUnl foxRunnerUnl;
	public GameObject zapaP;

	/// <summary>
	/// Saves the parent's pose before it moves. If isMoving is still set after 1.5 s, it waits two
	/// frames, puts the parent back and retags it "coin". A pickup clears isMoving and does the
	/// same restore itself, so the timed restore then skips.
	/// </summary>
	public IEnumerator setPosition(){
		isMoving = true;
		originalPos = transform.parent.position;
		originalQuat = transform.parent.rotation;
		yield return new WaitForSeconds(1.5f);
		if (isMoving) {
			isMoving = false;
			yield return null;
			yield return null;
			transform.parent.position = originalPos;
			transform.parent.rotation = originalQuat;
			transform.parent.tag = "coin";
		}
	}
	
	public void ShowCoin()  {
		coinMesh.gameObject.active = true;
	}

		
	// Use this for initialization

	void Start () {
		mult = 1;
		isGlobalMode = false;
		if (GameGlobal.GetInstance().singletonObject){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)GameGlobal.GetInstance().singletonObject.GetComponent(typeof(scoreGlobalUNL));
			// Without the singleton mult stays 1; with doubleCointMult 2, each pickup adds 2.
			mult = ((GameProgress)GameGlobal.GetInstance().singletonObject.GetComponent(typeof(GameProgress))).doubleCointMult;
		}
		sound = (AudioSource)GameObject.FindGameObjectWithTag ("coinS").GetComponent (typeof(AudioSource));
		GameObject scoreController = GameObject.FindWithTag ("PlusPunt");
		if (scoreController) {
			// Without a PlusPunt object, pickups still hide the coin and play the sound but count
			// nothing.
			contAvalible = true;
			coinsC = (coinsCount)scoreController.transform.GetComponent (typeof(coinsCount));
		}
		coinMesh = transform.parent.Find ("CoinRender/coin");
		coinMesh.gameObject.active = false;
		foxRunnerUnl = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
	}
	
	void OnEnable (){
		StartCoroutine(waitAndDisable());
		if (firstEnable)
			return;
		
		coinMesh.gameObject.active = false;
	}
	void OnDisable (){
		gameObject.layer = 18;
		if (firstEnable)
			return;
		coinMesh.gameObject.active = false;
	}
	
	
	public IEnumerator waitAndDisable (){
		yield return null;
		coinMesh.gameObject.active = false;
	}
	bool once;
	coinsCount coinsC;
	bool contAvalible;
	Transform coinMesh;
	
	/// <summary>
	/// once blocks repeat pickups until the end of this coroutine re-arms the coin.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider other){
		if (once)
			yield break;
		
		if (other.gameObject.layer == 8){
			firstEnable = false;
			once = true;
			if (!foxRunnerUnl)
				foxRunnerUnl = (FoxfRunnerUnl)other.gameObject.transform.parent.GetComponent(typeof(FoxfRunnerUnl));
			StartCoroutine(foxRunnerUnl.ShowDestello());
			yield return null;
			if (contAvalible) {
				coinsC.coins = coinsC.coins+(1*mult);
				GameGlobal.GetInstance().gameProgress.currentCoins+=(1*mult);
				coinsC.updateNumbers();
			}
			
			coinMesh.gameObject.active = false;
			sound.Play ();
			if (isMoving) {
				isMoving = false;
				yield return null;
				yield return null;
				transform.parent.position = originalPos;
				transform.parent.rotation = originalQuat;
				transform.parent.tag = "coin";
			}
			// WaitForSeconds already runs in scaled time; at timeScale 1 the coin re-arms after
			// 0.25 + 0.75 = 1 s.
			yield return new WaitForSeconds(0.25f*Time.timeScale);
			yield return new WaitForSeconds(0.75f*Time.timeScale);
			
				once = false;
				once = false;
		}
	}
}
