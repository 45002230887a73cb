/*
 * Declares an empty serializable MonoBehaviour that adds no fields or behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class DieWindow : MonoBehaviour
{
}
