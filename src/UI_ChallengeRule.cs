/*
 * Fills the rule panel's title, top text and reward icons from ChallengeData and DataLoad.
 * InitAward(bool) picks the text and the award tier. When ranked, it shows SelfRank and that
 * rank's award. Otherwise it shows the historical best-rank text and the award at the start index.
 * The private overload then activates one icon per award entry.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
using ProtoBuf;

/*------------------------活动规则界面---------------*/
public class UI_ChallengeRule : UI_RuleTip// 继承档次界面，提高复用
{
	[SerializeField] // 提示文字
	private UILabel _LabelTop;
	
	[SerializeField] // 标题
	private UILabel _LabelTitle;
	
	[SerializeField] // 奖励的列表
	private List<ItemIcon> _listItemIcon = new List<ItemIcon>();

    // 展示的规则是排名
    public void InitAward(bool IsOnRank)
    {
        int i = 0;
        // All icons are hidden first, so slots beyond the reward count stay hidden.
        for (i = 0; i < _listItemIcon.Count; i++)
        {
            _listItemIcon[i].SetActiveEx(false);
        }
        _LabelTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("ChallengeRuleTitle"));

        // A historical best of 0 gives an empty string, so the unranked text is formatted with
        // nothing in that slot.
        string selfMaxRank = CsharpSingleton<ChallengeData>.Instance.SelfHistoryMaxRank == 0
            ? string.Empty
            : StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeRuleHisoryMax"), CsharpSingleton<ChallengeData>.Instance.SelfHistoryMaxRank);

	    if(true == IsOnRank)
	    {
	        _LabelTop.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeRule1"), CsharpSingleton<ChallengeData>.Instance.SelfRank));
        }
	    else
	    {
            _LabelTop.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeRule2"), selfMaxRank));
        }


        ChallengeAward challengeAward = null;

        if(true == IsOnRank)
        {
            challengeAward = CsharpSingleton<DataLoad>.Instance.GetChallengeAwardFromRankNum(CsharpSingleton<ChallengeData>.Instance.SelfRank);
        }
        else
        {
            challengeAward = CsharpSingleton<DataLoad>.Instance.GetChallengeAwardFromRankNum(CsharpSingleton<DataLoad>.Instance.GetChallengeAwardStartIndex());
        }

        // If no award is found, the icons stay hidden, but the title and top text are already set.
        if (null == challengeAward)
        {
            return;
        }
        InitAward(challengeAward);
    }


    private void InitAward(ChallengeAward challengeAward)
    {
        int i = 0;

        // Icons are filled in the dictionary's enumeration order, one slot per entry, starting at
        // slot 0.
        foreach (var pair in challengeAward.DicAwards)
        {
            _listItemIcon[i].Init(pair.Key, pair.Value, 0);
            _listItemIcon[i].SetActiveEx(true);
            i++;
        }
		
    }
}
