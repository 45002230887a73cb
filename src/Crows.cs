/*
 * Drives a crow that, whenever it is enabled, returns to a resting pose and plays a random idle
 * animation. When a collider on layer 8 enters its trigger, it credits a scare to the
 * MissionManager, shows its coin and starts the fox's scare animation. It then flies its animated
 * child up and to one side for two seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using Random=UnityEngine.Random;

[Serializable]
public class Crows : MonoBehaviour {
	public Coins mCoin;
	public Animation mAnim;
	private Transform crowTransform;
	private Vector3 lastPosition;
	private Vector3 currentPos;
	private AnimationFoxUnl foxAnim;
	public Crows () {
	}

	public virtual void Start () {
		// Cached once here, because OnTriggerEnter uses this reference to start the fox's scare
		// animation.
		foxAnim = (AnimationFoxUnl)(GameObject.FindGameObjectWithTag ("FoxCollider").GetComponent (typeof(AnimationFoxUnl)));
	}

	public virtual void OnEnable () {
		// Each enable resets the crow: layer 18, a visible renderer, and the child placed at a
		// fixed local offset facing backwards.
		gameObject.layer = 18;
		((Renderer)mAnim.transform.GetComponentInChildren (typeof(Renderer))).enabled = true;
		mAnim.transform.localPosition = new Vector3 (-1.5f, 0, 0);
		mAnim.transform.forward = Vector3.forward * -1;
		StartCoroutine_Auto (_OnEnable ());
	}

	public virtual IEnumerator _OnEnable () {
		Random.seed = (int)Time.realtimeSinceStartup;
		yield return null;
		// Picks one of three idles with near-equal odds: below 0.33 gives Idle_Mirar, below 0.66
		// gives Idle_Picotear, and anything else gives Idle_Salto. For example, 0.5 plays
		// Idle_Picotear.
		float mRand = Random.value;
		if (mRand < 0.33f)
			mAnim.CrossFade ("Idle_Mirar", 0.1f);
		else
			if (mRand < 0.66f)
				mAnim.CrossFade ("Idle_Picotear", 0.1f);
			else
				mAnim.CrossFade ("Idle_Salto", 0.1f);
	}

	/// <summary>
	/// Returns IEnumerator, so Unity runs the flight across frames. Only layer 8 colliders start
	/// it.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == 8) {
			((MissionManager)(GameObject.FindGameObjectWithTag ("MissionManager").GetComponent (typeof(MissionManager)))).CareCrow ();
			mCoin.ShowCoin ();
			StartCoroutine_Auto (foxAnim.ScareAnim ());
			mAnim.CrossFade ("Vuelo", 0.1f);
			crowTransform = mAnim.transform;
			float mTime = 0;
			float acel = 1;
			// side lies in [-0.5, 0.5). Its sign picks the drift and turn direction, and its size
			// sets the sideways speed.
			float side = Random.value - 0.5f;
			while (mTime < 2) {
				// Climb speed is 5*acel units per second, and acel grows by 4 per second. After 1
				// s, acel is 5, so the crow climbs at about 25 units/s.
				float newY = crowTransform.position.y + acel * 5 * Time.deltaTime;
				Vector3 position = crowTransform.position;
				position.y = newY;
				crowTransform.position = position;
				float newX = crowTransform.localPosition.x + side * 10 * acel * Time.deltaTime;
				Vector3 localPosition = crowTransform.localPosition;
				localPosition.x = newX;
				crowTransform.localPosition = localPosition;
				// The turn eases toward the parent's right or left, matching side's sign.
				if (side > 0)
					crowTransform.rotation = Quaternion.Lerp (crowTransform.rotation, Quaternion.LookRotation (transform.parent.right, Vector3.up), Time.deltaTime * 2);
				else
					crowTransform.rotation = Quaternion.Lerp (crowTransform.rotation, Quaternion.LookRotation (transform.parent.right * -1, Vector3.up), Time.deltaTime * 2);
				mTime += Time.deltaTime;
				acel += Time.deltaTime * 4;
				yield return null;
			}
		}
	}

	/// <summary>
	/// Faces crowTransform along its horizontal frame-to-frame motion for two seconds.
	/// crowTransform is only assigned once OnTriggerEnter has run.
	/// </summary>
	public virtual IEnumerator SetOrientation () {
		float mTime = 0;
		while (mTime < 2) {
			Vector3 currentPos = transform.position;
			Vector3 velocity = currentPos - lastPosition;
			velocity.y = 0;
			crowTransform.forward = velocity;
			lastPosition = transform.position;
			mTime += Time.deltaTime;
			yield return null;
		}
	}

}
