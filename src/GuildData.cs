/*
 * Keeps the client's copy of the player's guild state and updates it from server messages through
 * the many Process overloads. Each overload writes into the shared fields and dictionaries, then
 * usually fires one of the delegates so open views can redraw. The nest dungeon data is rebuilt in
 * a fixed order: chapter data is stored first, then VisualData adds any configured guild ectypes
 * whose prerequisites are all complete. Members, applications and guild lists are keyed by name;
 * helpers and boss teams are keyed by numeric id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using clientmsg;

public class GuildData : CsharpSingleton<GuildData>
{
    public int GuildID;
    public string GuildName;
    public int GuildLevel;
    public int GuildDevelop;
    public string GuildDescribe;
    public DateTime SignTime;
    public bool Limit;
    public int Contribute;
    public int GuildApplyLvLimit;
    public int PetID;
    public int PetLevel;
    public int PetExp;
    /// <summary>
    /// Last pet reward claim time; PetReward counts six-hour slots from this value.
    /// </summary>
    public DateTime RewardTime;
    public int RaidTeamId;
    public int RaidEctypeId;
    public DateTime ExitTime;

    /// <summary>
    /// Pet entries for the guild; no shown method reads or writes this list.
    /// </summary>
    public List<PetGuildData> _ListPets = new List<PetGuildData>();

    public List<clientmsg.toUserPVPFightData> ListRaidPlayer = new List<clientmsg.toUserPVPFightData>();
    public int NestleTimes;
    public int BossTime;

    public int ChapterID;
    public int BossEctypeID;
    public bool ReturnGuildBoss;
    public string GuildBossTeamName = string.Empty;
    public System.UInt32 GuildBossTeamID;

    public GuildNestEctype Ectype;

    /// <summary>
    /// The local player's own pending applications, keyed by guild name. Filled by msgAddToGuildRes
    /// and removed when msgDealApplyNotify arrives for that guild.
    /// </summary>
    public Dictionary<string, GuildApply> SelfApply = new Dictionary<string, GuildApply>();
    public Dictionary<string, GuildBase> GuildBaseList = new Dictionary<string, GuildBase>();
    public Dictionary<int, GuildBossTeam> m_DicGuildBossTeam = new Dictionary<int, GuildBossTeam>();

    public delegate void DelegateVoid();
    public delegate void DelegateApply(GuildApply apply);
    public delegate void DelegateMember(GuildMember memeber);
    public delegate void DelegateString(string param);
    public delegate void DelegateApplyNumRefresh();
    public delegate void DelegateRefreshGuildBossTeamLst();
    public delegate void RefreshBossTeamAlreadyJoin();
    /// <summary>
    /// The static delegates are shared through the type itself, while DelegateApplyNum and the two
    /// boss-team callbacks live on the singleton instance. Every shown call site checks for null
    /// before invoking.
    /// </summary>
    public static DelegateVoid DelegateInit;
    public static DelegateVoid DelegateBaseUpdate;
    public static DelegateMember DelegateMemberUpdate;
    public static DelegateString DelegateMemberRemove;
    public static DelegateMember DelegateMemberUpdateOnlineState;
    public  DelegateApplyNumRefresh DelegateApplyNum;
    public DelegateRefreshGuildBossTeamLst RefreshGuildBossTeam;
    public RefreshBossTeamAlreadyJoin RefreshGuildBossTeamAllReadyJoin;

    /// <summary>
    /// Raised with no arguments when msgAckGuildBossTeamFight arrives.
    /// </summary>
    public event DelegateVoid On_EnterEctype;

    /// <summary>
    /// Zeroes the daily counters. On a Sunday it also clears the boss ectype and the killed
    /// chapters. It then sets ectype_id to 20001 only while fewer than two chapters are recorded;
    /// otherwise ectype_id stays 0.
    /// </summary>
    public void DailyReset()
    {
        NestleTimes = 0;
        BossTime = 0;

        DateTime curTime = DateTimeHelper.Now;

        if (curTime.Date.DayOfWeek == DayOfWeek.Sunday)
        {
            Boss.ectype_id = 0;
            Boss.kill_chapter_id.Clear();
            if (Boss.chapter_id_record.Count < 2)
            {
                Boss.ectype_id = 20001;
            }
        }
    }

    /// <summary>
    /// Helper players keyed by character id, rebuilt in full by msgGuildMembersListRes.
    /// </summary>
    public Dictionary<int,CPVPPlayer> DicNestHelpers   = new Dictionary<int,CPVPPlayer> ();

    /// <summary>
    /// Character ids picked as helpers, in order. Ids may be missing from DicNestHelpers, and
    /// GetBattleHelperList skips those.
    /// </summary>
    public List<int> ListHelpers        = new List<int>();

    public CPVPPlayer GetHelperFromCharId(int id)
    {
        if (this.DicNestHelpers.ContainsKey(id) == false)
            return null;
        return this.DicNestHelpers[id];
    }

    /// <summary>
    /// Resolves ListHelpers against DicNestHelpers, keeping the order of ListHelpers. Ids with no
    /// entry are skipped, and a player already in the result is not added again. For example, ids
    /// [5, 9, 5] with only 5 known give one player.
    /// </summary>
    public List<CPVPPlayer> GetBattleHelperList()
    {
        List<CPVPPlayer> lstHelpers = new List<CPVPPlayer>();
        foreach(int charid in this.ListHelpers)
        {
            if (this.DicNestHelpers.ContainsKey(charid) ==false)
                continue;
            if (lstHelpers.Contains(DicNestHelpers[charid]))
                continue;
            lstHelpers.Add(this.DicNestHelpers[charid]);
        }

        return lstHelpers;
    }

    /// <summary>
    /// Returns the first member found with the president position, or null if there is none.
    /// Dictionary iteration order decides which one is returned if several match.
    /// </summary>
    public GuildMember Chairman
    {
        get
        {
            foreach (var item in MemberList)
            {
                if (item.Value.OfficeID == enumGuildPosition.enumGuildPosition_President)
                {
                    return item.Value;
                }
            }
            return null;
        }
    }

    public List<GuildMember> ViceChairman
    {
        get
        {
            List<GuildMember> vices = new List<GuildMember>();
            foreach (var item in MemberList)
            {
                if (item.Value.OfficeID == enumGuildPosition.enumGuildPosition_Vice)
                {
                    vices.Add(item.Value);
                }
            }
            return vices;
        }
    }

    /// <summary>
    /// Looks up the local player by PlayerData name, so it returns null until the member list holds
    /// that name.
    /// </summary>
    public GuildMember SelfMember
    {
        get
        {
            if (MemberList.ContainsKey(PlayerData.Instance.Name))
            {
                return MemberList[PlayerData.Instance.Name];
            }
            return null;
        }
    }

    public GuildMember GetMember(string name)
    {
        if (MemberList.ContainsKey(name))
        {
            return MemberList[name];
        }
        return null;
    }

    public GuildApply GetApply(string name)
    {
        if (ApplyList.ContainsKey(name))
        {
            return ApplyList[name];
        }
        return null;
    }

    public GuildNestChapter GetNestChapter(int chapterId)
    {
        if (ChapterList.ContainsKey(chapterId))
        {
            return ChapterList[chapterId];
        }
        
        return null;
    }

    /// <summary>
    /// Searches every chapter in turn and returns the first match, so its cost grows with the
    /// chapter count.
    /// </summary>
    public GuildNestEctype GetNestEctype(int ectypeId)
    {
        foreach (var item in ChapterList)
        {
            GuildNestEctype ectype = item.Value.GetEctype(ectypeId);
            if (ectype != null)
            {
                return ectype;
            }
        }
        return null;
    }

    /// <summary>
    /// Replaces the ectype in each chapter that already lists its id. An id not found anywhere is
    /// dropped. VisualData then runs so that a newly completed ectype can unlock the ones that
    /// depend on it.
    /// </summary>
    public void UpdateNestEctype(GuildNestEctype ectype)
    {
        foreach (var item in ChapterList)
        {
            if (item.Value.EctypeList.ContainsKey(ectype.EctypeID))
            {
                item.Value.EctypeList[ectype.EctypeID] = ectype;
            }
        }
        VisualData();
    }

    /// <summary>
    /// Unlocks configured guild ectypes. An ectype is added only when it is not known yet and every
    /// id in its PreList exists and is Complete. An empty PreList counts as complete. Ectypes that
    /// already exist are left as they are. A new ectype goes into its chapter, and the chapter is
    /// created if it is missing.
    /// </summary>
    void VisualData()
    {
        List<Ectype> ectypeList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Guild);
        if (null == ectypeList)
        {
            return;
        }
        for (int i = 0; i < ectypeList.Count; i++)
        {
            bool preComplete = true;
            Ectype data = ectypeList[i];
            for (LinkedListNode<int> preid = data.PreList.First; null != preid; preid = preid.Next)
            {
                GuildNestEctype ectype = GetNestEctype(preid.Value);
                if (ectype == null)
                {
                    preComplete = false;
                    break;
                }
                if (!ectype.Complete)
                {
                    preComplete = false;
                    break;
                }
            }
            GuildNestEctype info = GetNestEctype(data.ectypeId);
            if (null == info)
            {
                if (!preComplete)
                {
                    continue;
                }

                info = new GuildNestEctype(data);
                GuildNestChapter chap = GetNestChapter(data.ChapterID);
                if (null == chap)
                {
                    ChapterList[data.ChapterID] = new GuildNestChapter(data.ChapterID, info);
                }
                else
                {
                    chap.EctypeList[info.EctypeID] = info;
                }
            }
        }
    }

    public GuildNestChapter GetNestRecord(int chapterId)
    {
        if (NestRecord.ContainsKey(chapterId))
        {
            return NestRecord[chapterId];
        }
        return null;
    }

    /// <summary>
    /// Returns how many six-hour reward slots have passed since RewardTime, capped at 4. Returns 0
    /// when the player has no guild or there is no level-up data for the pet level. Example:
    /// RewardTime at 05:00 and now 13:00 on the same day give slots 0 and 2, so the result is 2.
    /// </summary>
    public int PetReward()
    {
        DateTime curTime = DateTimeHelper.Now;

        if (CsharpSingleton<GuildData>.Instance.GuildID == 0)
        {
            return 0;
        }

        PetLevelup levelUp = CsharpSingleton<DataLoad>.Instance.GetPetLevelup(CsharpSingleton<GuildData>.Instance.PetLevel);
        if (null == levelUp)
        {
            return 0;
        }
        // Hours are counted from DateTime.MinValue, so the slot difference holds across a new
        // year.
        int nowHour =  (int)(curTime.Date - DateTime.MinValue).TotalDays * 24 + curTime.Hour;
        int lastHour = (int)(RewardTime.Date - DateTime.MinValue).TotalDays * 24 + RewardTime.Hour;
        // Integer division by 6 maps each hour to its six-hour slot: hours 0–5, 6–11, 12–17 and
        // 18–23.
        int num = UnityEngine.Mathf.Min(4, (nowHour / 6) - (lastHour / 6));
        return num;
    }

    /// <summary>
    /// Members keyed by character name; ApplyList holds incoming applications keyed by applicant
    /// name.
    /// </summary>
    public Dictionary<string, GuildMember> MemberList = new Dictionary<string, GuildMember>();
    public Dictionary<string, GuildApply> ApplyList = new Dictionary<string, GuildApply>();
    public Dictionary<int, GuildNestChapter> ChapterList = new Dictionary<int, GuildNestChapter>();
    /// <summary>
    /// Cleared and refilled by msgGuildNestInfoRes, while ChapterList there is only overwritten per
    /// chapter.
    /// </summary>
    public Dictionary<int, GuildNestChapter> NestRecord = new Dictionary<int, GuildNestChapter>();
    public GuildBoss Boss = new GuildBoss();

    public void Process(msgSetAddToGuildTypeRes msg)
    {
        Limit = msg.limit;
    }

    public void Process(clientmsg.msgAckSetGuildApplyLv msg)
    {
        this.GuildApplyLvLimit = (int)msg.lv;
    }


    /// <summary>
    /// Records the local player's own application locally, stamped with the client clock rather
    /// than a server time.
    /// </summary>
    public void Process(msgAddToGuildRes msg)
    {
        GuildApply apply = new GuildApply();
        apply.RoleName = PlayerData.Instance.Name;
        apply.GuildName = msg.guild_name;
        apply.ApplyTime = DateTimeHelper.Now;
        SelfApply[msg.guild_name] = apply;
    }

    public void Process(msgNotifyAddNewGuildRes msg)
    {
        if (null == msg.data)
        {
            return;
        }
        ApplyList[msg.data.char_name] = new GuildApply(msg.data);
        if (null != DelegateBaseUpdate)
            DelegateBaseUpdate();
    }

    /// <summary>
    /// Replaces the whole application list. Unlike msgNotifyAddNewGuildRes, it fires no delegate.
    /// </summary>
    public void Process(msgViewAddToGuildListRes msg)
    {
        ApplyList.Clear();
        foreach (var item in msg.data)
        {
            ApplyList[item.char_name] = new GuildApply(item);
        }
    }

    public void Process(msgDealApplyNotify msg)
    {
        SelfApply.Remove(msg.guild_name);
    }

    public void Process(msgDestroyGuildRes msg)
    {
        GuildID = 0;
        GuildName = string.Empty;
        if (null != DelegateInit)
            DelegateInit();
    }

    /// <summary>
    /// Also clears PetData's m_UPPets, which leaving the guild does not share with disbanding.
    /// </summary>
    public void Process(msgQuitFromGuildRes msg)
    {
        GuildID = 0;
        CsharpSingleton<PetData>.Instance.m_UPPets.Clear();
        GuildName = string.Empty;
        if (null != DelegateInit)
            DelegateInit();
    }

    /// <summary>
    /// Adds or replaces a single member without notifying any view.
    /// </summary>
    public void Process(msgSendGuildMember msg)
    {
        MemberList[msg.members.char_name] = new GuildMember(msg.members);
    }

    public void Process(msgGuildDescribeRes msg)
    {
        GuildDescribe = msg.describe;
        if (null != DelegateBaseUpdate)
            DelegateBaseUpdate();
    }

    public void Process(msgCenterGuildKitchRes msg)
    {
        MemberList.Remove(msg.mem_name);
        if (null != DelegateMemberRemove)
            DelegateMemberRemove(msg.mem_name);
    }

    public void Process(msgCenterGuildQuitRes msg)
    {
        MemberList.Remove(msg.mem_name);
        if (null != DelegateMemberRemove)
            DelegateMemberRemove(msg.mem_name);
    }

    /// <summary>
    /// Sets GuildID, but the name is only cleared when the id is 0. ExitTime changes only for a
    /// positive timestamp. The player's own position is updated only if the player is already in
    /// MemberList. Boss is replaced only when the message carries one. VisualData runs last so that
    /// unlocks reflect the current chapters.
    /// </summary>
    public void Process(msgUserGuildInfoRes msg)
    {
        GuildID = (int)msg.guild_id;
        if (0 == GuildID)
        {
            GuildName = string.Empty;
        }
        if (msg.exit_guild_time > 0)
        {
            ExitTime = DateTimeHelper.FromTimestamp(msg.exit_guild_time);
        }
        GuildMember self = SelfMember;
        if (null != self)
        {
            self.OfficeID = msg.position;
            if (null != DelegateMemberUpdate)
                DelegateMemberUpdate(self);
        }
        if (msg.guild_boss != null)
        {
            Boss = msg.guild_boss;
        }
        VisualData();
    }

    public void Process(msgGuildPositionSetRes msg)
    {
        if (this.MemberList.ContainsKey(msg.char_name))
        {
            MemberList[msg.char_name].OfficeID = msg.guild_position;
            if (null != DelegateMemberUpdate)
                DelegateMemberUpdate(MemberList[msg.char_name]);
        }
    }

    /// <summary>
    /// When a member goes offline, the offline time is stamped with the client clock.
    /// </summary>
    public void Process(msgGuildMemberIsOnlineNotify msg)
    {
        if (MemberList.ContainsKey(msg.name))
        {
            MemberList[msg.name].Online = msg.isOnline;
            if (!msg.isOnline)
            {
                MemberList[msg.name].OffLineTime = DateTimeHelper.Now;
            }
            if (null != DelegateMemberUpdateOnlineState)
                DelegateMemberUpdateOnlineState(MemberList[msg.name]);
        }
    }

    public void Process(msgGuildSignRes msg)
    {
        SignTime = DateTimeHelper.FromTimestamp(msg.guild_sign_time);
        if (null != DelegateBaseUpdate)
            DelegateBaseUpdate();
    }

    public void Process(msgRefreshDevelop msg)
    {
        GuildDevelop = (int)msg.develop;
    }

    /// <summary>
    /// Full guild refresh: overwrites the base fields, rebuilds MemberList from scratch, then fires
    /// DelegateInit once everything is in place.
    /// </summary>
    public void Process(msgGuildInfoRes msg)
    {
        GuildID = (int)msg.guild_id;
        GuildName = msg.guild_name;
        GuildLevel = (int)msg.guild_lv;
        GuildDevelop = (int)msg.guild_develop;
        GuildDescribe = msg.describe;
        Limit = msg.limit;
        GuildApplyLvLimit = (int)msg.applylv;
        MemberList.Clear();
        foreach (var item in msg.members)
        {
            MemberList[item.char_name] = new GuildMember(item);
        }
        if (null != DelegateInit)
            DelegateInit();
    }

    /// <summary>
    /// Rebuilds the helper dictionary. For a repeated charid the first entry wins, and entries that
    /// fail ClientmsgExtensions.Valid are skipped.
    /// </summary>
    public void Process(msgGuildMembersListRes msg)
    {
        this.DicNestHelpers.Clear();

        foreach (var item in msg.user_info_list)
        {
            if (this.DicNestHelpers.ContainsKey((int)item.charinfo.charid))
                continue;

            if (ClientmsgExtensions.Valid(item) == false)
            {
                continue;
            }
            this.DicNestHelpers.Add((int)item.charinfo.charid, new CPVPPlayer(item));
        }
    }

    /// <summary>
    /// Chapters in the message overwrite matching entries, and chapters absent from the message
    /// stay. VisualData must follow the chapter load so that prerequisites are checked against the
    /// fresh data.
    /// </summary>
    public void Process(msgGuildNestInfoRes msg)
    {
        foreach (var item in msg.guild_nest)
        {
            ChapterList[(int)item.chapter_id] = new GuildNestChapter(item);
        }

        VisualData();

        NestRecord.Clear();
        foreach (var item in msg.guild_nest_record)
        {
            NestRecord[(int)item.chapter_id] = new GuildNestChapter(item);
        }
    }

    public void Process(msgViewGuildNestInfoRes msg)
    {
        if (null == msg.nest_ectype)
        {
            return;
        }
        UpdateNestEctype(new GuildNestEctype(msg.nest_ectype));
    }

    public void Process(msgGuildListRes msg)
    {
        GuildBaseList.Clear();
        foreach (var item in msg.guild_base)
        {
            GuildBaseList[item.guild_name] = item;
        }
    }

    /// <summary>
    /// Rebuilds the boss team table by team id, then calls the list refresh before the
    /// already-joined refresh.
    /// </summary>
    public void Process(NotifyGuldBossTeamList msg)
    {
        m_DicGuildBossTeam.Clear();
        foreach (var team in msg.lst_team)
        {
            m_DicGuildBossTeam[(int)team.team_id] = team;
        }

        if (null != RefreshGuildBossTeam)
        {
            RefreshGuildBossTeam();
        }

        if (null != RefreshGuildBossTeamAllReadyJoin)
        {
            RefreshGuildBossTeamAllReadyJoin();
        }
    }

    public void Process(msgNotifyGuildBossInfo msg)
    {
        if (msg.guild_boss != null)
        {
            Boss = msg.guild_boss;
        }
    }

    /// <summary>
    /// Sets the boss ectype to the first raid ectype returned for the chapter. Nothing changes when
    /// the list is null or empty.
    /// </summary>
    public void Process(msgAckOpenGuildBoss msg)
    {
        int chapterID = (int)msg.chapter_id;
        List<Ectype> ectypeList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(chapterID, EctypeType.Raid);
        if (ListHelper.IsNullOrEmpty(ectypeList))
            return;
        Boss.ectype_id = (uint)ectypeList[0].ectypeId;
    }

    public clientmsg.GuildImpeachForVice _GuildImpeach;
    public void Process(msgNotifyGuildImpeach msg)
    {
        this._GuildImpeach = msg.impeach_for_vice;
    }

    public bool CanShowGuildTip = false;

    public void Process(msgAckGuildBossTeamFight msg)
    {
        if (On_EnterEctype != null)
            On_EnterEctype();
    }

    /// <summary>
    /// Forwards the result to the battle UI only when a UI_BattleControl instance exists in the
    /// scene.
    /// </summary>
    public void Process(clientmsg.MstNotifyUserGuildBossTeamFightSelfResultForShow msg)
    {
        UI_BattleControl ui = SceneSingleton<UI_BattleControl>.Instance;
        if (null != ui)
        {
            ui.OnMsgRaidFightEndRes(msg.user_fight_result_for_show);
        }
    }
}
