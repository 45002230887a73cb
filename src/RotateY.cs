/*
 * Spins the object about the Y axis at one degree per second, independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateY : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// eulerAngles are in degrees, so adding deltaTime every frame gives one degree per second.
		float newY = transform.rotation.eulerAngles.y + (1 * Time.deltaTime);
		UnityEngine.Quaternion quaternion = transform.rotation;
		UnityEngine.Vector3 angles = quaternion.eulerAngles;
		angles.y = newY;
		quaternion.eulerAngles = angles;
		transform.rotation = quaternion;
	}
}
