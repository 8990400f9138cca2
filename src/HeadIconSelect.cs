/*
 * Splits DataLoad's m_PlayerIcon entries into unlocked and locked grids on enable, using whether
 * the player has a hero for each icon's job. Both grids show the icon image with stars, tags,
 * level and power blanked. Unlocked cells get a click handler that sends the new head through
 * NetMsg, stores it in PlayerData and re-highlights the unlocked grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeadIconSelect : MonoBehaviour
{
	[SerializeField]
	private PlayerIconGrid UnlockGrid;

	[SerializeField]
	private PlayerIconGrid LockGrid;

	private void OnEnable()
	{
		List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
		List<KeyValuePair<int, string>> list2 = new List<KeyValuePair<int, string>>();
		using (Dictionary<int, string>.Enumerator enumerator = CsharpSingleton<DataLoad>.Instance.m_PlayerIcon.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, string> current = enumerator.Current;
				// Entries without a Job record are left out of both grids.
				Job job = CsharpSingleton<DataLoad>.Instance.GetJob(current.Key);
				if (job == null)
				{
					continue;
				}
				// An icon counts as unlocked when PlayerData returns a hero for the job's
				// ProIndex.
				CHero masterFromProindex = PlayerData.Instance.GetMasterFromProindex(job.ProIndex);
				if (masterFromProindex != null)
				{
					list.Add(current);
				}
				else
				{
					list2.Add(current);
				}
			}
		}
		this.UnlockGrid.MinClipSize(false);
		this.UnlockGrid.Init(list, new UI_LoopGrid<HeroHeadIcon, KeyValuePair<int, string>>.DelegateHandler(this.OnItemInit));
		this.LockGrid.MinClipSize(false);
		this.LockGrid.Init(list2, new UI_LoopGrid<HeroHeadIcon, KeyValuePair<int, string>>.DelegateHandler(this.OnLockItemInit));
	}

	private void OnItemInit(HeroHeadIcon icon, KeyValuePair<int, string> data)
	{
		icon.Index = data.Key;
		icon.SetHeadImageValue(data.Value);
		icon.SetStarsValue(0);
		icon.ShowTag(false, false, false);
		icon.SetLevelValue(string.Empty);
		icon.SetPowerValue(0);
		icon.Select(data.Key == PlayerData.Instance.Head);
		icon.DelegateClick = new HeroHeadIcon.DelegateIcon(this.OnIconSelect);
	}

	private void OnIconSelect(HeroHeadIcon icon)
	{
		if (icon.Index == PlayerData.Instance.Head)
		{
			return;
		}
		NetMsg.Instance.SendSetBaseInfo(icon.Index);
		PlayerData.Instance.Head = icon.Index;
		using (List<UI_LoopGrid<HeroHeadIcon, KeyValuePair<int, string>>.Entry<HeroHeadIcon>>.Enumerator enumerator = this.UnlockGrid.itemList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				UI_LoopGrid<HeroHeadIcon, KeyValuePair<int, string>>.Entry<HeroHeadIcon> current = enumerator.Current;
				current.Value.Select(current.Value.Index == PlayerData.Instance.Head);
			}
		}
	}

	/// <summary>
	/// Locked icons are grayed and get no click handler, but they still highlight if they match the
	/// current head.
	/// </summary>
	private void OnLockItemInit(HeroHeadIcon icon, KeyValuePair<int, string> data)
	{
		icon.Index = data.Key;
		icon.SetHeadImageToGray(true);
		icon.SetHeadImageValue(data.Value);
		icon.SetStarsValue(0);
		icon.ShowTag(false, false, false);
		icon.SetLevelValue(string.Empty);
		icon.SetPowerValue(0);
		icon.Select(data.Key == PlayerData.Instance.Head);
	}

	public void OnClose()
	{
		this.SetActiveEx(false);
	}
}
