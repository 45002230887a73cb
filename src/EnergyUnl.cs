/*
 * Tracks the runner's energy, which starts at 100 and drains toward zero, and drives the
 * low-energy warning. _Start must run as a coroutine first: it finds the runner, sounds and global
 * score, fills the energy and starts restarEnergy, which drains it each frame. Until then Update
 * does nothing. Update mirrors energy on the slider, starts startChangeColor and a looping tween
 * below 40, and stops them at 40 or more. Empty energy sets the runner's placaje flag, after which
 * Update silences the sounds and stops the drain. resetScene returns everything to the state
 * before _Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnergyUnl : MonoBehaviour
{
    public float energy;

    public GUIText muestraText;

    public int suma;

    public float seconds;

    /// <summary>
    /// Energy lost per second; at 1, a full bar of 100 drops below 40 after 60 seconds and empties
    /// after 100.
    /// </summary>
    public float energySpeed;
    public UISlider energyBarra;
    public TweenScale energyTween;
    private bool energyAvalible;
    private FoxfRunnerUnl foxRunner;
    private bool isColor;
    private bool stopColor;
    private Color colorBarra;
    private AudioSource lowEnergy;
    private AudioSource foxEnergy1;
    private AudioSource foxEnergy2;
    public bool gastarEnergia;
    private bool isBebidaPU;
    private bool once;
    private bool isGlobalMode;
    private scoreGlobalUNL globalScoreUNL;
    private bool loop;
    /// <summary>
    /// Set true by the constructor and resetScene, so Update stays idle until _Start has cached its
    /// references.
    /// </summary>
    private bool dontUpdate;
    private Vector3 mInitPos;
    private Quaternion mInitRot;

    public EnergyUnl()
    {
        energySpeed = 1f;
        gastarEnergia = true;
        dontUpdate = true;
    }

    public void resetScene()
    {
        energyAvalible = false;
        isColor = false;
        stopColor = false;
        gastarEnergia = true;
        isBebidaPU = false;
        once = false;
        loop = false;
        energy = 100f;
        StopAllCoroutines();
        dontUpdate = true;
    }

    public void Start()
    {
    }

    public void setUpBebidaPU()
    {
        isBebidaPU = true;
    }

    public void setDownBebidaPU()
    {
        isBebidaPU = false;
    }

    public bool getBebidaPU()
    {
        return isBebidaPU;
    }

    public System.Collections.IEnumerator _Start()
    {
        isGlobalMode = false;
        GameObject globalUNL = GameGlobal.GetInstance().singletonObject;
        if (globalUNL)
        {
            isGlobalMode = true;
            globalScoreUNL = globalUNL.GetComponent<scoreGlobalUNL>();
        }
        foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunnerUnl>();
        lowEnergy = GameObject.FindWithTag("lowEnergy1").GetComponent<AudioSource>();
        foxEnergy1 = GameObject.FindWithTag("energyFox1").GetComponent<AudioSource>();
        foxEnergy2 = GameObject.FindWithTag("energyFox2").GetComponent<AudioSource>();
        energyAvalible = true;
        energy = 100f;
        if (gastarEnergia)
        {
            // Started by name so that StopCoroutine("restarEnergy") in Update and resetStartEnergy
            // can stop it.
            StartCoroutine("restarEnergy");
        }
        dontUpdate = false;
        if (isGlobalMode)
        {
            // In global mode the exahustion flag is cleared 5 seconds after start.
            yield return new WaitForSeconds(5f);
            globalScoreUNL.exahustion = false;
        }
    }

    public void Update()
    {
        if (dontUpdate)
        {
            return;
        }
        if (energyAvalible)
        {
            energyBarra.sliderValue = energy / 100f;
            if (!(energy >= 40f))
            {
                // isColor blocks a second warning coroutine; it stays true until
                // startChangeColor's loop sees stopColor cleared, up to 0.4 seconds after
                // stopChangeColor.
                if (isColor == false)
                {
                    StartCoroutine(startChangeColor());
                    energyTween.style = UITweener.Style.Loop;
                    energyTween.enabled = true;
                }
            }
            else if (isColor)
            {
                stopChangeColor();
                energyTween.style = UITweener.Style.Once;
            }
        }
        if (foxRunner.placaje)
        {
            StartCoroutine(GameObject.FindGameObjectWithTag("musicUNL").GetComponent<musicUnl>().highVolumen());
            lowEnergy.Stop();
            foxEnergy1.Stop();
            foxEnergy2.Stop();
            StopCoroutine("restarEnergy");
            once = true;
        }
    }

    public System.Collections.IEnumerator resetStartEnergy()
    {
        StopCoroutine("restarEnergy");
        energy = 100f;
        yield return new WaitForSeconds(1f);
        StartCoroutine("restarEnergy");
    }

    public System.Collections.IEnumerator restarEnergy()
    {
        loop = true;
        while (loop)
        {
            yield return null;
            // The drain pauses while the drink power-up is set and once energy is at or below
            // zero; one frame can still take it slightly below zero.
            if (!(energy <= 0f) && !isBebidaPU)
            {
                energy -= energySpeed * Time.deltaTime;
            }
            if (isGlobalMode)
            {
                if (!(energy > 0f))
                {
                    // Global mode acts once per exhaustion: the flag blocks repeats, and
                    // resetState clears placaje and the flag 8 seconds later.
                    if (!globalScoreUNL.exahustion && !foxRunner.placaje)
                    {
                        foxRunner.placaje = true;
                        globalScoreUNL.exahustion = true;
                        StartCoroutine(resetState());
                    }
                }
                continue;
            }
            // Outside global mode placaje is set with no timed release.
            if (!(energy > 0f))
            {
                foxRunner.placaje = true;
                continue;
            }
        }
    }

    public System.Collections.IEnumerator resetState()
    {
        yield return new WaitForSeconds(8f);
        foxRunner.placaje = false;
        globalScoreUNL.exahustion = false;
    }

    public System.Collections.IEnumerator startChangeColor()
    {
        isColor = true;
        stopColor = true;
        StartCoroutine(GameObject.FindGameObjectWithTag("musicUNL").GetComponent<musicUnl>().slowVolumen());
        lowEnergy.Play();
        if (foxEnergy1.isPlaying == false)
        {
            foxEnergy1.Play();
        }
        while (stopColor)
        {
            yield return new WaitForSeconds(0.2f);
            yield return new WaitForSeconds(0.2f);
            // Checked every 0.4 seconds: under 20 energy the second sound is added if it isn't
            // already playing.
            if (!(energy >= 20f) && !foxEnergy2.isPlaying)
            {
                foxEnergy2.Play();
            }
        }
        isColor = false;
    }

    public void stopChangeColor()
    {
        StartCoroutine(GameObject.FindGameObjectWithTag("musicUNL").GetComponent<musicUnl>().highVolumen());
        lowEnergy.Stop();
        stopColor = false;
    }
}
