using System;
using UnityEngine;

[Serializable]
public class Touches3d : MonoBehaviour
{
	public Transform mPJ_x;
	
	public Transform mPJ_y;
	
	public Collider mCollider;
	
	private Camera mCam;
	
	public float xRel;
	
	public float xAbs;
	
	public float xAbs_last;
	
	public float yRel;
	
	public float yAbs;
	
	public float yAbs_last;
	
	public Animation anim;
	
	private int frameCount;
	
	public Touches3d() : base()
	{
	}
	
	public virtual  void Awake()
	{
		mCam = (Camera)GetComponent(typeof(Camera));
		xAbs = 0;
		xAbs_last = xAbs;
	}
	
	public virtual  void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			var ray = mCam.ScreenPointToRay(Input.mousePosition);
			var hit = default(RaycastHit);
			if (mCollider.Raycast(ray, out hit, 100f))
			{
				frameCount = 0;
				xRel = 0;
				// The local hit point is scaled by 100. Resetting the deltas on press stops the
				// model jumping toward the old touch.
				xAbs_last = mCollider.transform.InverseTransformPoint(hit.point).x * 100;
				xAbs = xAbs_last;
				// ok this is thefirst time we touch the front screen
				yRel = 0;
				yAbs_last = mCollider.transform.InverseTransformPoint(hit.point).y * 100;
				yAbs = yAbs_last;
			}
		}
		else
		{
			if (Input.GetMouseButtonUp(0))
			{
				var ray = mCam.ScreenPointToRay(Input.mousePosition);
				var hit = default(RaycastHit);
				if (mCollider.Raycast(ray, out hit, 100f))
				{
					frameCount = 0;
					xAbs = mCollider.transform.InverseTransformPoint(hit.point).x * 100;
					// Release applies one last delta, which then keeps spinning and decays.
					xRel = xAbs - xAbs_last;
					xAbs_last = xAbs;
					yAbs = mCollider.transform.InverseTransformPoint(hit.point).y * 100;
					yRel = yAbs - yAbs_last;
					yAbs_last = yAbs;
				}
			}
			else
			{
				if (Input.GetMouseButton(0))
				{
					var ray = mCam.ScreenPointToRay(Input.mousePosition);
					var hit = default(RaycastHit);
					if (mCollider.Raycast(ray, out hit, 100f))
					{
						frameCount = 0;
						xAbs = mCollider.transform.InverseTransformPoint(hit.point).x * 100;
						xRel = xAbs - xAbs_last;
						xAbs_last = xAbs;
						yAbs = mCollider.transform.InverseTransformPoint(hit.point).y * 100;
						yRel = yAbs - yAbs_last;
						yAbs_last = yAbs;
					}
					else
					{
						// Dragging off the collider or letting go lets the spin coast down.
						slowDown();
					}
				}
				else
				{
					slowDown();
				}
			}
		}
		// Applied every frame even without input, so the last delta keeps turning the model
		// until slowDown decays it. Y uses half the delta about X, and X uses double the delta
		// about negative Y.
		mPJ_y.Rotate(new Vector3(1, 0, 0) * 0.5f * yRel);
		mPJ_x.Rotate(new Vector3(0, -1, 0) * 2 * xRel);
	}
	
	public virtual  void slowDown()
	{
		// Decay starts on the second frame without a hit, and the counter stops at 5. At 60
		// frames a second, deltaTime 1/60 cuts the delta by about 7% per frame.
		if (frameCount < 5) frameCount++;
		if (frameCount >= 2)
		{
			xRel = Mathf.Lerp(xRel, 0, Time.deltaTime * 4);
			yRel = Mathf.Lerp(yRel, 0, Time.deltaTime * 4);
		}
	}
}
