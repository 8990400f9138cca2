/*
 * Popup with another player's arena summary: head, frame, name, level, rank, arena power and hero
 * icons for the arena lineup. OnHideTouch hides it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UI_ArenaLookup : MonoBehaviour
{
	[SerializeField]
	private UITexture _spriteHead;
	[SerializeField]
	private UITexture _HeadFrame;
	[SerializeField]
	private UILabel _spriteName;
	[SerializeField]
	private UILabel _spriteLevel;
	[SerializeField]
	private UILabel _spriteRank;
	[SerializeField]
	private UILabel _spriteFightValue;
	[SerializeField]
	public List<HeroHeadIcon> _listHeroIcons = new List<HeroHeadIcon>();

	public void Init(LookupInfo info, int rank = 0)
	{
		// If info or its player info is null, the previous contents stay on screen.
		if (info == null)
			return;
		if (info.m_PlayerInfo == null)
			return;
		// The displayed values come from a new LookupInfo built from the same player info.
		LookupInfo lookupInfo = new LookupInfo(info.m_PlayerInfo);
		// A rank of 0 means "use the rank carried by the lookup data".
		if (rank == 0)
			rank = lookupInfo.Rank;
		this._spriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(lookupInfo.Head)), true);
		string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(lookupInfo.HeadFrame);
		if (StringHelper.Valid(headFrameName))
		{
			MTExtensions.SetActiveEx((Component)this._HeadFrame, true);
			this._HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
		}
		else
			MTExtensions.SetActiveEx((Component)this._HeadFrame, false);
		this._spriteName.SetTextEx(lookupInfo.Name);
		this._spriteLevel.SetTextEx(lookupInfo.Level.ToString());
		this._spriteRank.SetTextEx(rank.ToString());
		this._spriteFightValue.SetTextEx(lookupInfo.ArenaPower.ToString());
		this.InitIcons(lookupInfo.ArenaArray);
	}

	private void InitIcons(List<PowerInfo> PowerList)
	{
		// Slot i shows PowerList[i], and slots beyond the list are hidden. Slot 0 uses
		// JobLocationType.All, while the others use the job's own location. A slot whose
		// profession has no job keeps its previous state.
		for (int index = 0; index < this._listHeroIcons.Count; index = index + 1)
		{
			if (index < PowerList.Count)
			{
				Job job = CsharpSingleton<DataLoad>.Instance.GetJob(PowerList[index].Profession);
				if (job != null)
				{
					if (index == 0)
						this._listHeroIcons[index].Init(job.Star, PowerList[index].Level, PowerList[index].Power, job.Head, JobLocationType.All, 0, -1f);
					else
						this._listHeroIcons[index].Init(job.Star, PowerList[index].Level, PowerList[index].Power, job.Head, job.JobLoaction, 0, -1f);
					MTExtensions.SetActiveEx((Component)this._listHeroIcons[index], true);
				}
			}
			else
				MTExtensions.SetActiveEx((Component)this._listHeroIcons[index], false);
		}
	}

	public void OnHideTouch()
	{
		MTExtensions.SetActiveEx((Component)this, false);
	}
}
