/*
 * Each time the challenges panel is enabled, fills it with the title, progress and icon of
 * MissionManager's three active missions.
 */
using UnityEngine;

[System.Serializable]
public class showChallengesGUI : MonoBehaviour {

public MissionManager mMissionManager;
public UILabel title01_text;
public UILabel youHave01_text;
public UISprite sprite01;
public UILabel title02_text;
public UILabel youHave02_text;
public UISprite sprite02;
public UILabel title03_text;
public UILabel youHave03_text;
public UISprite sprite03;
public virtual void OnEnable()
{
	_OnEnable();
}
/// <summary>
/// Reads MissionManager from the object tagged MissionManager on every enable, so the panel shows
/// current values.
/// </summary>
public virtual void _OnEnable()
{
	mMissionManager = GameObject.FindGameObjectWithTag("MissionManager").GetComponent(typeof(MissionManager)) as MissionManager;
	title01_text.text = mMissionManager.active01.title;
	title02_text.text = mMissionManager.active02.title;
	title03_text.text = mMissionManager.active03.title;
	// For example, progress 3 and amountToComplete 10 show "Progress: 3 / 10".
	youHave01_text.text = "Progress: " + mMissionManager.active01.progress + " / " + mMissionManager.active01.amountToComplete;
	youHave02_text.text = "Progress: " + mMissionManager.active02.progress + " / " + mMissionManager.active02.amountToComplete;
	youHave03_text.text = "Progress: " + mMissionManager.active03.progress + " / " + mMissionManager.active03.amountToComplete;
	// A state of 1 or higher shows the complete icon; below that, each slot keeps its numbered
	// mission icon.
	if (mMissionManager.active01.state >= 1)
	{
		sprite01.spriteName = "GUI_Icon_Mission_Complete";
	}
	else
	{
		sprite01.spriteName = "GUI_Icon_Mission1";
	}
	if (mMissionManager.active02.state >= 1)
	{
		sprite02.spriteName = "GUI_Icon_Mission_Complete";
	}
	else
	{
		sprite02.spriteName = "GUI_Icon_Mission2";
	}
	if (mMissionManager.active03.state >= 1)
	{
		sprite03.spriteName = "GUI_Icon_Mission_Complete";
	}
	else
	{
		sprite03.spriteName = "GUI_Icon_Mission3";
	}
}
public virtual void Update()
{
}
}
