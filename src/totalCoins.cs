/*
 * Shows the player's total coin count in a label, refreshed every frame.
 */
using UnityEngine;

[System.Serializable]
public class totalCoins : MonoBehaviour
{
    GameProgress gameProgress;
    public UILabel coinsText;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Start is empty, so the progress object is fetched on the first Update instead.
        if (!gameProgress) gameProgress = GameGlobal.GetInstance().gameProgress;
        coinsText.text = "" + gameProgress.totalCoins;
    }
}
