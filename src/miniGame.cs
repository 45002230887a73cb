/*
 * Names the two mini-game kinds as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum miniGame
{
    MineCart,
    Flappy
}
