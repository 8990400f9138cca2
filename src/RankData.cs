/*
 * Caches leaderboard lists received from the server in a singleton. Process files each order-info
 * reply under its integer order type and then notifies any registered refresh delegate.
 * AllRankType is a plain holder for one entry from any of five ranking sources.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class RankData : CsharpSingleton<RankData>
{
    /// <summary>
    /// 保存所有信息
    /// </summary>
    public Dictionary<int, string> m_DicRefreshTime = new Dictionary<int, string>();
    /// <summary>
    /// Keyed by (int)EOrderType; each reply replaces the whole list for its key.
    /// </summary>
    public Dictionary<int, List<GuildOrderBriefInfoForShow>> m_DicGuildRank = new Dictionary<int, List<GuildOrderBriefInfoForShow>>();
    public Dictionary<int, List<PlayerOrderBriefInfoForShow>> m_DicPlayerRank = new Dictionary<int, List<PlayerOrderBriefInfoForShow>>();
    public List<AllRankType> m_lstArenaData = new List<AllRankType>();

    public delegate void DelegateRefresh(int index);

    /// <summary>
    /// Invoked by Process with the order type of each handled message, whatever that type is.
    /// </summary>
    public DelegateRefresh DelegateRefreshInfo;
    public enum RankType
    {
        None,
        Arena,
        Guild,
        Tower,
        WorldBoss,
        Star,
        Power,
    }

    public bool firstOpen = true;

    public void Process(msgAckOrderInfo msg)
    {
        // Power and Star replies fill the player dictionary, Guild replies fill the guild
        // dictionary, and any other order type stores nothing but still fires the delegate below.
        if (msg.eOrderType == EOrderType.eOrderType_Power)
        {
            m_DicPlayerRank[(int)msg.eOrderType] = msg.player_show;
        }

        if (msg.eOrderType == EOrderType.eOrderType_Star)
        {
            m_DicPlayerRank[(int)msg.eOrderType] = msg.player_show;
        }

        if (msg.eOrderType == EOrderType.eOrderType_Guild)
        {
            m_DicGuildRank[(int)msg.eOrderType] = msg.guild_show;
        }

        if(null != DelegateRefreshInfo)
        {
            DelegateRefreshInfo((int)msg.eOrderType);
        }
    }
}

public class AllRankType
{
    public PVPDBData m_ArenaData;
    public TowerRank m_TowerData;
    public BossRank m_WorldBossData;
    public SinglePlayerOrderBriefInfo m_PlayerData;
    public SingleGuildOrderBriefInfo m_GuildData;

    /// <summary>
    /// Parameters are assigned in order to the arena, tower, world boss, player and guild fields.
    /// </summary>
    public AllRankType(PVPDBData data1, TowerRank data2, BossRank data3, SinglePlayerOrderBriefInfo data4, SingleGuildOrderBriefInfo data5)
    {
        m_ArenaData = data1;
        m_TowerData = data2;
        m_WorldBossData = data3;
        m_PlayerData = data4;
        m_GuildData = data5;
    }
}
