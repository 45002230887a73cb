/*
 * Places this object a short distance from a target, facing it. Then, while shouldUpdate is set,
 * it spins the target and the target's first child and moves this object along its local z axis at
 * per-second rates. Update calls Start again while the rotation handles are unset, so a target
 * assigned later is picked up.
 */
using UnityEngine;

[ExecuteInEditMode] public class LookAtTarget_editMode : MonoBehaviour 
{
	
	public Transform target; 
	
	public float distance_ = 2f;
	
	Transform transform_x;
	Transform transform_y;
	
	public float accel_right;
	public float accel_up;
	public float accel_zoom;
	
	public bool shouldUpdate;
	
	Transform mTrans;
	
	void Start()
	{
		
		mTrans = transform;
		// Without a target yet, Update sets the camera up once one is assigned.
		if(target == null) return;
		
		Vector3 tempPosi = target.position - mTrans.position;
		
		Quaternion rotation = Quaternion.LookRotation(tempPosi);
		mTrans.rotation = rotation;
		 
		mTrans.position = target.position;
		// With distance_ at 2, this leaves the object 0.2 units back from the target along its
		// view direction.
		mTrans.position -= mTrans.forward * distance_ *0.1f;
		
		
		transform_x = target;
		// The target needs at least one child for GetChild(0).
		transform_y = target.GetChild(0);
	}
	
	void Update () 
	{
		bool isAutoMode = true;
		if(target != null && shouldUpdate)
		{
			if(transform_x == null) Start();
			if(!isAutoMode)
			{
				Vector3 tempPosi = target.position - mTrans.position;
				
				Quaternion rotation = Quaternion.LookRotation(tempPosi);
				mTrans.rotation = rotation;
				mTrans.position = target.position;
				mTrans.position -= mTrans.forward * distance_ *0.1f;
			}
			else
			{
				// Rotate works in local space, so the target turns about its own up axis by
				// accel_right degrees per second.
				transform_x.Rotate(Vector3.up*accel_right*Time.deltaTime);
				transform_y.Rotate(Vector3.right*accel_up*Time.deltaTime);
				mTrans.localPosition += new Vector3(0,0,accel_zoom*Time.deltaTime);
			}
			
		}
		
	}
}
