/*
 * Arena window. While enabled it registers the "Arena" module with the guide agent and shows the
 * root. On a visit where the player's extra data lacks "{49000}", it records guide 49000 and
 * starts guide 49004.
 */
using System;
using UnityEngine;


public class UI_Arena : UIForm
{
	[SerializeField]
	private UI_ArenaRoot m_ArenaRoot;

	private void OnEnable()
	{
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Arena");
		MTExtensions.SetActiveEx((Component)this.m_ArenaRoot, true);
		string extraData = PlayerData.Instance.GetExtraData(1);
		if (extraData.Contains("{49000}"))
			return;
		CsharpSingleton<GuideAgent>.Instance.RecordGuide(49000);
		CsharpSingleton<GuideAgent>.Instance.StartGuide(49004, false);
	}

	private void OnDisable()
	{
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Arena");
	}
}
