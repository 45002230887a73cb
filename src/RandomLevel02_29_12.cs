/*
 * Builds a track by chaining scene pieces end to end and laying numbered waypoints along them for
 * the camera runner. Awake collects the pieces by tag into three pools, sets the start piece at
 * the origin and lays ten more pieces. rePosition lays ten more over several frames, and
 * setMovable hands the oldest laid piece back to its pool. A piece leaves its pool when
 * getRandomTrackA picks it: its slot is set to null and the piece is queued in currentTracks. The
 * pools, currentTracks, actualObject and the waypoint counter numPoint are state that all these
 * methods share. resetScene gathers every piece back under the base object and runs Awake again.
 */
using System.Collections;
using System;
using UnityEngine;
[Serializable]
public class RandomLevel02_29_12 : MonoBehaviour {
    /// <summary>
    /// Pools of unused pieces, filled from the tags bs01, bs02 and bs03. A null slot means the
    /// piece is in use. The stored length stays the original count, so freed slots are refilled in
    /// place.
    /// </summary>
    private GameObject[] tracksA;
    private int tracksALenght;
    private GameObject[] tracksB;
    private int tracksBLenght;
    private GameObject[] tracksC;
    private int tracksCLenght;
    /// <summary>
    /// Queue of the pieces laid by getRandomTrackA, oldest in slot 0, fixed at 20 slots.
    /// </summary>
    private GameObject[] currentTracks;
    private int currentTracksLenght;
    /// <summary>
    /// The piece laid last. Its ref2 is where the next piece attaches, so it carries over from
    /// Awake into later rePosition calls.
    /// </summary>
    private GameObject actualObject;
    private GameObject lastObject;
    /// <summary>
    /// Parent object of all waypoints. Awake creates it and resetScene destroys it.
    /// </summary>
    private GameObject pointsToGo;
    /// <summary>
    /// Number for the next waypoint. It starts at 1 and only grows until Awake runs again.
    /// </summary>
    private int numPoint;
    private CameraRunnerUnl mCamRun;
    private GameObject emptySpeed;
    private GameObject emptySpeed2;
    private GameObject emptyTrack;
    /// <summary>
    /// Selects the next speed piece: 1 takes emptySpeed, 2 takes emptySpeed2, and it flips on each
    /// use.
    /// </summary>
    private int empty1or2;
    private bool isGlobalMode;
    private scoreGlobalUNL globalScoreUNL;
    private GameObject baseTracks;
    /// <summary>
    /// resetScene calls this again, so it must set every field from scratch.
    /// </summary>
    public virtual void Awake() {
        isGlobalMode = false;
        GameObject singletonObject = GameGlobal.GetInstance().singletonObject;
        if (null != singletonObject)
        {
            isGlobalMode = true;
            globalScoreUNL = (scoreGlobalUNL)singletonObject.GetComponent(typeof(scoreGlobalUNL));
        }
        mCamRun = (CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent(typeof(CameraRunnerUnl));
        // FindGameObjectsWithTag returns only active objects, so these searches must run before
        // baseTracks is deactivated below. resetScene reactivates it before calling Awake for the
        // same reason.
        tracksA = GameObject.FindGameObjectsWithTag("bs01");
        tracksALenght = tracksA.Length;
        tracksB = GameObject.FindGameObjectsWithTag("bs02");
        tracksBLenght = tracksB.Length;
        tracksC = GameObject.FindGameObjectsWithTag("bs03");
        tracksCLenght = tracksC.Length;
        emptySpeed = GameObject.FindGameObjectWithTag("emptySpeed");
        emptySpeed2 = GameObject.FindGameObjectWithTag("emptySpeed2");
        emptyTrack = GameObject.FindGameObjectWithTag("emptyTrack");
        empty1or2 = 1;
        // Awake fills 9 of the 20 slots and each rePosition call queues 9 more. Once all are full,
        // addTrackCurrent stores nothing further.
        currentTracks = new GameObject[20];
        currentTracksLenght = 20;
        for (int index = 0; index < currentTracksLenght; index++) {
            currentTracks[index] = null;
        }
        pointsToGo = new GameObject("PointsToGo");
        numPoint = 1;
        // The start piece is put at the origin as a root object. Its refcentro gives point001, and
        // its ref2 is where the first laid piece attaches.
        actualObject = GameObject.FindGameObjectWithTag("emptyTrack");
        actualObject.transform.position = Vector3.zero;
        actualObject.transform.rotation = Quaternion.identity;
        actualObject.transform.parent = null;
        mCamRun.allocatePoints();
        // number_zeros pads to three digits, so numPoint 1 gives "point001".
        GameObject go = new GameObject("point" + number_zeros(numPoint, 3));
        go.transform.position = actualObject.transform.Find("refcentro").position;
        go.transform.parent = pointsToGo.transform;
        numPoint++;
        baseTracks = GameObject.FindWithTag("baseTracks");
        // Runs after the pools are filled. The pieces laid below are detached from baseTracks and
        // activated one by one.
        baseTracks.SetActiveRecursively(false);
        baseTracks.SetActiveRecursively(false);
        Vector3 pos = default(Vector3);
        Quaternion rot = default(Quaternion);
        Transform ref1 = null;
        // Iterations other than 7 draw from pool A. Iteration 7 lays one of the two speed pieces
        // instead, and that piece is not queued in currentTracks.
        for (int i = 0;i < 10; i++) {
            if (i == 7)
            {
                // Receives the number that the speed piece's first waypoint will get, because
                // numPoint does not change until the waypoints below are created.
                mCamRun.setRePositionPoint(numPoint);
            }
            lastObject = actualObject;
            pos = lastObject.transform.Find("ref2").position;
            rot = lastObject.transform.Find("ref2").rotation;
            if (i != 7)
            {
                actualObject = getRandomTrackA(1);
                actualObject.SetActiveRecursively(true);
            }
            else
            {
                if (empty1or2 == 1)
                {
                    actualObject = emptySpeed;
                    empty1or2 = 2;
                }
                else
                {
                    actualObject = emptySpeed2;
                    empty1or2 = 1;
                }
                // Turning it off and then on makes the piece go through deactivation and
                // activation even when it is already active.
                actualObject.SetActiveRecursively(false);
                actualObject.SetActiveRecursively(true);
            }
            // The piece is made a child of its own ref1, so moving ref1 onto the previous piece's
            // ref2 pose carries the piece along. The hierarchy is then restored with the piece at
            // root level, which also takes it out from under baseTracks.
            ref1 = actualObject.transform.Find("ref1");
            ref1.parent = null;
            actualObject.transform.parent = ref1;
            ref1.position = pos;
            ref1.rotation = rot;
            actualObject.transform.parent = null;
            ref1.parent = actualObject.transform;
            // A piece whose name contains UPDO gets three centre waypoints, refcentro1 to
            // refcentro3, instead of one. With the ref2 end point, each piece adds 2 or 4
            // waypoints.
            if (!actualObject.name.Contains("UPDO"))
            {
                go = new GameObject("point" + number_zeros(numPoint, 3));
                go.transform.position = actualObject.transform.Find("refcentro").position;
                go.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            else
            {
                go = new GameObject("point" + number_zeros(numPoint, 3));
                go.transform.position = actualObject.transform.Find("refcentro1").position;
                go.transform.parent = pointsToGo.transform;
                numPoint++;
                go = new GameObject("point" + number_zeros(numPoint, 3));
                go.transform.position = actualObject.transform.Find("refcentro2").position;
                go.transform.parent = pointsToGo.transform;
                numPoint++;
                go = new GameObject("point" + number_zeros(numPoint, 3));
                go.transform.position = actualObject.transform.Find("refcentro3").position;
                go.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            go = new GameObject("point" + number_zeros(numPoint, 3));
            go.transform.position = actualObject.transform.Find("ref2").position;
            go.transform.parent = pointsToGo.transform;
            numPoint++;
            if (i != 7)
            {
                // Example: after point001, a plain first piece creates point002 and point003, then
                // passes 4 here.
                mCamRun.setReMovablePoint(numPoint);
            }
        }
    }
    /// <summary>
    /// Repeats Awake's ten-piece loop, continuing from actualObject and numPoint. It waits one
    /// frame after each activation and 0.3 seconds after each piece. trackType picks the pool as in
    /// getRandomTrackA. resetScene stops it through StopAllCoroutines.
    /// </summary>
    public virtual IEnumerator rePosition(int trackType) {
        MonoBehaviour.print("repoisition");
        Vector3 pos = default(Vector3);
        Quaternion rot = default(Quaternion);
        Transform ref1 = null;
        GameObject tempPoint = null;
        for (int i = 0; i < 10; i++) {
            lastObject = actualObject;
            pos = lastObject.transform.Find("ref2").position;
            rot = lastObject.transform.Find("ref2").rotation;
            if (i == 7)
            {
                // This comes after pos is read, unlike in Awake, but numPoint is unchanged in
                // between, so the value passed is the same.
                mCamRun.setRePositionPoint(numPoint);
            }
            if (i != 7)
            {
                actualObject = getRandomTrackA(trackType);
                actualObject.SetActiveRecursively(true);
                yield return null;
            }
            else
            {
                if (empty1or2 == 1)
                {
                    actualObject = emptySpeed;
                    empty1or2 = 2;
                }
                else
                {
                    actualObject = emptySpeed2;
                    empty1or2 = 1;
                }
                actualObject.SetActiveRecursively(false);
                // Unlike Awake, a frame passes between deactivating and reactivating the speed
                // piece.
                yield return null;
                actualObject.SetActiveRecursively(true);
            }
            ref1 = actualObject.transform.Find("ref1");
            ref1.parent = null;
            actualObject.transform.parent = ref1;
            ref1.position = pos;
            ref1.rotation = rot;
            actualObject.transform.parent = null;
            ref1.parent = actualObject.transform;
            if (!actualObject.name.Contains("UPDO"))
            {
                tempPoint = new GameObject("point" + number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro").position;
                tempPoint.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            else
            {
                tempPoint = new GameObject("point" + number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro1").position;
                tempPoint.transform.parent = pointsToGo.transform;
                numPoint++;
                tempPoint = new GameObject("point" + number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro2").position;
                tempPoint.transform.parent = pointsToGo.transform;
                numPoint++;
                tempPoint = new GameObject("point" + number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro3").position;
                tempPoint.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            tempPoint = new GameObject("point" + number_zeros(numPoint, 3));
            tempPoint.transform.position = actualObject.transform.Find("ref2").position;
            tempPoint.transform.parent = pointsToGo.transform;
            numPoint++;
            if (i != 7)
            {
                mCamRun.setReMovablePoint(numPoint);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }
    /// <summary>
    /// After one second, takes the oldest queued piece, puts it back into the pool that matches its
    /// tag, and deactivates it. A piece with none of the three tags is only deactivated. Slot 0 of
    /// currentTracks must hold a piece when the wait ends.
    /// </summary>
    public virtual IEnumerator setMovable() {
        GameObject tempGO = null;
        yield return new WaitForSeconds(1f);
        tempGO = shiftCurrent();
        if (tempGO.CompareTag("bs01"))
        {
            addTrackA(tempGO);
        }
        else if (tempGO.CompareTag("bs02"))
        {
            addTrackB(tempGO);
        }
        else if (tempGO.CompareTag("bs03"))
        {
            addTrack_C(tempGO);
        }
        tempGO.SetActiveRecursively(false);
    }
    /// <summary>
    /// trackType 1 to 3 draws from pool A, 4 and 5 from pool B, and 6, 7 or any other value from
    /// pool C. Random indexes are tried until a non-null slot turns up; that slot is emptied and
    /// the piece is queued. The chosen pool must still hold at least one piece.
    /// </summary>
    public virtual GameObject getRandomTrackA(int trackType) {
        int index = default(int);
        GameObject track = null;
        if (trackType == 1) {
            // The integer form of Random.Range excludes its upper bound, so index runs from 0 to
            // length minus 1.
            index = UnityEngine.Random.Range(0, tracksALenght);
            while (!tracksA[index]) {
                index = UnityEngine.Random.Range(0, tracksALenght);
            }
            track = tracksA[index];
            tracksA[index] = null;
        }
        else
        {
            if (trackType == 2)
            {
                index = UnityEngine.Random.Range(0, tracksALenght);
                while (!tracksA[index]) {
                    index = UnityEngine.Random.Range(0, tracksALenght);
                }
                track = tracksA[index];
                tracksA[index] = null;
            }
            else
            {
                if (trackType == 3)
                {
                    index = UnityEngine.Random.Range(0, tracksALenght);
                    while (!tracksA[index]) {
                        index = UnityEngine.Random.Range(0, tracksALenght);
                    }
                    track = tracksA[index];
                    tracksA[index] = null;
                }
                else
                {
                    if (trackType == 4)
                    {
                        index = UnityEngine.Random.Range(0, tracksBLenght);
                        while (!tracksB[index]) {
                            index = UnityEngine.Random.Range(0, tracksBLenght);
                        }
                        track = tracksB[index];
                        tracksB[index] = null;
                    }
                    else
                    {
                        if (trackType == 5)
                        {
                            index = UnityEngine.Random.Range(0, tracksBLenght);
                            while (!tracksB[index]) {
                                index = UnityEngine.Random.Range(0, tracksBLenght);
                            }
                            track = tracksB[index];
                            tracksB[index] = null;
                        }
                        else
                        {
                            if (trackType == 6)
                            {
                                index = UnityEngine.Random.Range(0, tracksCLenght);
                                while (!tracksC[index]) {
                                    index = UnityEngine.Random.Range(0, tracksCLenght);
                                }
                                track = tracksC[index];
                                tracksC[index] = null;
                            }
                            else
                            {
                                if (trackType == 7)
                                {
                                    index = UnityEngine.Random.Range(0, tracksCLenght);
                                    while (!tracksC[index]) {
                                        index = UnityEngine.Random.Range(0, tracksCLenght);
                                    }
                                    track = tracksC[index];
                                    tracksC[index] = null;
                                }
                                else
                                {
                                    index = UnityEngine.Random.Range(0, tracksCLenght);
                                    while (!tracksC[index]) {
                                        index = UnityEngine.Random.Range(0, tracksCLenght);
                                    }
                                    track = tracksC[index];
                                    tracksC[index] = null;
                                }
                            }
                        }
                    }
                }
            }
        }
        addTrackCurrent(track);
        return track;
    }
    /// <summary>
    /// Puts the piece into the first empty slot. If no slot is empty, the piece is not stored.
    /// addTrackB and addTrack_C do the same for pools B and C.
    /// </summary>
    public virtual void addTrackA(GameObject mGameObject) {
        for (int index = 0; index < tracksALenght; index++) {
            if (null == tracksA[index])
            {
                tracksA[index] = mGameObject;
                break;
            }
        }
    }
    public virtual void addTrackB(GameObject mGameObject) {
        for (int index = 0; index < tracksBLenght; index++) {
            if (null == tracksB[index])
            {
                tracksB[index] = mGameObject;
                break;
            }
        }
    }
    public virtual void addTrack_C(GameObject mGameObject) {
        for (int index = 0; index < tracksCLenght; index++) {
            if (null == tracksC[index])
            {
                tracksC[index] = mGameObject;
                break;
            }
        }
    }
    /// <summary>
    /// shiftCurrent keeps the filled slots packed at the front, so the first null slot is the end
    /// of the queue.
    /// </summary>
    public virtual void addTrackCurrent(GameObject mGameObject) {
        for (int index = 0; index < currentTracksLenght; index++) {
            if (null == currentTracks[index])
            {
                currentTracks[index] = mGameObject;
                break;
            }
        }
    }
    /// <summary>
    /// Returns slot 0 and moves the rest down one place, which empties the last slot.
    /// </summary>
    public virtual GameObject shiftCurrent() {
        GameObject result = currentTracks[0];
        for (int index = 0; index < currentTracksLenght - 1; index++) {
            currentTracks[index] = currentTracks[index + 1];
        }
        // Example: with slots a, b, c and the rest null, the call returns a and leaves b, c
        // followed by nulls.
        currentTracks[currentTracksLenght - 1] = null;
        return result;
    }
    /// <summary>
    /// Prepends zeros until the text reaches length and keeps longer text whole. For example, 7
    /// with length 3 gives "007" and 1234 gives "1234".
    /// </summary>
    public virtual string number_zeros(object number, int length) {
        string value = string.Empty + number;
        for (;
        value.Length < length;
        value = "0" + value) {
        }
        return value;
    }
    /// <summary>
    /// Returns the piece four places from the oldest in the queue. It returns null if that slot is
    /// empty or, by Unity's object test, if the piece was destroyed. The clamp only matters for an
    /// array with fewer than four slots.
    /// </summary>
    public virtual Transform getPowerUpTrack() {
        int slot = 3;
        if (slot >= currentTracks.Length)
        {
            slot = currentTracks.Length - 1;
        }
        GameObject track = currentTracks[slot];
        return (!track) ? null : track.transform;
    }
    /// <summary>
    /// Only pieces still in the pools are destroyed. Pieces queued in currentTracks or laid and not
    /// yet returned are not in these arrays.
    /// </summary>
    public virtual void destroyTracks() {
        for (int index = 0; index < tracksALenght; index++) {
            UnityEngine.Object.Destroy(tracksA[index]);
        }
        for (int index = 0; index < tracksBLenght; index++) {
            UnityEngine.Object.Destroy(tracksB[index]);
        }
        for (int index = 0; index < tracksCLenght; index++) {
            UnityEngine.Object.Destroy(tracksC[index]);
        }
    }
    /// <summary>
    /// Pieces in the pools, pieces in currentTracks and the three empty pieces all go back under
    /// baseTracks. Turning baseTracks off and then on leaves them all active, so the tag searches
    /// in Awake find them again.
    /// </summary>
    public virtual void resetScene() {
        for (int index = 0; index < tracksA.Length; index++) {
            if (tracksA[index])
                tracksA[index].transform.parent = baseTracks.transform;
        }
        for (int index = 0; index < tracksB.Length; index++) {
            if (tracksB[index])
                tracksB[index].transform.parent = baseTracks.transform;
        }
        for (int index = 0; index < tracksC.Length; index++) {
            if (tracksC[index])
                tracksC[index].transform.parent = baseTracks.transform;
        }
        for (int index = 0; index < currentTracks.Length; index++) {
            if (currentTracks[index])
                currentTracks[index].transform.parent = baseTracks.transform;
        }
        emptySpeed.transform.parent = baseTracks.transform;
        emptySpeed2.transform.parent = baseTracks.transform;
        emptyTrack.transform.parent = baseTracks.transform;
        emptySpeed.SetActiveRecursively(false);
        emptySpeed2.SetActiveRecursively(false);
        baseTracks.SetActiveRecursively(false);
        baseTracks.SetActiveRecursively(true);
        // Destroy takes effect at the end of the frame, and Awake creates a new PointsToGo right
        // away.
        UnityEngine.Object.Destroy(pointsToGo);
        // Stops any rePosition or setMovable still running, so they cannot change the rebuilt
        // state.
        StopAllCoroutines();
        Awake();
    }
}
