/*
 * Restores a saved set of window visibilities behind a fade. Start sizes three parallel arrays
 * from the window count on the object tagged nGUI_root and takes its background sprite.
 * Copy_Windows then fills them with a snapshot, and Click_Back runs the Back coroutine, which
 * fades the background in, reapplies the snapshot, hides this window and fades out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class remindWindows : MonoBehaviour
{
    Window_state[] windows;

    UISprite background;
    GameObject[] mGameObjects;
    bool[] mStates;
    bool[] mShowGameCamera;
    // Use this for initialization
    public virtual void Start()
    {
        // Start must run before Copy_Windows, and any array passed there must be no longer than
        // this length.
        mGameObjects = new GameObject[((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof (Windows_ngui))).windows.Length];
        mStates = new bool[((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof (Windows_ngui))).windows.Length];
        mShowGameCamera = new bool[((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof (Windows_ngui))).windows.Length];
        background = ((Windows_ngui)GameObject.FindWithTag("nGUI_root").GetComponent(typeof (Windows_ngui))).background;
    }

    public virtual void Create_Windows(int mSize)
    {
    }

    public virtual void Copy_Windows(Window_state[] mWinArray)
    {
        for (int i = 0; i < mWinArray.Length; i++)
        {
            mGameObjects[i] = mWinArray[i].mWindow;
            mStates[i] = mWinArray[i].mState;
            mShowGameCamera[i] = mWinArray[i].showGameCamera;
        }
    }

    public virtual void Click_Back()
    {
        StartCoroutine_Auto(Back());
    }

    public virtual IEnumerator Back()
    {
        // A fade already in progress leaves alpha above zero, so repeated clicks start nothing
        // new.
        if (background.color.a == 0)
        {
            int alpha = 0;
            Color color = background.color;
            color.a = alpha;
            background.color = color;
            background.enabled= true;
            while (background.color.a < 1)
            {
                color = background.color;
                // Alpha rises by five per second; at 60 frames per second that is about 0.083 a
                // frame, reaching 1 in roughly 12 frames.
                color.a = background.color.a + Time.deltaTime*5;
                background.color = color;
                yield return null;
            }
            // The last frame's step can push alpha past 1, so it is set back to exactly 1.
            alpha = 1;
            color = background.color;
            color.a = alpha;
            background.color = color;
            for (int i = 0; i < mGameObjects.Length; i++)
            {
                // This window's own entry is skipped here, and it is hidden after the loop
                // instead.
                if (mGameObjects[i] != gameObject)
                    mGameObjects[i].transform.GetChild(0).gameObject.active = mStates[i];
                if (mStates[i])
                {
                    // Each window saved as active sets the game camera, so the last such entry in
                    // the array decides.
                    Camera m_Camera = (Camera) GameObject.FindGameObjectWithTag("gameCam").GetComponent(typeof (Camera));
                    m_Camera.enabled = mShowGameCamera[i];
                }
            }
            gameObject.transform.GetChild(0).gameObject.active = false;
            alpha = 1;
            color = background.color;
            color.a = alpha;
            background.color = color;
            while (background.color.a > 0)
            {
                color = background.color;
                color.a = background.color.a - Time.deltaTime*5;
                background.color = color;
                yield return null;
            }
            ((Windows_ngui) GameObject.FindWithTag("nGUI_root").GetComponent(typeof (Windows_ngui)))._Update();
            alpha = 0;
            color = background.color;
            color.a = alpha;
            background.color = color;
            background.enabled=false;
        }
    }
}
