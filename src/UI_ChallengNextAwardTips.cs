/*
 * Fills a challenge rule tip with the player's current rank reward and the next reward tier.
 * InitAward reads SelfRank and SelfHistoryMaxRank from ChallengeData, looks up both award rows in
 * the config, and writes the labels and item icons. Because it reads SelfRank directly, it shows
 * the rank set by the most recent rank message.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ChallengNextAwardTips : UI_RuleTip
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

    /// <summary>
    /// Every icon is hidden first, so icons from an earlier call don't stay visible when the new
    /// award has fewer items.
    /// </summary>
    public void InitAward()
    {
        for (int i = 0; i < _listItemIcon.Count; i++)
        {
            _listItemIcon[i].SetActiveEx(false);
        }

        for (int i = 0; i < _listNextItemIcon.Count; i++)
        {
            _listNextItemIcon[i].SetActiveEx(false);
        }

        _LabelTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("ChallengeRuleTitle"));
        ChallengeAward challengeAward =
            CsharpSingleton<DataLoad>.Instance.GetChallengeAwardFromRankNum(CsharpSingleton<ChallengeData>.Instance.SelfRank);
        // With no award for the current rank, the top and next labels keep their previous text.
        if (challengeAward == null)
        {
            return;
        }

        // A history best of 0 leaves the history part of the text empty.
        string tips = CsharpSingleton<ChallengeData>.Instance.SelfHistoryMaxRank == 0
            ? string.Empty
            : StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeRuleHisoryMax"),
                CsharpSingleton<ChallengeData>.Instance.SelfHistoryMaxRank);
        // A range tier fills one tip with the history text and both bounds. A single-rank tier
        // fills a different tip with the current rank first, then the history text.
        if (challengeAward.RankUpLimit != challengeAward.RankLowerLimit)
        {
            _LabelTop.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeNextAwardTip1"), tips,
                challengeAward.RankUpLimit, challengeAward.RankLowerLimit));
        }
        else
        {
            _LabelTop.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeNextAwardTip2"),
                CsharpSingleton<ChallengeData>.Instance.SelfRank, tips,
                challengeAward.RankUpLimit));
        }

        InitAward(challengeAward);

        ChallengeAward nextChallengeAward =
            CsharpSingleton<DataLoad>.Instance.GetNextChallengeAward(CsharpSingleton<ChallengeData>.Instance.SelfRank);
        if (nextChallengeAward == null)
        {
            return;
        }

        // When no next tier exists, the next label and its icons stay hidden or unchanged.
        InitNextAward(nextChallengeAward);
        if (nextChallengeAward.RankUpLimit != nextChallengeAward.RankLowerLimit)
        {
            _LabelNext.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeNextAwardTip3"),
                nextChallengeAward.RankUpLimit, nextChallengeAward.RankLowerLimit));
        }
        else
        {
            _LabelNext.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeNextAwardTip4"),
                nextChallengeAward.RankUpLimit));
        }
    }

    /// <summary>
    /// Fills icons in dictionary order, one per award entry, so the award dictionary must not hold
    /// more entries than the icon list.
    /// </summary>
    private void InitAward(ChallengeAward challengeAward)
    {
        int i = 0;
        foreach (KeyValuePair<int, int> pair in challengeAward.DicAwards)
        {
            _listItemIcon[i].Init(pair.Key, pair.Value, 0);
            _listItemIcon[i].SetActiveEx(true);
            i++;
        }
    }

    private void InitNextAward(ChallengeAward challengeAward)
    {
        int i = 0;
        foreach (KeyValuePair<int, int> pair in challengeAward.DicAwards)
        {
            _listNextItemIcon[i].Init(pair.Key, pair.Value, 0);
            _listNextItemIcon[i].SetActiveEx(true);
            i++;
        }
    }
}
