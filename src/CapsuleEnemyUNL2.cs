/*
 * Handles a capsule enemy's trigger. When a layer-8 collider enters, it sets tackle and hit flags
 * on the FoxfRunner tagged FoxTag, with a downward jump velocity, unless that runner is down or
 * shielded, and then clears attack.
 */
using UnityEngine;

public class CapsuleEnemyUNL2 : MonoBehaviour {
	float timeElapsesd;
	FoxfRunner foxRunner;
	FoxfRunnerUnl foxfRunnerUnl;
	CharacterController controller;
	public bool attack = true;
	public int malo;
	AudioSource soundEntr;
	AudioSource soundSalida;
	float seconds1;
	float seconds2;
	bool firstTime;
	bool once;
	// Use this for initialization
	void Start () {
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent (typeof(FoxfRunner));
		soundEntr = (AudioSource)GameObject.FindWithTag ("Sounds").transform.Find ("lentaEntSound").GetComponent (typeof(AudioSource));
		soundSalida = (AudioSource)GameObject.FindWithTag ("Sounds").transform.Find ("lentSalSound").GetComponent (typeof(AudioSource));
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.layer == 8) {
			if (!foxRunner.isDown && !foxRunner.escudo) {
				foxRunner.placaje = true;
				foxRunner.isChoqueMalo2 = true;
				foxRunner.velocityJump = -2f;
			}
			// Cleared even when the hit was skipped because the runner was down or shielded.
			attack = false;
		}
	}
	
}
