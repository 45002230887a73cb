/*
 * Pins the object to its Awake-time local position by restoring it after every frame's updates.
 */
using UnityEngine;

[System.Serializable]
public class hatPosition : MonoBehaviour {
	public Vector3 mPosition;

	public void Awake () {
		mPosition = transform.localPosition;
	}

	
	public void LateUpdate () {
		transform.localPosition = mPosition;
	}
}
