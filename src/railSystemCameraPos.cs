/*
 * Each LateUpdate, moves this object toward a point 2 units behind a controller target. Its height
 * is pinned to the rail camera's height plus the runner's safetyAltura offset, and it copies the
 * rail camera's rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class railSystemCameraPos : MonoBehaviour
{
	public Transform railCamera;
	public Transform controllerTarget;
	private FoxfRunnerUnl foxRunnerUnl;

	public virtual void Start()
	{
		foxRunnerUnl = (FoxfRunnerUnl)GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
	}

	public virtual void LateUpdate()
	{
		// Lerp clamps t at 1, so from about 0.02 s per frame it snaps to the target; at 60 fps t
		// is about 0.83.
		transform.position = Vector3.Lerp(transform.position, controllerTarget.position - Vector3.forward * 2f, Time.deltaTime * 50f);
		// The lerped y is overwritten, so height follows the rail camera directly with no
		// smoothing.
		float height = railCamera.position.y + foxRunnerUnl.safetyAltura;
		Vector3 position = transform.position;
		position.y = height;
		transform.position = position;
		transform.rotation = railCamera.rotation;
	}
}
