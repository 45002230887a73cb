/*
 * Moves the runner object straight along world +Z at the speed it reads each frame from a
 * FoxfRunnerUnl, adding the distance covered and a multiplier-weighted score to the shared
 * GameProgress. Update stays idle until the _Start coroutine has found its scene objects and
 * waited 0.1 s. When the runner's placaje flag comes on, ChoqueSound plays the crash sound and
 * camera animation, waits for placajeFOV, then hands off to ChoqueAndReset. That step pauses the
 * game for up to three real seconds so an extra life can be used, then either revives the runner
 * or opens the score window. resetScene puts the object back at the pose Start saved.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraRunnerUnl : MonoBehaviour
{
    bool mMision09complete;
    Transform points;
    public int numPoints;
    public int currentNumPoint;
    Vector3 direction_;
    bool inCurva;
    bool firstCurva;
    Vector3 curva;
    FoxfRunnerUnl foxRunner;
    Transform rail;
    Transform collision_Node;

    /// <summary>
    /// Default speed used until _Start copies it from the runner; Update overwrites it every frame
    /// afterwards.
    /// </summary>
    float speed_ = 3;
    float mdistance;
    float choque;
    float choque_camara;
    Vector3 last_Position;
    CharacterController controller;
    public bool dontMove;

    Animation mainCamAnim;
    GameObject crackedScreen;
    AudioSource crackedScreenSound;
    /// <summary>
    /// Counts ChoqueSound starts since the last revive; only the start that brings it to 1 runs the
    /// crash sequence, and later starts exit at once.
    /// </summary>
    int choque_and_reset;

    GameObject malos;
    public float distanceRunned;
    /// <summary>
    /// Ring of 25 point indices where -1 means empty; allocatePoints must run before
    /// setReMovablePoint, or the array is null.
    /// </summary>
    int[] mReMovablePoints;
    int currentReMovablePoint;
    int reMovableToCheck;
    int mRepositionPoint;
    int typeOfTrack;

    RandomLevel02 mRandomLevel;

    public void allocatePoints()
    {
        mReMovablePoints = new int[25];
        currentReMovablePoint = 0;
        reMovableToCheck = 0;
        mRepositionPoint = -1;
        typeOfTrack = 1;
        for (int i = 0; i < 25; ++i)
            mReMovablePoints[i] = -1;
    }

    public void setRePositionPoint(int mPoint)
    {
        mRepositionPoint = mPoint;
    }

    public void setReMovablePoint(int mPoint)
    {
        mReMovablePoints[currentReMovablePoint] = mPoint;
        currentReMovablePoint++;

        // Wraps the cursor, so the 26th call overwrites slot 0 and the oldest entry is lost.
        if (currentReMovablePoint == 25)
        {
            currentReMovablePoint = 0;
        }
    }

    public void seeCompletedlogo()
    {
    }

    public void resetScene()
    {
        // Restores run state for a new attempt; dontUpdate goes back to true, so Update stays idle
        // until something clears it again, as _Start does.
        speed_ = 3;
        choque = 0;
        choque_camara = 0;
        dontMove = false;
        choque_and_reset = 0;
        isGlobalMode = false;
        dontUpdate = true;
        extra = 0;
        numPinatas = 0;
        findNext = true;

        transform.position = mInitPos;
        transform.rotation = mInitRot;

        // Stops every coroutine on this component, including a pending ChoqueAndReset or
        // alejaMalos, so none can change state after the reset.
        StopAllCoroutines();

        // The 9 check runs second, so it wins: hat 9, jacket 9, trouser 7 gives 1; all three at 9
        // or above gives 2; any value below 6 leaves costumeExtraLife as it was.
        if ((gameProgress.current_hat >= 6) && (gameProgress.current_jacket >= 6) && (gameProgress.current_trouser >= 6))
        {
            gameProgress.costumeExtraLife = 1;
        }

        if ((gameProgress.current_hat >= 9) && (gameProgress.current_jacket >= 9) && (gameProgress.current_trouser >= 9))
        {
            gameProgress.costumeExtraLife = 2;
        }
    }

    public void Start()
    {
        // Saves the starting pose that resetScene returns to.
        mInitPos = transform.position;
        mInitRot = transform.rotation;

        gameProgress = GameGlobal.GetInstance().gameProgress;

        if ((gameProgress.current_hat >= 6) && (gameProgress.current_jacket >= 6) && (gameProgress.current_trouser >= 6))
        {
            gameProgress.costumeExtraLife = 1;
        }

        if ((gameProgress.current_hat >= 9) && (gameProgress.current_jacket >= 9) && (gameProgress.current_trouser >= 9))
        {
            gameProgress.costumeExtraLife = 2;
        }
    }

    /// <summary>
    /// Unity does not call this method by itself; it runs only when started as a coroutine, and
    /// dontUpdate keeps Update idle until it reaches its end. If no FoxfRunnerUnl is found,
    /// dontUpdate is never cleared.
    /// </summary>
    public IEnumerator _Start()
    {
		gameProgress = GameGlobal.GetInstance().gameProgress;

		if ((gameProgress.current_hat >= 6) && (gameProgress.current_jacket >= 6) && (gameProgress.current_trouser >= 6))
        {
            gameProgress.costumeExtraLife = 1;
        }

        if ((gameProgress.current_hat >= 9) && (gameProgress.current_jacket >= 9) && (gameProgress.current_trouser >= 9))
        {
            gameProgress.costumeExtraLife = 2;
        }

        // Each lookup calls GetComponent directly on the found object, so a missing tag or child
        // throws here.
        scoreLU = (ScoreLocalUnl)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ScoreLocalUnl));
        mCoins = (coinsCount)GameObject.FindWithTag("PlusPunt").GetComponent(typeof(coinsCount));
        mRandomLevel = (RandomLevel02)GameObject.FindWithTag("generator").GetComponent(typeof(RandomLevel02));

		last_Position = transform.position;
        distanceRunned = 0;
        gameProgress.distanceRunned = 0;
        gameProgress.currentScore = 0;
        mainCamAnim = (Animation) GameObject.FindWithTag("gameCam").GetComponent(typeof(Animation));
        crackedScreen = GameObject.FindWithTag("CrackedScreen");
        crackedScreen.transform.GetChild(0).active = false;
        crackedScreenSound = (AudioSource) GameObject.FindWithTag("Sounds").transform.Find("crashSound").GetComponent(typeof(AudioSource));
        foxRunner = (FoxfRunnerUnl) GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
        controller = (CharacterController) GameObject.FindWithTag("FoxCollider").GetComponent(typeof(CharacterController));

        if (foxRunner != null)
        {
            speed_ = foxRunner.speed;

            rail = GameObject.Find("Rail").transform;
            collision_Node = GameObject.Find("Collision_Node").transform;
            inCurva = false;
            firstCurva = true;
            currentNumPoint = 1;
            // The rail starts at this object's position; ChoqueAndReset later uses its y as the
            // height the collision node returns to after a revive.
            rail.position = this.transform.position;
            direction_ = Vector3.forward;
            this.transform.forward = direction_;
            this.transform.forward = direction_;

            malos = GameObject.FindWithTag("MalosP");
            isGlobalMode = false;

            GameObject globalUNL = GameGlobal.GetInstance().singletonObject;

            // When a global singleton exists, its GameProgress replaces the one read above, so
            // Update writes distance and score to that component.
            if (globalUNL)
            {
                isGlobalMode = true;
                globalScoreUNL = (scoreGlobalUNL)globalUNL.GetComponent(typeof(scoreGlobalUNL));
                gameProgress = (GameProgress)globalUNL.GetComponent(typeof(GameProgress));
            }

            // Update keeps returning early for this 0.1 s of scaled time.
            yield return new WaitForSeconds(0.1f);
            dontUpdate = false;
        }
    }

    GameProgress gameProgress;
    Animation mComplete;
    /// <summary>
    /// Starts true, so Update does nothing until _Start clears it; it is set again when the run
    /// ends.
    /// </summary>
    bool dontUpdate = true;
    bool findNext = true;

    GameObject extralife;
    public int extra;
    GameObject mPinata;
    coinsCount mCoins;

    ScoreLocalUnl scoreLU;
    public int numPinatas;

    Vector3 nextPosition;
    Vector3 mInitPos;
    Quaternion mInitRot;

    bool isGlobalMode;
    scoreGlobalUNL globalScoreUNL;


    public void Update()
    {
        if (dontUpdate)
            return;
        // Distance is measured from the position saved here at the top of the frame, so only this
        // frame's step is counted.
        last_Position = transform.position;
        speed_ = foxRunner.speed;

        // Movement is always along world +Z, whatever the object's rotation.
        direction_ = Vector3.forward;
        direction_ *= speed_;

        // While dontMove is set, only the facing is kept, and no distance or score is added.
        if (dontMove)
        {
            transform.forward = direction_;
        }
        else
        {
            transform.position += direction_ * 1 * Time.deltaTime;

            Vector3 distance = transform.position - last_Position;
            distanceRunned += distance.magnitude;
            gameProgress.distanceRunned = distanceRunned;
            // Gain is deltaTime × 25 × step × (multiplier × tempMultiplierX2 + tempMultiplier);
            // e.g. dt 0.02 at speed 10 gives a step of 0.2, and with multiplier 2, x2 1 and temp 0
            // it adds 0.02×25×0.2×2 = 0.2.
            gameProgress.currentScore += (Time.deltaTime * 25 * distance.magnitude) * ((gameProgress.multiplier * gameProgress.tempMultiplierX2) + gameProgress.tempMultiplier);
            float speedTest = Vector3.Dot(distance, transform.forward);
            
            // A new ChoqueSound starts every frame that placaje stays true; the choque_and_reset
            // count and the animation check make the extra starts return at once.
            if (foxRunner.placaje) StartCoroutine(ChoqueSound());
        }
    }

    public void cepoUnl()
    {
        
    }

    public IEnumerator ChoqueSound()
    {
        choque_and_reset++;
        if (choque_and_reset > 1) yield break;
        if (mainCamAnim.isPlaying) yield break;

        crackedScreenSound.Play();

        mainCamAnim.Play("cameraChoque");
        while (mainCamAnim.isPlaying)
            yield return null;

        // Waits for the runner to raise placajeFOV before the reset step; if it never does, this
        // coroutine keeps waiting.
        while (!foxRunner.placajeFOV)
            yield return null;
        
        StartCoroutine(ChoqueAndReset());
    }

    public IEnumerator ChoqueAndReset()
    {
        Debug.Log("choque and reset");
        // If the runner is already stopped when this is entered, the outer else skips the
        // extra-life offer and opens the score window directly.
        foxRunner.placaje = true;
        GameObject exclamationGO = GameObject.FindWithTag("excl01");
        
        if (!dontMove)
        {
            dontMove = true;
            
            // Real time is used because scaled time is about to be nearly stopped; this gives one
            // real second before the extra-life prompt.
            float seconds2 = Time.realtimeSinceStartup;
            float seconds1 = Time.realtimeSinceStartup;
            while (seconds2 - seconds1 < 1)
            {
                yield return null;
                seconds2 = Time.realtimeSinceStartup;
            }

            extralife = GameObject.FindWithTag("extralife");
            ((extralifeSingleUse)extralife.GetComponent(typeof(extralifeSingleUse))).Active_ExtreLife();

            yield return null;

            // A near-zero timeScale almost halts deltaTime and scaled waits elsewhere, while the
            // loops here still count real seconds.
            Time.timeScale = 0.000001f;

            seconds2 = Time.realtimeSinceStartup;
            seconds1 = Time.realtimeSinceStartup;

            // A costume extra life is used up automatically here, one per crash that reaches this
            // point.
            if (gameProgress.costumeExtraLife > 0)
            {
                gameProgress.costumeExtraLife--;
                ((extralifeSingleUse)extralife.GetComponent(typeof(extralifeSingleUse))).Click_ExtraLife_costume();
            }

            // Ends after 3 real seconds or as soon as extra becomes nonzero; extra is a public
            // field, and nothing in this method raises it.
            while ((seconds2 - seconds1 < 3) && extra == 0)
            {
                yield return null;
                seconds2 = Time.realtimeSinceStartup;
            }

            Time.timeScale = 1;
            yield return null;
            yield return null;

            // extra is not cleared on this path; only resetScene zeroes it, so on a later crash
            // the wait above ends on its first check.
            if (extra > 0)
            {


                extralife.transform.GetChild(0).active = false;

                mMision09complete = true;
                dontMove = false;
                foxRunner.placaje = false;
                foxRunner.placajeFOV = false;
                foxRunner.extralife = true;
                StartCoroutine(((EnergyUnl)GameObject.FindGameObjectWithTag("Energy").GetComponent(typeof(EnergyUnl))).resetStartEnergy());
                foxRunner.setUpFantasma();
                foxRunner.isChoqueMalo1 = false;
                foxRunner.isChoqueMalo2 = false;
                foxRunner.isChoqueMalo3 = false;
                foxRunner.gravity = foxRunner.original_Gravity;

                // After a fall into a gap, the collision node is lifted back to the rail's height
                // and every input lock is released.
                if (foxRunner.inHueco)
                {
                    float tempY = rail.position.y;
                    Vector3 tempCollisionPos = collision_Node.position;
                    tempCollisionPos.y = tempY;
                    collision_Node.position = tempCollisionPos;
                    foxRunner.inHueco = false;
                    foxRunner.invalidateControlls = false;
                    foxRunner.invalidateSalto = false;
                    foxRunner.invalidateAgacho = false;
                    foxRunner.invalidateBoost = false;
                }

                // Ghost mode lasts 5 scaled seconds; the crash counter is reset only after that,
                // so a crash in the ghost period starts no new sequence.
                yield return new WaitForSeconds(5);
                StartCoroutine(foxRunner.setDownFantasma());

                choque_and_reset = 0;
            }
            else
            {
                // No extra life was taken: the score window opens and Update stops.
                extralife.transform.GetChild(0).active = false;
                
                StartCoroutine(((ScoreWindow)crackedScreen.GetComponent(typeof(ScoreWindow))).customStart());
                dontUpdate = true;
                while (mainCamAnim.isPlaying) yield return null;
            }
        }
        else
        {
            StartCoroutine(((ScoreWindow)crackedScreen.GetComponent(typeof(ScoreWindow))).customStart());
            dontUpdate = true;
        }
    }

    /// <summary>
    /// Ends the run at once through the same score window, with no crash sequence.
    /// </summary>
    public void dieWin()
    {
        StartCoroutine(((ScoreWindow)crackedScreen.GetComponent(typeof(ScoreWindow))).customStart());
        dontUpdate = true;
    }

    /// <summary>
    /// Pushes the malos object backward at 0.6 units per scaled second, or 1.32 (0.6 × 2.2) while
    /// turbing, until its local z reaches -2.2.
    /// </summary>
    public IEnumerator alejaMalos()
    {
        foxRunner.invalidateBoost = false;

        float turbo = 1;
        float speed_malos = 0.6f;
        // Does nothing if no MalosP-tagged object was found in _Start.
        if (malos)
        {
            while (malos.transform.localPosition.z > -2.2f)
            {
                if (foxRunner.turbing) turbo = 2.2f; else turbo = 1;
                malos.transform.position += malos.transform.forward * (-1) * Time.deltaTime * speed_malos * turbo;
                yield return null;
            }
            // The whole hierarchy is switched off, then one frame later only the root comes back
            // on, so its children stay inactive.
            desactivateChilds(malos.transform);
            yield return null;
            malos.transform.gameObject.active = true;
        }
    }

    /// <summary>
    /// Moves forward at a fixed 0.2 units per scaled second, with no turbo factor, until local z
    /// reaches -0.2.
    /// </summary>
    public IEnumerator acercaMalos()
    {
        while (malos.transform.localPosition.z < -0.2f)
        {
            malos.transform.position += malos.transform.forward * Time.deltaTime * 0.2f;
            yield return null;
        }
    }

    /// <summary>
    /// Works depth first: each child's subtree is switched off before that child, and the parent is
    /// switched off last.
    /// </summary>
    public void desactivateChilds(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (child)
            {
                desactivateChilds(child);
            }
        }

        parent.gameObject.active = false;
    }
}
