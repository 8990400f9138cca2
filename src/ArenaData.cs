/*
 * Keeps the client's arena state, filled from server responses: the opponent list, the ranking
 * list, the player's own rank and rank trend, fight count, next fight time and fight records. Each
 * handler replaces or updates its own part of the state and then calls one of three static
 * delegates so that listening UI can redraw. DelegateRefresh follows a new opponent list,
 * DelegateRanking follows a new ranking list, and DelegateSelfRank follows changes to own rank or
 * fight time. RecordTime is loaded lazily from PlayerPrefs under a key made of the player name
 * plus the FivePVPOrder name.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;


public class ArenaData : CsharpSingleton<ArenaData>
{
	public delegate void DelegateArena();
    public static ArenaData.DelegateArena DelegateRanking;
    public static ArenaData.DelegateArena DelegateRefresh;
    public static ArenaData.DelegateArena DelegateSelfRank;
    public List<CPVPPlayer> m_PVPPlayers;
	public List<PVPDBData> m_PVPRanking;
	public int m_SelfRank;
	public int m_FightNum;
	public DateTime m_FightTime;
	public PVPUpOrDown m_RankFlag;
	public List<PVPFightRecord> m_RecordList;
	public int m_HistoryMasterRank;
	private DateTime recordTime;
	public CPVPPlayer m_PVPPlayer;

	public ArenaData()
	{
		this.m_PVPPlayers = new List<CPVPPlayer>();
		this.m_PVPRanking = new List<PVPDBData>();
		this.m_RecordList = new List<PVPFightRecord>();
		this.recordTime = DateTime.MinValue;
	}

	public DateTime RecordTime
	{
		get
		{
			// MinValue means "not loaded yet". If no PlayerPrefs key exists, the value stays
			// MinValue and the lookup is tried again on the next read. The setter only changes the
			// cached value.
			if (this.recordTime != DateTime.MinValue)
				return this.recordTime;
			if (PlayerPrefs.HasKey(PlayerData.Instance.Name + CharacterOrder.FivePVPOrder.ToString()))
				this.recordTime = DateTimeHelper.Parse(PlayerPrefs.GetString(PlayerData.Instance.Name + CharacterOrder.FivePVPOrder.ToString()));
			return this.recordTime;
		}
		set
		{
			this.recordTime = value;
		}
	}

	public void OnMsgPvPPlayer(msgRankOtherDataRes msg)
	{
		// Revenge responses leave the current opponent list untouched.
		if (msg.revenge)
			return;
		this.m_PVPPlayers.Clear();
		foreach (toUserPVPFightData fightData in msg.data)
		{
			// Entries missing char info or pro info are dropped, so the list can be shorter than
			// msg.data.
			if (fightData == null || fightData.charinfo == null || fightData.pro_info == null)
				continue;
			this.m_PVPPlayers.Add(new CPVPPlayer(fightData));
		}
		if (ArenaData.DelegateRefresh != null)
			ArenaData.DelegateRefresh.Invoke();
	}

	public void OnMsgRank(msgRequestRankingRes msg)
	{
		this.m_PVPRanking = new List<PVPDBData>(msg.data);
		if (ArenaData.DelegateRanking == null)
			return;
		ArenaData.DelegateRanking.Invoke();
	}

	public void Process(msgRankRefreshRes msg)
	{
		if (msg.refresh == null)
			return;
		foreach (PVPDBData rankData in msg.refresh.data)
		{
			// Only FivePVPOrder entries whose name equals the player's name get past this check.
			// The delegate fires once for each matching entry.
			if (rankData.type == CharacterOrder.OnePVPOrder || !(rankData.name == PlayerData.Instance.Name) || rankData.type != CharacterOrder.FivePVPOrder)
				continue;
			this.m_SelfRank = (int)rankData.rank;
			this.m_RankFlag = rankData.status;
			if (ArenaData.DelegateSelfRank != null)
				ArenaData.DelegateSelfRank.Invoke();
		}
	}

	public void Process(msgPVPFightRequestRes msg)
	{
		this.m_FightTime = msg.can_fight_time.FromTimestamp();
		// Counts fight requests answered since this object was created, starting from 0.
		this.m_FightNum = this.m_FightNum + 1;
		if (ArenaData.DelegateSelfRank == null)
			return;
		ArenaData.DelegateSelfRank.Invoke();
	}

	public void Process(msgPVPFightTimeRefreshRes msg)
	{
		// A fight time refresh sets the next allowed fight time to now.
		this.m_FightTime = DateTimeHelper.Now;
		if (ArenaData.DelegateSelfRank == null)
			return;
		ArenaData.DelegateSelfRank.Invoke();
	}

	public void Process(msgRefreshPVPFightRecord msg)
	{
		if (msg.pvp_record == null)
			return;
		// Records are appended with no limit and no duplicate check, and records of other rank
		// types are ignored.
		if (msg.pvp_record.rank_type == CharacterOrder.FivePVPOrder)
			this.m_RecordList.Add(msg.pvp_record);
	}
}
