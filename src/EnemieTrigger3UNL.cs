/*
 * Runs one enemy's ambush when something on layer 8 enters this trigger. Start caches the enemy
 * capsule, its slow-motion child, the animated model and the runner, and records the capsule's
 * start pose. On entry, a runner at speed 32 or more, or with the invisible boost, makes the
 * capsule vanish for 1.5 seconds. A runner at exactly the configured velocity instead starts
 * StartMoving, which chases, knocks back and then calls resetState to restore that pose.
 * capsuleChoque.attack is the shared flag: it is set here to begin the chase, and the chase runs
 * until it is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemieTrigger3UNL : MonoBehaviour
{
    private FoxfRunner foxRunner;
    private GameObject pJTemp;
    private Transform enemy;
    private Transform slowMotion;
    private bool attack;
    private Vector3 direction_;
    private Vector3 tempDirection_;
    private Animation animationTarget;
    private Transform poli;
    public CapsuleEnemyUNL3 capsuleChoque;
    private Transform collision_Node;
    /// <summary>
    /// Runner speed that triggers the attack; it is compared with Mathf.Approximately, so any other
    /// speed below 32 does nothing.
    /// </summary>
    public int velocity;
    private AudioSource escudoHitSound;
    private Vector3 originalPos;
    private Quaternion originalRot;
    private bool isGlobalMode;
    private scoreGlobalUNL globalScoreUNL;
    
	public void Start()
	{
		GameObject globalUNL = GameGlobal.GetInstance().singletonObject;
		if (globalUNL)
		{
			isGlobalMode = true;
			globalScoreUNL = globalUNL.GetComponent<scoreGlobalUNL>();
		}
		escudoHitSound = GameObject.FindWithTag("shieldHit").GetComponent<AudioSource>();
		enemy = transform.parent.Find("Capsule");
		slowMotion = enemy.Find("CapsuleSlowMotion");
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
		collision_Node = GameObject.Find("Collision_Node").transform;
		poli = enemy.Find("Malo03");
		animationTarget = transform.parent.Find("Capsule").transform.Find("Malo03").GetComponent<Animation>();
		animationTarget["idle"].speed = 0.1f;
		animationTarget.Play("idle");
		// Saved so resetState can put the capsule back after each attack.
		originalPos = enemy.position;
		originalRot = enemy.rotation;
		pJTemp = new GameObject("PJTemp");
	}

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			if (foxRunner.speed >= 32 || foxRunner.isInvisibleBoostUnl)
			{
				// The capsule is already hidden by an earlier entry; returning here leaves that
				// entry's timer as the only one that shows it again.
				if (!enemy.gameObject.active)
				{
					yield break;
				}
				enemy.gameObject.active = false;
				slowMotion.gameObject.active = false;
				yield return new WaitForSeconds(1.5f);
				enemy.gameObject.active = true;
				slowMotion.gameObject.active = true;
			}
			else
			{
				if (!Mathf.Approximately(foxRunner.speed, velocity))
				{
					yield break;
				}
				pJTemp.transform.parent = transform;
				pJTemp.transform.position = other.transform.position;
				capsuleChoque.attack = true;
				StartCoroutine(StartMoving());
			}
		}
	}

	public IEnumerator StartMoving()
	{
		animationTarget.CrossFade("zancadilla", 0.1f);
		float timeGiro = 0f;
		float seconds1GIRO = Time.realtimeSinceStartup;
		float seconds2GIRO = Time.realtimeSinceStartup;
		int velocity_malo = 10;
		while (capsuleChoque.attack)
		{
			timeGiro += 1f;
			// The direction is normalized before y is zeroed, so a vertical offset slows the
			// chase: an offset of (3, 4, 0) gives 0.6 × 10 = 6 units a second horizontally.
			direction_ = collision_Node.position - enemy.position;
			direction_.Normalize();
			direction_.y = 0f;
			enemy.position = enemy.position + direction_ * Time.deltaTime * velocity_malo;
			yield return new WaitForEndOfFrame();
		}
		// Sign and size of the knockback: with the shield the capsule moves backward at 5 × 15 =
		// 75 units a second, otherwise forward at 15.
		int escudo_dir = 0;
		if (foxRunner.escudo)
		{
			escudo_dir = -5;
			escudoHitSound.Play();
		}
		else
		{
			escudo_dir = 1;
		}
		float seconds1 = Time.realtimeSinceStartup;
		float seconds2 = Time.realtimeSinceStartup;
		// Timed in real time, so the 1.5 seconds don't stretch when Time.timeScale is lowered,
		// although the distance moved per frame still scales with Time.deltaTime.
		while (seconds2 - seconds1 < 1.5f)
		{
			enemy.position = enemy.position + enemy.forward * Time.deltaTime * 15f * (float)escudo_dir;
			yield return null;
			seconds2 = Time.realtimeSinceStartup;
		}
		// Only when the runner isn't in placaje does the enemy count toward the global score and
		// go back to its start pose.
		if (!foxRunner.placaje)
		{
			if (isGlobalMode)
			{
				globalScoreUNL.malos = globalScoreUNL.malos + 1;
			}
			resetState();
		}
	}

	public IEnumerator playHit()
	{
		if (escudoHitSound.isPlaying)
		{
			escudoHitSound.Stop();
		}
		escudoHitSound.volume = 1f;
		escudoHitSound.Play();
		// One step a frame: the volume falls by 0.3 a second until it reaches zero and the sound
		// stops.
		while (escudoHitSound.isPlaying)
		{
			escudoHitSound.volume = escudoHitSound.volume - 0.3f * Time.deltaTime;
			if (!(escudoHitSound.volume > 0f))
			{
				escudoHitSound.Stop();
			}
			yield return null;
		}
	}

	public void resetState()
	{
		animationTarget.CrossFade("idle", 0.1f);
		enemy.position = originalPos;
		enemy.rotation = originalRot;
		capsuleChoque.attack = false;
	}
}
