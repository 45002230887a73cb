/*
 * Drives the rail camera. After _Start, LateUpdate looks at the intro target for two seconds and
 * eases behind and above target for half a second. Then, every frame, it follows target with
 * damped yaw and height. Start stores the pose that resetScene restores, and resetScene also
 * blocks updates until _Start runs again. changeTarget clears target, which halts following while
 * it turns toward another transform, until resetTarget restores the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
  Camera rail behavier 
*/

[Serializable]
public class FollowNodeUnl : MonoBehaviour
{
	public Transform target;
	public Transform cameraRunnerTarget;
	public Transform newSystemTarget;
	Transform target_original;
	
	public int distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	public float lookAtYFixed;
	
	private float wait;
	private CameraRunnerUnl camRunner;
	private int nPoints;
	bool once;
	float originalDamping;
	bool isCheckPoint;
	private FoxfRunnerUnl foxRunner;

	bool dontUpdate;
	Vector3 mInitPos;
	Quaternion mInitRot;
	public GameObject intro_cameraTarget;
	
	public FollowNodeUnl ()
	{
		distance = 5;
		height = 3.0f;
		heightDamping = 100.0f;
		rotationDamping = 2.0f;
		lookAtYFixed = 2.0f;
		once = true;
		dontUpdate = true;
	}
	
	/// <summary>
	/// Resets the scene.
	/// </summary>
	public virtual void resetScene()
	{
		wait = 0;
		once = true;
		isCheckPoint = false;//watch out this may be a problem if we load an early checkpoint
		dontUpdate = true;
		// The object is reactivated before its pose is restored.
		gameObject.SetActiveRecursively(true);
		transform.position = mInitPos;
		transform.rotation = mInitRot;
		StopAllCoroutines();
	}
	
	/// Start this instance.
	public virtual void Start()
	{
		mInitPos = transform.position;
		mInitRot = transform.rotation;
	}
	
	/// starts the coroutine
	public virtual void _Start()
	{
		// The objects named FoxNode and RailCamera must exist, since their components are used
		// without checks.
		foxRunner = (FoxfRunnerUnl) GameObject.Find("FoxNode").GetComponent(typeof(FoxfRunnerUnl));
		target = newSystemTarget;
		// target_original keeps this target so resetTarget can bring it back after changeTarget.
		target_original = target;
		camRunner = (CameraRunnerUnl) GameObject.Find("RailCamera").GetComponent(typeof(CameraRunnerUnl));
		originalDamping = heightDamping;
		isCheckPoint = false;
		dontUpdate = false;
	}
	
	public virtual void LateUpdate()
	{
		if(dontUpdate)
			return;

		if(!isCheckPoint)
		{
			// wait only advances inside these two phases, so after about 2.5 s of frames the
			// follow code below takes over.
			if(wait < 2)
			{	
				foxRunner.invalidateBoost = true;
				wait += Time.deltaTime;
				nPoints = camRunner.numPoints;
				transform.LookAt(intro_cameraTarget.transform);
				return;
			}
			if(wait < 2.5f)
			{
				var wantedPosition2 = target.position;
				wantedPosition2 -= Vector3.forward * distance;
				// With distance 5 and height 3, the point is 5 units back along world z and 3
				// above the target.
				wantedPosition2.y = target.position.y + height;
				
				transform.position = Vector3.Lerp(transform.position, wantedPosition2, Time.deltaTime * 5 );

				transform.LookAt(new Vector3(target.position.x,target.position.y+lookAtYFixed,target.position.z));
				
				var introRotationTemp = transform.rotation;
				var introRotation = introRotationTemp.eulerAngles;
				// Yaw and roll are zeroed in two passes, so only the pitch from LookAt remains.
				introRotation.y = 0;
				introRotationTemp.eulerAngles = introRotation;
				transform.rotation = introRotationTemp;

				
				var introRotationTemp2 = transform.rotation;
				var introRotation2 = introRotationTemp2.eulerAngles;
				introRotation2.z = 0;
				introRotationTemp2.eulerAngles = introRotation2;
				transform.rotation = introRotationTemp2;

				wait += Time.deltaTime;
				return;
			}
		}
	
		nPoints = camRunner.numPoints;
		
		// alejaMalos starts on the first follow frame only; resetScene sets once true again.
		if(once == true)
		{
			StartCoroutine_Auto(camRunner.alejaMalos()); 
			once = false;
		}
		
		// changeTarget nulls target, so following pauses while it turns.
		if(!target) return;

		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// heightDamping 100 at 1/60 s gives a factor of about 1.67, which Mathf.Lerp clamps to 1,
		// so height snaps to the wanted value.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		var wantedPosition = target.position;
		// The camera is placed distance units behind target along the damped yaw.
		wantedPosition -= currentRotation * Vector3.forward * distance;
		wantedPosition.y = currentHeight;
		
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * 5 );
		
		var rotationTemp = transform.rotation;
		var rotation = rotationTemp.eulerAngles;
		// Yaw and roll are again forced to zero, so the camera keeps only its pitch.
		rotation.y = 0;
		rotationTemp.eulerAngles = rotation;
		transform.rotation = rotationTemp;

		
		var rotationTemp2 = transform.rotation;
		var rotation2 = rotationTemp2.eulerAngles;
		rotation2.z = 0;
		rotationTemp2.eulerAngles = rotation2;
		transform.rotation = rotationTemp2;
	}

	/// <returns>
	/// The target.
	/// </returns>
	/// <param name='target2'>
	/// Target2.
	/// </param>
	public virtual IEnumerator changeTarget(Transform target2)
	{
		// A temporary object aimed at target2 gives the goal rotation. The slerp rate starts at 5
		// and grows by 10 per second, and the loop ends only when target is set again, typically
		// by resetTarget, after which the temporary object is destroyed.
		yield return new WaitForEndOfFrame();
		target = null;
		GameObject lookAtTransform = new GameObject("lookAtTemp");
		lookAtTransform.transform.position = transform.position;
		lookAtTransform.transform.rotation = transform.rotation;
			
		lookAtTransform.transform.LookAt(target2);
			
		float acelerate=5;
		while(!target)
		{
			Quaternion rot;
			rot = Quaternion.Slerp(transform.rotation, lookAtTransform.transform.rotation, Time.deltaTime * acelerate);
			transform.rotation = rot;
			acelerate += Time.deltaTime * 10;
			yield return null;
		}
		Destroy(lookAtTransform);
	}
	
	public virtual IEnumerator resetTarget()
	{
		yield return new WaitForEndOfFrame();
		// Once target is non-null, changeTarget's loop exits on its next step.
		target = target_original;
	}
}
