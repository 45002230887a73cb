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
		float num = transform.rotation.eulerAngles.y + (1 * Time.deltaTime);
		UnityEngine.Quaternion quaternion = transform.rotation;
		UnityEngine.Vector3 vector3 = quaternion.eulerAngles;
		vector3.y = num;
		quaternion.eulerAngles = vector3;
		transform.rotation = quaternion;
	}
}
