/*
 * Shows a button that spends one owned extra-life power-up. In global mode it displays the owned
 * count. A press and a release that both land on pauseCollider, cast through the "GUICam" camera,
 * play the click sound, raise camRunner.extra, take one from the count, hide the button and stop
 * further input. Start finds its collaborators by tag and, when none are owned, hides the button
 * and sets camRunner.extra to 2. Update reads touches on iPhone and Android and the mouse
 * elsewhere.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class extralifeSingleUse1 : MonoBehaviour
{
	public AudioSource clickSound;

	public Collider pauseCollider;

	private bool isMobile;

	private Camera cam2d;

	/// <summary>
	/// Set when the press began on the collider; a release counts only if it is set, so a press
	/// that starts elsewhere and is dragged onto the button does not fire it.
	/// </summary>
	private bool pauseColliderButton;

	private FoxfRunner foxRunner;

	private bool dontUpdate;

	public Renderer mRender;

	public Renderer renderText;

	public TextMesh mText;

	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	private CameraRunnerUnl camRunner;

	public virtual void resetScene()
	{
		renderText.enabled = true;
		mRender.enabled = true;
		pauseColliderButton = false;
		dontUpdate = false;
		// Start is rerun to re-read the count, so a reset with none owned hides the button again.
		Start();
	}

	public virtual void Start()
	{
		clickSound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
		int extraLives = 0;
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
		isGlobalMode = false;
		GameObject singletonObject = GameGlobal.GetInstance().singletonObject;
		if (singletonObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)singletonObject.GetComponent(typeof(scoreGlobalUNL));
			extraLives = globalScoreUNL.numextraLifePU;
			string countText = extraLives.ToString();
			// Pads to two digits: 7 shows as "07", 12 stays "12".
			if (countText.Length == 1)
			{
				countText = "0" + countText;
			}
			mText.text = countText;
			if (extraLives == 0)
			{
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				camRunner.extra = 2;
			}
		}
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		cam2d = (Camera)GameObject.FindWithTag("GUICam").transform.GetComponent(typeof(Camera));
		isMobile = false;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			isMobile = true;
		}
	}

	/// <summary>
	/// Five seconds after being started as a coroutine, it hides the button and stops input.
	/// </summary>
	public virtual IEnumerator selfDestruction()
	{
		yield return new WaitForSeconds(5);
		dontUpdate = true;
		mRender.enabled = false;
		renderText.enabled = false;
	}

	public virtual void Update()
	{
		if (dontUpdate)
		{
			return;
		}
		if (isMobile)
		{
			touchUpdate();
		}
		else
		{
			mouseUpdate();
		}
	}

	public virtual void touchUpdate()
	{
		Ray ray = default(Ray);
		RaycastHit hitInfo = default(RaycastHit);
		Touch touch = default(Touch);
		// Every touch of the frame is checked and all share the one press flag, so the latest
		// Began touch decides it.
		for (int i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				ray = cam2d.ScreenPointToRay((Vector3)touch.position);
				if (pauseCollider.Raycast(ray, out hitInfo, 100f))
				{
					pauseColliderButton = true;
				}
				else
				{
					pauseColliderButton = false;
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				ray = cam2d.ScreenPointToRay((Vector3)touch.position);
				if (pauseCollider.Raycast(ray, out hitInfo, 100f) && pauseColliderButton)
				{
					pauseColliderButton = false;
					clickSound.Play();
					camRunner.extra++;
					renderText.enabled = false;
					mRender.enabled = false;
					dontUpdate = true;
					// Outside global mode the button still grants the life, but no count is taken.
					if (isGlobalMode)
					{
						globalScoreUNL.numextraLifePU = globalScoreUNL.numextraLifePU - 1;
					}
				}
			}
		}
	}

	public virtual void mouseUpdate()
	{
		Ray ray = default(Ray);
		RaycastHit hitInfo = default(RaycastHit);
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			if (pauseCollider.Raycast(ray, out hitInfo, 100f))
			{
				pauseColliderButton = true;
			}
			else
			{
				pauseColliderButton = false;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			ray = cam2d.ScreenPointToRay(Input.mousePosition);
			if (pauseCollider.Raycast(ray, out hitInfo, 100f) && pauseColliderButton)
			{
				pauseColliderButton = false;
				clickSound.Play();
				camRunner.extra++;
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				if (isGlobalMode)
				{
					globalScoreUNL.numextraLifePU = globalScoreUNL.numextraLifePU - 1;
				}
			}
		}
	}
}
