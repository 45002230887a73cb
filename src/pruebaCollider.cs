/*
 * When it wakes, disables every collider under parent, including those on inactive children. Once
 * this object's renderer becomes visible to a camera, it enables them all again.
 */
using System;

[Serializable]
public class pruebaCollider : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject parent;

	private UnityEngine.Collider[] colliders;

	public virtual void Awake()
	{
		// The true argument also collects colliders on inactive children, so they start disabled
		// too.
		colliders = parent.GetComponentsInChildren<UnityEngine.Collider>(true);
		int i = 0;
		UnityEngine.Collider[] collider_array = colliders;
		for (int count = collider_array.Length; i < count; i++)
		{
			collider_array[i].enabled = false;
		}
	}

	/// <summary>
	/// Nothing here disables the colliders again, so they stay on after the object becomes
	/// invisible.
	/// </summary>
	public virtual void OnBecameVisible()
	{
		int i = 0;
		UnityEngine.Collider[] collider_array = colliders;
		for (int count = collider_array.Length; i < count; i++)
		{
			collider_array[i].enabled = true;
		}
	}
}
