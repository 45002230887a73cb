/*
 * Builds an endless track by laying pooled track pieces end to end, each one moved to the "ref2"
 * child of the piece before it. Pieces are drawn at random from pools gathered by tag ("bs01",
 * "bs02", "bs03"); a drawn piece's pool slot is set to null and the piece is appended to the
 * currentTracks queue. Awake lays the first ten pieces, starting from emptyTrack at the origin,
 * and rePosition lays each later batch of ten. setMovable returns the head of the queue to its
 * pool once the "FoxTag" object has moved far enough from a trigger point. resetScene gathers
 * every piece back under baseTracks and rebuilds the track from scratch.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class RandomLevel02 : MonoBehaviour
{
    /// <summary>
    /// Pool of pieces tagged "bs01". A null slot means that piece is on the track and listed in
    /// currentTracks.
    /// </summary>
    public UnityEngine.GameObject[] tracksA;
    private int tracksALength;
    public UnityEngine.GameObject[] tracksB;
    private int tracksBLength;
    public UnityEngine.GameObject[] tracksC;
    private int tracksCLength;
    public UnityEngine.GameObject[] tracksD;
    private int tracksDLength;
    /// <summary>
    /// Queue of placed pool pieces in the order they were laid, with the oldest at index 0.
    /// </summary>
    public UnityEngine.GameObject[] currentTracks;
    private int currentTracksLength;
    /// <summary>
    /// The piece placed most recently. The next piece goes to its "ref2" child, which is how one
    /// batch links to the next.
    /// </summary>
    private UnityEngine.GameObject actualObject;
    private UnityEngine.GameObject lastObject;
    private int numPoint;
    public UnityEngine.GameObject emptySpeed;
    public UnityEngine.GameObject emptySpeed2;
    public UnityEngine.GameObject emptyTrack;
    /// <summary>
    /// Picks the speed piece for the next batch: 1 means emptySpeed and 2 means emptySpeed2.
    /// </summary>
    private int empty1or2;
    /// <summary>
    /// Batch counter used as the index into kindsOfTracks. It is 0 for the Awake batch and is
    /// incremented at the start of each rePosition.
    /// </summary>
    private int trackType;
    private UnityEngine.Transform mCarreta;
    public int[] kindsOfTracks;
    protected GameProgress gProgress;
    public UnityEngine.GameObject baseTracks;
    
    public virtual   void pre_Awake() {
        this.gProgress = GameGlobal.GetInstance().gameProgress;
        // Pool code per batch: 100 draws from tracksA, 101 from tracksB, 102 from tracksC and 103
        // from tracksD. With this table, trackType 0 to 2 uses pool A and 3 to 5 uses pool B;
        // higher values are clamped to the last entry, so they keep using B.
        this.kindsOfTracks = new int[]{100, 100, 100, 101, 101, 101};
        this.trackType = 0;
    }
    
    public virtual   void Start() {
        // setMovable measures distance from this transform, so it cannot run before Start has
        // found the "FoxTag" object.
        this.mCarreta = UnityEngine.GameObject.FindGameObjectWithTag("FoxTag").transform;
    }
    
    public virtual   System.Collections.IEnumerator reset_Awake() {
        // Started by resetScene after it has parented every piece under baseTracks and deactivated
        // it.
        yield return new UnityEngine.WaitForSeconds(0.1f);
        // FindGameObjectsWithTag only returns active objects, and the unplaced pieces sit under
        // baseTracks. If baseTracks were not reactivated first, the pools would be gathered empty.
        baseTracks.SetActive(true);
        Awake();
    }
    
    public virtual   void Awake() {
        yieldAwake();
    }
    
    public virtual   void yieldAwake() {
        pre_Awake();
        // The pools are gathered here, before baseTracks is deactivated below, because finding by
        // tag needs the pieces to be active.
        this.baseTracks = UnityEngine.GameObject.FindGameObjectWithTag("baseTracks");
        this.tracksA = UnityEngine.GameObject.FindGameObjectsWithTag("bs01");
        this.tracksALength = this.tracksA.Length;
        this.tracksB = UnityEngine.GameObject.FindGameObjectsWithTag("bs02");
        this.tracksBLength = this.tracksB.Length;
        this.tracksC = UnityEngine.GameObject.FindGameObjectsWithTag("bs03");
        this.tracksCLength = this.tracksC.Length;
        this.tracksD = null;
        // A piece assigned in the Inspector is kept; the tag search runs only when the field is
        // empty.
        if (!this.emptySpeed) {
            this.emptySpeed = UnityEngine.GameObject.FindGameObjectWithTag("emptySpeed");
        }
        if (!this.emptySpeed2) {
            this.emptySpeed2 = UnityEngine.GameObject.FindGameObjectWithTag("emptySpeed2");
        }
        if (!this.emptyTrack) {
            this.emptyTrack = UnityEngine.GameObject.FindGameObjectWithTag("emptyTrack");
        }
        // The array holds 29 entries, but addTrackCurrent and shiftCurrent only use the first
        // currentTracksLength (20). getPowerUpTrack clamps against the full 29.
        this.currentTracks = new UnityEngine.GameObject[29];
        this.currentTracksLength = 20;
        {
            int index = 0;
            for (; index < currentTracksLength; index += 1) {
                this.currentTracks[index] = null;
            }
        }
        this.actualObject = this.emptyTrack;
        this.actualObject.transform.position = UnityEngine.Vector3.zero;
        this.actualObject.transform.parent = null;
        this.empty1or2 = 1;
        // This hides every piece still parented under baseTracks. Each piece placed below is
        // unparented first, so it stays visible while the rest of the pool stays hidden.
        this.baseTracks.active = false;
        UnityEngine.Vector3 p = default(UnityEngine.Vector3);
        for (int i = 0; i < 10; i += 1) {
            this.lastObject = this.actualObject;
            // Every piece needs a child named "ref2". Without one, Find returns null and reading
            // its position throws.
            p = this.lastObject.transform.Find("ref2").position;
            // Of i = 0 to 9, nine iterations place pooled pieces. At i = 7, the eighth piece is a
            // speed piece, which is neither taken from a pool nor queued in currentTracks.
            if (i != 7) {
                this.actualObject = getRandomTrackA(trackType);
            } else {
                // Each speed piece is a single object. Alternating them leaves the one placed in
                // the previous batch where it is while the other is moved forward.
                if (this.empty1or2 == 1) {
                    this.actualObject = this.emptySpeed;
                    this.empty1or2 = 2;
                } else {
                    this.actualObject = this.emptySpeed2;
                    this.empty1or2 = 1;
                }
            }
            this.actualObject.transform.parent = null;
            // Deactivating a piece that is still active makes the activation below a real change
            // from inactive to active, even when the piece was showing elsewhere.
            if (this.actualObject.active) {
                this.actualObject.active = false;
            }
            this.actualObject.transform.position = p;
            this.actualObject.active = true;
        }
    }
    
    /// <summary>
    /// Lays the next ten pieces after actualObject with the same pattern as Awake. It yields a
    /// frame after each placement, and also after each deactivation, so one batch spreads over 10
    /// to 20 frames. trackType is incremented first, so the first call uses kindsOfTracks[1].
    /// </summary>
    public virtual   System.Collections.IEnumerator rePosition() {
        this.trackType += 1;
        UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
        {
            int i = 0;
            for (; i < 10; i += 1) {
                this.lastObject = this.actualObject;
                pos = this.lastObject.transform.Find("ref2").position;
                if (i != 7) {
                    this.actualObject = getRandomTrackA(trackType);
                } else {
                    if (this.empty1or2 == 1) {
                        this.actualObject = this.emptySpeed;
                        this.empty1or2 = 2;
                    } else {
                        this.actualObject = this.emptySpeed2;
                        this.empty1or2 = 1;
                    }
                }
                this.actualObject.transform.parent = null;
                if (this.actualObject.active) {
                    this.actualObject.active = false;
                    yield return null;
                }
                this.actualObject.transform.position = pos;
                this.actualObject.active = true;
                yield return null;
            }
        }
    }
    
    /// <summary>
    /// Only the head of the queue is handled; any other piece returns at once. The loop polls every
    /// 0.1 s while the squared distance from "FoxTag" to the trigger is under 200 (about 14.1
    /// units). For example, at 10 units the value is 100 and it keeps waiting; at 15 units it is
    /// 225 and the head is shifted out.
    /// </summary>
    public virtual   System.Collections.IEnumerator setMovable(UnityEngine.GameObject mTrack, UnityEngine.Transform trigerPos) {
        if (this.currentTracks[0] != mTrack) {
            yield break;
        }
        while ((this.mCarreta.position - trigerPos.position).sqrMagnitude < 200) {
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        UnityEngine.GameObject tempGO = shiftCurrent();
        // The tag picks the pool. A piece matching none of the three tags leaves the queue but is
        // not put back in any pool.
        if (tempGO.CompareTag("bs01")) {
            addTrackA(tempGO);
        } else {
            if (tempGO.CompareTag("bs02")) {
                addTrackB(tempGO);
            } else {
                if (tempGO.CompareTag("bs03")) {
                    addTrack_C(tempGO);
                } else {
                    yield break;
                }
            }
        }
    }
    
    /// <summary>
    /// Reads the pool code from kindsOfTracks[trackType], clamped to the last entry, or uses 100
    /// when the table is empty. Codes other than 100 to 103 fall back to tracksC. For example,
    /// trackType 4 gives 101, so the piece comes from tracksB. It then draws random indices until
    /// it finds a filled slot, empties that slot and queues the piece.
    /// </summary>
    public virtual   UnityEngine.GameObject getRandomTrackA(int trackType) {
        int index = default(int);
        UnityEngine.GameObject p = null;
        int kind = 100;
        if (kindsOfTracks.Length == 0) {
            kind = 100;
        } else {
            if (trackType >= kindsOfTracks.Length) {
                kind = kindsOfTracks[kindsOfTracks.Length - 1];
            } else {
                kind = kindsOfTracks[trackType];
            }
        }
        if (kind == 100) {
            index = UnityEngine.Random.Range(0, tracksALength);
            // Keeps drawing until it hits a non-null slot. It needs at least one free piece in the
            // pool, or the loop never exits.
            while (this.tracksA[index] == null) {
                index = UnityEngine.Random.Range(0, tracksALength);
            }
            p = this.tracksA[index];
            this.tracksA[index] = null;
        } else {
            if (kind == 101) {
                index = UnityEngine.Random.Range(0, tracksBLength);
                while (this.tracksB[index] == null) {
                    index = UnityEngine.Random.Range(0, tracksBLength);
                }
                p = this.tracksB[index];
                this.tracksB[index] = null;
            } else {
                if (kind == 102) {
                    index = UnityEngine.Random.Range(0, tracksCLength);
                    while (this.tracksC[index] == null) {
                        index = UnityEngine.Random.Range(0, tracksCLength);
                    }
                    p = this.tracksC[index];
                    this.tracksC[index] = null;
                } else {
                    if (kind == 103) {
                        index = UnityEngine.Random.Range(0, tracksDLength);
                        while (this.tracksD[index] == null) {
                            index = UnityEngine.Random.Range(0, tracksDLength);
                        }
                        p = this.tracksD[index];
                        this.tracksD[index] = null;
                    } else {
                        index = UnityEngine.Random.Range(0, tracksCLength);
                        while (this.tracksC[index] == null) {
                            index = UnityEngine.Random.Range(0, tracksCLength);
                        }
                        p = this.tracksC[index];
                        this.tracksC[index] = null;
                    }
                }
            }
        }
        // If all 20 queue slots are filled, addTrackCurrent stores nothing. The piece is then out
        // of its pool but not in the queue.
        addTrackCurrent(p);
        return p;
    }
    
    /// <summary>
    /// Puts the piece in the first empty slot. If no slot is empty, the piece is not stored; the B,
    /// C and D versions below follow the same rule.
    /// </summary>
    public virtual   void addTrackA(UnityEngine.GameObject mGameObject) {
        {
            int i = 0;
            for (; i < tracksALength; i += 1) {
                if (this.tracksA[i] == null) {
                    this.tracksA[i] = mGameObject;
                    break;
                }
            }
        }
    }
    
    public virtual   void addTrackB(UnityEngine.GameObject mGameObject) {
        {
            int i = 0;
            for (; i < tracksBLength; i += 1) {
                if (this.tracksB[i] == null) {
                    this.tracksB[i] = mGameObject;
                    break;
                }
            }
        }
    }
    
    public virtual   void addTrack_C(UnityEngine.GameObject mGameObject) {
        {
            int i = 0;
            for (; i < tracksCLength; i += 1) {
                if (this.tracksC[i] == null) {
                    this.tracksC[i] = mGameObject;
                    break;
                }
            }
        }
    }
    
    public virtual   void addTrack_D(UnityEngine.GameObject mGameObject) {
        {
            int i = 0;
            for (; i < tracksDLength; i += 1) {
                if (this.tracksD[i] == null) {
                    this.tracksD[i] = mGameObject;
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Appends at the first null slot among the first 20. Queue order is kept because shiftCurrent
    /// leaves nulls only at the tail.
    /// </summary>
    public virtual   void addTrackCurrent(UnityEngine.GameObject mGameObject) {
        {
            int index = 0;
            for (; index < currentTracksLength; index += 1) {
                if (this.currentTracks[index] == null) {
                    this.currentTracks[index] = mGameObject;
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Removes the head and moves the rest down one place. For example, [a, b, c, null, …] returns
    /// a and leaves [b, c, null, …]; slot 19 is cleared every time.
    /// </summary>
    public virtual   UnityEngine.GameObject shiftCurrent() {
        UnityEngine.GameObject r = this.currentTracks[0];
        {
            int i = 0;
            for (; i < currentTracksLength - 1; i += 1) {
                this.currentTracks[i] = this.currentTracks[i + 1];
            }
        }
        this.currentTracks[currentTracksLength - 1] = null;
        return r;
    }
    
    /// <summary>
    /// Destroys only the objects still held in the pools. Placed pieces, which are null in their
    /// pool while queued, and the speed and empty pieces are not destroyed here.
    /// </summary>
    public virtual   void destroyTracks() {
        int i = default(int);
        UnityEngine.GameObject track = null;
        {
            i = 0;
            for (; i < tracksALength; i += 1) {
                track = this.tracksA[i];
                UnityEngine.Object.Destroy(track);
            }
        }
        {
            i = 0;
            for (; i < tracksBLength; i += 1) {
                track = this.tracksB[i];
                UnityEngine.Object.Destroy(track);
            }
        }
        {
            i = 0;
            for (; i < tracksCLength; i += 1) {
                track = this.tracksC[i];
                UnityEngine.Object.Destroy(track);
            }
        }
        {
            i = 0;
            for (; i < tracksDLength; i += 1) {
                track = this.tracksD[i];
                UnityEngine.Object.Destroy(track);
            }
        }
    }
    
    /// <summary>
    /// Returns null while the runner's dontUpdate flag is set. Otherwise it returns the transform
    /// of the fourth queued piece (index 3), or null if that slot is empty; the clamp only matters
    /// for arrays of three or fewer entries.
    /// </summary>
    public virtual   UnityEngine.Transform getPowerUpTrack() {
        if (UnityEngine.GameObject.FindGameObjectWithTag("FoxTag").GetComponent<FoxfRunnerUnl>().dontUpdate) {
            UnityEngine.Debug.Log("no runninng");
            return null;
        }
        int slot = 3;
        if (slot >= currentTracks.Length) {
            slot = currentTracks.Length - 1;
        }
        UnityEngine.GameObject track = currentTracks[slot];
        return (!track) ? null : track.transform;
    }
    
    /// <summary>
    /// Parents every pool piece, every queued piece and the three fixed pieces back under
    /// baseTracks, then hides it so nothing from the old track stays visible. StopAllCoroutines
    /// cancels pending setMovable waits and any rePosition in progress before they can touch the
    /// rebuilt queue. reset_Awake then gathers the pools again after 0.1 s, and the reset trackType
    /// makes the new first batch use kindsOfTracks[0].
    /// </summary>
    public virtual   void resetScene() {
        this.trackType = 0;
        UnityEngine.GameObject[] ga = tracksA;
        for (int i = 0, ga_length = ga.Length; i < ga_length; i++) {
            UnityEngine.GameObject g = ga[i];
            if (g) {
                g.transform.parent = baseTracks.transform;
            }
        }
        UnityEngine.GameObject[] ga2 = tracksB;
        for (int i = 0, ga_length = ga2.Length; i < ga_length; i++) {
            UnityEngine.GameObject g = ga2[i];
            if (g) {
                g.transform.parent = baseTracks.transform;
            }
        }
        UnityEngine.GameObject[] ga3 = tracksC;
        for (int i = 0, ga_length = ga3.Length; i < ga_length; i++) {
            UnityEngine.GameObject g = ga3[i];
            if (g) {
                g.transform.parent = baseTracks.transform;
            }
        }
        UnityEngine.GameObject[] ga4 = currentTracks;
        for (int i = 0, ga_length = ga4.Length; i < ga_length; i++) {
            UnityEngine.GameObject g = ga4[i];
            if (g) {
                g.transform.parent = baseTracks.transform;
            }
        }
        this.emptySpeed.transform.parent = baseTracks.transform;
        this.emptySpeed2.transform.parent = baseTracks.transform;
        this.emptyTrack.transform.parent = baseTracks.transform;
        this.baseTracks.active = false;
        StopAllCoroutines();
        StartCoroutine(reset_Awake());
    }
}
