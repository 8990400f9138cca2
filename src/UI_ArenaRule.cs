/*
 * Fills an arena rank-reward tip from shared singletons. The public InitAward first hides every
 * reward icon. It then writes the player's current rank and historical best rank into the top
 * label and sets the title. Last, it looks up the award row for the current rank and hands that
 * row to the private overload, which reveals one icon per award entry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组队奖励界面
/// </summary>
public class UI_ArenaRule : UI_RuleTip
{
    #region UNITY EDITOR VARS

    [SerializeField]
    private UILabel _LabelTop;
    [SerializeField]
    private UILabel _LabelTitle;
    [SerializeField]
    private List<ItemIcon> _listItemIcon = new List<ItemIcon>();

    #endregion

    #region FUNCTION

    public void InitAward()
    {
        // Every icon is hidden first, so slots used by an earlier call stay hidden when the new
        // rank has fewer award entries.
        for (int i = 0; i < _listItemIcon.Count; i++)
        {
            _listItemIcon[i].SetActiveEx(false);
        }

        _LabelTop.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ArenaRule1")
            .FormatEx(CsharpSingleton<ArenaData>.Instance.m_SelfRank, 
            CsharpSingleton<ArenaData>.Instance.m_HistoryMasterRank));

        _LabelTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("TeamArenaClearTitle"));


        ArenaAward AwardConfig = CsharpSingleton<DataLoad>.Instance.GetArenaAwardFromRankNum(CsharpSingleton<ArenaData>.Instance.m_SelfRank);

        if (AwardConfig == null)
        {
            return;
        }
        InitAward(AwardConfig);
    }

    /// <summary>
    /// 显示排名对应的奖励物品
    /// </summary>
    /// <param name="arenaAward">奖励配置</param>
    private void InitAward(ArenaAward arenaAward)
    {
        int i = 0;
        // Icons are filled in the dictionary's enumeration order, with each entry's key and value
        // passed to Init.
        foreach (KeyValuePair<int, int> pair in arenaAward.DicAwards)
        {
            _listItemIcon[i].Init(pair.Key, pair.Value);

            _listItemIcon[i].SetActiveEx(true);

            i++;
        }
    }

    #endregion
}
