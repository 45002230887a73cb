/*
 * Each frame, while shouldUpdate is set and a target exists, turns this object to face the target
 * and places it distance_ times 0.1 units back along that line.
 */
using UnityEngine;

[ExecuteInEditMode] public class LookAtTarget_realTime : MonoBehaviour 
	{
		
		public int level;
		public Transform target; 
		public float speed = 8f;
		
		public float distance_ = 2f;
		
		public bool shouldUpdate;
		
		Transform mTrans;
		
		void Start()
		{
			
			mTrans = transform;
			
		}
		
		void Update () 
		{
			Debug.Log("update");
			if(target != null && shouldUpdate)
			{
				Vector3 tempPosi = target.position - mTrans.position;
				 
				float ds = tempPosi.magnitude;
				// Skips near-zero offsets, where LookRotation has no direction to face.
				if(ds > 0.001f)
				{
					Quaternion rotation = Quaternion.LookRotation(tempPosi);
					mTrans.rotation = rotation;
					mTrans.position = target.position;
					mTrans.position -= mTrans.forward * distance_ *0.1f;
				}
				
			}
			
		}
	}
