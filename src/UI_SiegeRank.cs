/*
 * Fills the rank popup from a server reply: entries are sorted by ascending rank into a looping
 * grid, and the player's own rank and damage are shown below.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_SiegeRank : MonoBehaviour
{
	[SerializeField]
	private SiegeRankGrid _grad;
	[SerializeField]
	private UILabel _LabelSelfRank;
	[SerializeField]
	private UILabel _LabelSelfHurt;
	public void Init(msgWorldBossRankRes msg)
	{
		List<BossRank> list = new List<BossRank>(msg.boss_rank);
		list.Sort(delegate(BossRank a, BossRank b)
		{
			return (int)(a.rank - b.rank);
		});
		this._grad.Init(list, new UI_LoopGrid<SiegeRankIcon, BossRank>.DelegateHandler(this.OnItemInit));
		// A self rank of zero means unranked: it shows a tip text and clears the stored damage so
		// that zero is displayed.
		if (msg.self_rank <= 0u)
		{
            _LabelSelfRank.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SiegeRank1"));
            CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt = 0;
		}
		else
		{
            _LabelSelfRank.SetTextEx(msg.self_rank.ToString());
		}
        _LabelSelfHurt.SetTextEx(CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt.ToString());
	}
	private void OnItemInit(SiegeRankIcon icon, BossRank data)
	{
		icon.Init(data);
	}
	public void OnHideTouch()
	{
        this.SetActiveEx(false);
	}
}
