/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class HatManager : MonoBehaviour {
	public HatManager () {
	}

	public virtual void Start () {
	}

	public virtual void Update () {
	}

}
