/*
 * Represents one leaderboard tab. Init configures it from a rank config row, and On_Toogle decides
 * on selection whether to request fresh data from the server or reuse the cache. Refresh turns the
 * cached RankData entry into rows for the shared UI_RankData panel. Tabs 1 and 2 read player
 * rankings and tab 3 the guild ranking; the index also picks the EOrderType sent with requests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
/// <summary>
/// Looping grid binding UI_RankIcon cells to AllRankType entries; it is the concrete type
/// UI_RankData serialises for its list.
/// </summary>
public class UI_RankGrid : UI_LoopGrid<UI_RankIcon, AllRankType> { }
public class UI_RankGroup : MonoBehaviour
{
    /// <summary>
    /// Refresh policy from config: RealTime re-requests on every selection, and Everyday requests
    /// at most once per 05:00 reset.
    /// </summary>
    public enum RefreshType : int
    {
        None = 0,
        Everyday,
        RealTime,
    }

    [SerializeField]
    UILabel _LabelToggle = null;
    [SerializeField]
    UIToggle _Toggle = null;
    [SerializeField]
    UILabel m_LabelType = null;
    
    [SerializeField]
    private UI_RankData m_ArenaRank = null;
    [SerializeField]
    private GameObject m_Grid = null;
    /// <summary>
    /// Rank config index this tab was built from; GetRankType and Refresh treat 1 as Power, 2 as
    /// Star and 3 as Guild.
    /// </summary>
    public int TypeIndex;
    RefreshType m_RefreshType;

    EOrderType m_OrderTypoe = EOrderType.eOrderType_Power;

    /// <summary>
    /// A missing config row returns with labels unset. Config RefreshType 0 means real-time and any
    /// other value means daily; the tab whose row index is 1 starts selected.
    /// </summary>
    public void Init(int index)
    {
        TypeIndex = index;

        Rank rank = null;
        rank = CsharpSingleton<DataLoad>.Instance.GetRankData(index);
        if (rank == null)
        {
            return;
        }
        if (rank.RefreshType == 0)
        {
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankGroup1"));
            m_RefreshType = RefreshType.RealTime;
        }
        else
        {
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankGroup2"));
            m_RefreshType = RefreshType.Everyday;
        }
        _LabelToggle.SetTextEx(rank.Name);
        if (rank.index == 1)
        {
            this._Toggle.startsActive = true;
        }
    }

    /// <summary>
    /// Indices outside 1–3 leave the previous order type, which is Power by default.
    /// </summary>
    public void GetRankType(int index)
    {
        switch (index)
        {
            case 1:
                m_OrderTypoe = EOrderType.eOrderType_Power;
                break;
            case 2:
                m_OrderTypoe = EOrderType.eOrderType_Star;
                break;
            case 3:
                m_OrderTypoe = EOrderType.eOrderType_Guild;
                break;
        }
    }

    /// <summary>
    /// Only the first cached entry for the index is used, with at most 50 rows, e.g. 73 cached
    /// briefs give 50 rows and 20 give 20.
    /// </summary>
    public void Refresh()
    {

        m_Grid.SetActiveEx(true);
        if (TypeIndex != 3)
        {
            int count = 0;
            List<AllRankType> playerlist = new List<AllRankType>();

            if (!CsharpSingleton<RankData>.Instance.m_DicPlayerRank.ContainsKey(TypeIndex))
            {
                Debug.LogError("There is No Key----------" + TypeIndex);
                return;
            }
            if (CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].rank_in.order_brief_info.Count >= 50)
            {
                count = 50;
            }
            else
            {
                count = CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].rank_in.order_brief_info.Count;
            }

            for (int i = 0; i < count; i++)
            {
                AllRankType al = new AllRankType(null, null, null, CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].rank_in.order_brief_info[i], null);
                playerlist.Add(al);
            }

            // Only indices 1 and 2 map to a board type; any other index reaching this branch is
            // passed as None.
            RankData.RankType type = RankData.RankType.None;
            if (TypeIndex == 1)
            {
                type = RankData.RankType.Power;
            }
            if (TypeIndex == 2)
            {
                type = RankData.RankType.Star;
            }
            // On an empty board the grid is hidden and the header gets selfnum 0, which shows the
            // not-on-board marker.
            if (CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].rank_in.order_brief_info.Count == 0)
            {
                DestroyClone();
                m_ArenaRank.Init(playerlist, type, 0);

                return;
            }
            m_ArenaRank.Init(playerlist, type, (int)CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].self.current_rank, (int)CsharpSingleton<RankData>.Instance.m_DicPlayerRank[TypeIndex][0].self.value);
        }

        if (TypeIndex == 3)
        {

            int count = 0;
            List<AllRankType> guildlist = new List<AllRankType>();
            if (!CsharpSingleton<RankData>.Instance.m_DicGuildRank.ContainsKey(TypeIndex))
            {
                Debug.LogError("There is No Key----------" + TypeIndex);
                return;
            }
            if (CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].rank_in.order_brief_info.Count >= 50)
            {
                count = 50;
            }
            else
            {
                count = CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].rank_in.order_brief_info.Count;
            }
            for (int i = 0; i < count; i++)
            {
                AllRankType al = new AllRankType(null, null, null, null, CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].rank_in.order_brief_info[i]);
                guildlist.Add(al);
            }
            if (CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].rank_in.order_brief_info.Count == 0)
            {
                m_ArenaRank.Init(guildlist, RankData.RankType.Guild, 0);
                DestroyClone();
                return;
            }
            // A missing self entry is shown as not ranked, with value 0.
            if (CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].self == null)
            {
                m_ArenaRank.Init(guildlist, RankData.RankType.Guild, 0);
                return;
            }
            // The guild board shows the guild's power where player boards use value.
            m_ArenaRank.Init(guildlist, RankData.RankType.Guild, (int)CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].self.current_rank, (int)CsharpSingleton<RankData>.Instance.m_DicGuildRank[TypeIndex][0].self.power);
        }
    }

    public void DestroyClone()
    {
       m_Grid.SetActiveEx(false);
    }

    /// <summary>
    /// Runs on every toggle change but acts only when the toggle turns on; the daily cut-off is
    /// 05:00 today.
    /// </summary>
    public void On_Toogle()
    {
        DateTime time;
        DateTime now = DateTimeHelper.Now;
        time = new DateTime(now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 5, 0, 0);
        if (_Toggle.value)
        {
            GetRankType(TypeIndex);
            if (m_RefreshType == RefreshType.RealTime)
            {
                NetMsg.Instance.SendReqRankInfo(m_OrderTypoe);

            }
            else
            {
                if (CsharpSingleton<RankData>.Instance.m_DicRefreshTime.ContainsKey(TypeIndex))
                {
                    // Re-requests only if the last fetch was before today's 05:00 and 05:00 has
                    // passed. E.g. last fetch 23:00 yesterday and now 06:00 sends a request; now
                    // 04:00, or a last fetch at 05:30 today, uses the cache via Refresh.
                    if (DateTimeHelper.Parse(CsharpSingleton<RankData>.Instance.m_DicRefreshTime[TypeIndex]) < time && DateTimeHelper.Now >= time)
                    {
                        NetMsg.Instance.SendReqRankInfo(m_OrderTypoe);
                        CsharpSingleton<RankData>.Instance.m_DicRefreshTime[TypeIndex] = DateTimeHelper.Now.ToString();
                    }
                    else
                    {
                        Refresh();
                    }
                }
                else
                {
                    // The first selection with no recorded fetch always requests, and stores the
                    // time as a string that is parsed back above.
                    NetMsg.Instance.SendReqRankInfo(m_OrderTypoe);
                    CsharpSingleton<RankData>.Instance.m_DicRefreshTime[TypeIndex] = DateTimeHelper.Now.ToString();
                }
            }
        }
    }
}
