/*
 * Reward tip for the player's arena rank. InitAward hides every item icon and sets the title. It
 * then looks up the award bracket for ArenaData's m_SelfRank, writes its range text and shows its
 * items. The next bracket is handled the same way.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_ArenaNextAwardTip : UI_RuleTip
{
	[SerializeField]
	private UILabel _LabelTop;
	[SerializeField]
	private UILabel _LabelNext;
	[SerializeField]
	private UILabel _LabelTitle;
	[SerializeField]
	private List<ItemIcon> _listItemIcon = new List<ItemIcon>();
	[SerializeField]
	private List<ItemIcon> _listNextItemIcon = new List<ItemIcon>();

	public void InitAward()
	{
		for (int index = 0; index < this._listItemIcon.Count; index = index + 1)
			MTExtensions.SetActiveEx((Component)this._listItemIcon[index], false);
		for (int nextIndex = 0; nextIndex < this._listNextItemIcon.Count; nextIndex = nextIndex + 1)
			MTExtensions.SetActiveEx((Component)this._listNextItemIcon[nextIndex], false);
		this._LabelTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("TeamArenaClearTitle"));
		ArenaAward award = CsharpSingleton<DataLoad>.Instance.GetArenaAwardFromRankNum(CsharpSingleton<ArenaData>.Instance.m_SelfRank);
		// With no award for the rank, all icons stay hidden and the top label keeps its old text.
		if (award == null)
			return;
		// A range bracket, for example RankUpLimit 11 and RankLowerLimit 20, uses tip 1 with self
		// rank, 11 and 20. A single-rank bracket uses tip 2.
		if (award.RankUpLimit != award.RankLowerLimit)
			this._LabelTop.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaNextAwardTip1").FormatEx((object)CsharpSingleton<ArenaData>.Instance.m_SelfRank, award.RankUpLimit, award.RankLowerLimit));
		else
			this._LabelTop.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaNextAwardTip2").FormatEx((object)CsharpSingleton<ArenaData>.Instance.m_SelfRank, award.RankUpLimit));
		this.InitAward(award);
		ArenaAward nextAward = CsharpSingleton<DataLoad>.Instance.GetNextArenaAward(CsharpSingleton<ArenaData>.Instance.m_SelfRank);
		// With no next bracket, the next icons stay hidden and the next label is not touched.
		if (nextAward == null)
			return;
		this.InitNextAward(nextAward);
		if (nextAward.RankUpLimit != nextAward.RankLowerLimit)
			this._LabelNext.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaNextAwardTip3").FormatEx(nextAward.RankUpLimit, nextAward.RankLowerLimit));
		else
			this._LabelNext.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaNextAwardTip4").FormatEx((object)nextAward.RankUpLimit));
	}

	private void InitAward(ArenaAward arenaAward)
	{
		int index = 0;
		// Each DicAwards entry fills the next icon in enumeration order. This requires no more
		// entries than there are icons in the list.
		foreach (KeyValuePair<int, int> awardItem in arenaAward.DicAwards)
		{
			this._listItemIcon[index].Init(awardItem.Key, awardItem.Value, 0);
			MTExtensions.SetActiveEx((Component)this._listItemIcon[index], true);
			index = index + 1;
		}
	}

	private void InitNextAward(ArenaAward arenaAward)
	{
		int index = 0;
		// Same as InitAward for the next bracket's icon list, with the same limit on entries.
		foreach (KeyValuePair<int, int> awardItem in arenaAward.DicAwards)
		{
			this._listNextItemIcon[index].Init(awardItem.Key, awardItem.Value, 0);
			MTExtensions.SetActiveEx((Component)this._listNextItemIcon[index], true);
			index = index + 1;
		}
	}
}
