/*
 * Runs a magnet power-up: when an object on layer 8 touches it, the fox is flagged as magnetised
 * and coroutines pull nearby collectibles toward the fox until a level-dependent timer ends. Start
 * caches the fox, sound and generator components by tag and switches the pickup off when the
 * stored magnet level is zero. OnTriggerEnter leads to imanButton, which starts a detection loop
 * for coins, a second one for shoes at level two or more, and the timer in selfDestruction2. The
 * timer clears the loopCoins and loopZap flags that keep both detection loops running, then
 * restores the renderers and asks the generator for the next power-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class ImanUNL : MonoBehaviour
{
	private GameObject[] zapatillas;
	private GameObject[] coins;
	private Transform foxNode;
	public int seconds = 10;
	private FoxfRunner foxRunner;
	private bool loopZap;
	private bool loopCoins;
	private AudioSource imanSound;
	private int level;
	private ColocaPowerUP colocaPU;
	/// <summary>
	/// Magnet durations in seconds, chosen by level in selfDestruction2; there is no level 2 field,
	/// so level 2 reuses tiempoLevel1.
	/// </summary>
	public int tiempoLevel1 = 10;
	public int tiempoLevel3 = 20;
	public int tiempoLevel4 = 30;
	public int tiempoLevel5 = 40;
	public Renderer render1;
	public Renderer render2;
    /// <summary>
    /// Counts trigger hits so only the first layer-8 contact activates the magnet, even if
    /// imanButton then returns early.
    /// </summary>
    private int once;
    public virtual void Start()
    {
        level = GameGlobal.GetInstance().gameProgress.magnetMount;
        if (level == 0)
            transform.parent.gameObject.SetActiveRecursively(false);
        colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
        imanSound = (AudioSource)GameObject.FindWithTag("imanSound").GetComponent(typeof(AudioSource));
        foxNode = GameObject.FindWithTag("FoxCollider").transform;
        foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
    }
    public virtual void imanButton()
    {
        level = GameGlobal.GetInstance().gameProgress.magnetMount;
        // A second activation while the fox is already magnetised does nothing, so magnet effects
        // never stack.
        if (foxRunner.isIman)
            return;
        if (level <= 0)
            return;
        // Detaching the parent from its own parent stops this object from following that former
        // parent's movement or deactivation while its coroutines run.
        transform.parent.parent = null;
        imanSound.volume = 1f;
        imanSound.pitch = 1f;
        imanSound.Play();
        foxRunner.ActivateIman();
        // Coins are attracted from level 1, and shoes only from level 2.
        if (level >= 1)
            StartCoroutine(DetectDistanceCoin());
        if (level >= 2)
            StartCoroutine(DetectDistanceZap());
        StartCoroutine(selfDestruction2());
    }
    public virtual bool isIman() {
		return	foxRunner.isIman;
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 8)
		{
			Debug.Log("triggered");
            if (once > 0)
                return;
            once++;
            ((MissionManager)GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager))).UsePowerUp();
			imanButton();
			// Hiding the renderers instead of destroying the object keeps this MonoBehaviour
			// alive, so its coroutines can finish.
			render1.enabled = false;
			render2.enabled = false;
			colocaPU.getLastPowerUp = true;
		}
	}
    public virtual IEnumerator selfDestruction2()
    {
        float timeToRun;
        float nextTime;
        level = GameGlobal.GetInstance().gameProgress.magnetMount;
        switch (level)
        {
            case 1:
                timeToRun = tiempoLevel1;
                break;
            case 2:
                timeToRun = tiempoLevel1;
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
        // Polls Time.time every frame. For example, at level 3 with the default values the magnet
        // lasts 20 seconds before the 1.2 second fade-out below.
        nextTime = Time.time + timeToRun;
        while (Time.time < nextTime)
            yield return null;
        // Fades the sound in six 0.2 second steps, from 0.8 down to 0.3 volume, before stopping
        // it.
        imanSound.volume = 0.8f;
        imanSound.pitch = 0.9f;
        yield return new WaitForSeconds(0.2f);
        imanSound.volume = 0.7f;
        yield return new WaitForSeconds(0.2f);
        imanSound.volume = 0.6f;
        yield return new WaitForSeconds(0.2f);
        imanSound.volume = 0.5f;
        yield return new WaitForSeconds(0.2f);
        imanSound.volume = 0.4f;
        yield return new WaitForSeconds(0.2f);
        imanSound.volume = 0.3f;
        yield return new WaitForSeconds(0.2f);
        imanSound.Stop();
        render1.enabled = true;
        render2.enabled = true;
        foxRunner.DesActivateIman();
        // Clearing these flags ends both detection loops on their next frame.
        loopZap = false;
        loopCoins = false;
        // Asks for the next power-up only if the generator component was found in Start.
        if ((bool)colocaPU)
            StartCoroutine_Auto(colocaPU.nextPowerUp());
    }
    public virtual void DetectZapatillas()
    {
    }
    public virtual void DetectCoins()
    {
    }
    public virtual IEnumerator DetectDistanceZap()
    {
        loopZap = true;
        while (loopZap)
        {
            Vector3 Nodoposition = foxNode.position;
            // The search runs again every frame so newly spawned shoes are found, and retagging a
            // caught shoe removes it from the next search.
            zapatillas = GameObject.FindGameObjectsWithTag("ZapaVis");
            for (int i = 0; i < zapatillas.Length; i++)
            {
                if (!(zapatillas[i] == null))
                {
                    GameObject zapatilla = zapatillas[i];
                    Vector3 offset = zapatilla.transform.position - Nodoposition;
                    float sqrDistance = offset.sqrMagnitude;
                    sqrDistance = Mathf.Abs(sqrDistance);
                    // 225 is 15 squared, so only objects closer than 15 units are pulled. An
                    // offset of (9,0,11) gives 202 and is caught, while (9,0,12) gives 225 and is
                    // not. The break limits the loop to one new shoe per frame.
                    if (!(sqrDistance >= 225f))
                    {
                        zapatilla.tag = "Zapatilla";
                        StartCoroutine(MoveZapatillas(zapatilla.transform));
                        break;
                    }
                }
            }
            yield return null;
        }
    }
    public virtual IEnumerator DetectDistanceCoin()
    {
        loopCoins = true;
        while (loopCoins)
        {
            Vector3 Nodoposition = foxNode.position;
            // Works the same way as DetectDistanceZap: at most one coin within 15 units per frame
            // is retagged to coin and pulled in.
            coins = GameObject.FindGameObjectsWithTag("coinsVis");
            for (int i = 0; i < coins.Length; i++)
            {
                if (!(coins[i] == null))
                {
                    GameObject coin = coins[i];
                    Vector3 offset = coin.transform.position - Nodoposition;
                    float sqrDistance = offset.sqrMagnitude;
                    sqrDistance = Mathf.Abs(sqrDistance);
                    if (!(sqrDistance >= 225f))
                    {
                        coin.tag = "coin";
                        StartCoroutine(MoveCoins(coin.transform));
                        break;
                    }
                }
            }
            yield return null;
        }
    }
    public virtual IEnumerator MoveZapatillas(Transform powerUp)
    {
        // Speed starts at the fox's speed and grows by twice that amount per second, so after one
        // second the object moves at three times the fox's speed.
        float velocity = foxRunner.speed;
        ZapatillaUnl zapaScript = (ZapatillaUnl)powerUp.gameObject.GetComponent(typeof(ZapatillaUnl));
        if ((bool)zapaScript)
        {
            StartCoroutine_Auto(zapaScript.setPosition());
            // Movement continues only while the shoe script reports isMoving. If the component is
            // missing, nothing moves.
            while (zapaScript.isMoving)
            {
                Vector3 Nodoposition = foxNode.position;
                // Aims 1.5 units along x from the fox collider instead of at its centre.
                Nodoposition.x = Nodoposition.x + 1.5f;
                Vector3 direction = Nodoposition - powerUp.position;
                direction.Normalize();
                powerUp.position = powerUp.position + direction * Time.deltaTime * velocity;
                velocity = velocity + Time.deltaTime * foxRunner.speed * 2f;
                yield return null;
            }
        }
    }
    public virtual IEnumerator MoveCoins(Transform powerUp)
    {
        float velocity = foxRunner.speed;
        // Looks for Coins on the object or its children, unlike the shoe case, which checks only
        // the object itself.
        Coins coinScrip = (Coins)powerUp.GetComponentInChildren(typeof(Coins));
        if ((bool)coinScrip)
        {
            StartCoroutine_Auto(coinScrip.setPosition());
            while (coinScrip.isMoving)
            {
                Vector3 Nodoposition = foxNode.position;
                Nodoposition.x = Nodoposition.x + 1.5f;
                Vector3 direction = Nodoposition - powerUp.position;
                direction.Normalize();
                powerUp.position = powerUp.position + direction * Time.deltaTime * velocity;
                velocity = velocity + Time.deltaTime * foxRunner.speed * 2f;
                yield return null;
            }
        }
    }
}
