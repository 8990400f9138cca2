/*
 * Client-side achievement checker held as a singleton. It keeps the ids of finished achievements
 * and of claimed grade awards, tests locally whether an unfinished achievement's condition now
 * holds, and when it does, sends a reach request through NetMsg with the achievement id and any
 * context the condition needs. Callers pass a list of achievement types to RefreshAchievemenmt, or
 * for formation-based types to RefreshAchievemenmtArray. These pick the unfinished achievements of
 * the player's camp and send each through EnableAchieve or ArrayAchievement to a type-specific
 * check. Server acknowledgements reach AckArchievementReach and AckGradeShopAward, which update
 * the two lists that filtering, sorting, grade totals and the award tip later read.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton through CsharpSingleton. SetAchievementTip reads the two lists through Instance rather
/// than through this, so it works on the shared instance's state.
/// </summary>
public class AchievementData : CsharpSingleton<AchievementData>
{
    /// <summary>
    /// Callback signature for award refresh. It receives the award id that AckGradeShopAward has
    /// just recorded.
    /// </summary>
    public delegate void RefreshAwardIcon(uint index);

    /// <summary>
    /// Ids of achievements the server has confirmed as reached, appended by AckArchievementReach
    /// with no duplicate check. GetTeamDetial sorts this list in place, so after that call it is
    /// ascending; otherwise it keeps append order. GetNeedAchievementByType, SortLst, GetGrade and
    /// SetAchievementTip all read it.
    /// </summary>
    public List<int> m_lstAchievementAlredyFinish = new List<int>();

    /// <summary>
    /// Ids of grade awards already claimed, appended by AckGradeShopAward. SetAchievementTip skips
    /// any award whose Index appears here.
    /// </summary>
    public List<uint> m_lstAchievementAwardAlreadyGet = new List<uint>();

    public uint m_AchievementPoint;

    /// <summary>
    /// Static, so a single subscriber slot is shared. AckGradeShopAward invokes it only when it is
    /// non-null.
    /// </summary>
    public static AchievementData.RefreshAwardIcon DelegateRefreshAwardInfo;

    /// <summary>
    /// Builds the display list for one achievement team. GetAchieventTeam yields chains keyed by
    /// int, each an ordered list of achievements. For each chain the result holds: the first entry
    /// when nothing in the chain is finished; the furthest finished entry, preceded by its
    /// successor, when a successor exists; or only the last entry when the chain's end is finished.
    /// Example: chain [101,102,103] with 101 and 102 finished adds 103, then 102.
    /// </summary>
    public List<Achievement> GetTeamDetial(int team)
    {
        List<Achievement> list = new List<Achievement>();
        Dictionary<int, List<Achievement>> dictionary = new Dictionary<int, List<Achievement>>();
        dictionary.AddRangEx(CsharpSingleton<DataLoad>.Instance.GetAchieventTeam(team));
        // Fast path: with nothing finished, every chain contributes its first entry and the final
        // sort is skipped, so the result follows dictionary enumeration order. Each chain must
        // hold at least one entry because element 0 is read.
        if (this.m_lstAchievementAlredyFinish.Count == 0)
        {
            using (Dictionary<int, List<Achievement>>.Enumerator enumerator = dictionary.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, List<Achievement>> current = enumerator.Current;
                    list.Add(current.Value[0]);
                }
            }
            return list;
        }
        // Sorts the shared finished list ascending in place. This change persists and every later
        // reader of m_lstAchievementAlredyFinish sees the new order.
        this.m_lstAchievementAlredyFinish.Sort(delegate(int a, int b)
        {
            return a - b;
        });
        using (Dictionary<int, List<Achievement>>.Enumerator enumerator2 = dictionary.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                KeyValuePair<int, List<Achievement>> current2 = enumerator2.Current;
                // num tracks the highest position in this chain reached by any finished
                // achievement; -1 means none is finished.
                int num = -1;
                for (int i = 0; i < this.m_lstAchievementAlredyFinish.Count; i++)
                {
                    Achievement achievent = CsharpSingleton<DataLoad>.Instance.GetAchievent(this.m_lstAchievementAlredyFinish[i]);
                    // Matching uses the list's Contains and IndexOf on the object GetAchievent
                    // returns, so a finished id counts only when that object matches an entry
                    // stored in the chain.
                    if (achievent != null && current2.Value.Contains(achievent) && current2.Value.IndexOf(achievent) > num)
                    {
                        num = current2.Value.IndexOf(achievent);
                    }
                }
                if (num >= 0)
                {
                    // Not at the chain's end, so the next goal is shown first and the finished
                    // entry second. Example: num 1 in a chain of 3 adds Value[2], then Value[1].
                    if (num < current2.Value.Count - 1)
                    {
                        list.Add(current2.Value[num + 1]);
                        list.Add(current2.Value[num]);
                    }
                    else
                    {
                        // The last entry is finished and there is no next goal, so only that entry
                        // is shown.
                        list.Add(current2.Value[num]);
                    }
                }
                else
                {
                    // Nothing in this chain is finished, so its first entry is the current goal.
                    list.Add(current2.Value[0]);
                }
            }
        }
        // Places unfinished entries ahead of finished ones, each group in ascending Index order;
        // see SortLst.
        list.Sort(new Comparison<Achievement>(this.SortLst));
        return list;
    }

    /// <summary>
    /// Comparison used by GetTeamDetial. Each finished achievement gets 1,000,000 added to its
    /// Index, which puts it after every unfinished one as long as Indexes stay below that offset.
    /// Example: unfinished 103 scores 103 and finished 102 scores 1,000,102, so 103 sorts first.
    /// Each call runs two linear Contains scans over the finished list.
    /// </summary>
    private int SortLst(Achievement a, Achievement b)
    {
        int num = a.Index;
        int num2 = b.Index;
        if (this.m_lstAchievementAlredyFinish.Contains(a.Index))
        {
            num += 1000000;
        }
        if (this.m_lstAchievementAlredyFinish.Contains(b.Index))
        {
            num2 += 1000000;
        }
        return num - num2;
    }

    /// <summary>
    /// Returns every configured achievement of the given type that is not yet finished and fits the
    /// player's camp. For ENUM_CAMPTYPE_BL, Fraction must be 2 or 0; for any other camp, Fraction
    /// must be 1 or 0. Fraction 0 therefore appears for both camps. The order follows enumeration
    /// of m_dicAchievement's Values, and a type with no match yields an empty list.
    /// </summary>
    public List<Achievement> GetNeedAchievementByType(int type)
    {
        List<Achievement> list = new List<Achievement>();
        foreach (Achievement current in CsharpSingleton<DataLoad>.Instance.m_dicAchievement.Values)
        {
            if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
            {
                if (current.Fraction == 2 || current.Fraction == 0)
                {
                    if (!this.m_lstAchievementAlredyFinish.Contains(current.Index) && current.Type == type)
                    {
                        list.Add(current);
                    }
                }
            }
            else if (current.Fraction == 1 || current.Fraction == 0)
            {
                if (!this.m_lstAchievementAlredyFinish.Contains(current.Index) && current.Type == type)
                {
                    list.Add(current);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Entry point for checks that need a formation. Only types 2, 4, 5, 6, 10, 28 and 29 go on to
    /// GetArrayTypeAchievement with the formation index; a null achievement or any other type does
    /// nothing.
    /// </summary>
    public void ArrayAchievement(Achievement achievement, int formationIndex)
    {
        if (achievement == null)
        {
            return;
        }
        switch (achievement.Type)
        {
            case 2:
            case 4:
            case 5:
            case 6:
            case 10:
            case 28:
            case 29:
                this.GetArrayTypeAchievement(achievement, formationIndex);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Checks one achievement that needs no formation context and sends a reach request if its
    /// condition holds. Most cases compare a single player counter with
    /// m_lstAchievementRequest[0].Index, so those types need a non-empty request list. Types 7, 15,
    /// 25 and 32 walk every request entry. Types without a case, including the formation types, do
    /// nothing. Sending only asks the server; the finished list changes later, in
    /// AckArchievementReach.
    /// </summary>
    public void EnableAchieve(Achievement achievement)
    {
        if (achievement == null)
        {
            return;
        }
        switch (achievement.Type)
        {
            // Types 1 and 3 count heroes across the master and retinue lists;
            // GetHeroTypeAchievement decides and sends.
            case 1:
            case 3:
                this.GetHeroTypeAchievement(achievement);
                return;
            case 8:
                // Player level, cast to int, against the threshold.
                if ((int)PlayerData.Instance.Level >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list, 0u, 0u, 0u, false);
                    return;
                }
                return;
            // Each request entry names a level id (Index) and a required pass count (Num). The
            // first shortfall stops the loop and no request is sent.
            case 7:
                {
                    bool flag = true;
                    using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            AchieventDrop current = enumerator.Current;
                            if (!this.GetNumEctypePassCount(current.Index, current.Num))
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    if (flag)
                    {
                        List<uint> list2 = new List<uint>();
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list2, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 13:
                // Compose counter from the history record, compared with the threshold.
                if ((int)PlayerData.Instance.m_HistoryRecord.ComposeNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list3 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list3, 0u, 0u, 0u, false);
                    return;
                }
                return;
            // Each entry is an item config id and a required count. On success, the matching item
            // instance indices ride along in the list argument, in request order. The first
            // missing or short item aborts without sending.
            case 15:
                {
                    bool flag2 = true;
                    List<uint> list4 = new List<uint>();
                    using (List<AchieventDrop>.Enumerator enumerator2 = achievement.m_lstAchievementRequest.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            AchieventDrop current2 = enumerator2.Current;
                            uint item;
                            if (!this.GetSpecicalItemNum(current2.Index, current2.Num, out item))
                            {
                                flag2 = false;
                                break;
                            }
                            list4.Add(item);
                        }
                    }
                    if (flag2)
                    {
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list4, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 16:
                // Type 16 hands its threshold to GetMasterProNum, which looks for the largest
                // group of masters sharing a Type.
                this.GetMasterProNum(achievement.m_lstAchievementRequest[0].Index, achievement.Index);
                return;
            case 17:
                // Type 17 hands its threshold to GetMasterTypeNum, which counts distinct master
                // Types.
                this.GetMasterTypeNum(achievement.m_lstAchievementRequest[0].Index, achievement.Index);
                return;
            case 18:
                // Player Money, cast to int, against the threshold.
                if ((int)PlayerData.Instance.Money >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list5 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list5, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 19:
                {
                    int num = 0;
                    // Reads the held count of the item with config id 20; if the player holds
                    // none, the count is zero.
                    CItem itemFromID = PlayerData.Instance.GetItemFromID(20);
                    if (itemFromID != null)
                    {
                        num = (int)itemFromID.ItemNum;
                    }
                    if (num >= achievement.m_lstAchievementRequest[0].Index)
                    {
                        List<uint> list6 = new List<uint>();
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list6, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 20:
                // Unlike the other cases, this one sends a request for each pet at or above the
                // level threshold, each carrying that pet's Index in the sixth argument. Several
                // qualifying pets therefore produce several requests for the same achievement.
                using (Dictionary<int, PetAttr>.ValueCollection.Enumerator enumerator3 = CsharpSingleton<PetData>.Instance.DicPets.Values.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        PetAttr current3 = enumerator3.Current;
                        if ((int)current3.Level >= achievement.m_lstAchievementRequest[0].Index)
                        {
                            List<uint> list7 = new List<uint>();
                            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list7, (uint)current3.Index, 0u, 0u, false);
                        }
                    }
                }
                return;
            case 21:
                // Cases 21, 22, 26, 27, 30, 31, 33 and 34 share this shape: one history-record
                // counter, cast to int, checked against the first request entry's Index.
                if ((int)PlayerData.Instance.m_HistoryRecord.SeekNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list8 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list8, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 22:
                if ((int)PlayerData.Instance.m_HistoryRecord.BetFirstAwardNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list9 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list9, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 23:
                {
                    // Sums pass counts across three level categories: the enum's default (zero)
                    // member, because new EctypeType[1] holds one default element, plus Hard and
                    // Activity. Each of the three calls walks all level records.
                    int num2 = this.GetRecondPassLevel(new EctypeType[1]) + this.GetRecondPassLevel(new EctypeType[]
                    {
                        EctypeType.Hard
                    }) + this.GetRecondPassLevel(new EctypeType[]
                    {
                        EctypeType.Activity
                    });
                    if (num2 >= achievement.m_lstAchievementRequest[0].Index)
                    {
                        List<uint> list10 = new List<uint>();
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list10, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 25:
                {
                    bool flag3 = true;
                    // Every listed level must have a three-star record. The loop keeps going after
                    // a failure, but the outcome is the same as stopping early.
                    using (List<AchieventDrop>.Enumerator enumerator4 = achievement.m_lstAchievementRequest.GetEnumerator())
                    {
                        while (enumerator4.MoveNext())
                        {
                            AchieventDrop current4 = enumerator4.Current;
                            if (!this.AllStarPassEctype(current4.Index))
                            {
                                flag3 = false;
                            }
                        }
                    }
                    if (flag3)
                    {
                        List<uint> list11 = new List<uint>();
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list11, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 26:
                if ((int)PlayerData.Instance.m_HistoryRecord.DoneTaskNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list12 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list12, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 27:
                if ((int)PlayerData.Instance.m_HistoryRecord.DoneDailyTaskNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list13 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list13, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 30:
                if ((int)PlayerData.Instance.m_HistoryRecord.TotalGoldNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list14 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list14, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 31:
                if ((int)PlayerData.Instance.m_HistoryRecord.TotalCrystalNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list15 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list15, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 32:
                {
                    int num3 = 0;
                    int num4 = 0;
                    // Totals the required passes (Num) and the actual passes over the listed
                    // levels, then compares the totals, so extra passes on one level can cover a
                    // shortfall on another. Example: requests (L1,2) and (L2,3) need 5; passes of
                    // 4 and 1 give 5, so the request is sent. Unrecorded levels add 0.
                    using (List<AchieventDrop>.Enumerator enumerator5 = achievement.m_lstAchievementRequest.GetEnumerator())
                    {
                        while (enumerator5.MoveNext())
                        {
                            AchieventDrop current5 = enumerator5.Current;
                            num4 += current5.Num;
                            if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(current5.Index))
                            {
                                num3 += PlayerData.Instance.m_HistoryRecord.LevelData[current5.Index].PassCount;
                            }
                        }
                    }
                    if (num3 >= num4)
                    {
                        List<uint> list16 = new List<uint>();
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list16, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
            case 33:
                if ((int)PlayerData.Instance.m_HistoryRecord.CoCWinNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list17 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list17, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 34:
                if ((int)PlayerData.Instance.m_HistoryRecord.CoCKillPeopleNum >= achievement.m_lstAchievementRequest[0].Index)
                {
                    List<uint> list18 = new List<uint>();
                    NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list18, 0u, 0u, 0u, false);
                    return;
                }
                return;
            case 35:
                {
                    int num5 = 0;
                    // Counts mine grids marked exploit that also hold a drop item, then compares
                    // that count with the threshold.
                    using (List<MineGrid>.Enumerator enumerator6 = CsharpSingleton<FarmData>.Instance.m_MineInfo.lstMineGrid.GetEnumerator())
                    {
                        while (enumerator6.MoveNext())
                        {
                            MineGrid current6 = enumerator6.Current;
                            if (current6.exploit && current6.dropItem != null)
                            {
                                num5++;
                            }
                        }
                    }
                    List<uint> list19 = new List<uint>();
                    if (num5 >= achievement.m_lstAchievementRequest[0].Index)
                    {
                        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list19, 0u, 0u, 0u, false);
                        return;
                    }
                    return;
                }
        }
    }

    /// <summary>
    /// Checks one item instance by its inventory index and returns silently if the index is
    /// unknown. If the item's enchant level meets the threshold, the request carries the item index
    /// in the fourth argument. The achievement must be non-null and have a non-empty request list.
    /// </summary>
    public void GetEnchantAchievement(int itemindex, Achievement achievement)
    {
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(itemindex);
        if (itemFromIndex == null)
        {
            return;
        }
        if ((int)itemFromIndex.EnchantLv >= achievement.m_lstAchievementRequest[0].Index)
        {
            List<uint> list = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, (uint)itemindex, list, 0u, 0u, 0u, false);
        }
    }

    /// <summary>
    /// Same shape as GetEnchantAchievement, but compares StrengthLv.
    /// </summary>
    public void GetStrengthAchievement(int itemindex, Achievement achievement)
    {
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(itemindex);
        if (itemFromIndex == null)
        {
            return;
        }
        if ((int)itemFromIndex.StrengthLv >= achievement.m_lstAchievementRequest[0].Index)
        {
            List<uint> list = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, (uint)itemindex, list, 0u, 0u, 0u, false);
        }
    }

    /// <summary>
    /// The condition is equality, not a threshold: the id of the level just passed must match the
    /// first request entry's Index.
    /// </summary>
    public void MasterPassEctype(int ectypeID, Achievement achievement)
    {
        if (ectypeID == achievement.m_lstAchievementRequest[0].Index)
        {
            List<uint> list = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list, 0u, 0u, 0u, false);
        }
    }

    /// <summary>
    /// Counts heroes across the combined master and retinue dictionaries whose ProIndex equals type
    /// or equals type plus 100, and reports whether the count reaches num. Example: type 5 counts
    /// heroes with ProIndex 5 and 105.
    /// </summary>
    private bool GetAllHeroCountByProIndex(int type, int num)
    {
        Dictionary<int, CHero> dictionary = new Dictionary<int, CHero>(PlayerData.Instance.MasterList);
        dictionary.AddRangEx(PlayerData.Instance.RetinueList);
        int num2 = 0;
        using (Dictionary<int, CHero>.ValueCollection.Enumerator enumerator = dictionary.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CHero current = enumerator.Current;
                if (current.ProIndex == type || current.ProIndex - 100 == type)
                {
                    num2++;
                }
            }
        }
        return num2 >= num;
    }

    /// <summary>
    /// Looks up the hero with formation 0, maps its Profession to a Job config, and sends when that
    /// job's Star meets the threshold. The request passes the profession in the eighth argument
    /// with the final flag set to true.
    /// </summary>
    public void GetMasterStar(Achievement achievement, int heroIndex)
    {
        CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(heroIndex, 0);
        if (roleAttribute == null)
        {
            return;
        }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)roleAttribute.Profession);
        if (job != null && job.Star >= achievement.m_lstAchievementRequest[0].Index)
        {
            List<uint> list = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list, 0u, 0u, (uint)job.Profession, true);
        }
    }

    /// <summary>
    /// Checks the equipment in a single formation slot. For each request entry, the number of
    /// equipped items whose Quality is at least Index must reach Num; any shortfall returns without
    /// sending. The slot's hero and its job config must then both resolve, or nothing is sent.
    /// </summary>
    public void HaveSpecialEquipCountOnHero(Achievement achievement, CFormation formation, int formationIndex)
    {
        using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchieventDrop current = enumerator.Current;
                int num = 0;
                List<int> list = new List<int>();
                // PartEquip values are item instance indices; indices that resolve to no item are
                // skipped.
                list.AddRange(formation.PartEquip.Values);
                for (int i = 0; i < list.Count; i++)
                {
                    CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(list[i]);
                    if (itemFromIndex != null)
                    {
                        if (itemFromIndex.Quality >= current.Index)
                        {
                            num++;
                        }
                    }
                }
                if (num < current.Num)
                {
                    return;
                }
            }
        }
        CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, formationIndex);
        if (roleAttribute == null)
        {
            return;
        }
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)roleAttribute.Profession);
        if (job == null)
        {
            return;
        }
        List<uint> list2 = new List<uint>();
        // A negative HeroIndex sends the job profession with the flag set to true; otherwise the
        // HeroIndex itself goes in that argument with the flag set to false. Both requests carry
        // the formation index in the second argument.
        if (formation.HeroIndex < 0)
        {
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationIndex, 0u, 0u, list2, 0u, 0u, (uint)job.Profession, true);
            return;
        }
        NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationIndex, 0u, 0u, list2, 0u, 0u, (uint)formation.HeroIndex, false);
    }

    /// <summary>
    /// Same counting as GetAllHeroCountByProIndex, but on hero Type: it accepts Type equal to type
    /// or to type plus 100.
    /// </summary>
    private bool GetAllHeroCountByType(int type, int num)
    {
        Dictionary<int, CHero> dictionary = new Dictionary<int, CHero>(PlayerData.Instance.MasterList);
        dictionary.AddRangEx(PlayerData.Instance.RetinueList);
        int num2 = 0;
        using (Dictionary<int, CHero>.ValueCollection.Enumerator enumerator = dictionary.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CHero current = enumerator.Current;
                if (current.Type == type || current.Type - 100 == type)
                {
                    num2++;
                }
            }
        }
        return num2 >= num;
    }

    /// <summary>
    /// Checks each request entry against the heroes of one formation: at least Num of them must
    /// have JobLoaction equal to Index. flag starts false and is set true per entry, so an empty
    /// request list or a missing formation returns false. This differs from GetHeroTypeAchievement,
    /// where an empty list passes.
    /// </summary>
    private bool GetAllArrayHeroCountByType(Achievement achievement, int formationIndex)
    {
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationIndex))
        {
            return false;
        }
        bool flag = false;
        using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchieventDrop current = enumerator.Current;
                flag = true;
                int num = 0;
                using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator2 = PlayerData.Instance.m_ArrayList[formationIndex].Values.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        CFormation current2 = enumerator2.Current;
                        CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current2.HeroIndex, formationIndex);
                        if (roleAttribute != null && (int)roleAttribute.JobLoaction == current.Index)
                        {
                            num++;
                        }
                    }
                }
                if (num < current.Num)
                {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Same pattern as GetAllArrayHeroCountByType, but matches hero Type and also accepts Type
    /// minus 100 equal to Index.
    /// </summary>
    private bool GetAllArrayHeroCountByJobType(Achievement achievement, int formationIndex)
    {
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationIndex))
        {
            return false;
        }
        bool flag = false;
        using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchieventDrop current = enumerator.Current;
                flag = true;
                int num = 0;
                using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator2 = PlayerData.Instance.m_ArrayList[formationIndex].Values.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        CFormation current2 = enumerator2.Current;
                        CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current2.HeroIndex, formationIndex);
                        if (roleAttribute != null && (roleAttribute.Type == current.Index || roleAttribute.Type - 100 == current.Index))
                        {
                            num++;
                        }
                    }
                }
                if (num < current.Num)
                {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Same pattern again, matching ProIndex or ProIndex minus 100 against each request entry's
    /// Index.
    /// </summary>
    private bool GetAllArrayHeroCountByProIndex(Achievement achievement, int formationindex)
    {
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationindex))
        {
            return false;
        }
        bool flag = false;
        using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchieventDrop current = enumerator.Current;
                flag = true;
                int num = 0;
                using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator2 = PlayerData.Instance.m_ArrayList[formationindex].Values.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        CFormation current2 = enumerator2.Current;
                        CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current2.HeroIndex, formationindex);
                        if (roleAttribute != null && (roleAttribute.ProIndex == current.Index || roleAttribute.ProIndex - 100 == current.Index))
                        {
                            num++;
                        }
                    }
                }
                if (num < current.Num)
                {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// For each request entry, counts every equipped item across all heroes of the formation whose
    /// Quality is at least Index, then compares that total with Num. An empty request list returns
    /// false.
    /// </summary>
    private bool GetAllEquipNumOnArray(Achievement achievement, int formationindex)
    {
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationindex))
        {
            return false;
        }
        bool flag = false;
        using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchieventDrop current = enumerator.Current;
                int num = 0;
                flag = true;
                using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator2 = PlayerData.Instance.m_ArrayList[formationindex].Values.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        CFormation current2 = enumerator2.Current;
                        List<int> list = new List<int>();
                        list.AddRange(current2.PartEquip.Values);
                        for (int i = 0; i < list.Count; i++)
                        {
                            CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(list[i]);
                            if (itemFromIndex != null && itemFromIndex.Quality >= current.Index)
                            {
                                num++;
                            }
                        }
                    }
                }
                if (num < current.Num)
                {
                    flag = false;
                    break;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Groups the formation's heroes by ProIndex, folding values above 100 down by 100, so 103 and
    /// 3 share key 3 while exactly 100 stays 100. Returns true for the first group, in dictionary
    /// enumeration order, whose size reaches num, and puts that group's key in proindex; otherwise
    /// proindex is 0. A num of 0 or less succeeds as soon as any group exists.
    /// </summary>
    private bool HaveSameHeroOnArray(int num, int formationindex, out int proindex)
    {
        Dictionary<int, List<CHero>> dictionary = new Dictionary<int, List<CHero>>();
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationindex))
        {
            proindex = 0;
            return false;
        }
        dictionary.Clear();
        using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator = PlayerData.Instance.m_ArrayList[formationindex].Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CFormation current = enumerator.Current;
                CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current.HeroIndex, formationindex);
                if (roleAttribute == null)
                {
                    continue;
                }
                // The strict > 0 test means a ProIndex of 100 or less is used unchanged as the
                // key.
                if (roleAttribute.ProIndex - 100 > 0)
                {
                    if (dictionary.ContainsKey(roleAttribute.ProIndex - 100))
                    {
                        dictionary[roleAttribute.ProIndex - 100].Add(roleAttribute);
                    }
                    else
                    {
                        List<CHero> list = new List<CHero>();
                        dictionary[roleAttribute.ProIndex - 100] = list;
                        dictionary[roleAttribute.ProIndex - 100].Add(roleAttribute);
                    }
                }
                else if (dictionary.ContainsKey(roleAttribute.ProIndex))
                {
                    dictionary[roleAttribute.ProIndex].Add(roleAttribute);
                }
                else
                {
                    List<CHero> list2 = new List<CHero>();
                    dictionary[roleAttribute.ProIndex] = list2;
                    dictionary[roleAttribute.ProIndex].Add(roleAttribute);
                }
            }
        }
        using (Dictionary<int, List<CHero>>.Enumerator enumerator2 = dictionary.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                KeyValuePair<int, List<CHero>> current2 = enumerator2.Current;
                if (current2.Value.Count >= num)
                {
                    proindex = current2.Key;
                    return true;
                }
            }
        }
        proindex = 0;
        return false;
    }

    /// <summary>
    /// True only when the formation's resolvable heroes cover all four JobLocationType roles:
    /// Defend, Physical, Magic and Cure. A missing formation or any absent role gives false.
    /// </summary>
    private bool HaveAllJobTypeOnArray(int formationindex)
    {
        bool flag = false;
        bool flag2 = false;
        bool flag3 = false;
        bool flag4 = false;
        if (!PlayerData.Instance.m_ArrayList.ContainsKey(formationindex))
        {
            return false;
        }
        using (Dictionary<int, CFormation>.ValueCollection.Enumerator enumerator = PlayerData.Instance.m_ArrayList[formationindex].Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CFormation current = enumerator.Current;
                CHero roleAttribute = PlayerData.Instance.GetRoleAttribute(current.HeroIndex, formationindex);
                if (roleAttribute == null)
                {
                    continue;
                }
                if (roleAttribute.JobLoaction == JobLocationType.Defend)
                {
                    flag = true;
                }
                if (roleAttribute.JobLoaction == JobLocationType.Physical)
                {
                    flag3 = true;
                }
                if (roleAttribute.JobLoaction == JobLocationType.Magic)
                {
                    flag4 = true;
                }
                if (roleAttribute.JobLoaction == JobLocationType.Cure)
                {
                    flag2 = true;
                }
            }
        }
        return flag2 && flag && flag4 && flag3;
    }

    /// <summary>
    /// Sums unlock_num over every CommSkillInfo entry; an empty dictionary gives 0.
    /// </summary>
    private int GetTenletUp()
    {
        int num = 0;
        using (Dictionary<int, CommonSkillInfo>.Enumerator enumerator = PlayerData.Instance.CommSkillInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, CommonSkillInfo> current = enumerator.Current;
                num += (int)current.Value.unlock_num;
            }
        }
        return num;
    }

    /// <summary>
    /// Counts retinue heroes whose job config's Star is at least star; heroes with no job config
    /// are not counted.
    /// </summary>
    private int GetRetinueStar(int star)
    {
        int num = 0;
        using (Dictionary<int, CHero>.Enumerator enumerator = PlayerData.Instance.RetinueList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, CHero> current = enumerator.Current;
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)current.Value.Profession);
                if (job != null)
                {
                    if (job.Star >= star)
                    {
                        num++;
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Today's gacha count from the daily record, cast to int.
    /// </summary>
    private int GetDailyGachaCount()
    {
        return (int)PlayerData.Instance.m_DailyRecord.GachaNum;
    }

    /// <summary>
    /// Sums PassCount over recorded levels whose Ectype config type appears in types; levels with
    /// no config are skipped. A type listed twice counts its levels twice, and a call with no
    /// arguments returns 0.
    /// </summary>
    public int GetRecondPassLevel(params EctypeType[] types)
    {
        int num = 0;
        int num2 = types.Length;
        using (Dictionary<int, CLevelRecord>.Enumerator enumerator = PlayerData.Instance.m_HistoryRecord.LevelData.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, CLevelRecord> current = enumerator.Current;
                Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(current.Key);
                if (ectype != null)
                {
                    for (int i = 0; i < num2; i++)
                    {
                        if (types[i] == ectype.ectypeType)
                        {
                            num += current.Value.PassCount;
                        }
                    }
                }
            }
        }
        return num;
    }

    private bool GetNumEctypePassCount(int id, int num)
    {
        // True when the level has a record and its pass count reaches num; the && keeps the
        // indexer from running on an absent key.
        return PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(id) && (int)PlayerData.Instance.m_HistoryRecord.LevelData[id].PassCount >= num;
    }

    /// <summary>
    /// Number of money purchases from PlayerData, cast to int.
    /// </summary>
    private int GetDailyGoldCount()
    {
        return (int)PlayerData.Instance.BuyMoneyTimes;
    }

    /// <summary>
    /// Type 1 needs every request entry to pass GetAllHeroCountByType, and type 3 every entry to
    /// pass GetAllHeroCountByProIndex. In both, Index is the hero category and Num the minimum
    /// count. flag starts true, so an achievement with an empty request list sends at once.
    /// </summary>
    private void GetHeroTypeAchievement(Achievement achievement)
    {
        Dictionary<int, CHero> dictionary = new Dictionary<int, CHero>(PlayerData.Instance.MasterList);
        dictionary.AddRangEx(PlayerData.Instance.RetinueList);
        if (achievement.Type == 1)
        {
            bool flag = true;
            using (List<AchieventDrop>.Enumerator enumerator = achievement.m_lstAchievementRequest.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    AchieventDrop current = enumerator.Current;
                    if (!this.GetAllHeroCountByType(current.Index, current.Num))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            if (flag)
            {
                List<uint> list = new List<uint>();
                NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list, 0u, 0u, 0u, false);
            }
        }
        if (achievement.Type == 3)
        {
            bool flag2 = true;
            using (List<AchieventDrop>.Enumerator enumerator2 = achievement.m_lstAchievementRequest.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    AchieventDrop current2 = enumerator2.Current;
                    if (!this.GetAllHeroCountByProIndex(current2.Index, current2.Num))
                    {
                        flag2 = false;
                        break;
                    }
                }
            }
            if (flag2)
            {
                List<uint> list2 = new List<uint>();
                NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, 0u, 0u, 0u, list2, 0u, 0u, 0u, false);
            }
        }
    }

    /// <summary>
    /// Dispatches on type with independent if statements; only one can match, since Type is a
    /// single value. Every request carries the formation index in the second argument, and type 5
    /// also sends the ProIndex key found by HaveSameHeroOnArray in the third.
    /// </summary>
    private void GetArrayTypeAchievement(Achievement achievement, int formationindex)
    {
        if (achievement.Type == 29 && this.GetAllArrayHeroCountByType(achievement, formationindex))
        {
            List<uint> list = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list, 0u, 0u, 0u, false);
        }
        if (achievement.Type == 4 && this.GetAllArrayHeroCountByProIndex(achievement, formationindex))
        {
            List<uint> list2 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list2, 0u, 0u, 0u, false);
        }
        if (achievement.Type == 5)
        {
            int num;
            if (this.HaveSameHeroOnArray(achievement.m_lstAchievementRequest[0].Index, formationindex, out num))
            {
                List<uint> list3 = new List<uint>();
                NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, (uint)num, 0u, list3, 0u, 0u, 0u, false);
            }
        }
        if (achievement.Type == 6 && this.HaveAllJobTypeOnArray(formationindex))
        {
            List<uint> list4 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list4, 0u, 0u, 0u, false);
        }
        if (achievement.Type == 10 && this.GetAllEquipNumOnArray(achievement, formationindex))
        {
            List<uint> list5 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list5, 0u, 0u, 0u, false);
        }
        // Type 28 compares the number of filled slots in the formation with the threshold; a
        // missing formation never sends.
        if (achievement.Type == 28 && PlayerData.Instance.m_ArrayList.ContainsKey(formationindex) && PlayerData.Instance.m_ArrayList[formationindex].Count >= achievement.m_lstAchievementRequest[0].Index)
        {
            List<uint> list6 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list6, 0u, 0u, 0u, false);
        }
        if (achievement.Type == 2 && this.GetAllArrayHeroCountByJobType(achievement, formationindex))
        {
            List<uint> list7 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)achievement.Index, (uint)formationindex, 0u, 0u, list7, 0u, 0u, 0u, false);
        }
    }

    /// <summary>
    /// Looks up an item by config id. When at least num copies are held, it outputs the instance
    /// Index and returns true; otherwise it outputs 0 and returns false.
    /// </summary>
    private bool GetSpecicalItemNum(int id, int num, out uint _Index)
    {
        CItem itemFromID = PlayerData.Instance.GetItemFromID(id);
        if (itemFromID != null && (int)itemFromID.ItemNum >= num)
        {
            _Index = (uint)itemFromID.Index;
            return true;
        }
        _Index = 0u;
        return false;
    }

    /// <summary>
    /// Groups master heroes by Type and compares the number of distinct Types, not the number of
    /// heroes, with num. Example: masters of Types 1, 1 and 2 give 2. Retinues are not counted.
    /// </summary>
    private void GetMasterTypeNum(int num, int index)
    {
        Dictionary<int, List<CHero>> dictionary = new Dictionary<int, List<CHero>>();
        using (Dictionary<int, CHero>.ValueCollection.Enumerator enumerator = PlayerData.Instance.MasterList.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CHero current = enumerator.Current;
                if (dictionary.ContainsKey(current.Type))
                {
                    dictionary[current.Type].Add(current);
                }
                else
                {
                    List<CHero> list = new List<CHero>();
                    dictionary[current.Type] = list;
                    dictionary[current.Type].Add(current);
                }
            }
        }
        if (dictionary.Count >= num)
        {
            List<uint> list2 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)index, 0u, 0u, 0u, list2, 0u, 0u, 0u, false);
        }
    }

    /// <summary>
    /// Groups masters by Type and finds the largest group, then sends when that group's size
    /// reaches num, passing its Type in the seventh argument. With no masters the size is 0, so a
    /// threshold of 0 still sends, with Type 0.
    /// </summary>
    private void GetMasterProNum(int num, int index)
    {
        Dictionary<int, List<CHero>> dictionary = new Dictionary<int, List<CHero>>();
        using (Dictionary<int, CHero>.ValueCollection.Enumerator enumerator = PlayerData.Instance.MasterList.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CHero current = enumerator.Current;
                if (dictionary.ContainsKey(current.Type))
                {
                    dictionary[current.Type].Add(current);
                }
                else
                {
                    List<CHero> list = new List<CHero>();
                    dictionary[current.Type] = list;
                    dictionary[current.Type].Add(current);
                }
            }
        }
        int num2 = 0;
        int num3 = 0;
        using (Dictionary<int, List<CHero>>.Enumerator enumerator2 = dictionary.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                KeyValuePair<int, List<CHero>> current2 = enumerator2.Current;
                // The strict > comparison keeps the first group found when two groups tie in size.
                if (current2.Value.Count > num2)
                {
                    num2 = current2.Value.Count;
                    num3 = current2.Key;
                }
            }
        }
        if (num2 >= num)
        {
            List<uint> list2 = new List<uint>();
            NetMsg.Instance.SendmsgReqArchievementReach((uint)index, 0u, 0u, 0u, list2, 0u, (uint)num3, 0u, false);
        }
    }

    /// <summary>
    /// True only for a recorded level whose Star equals exactly 3.
    /// </summary>
    private bool AllStarPassEctype(int id)
    {
        if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(id))
        {
            CLevelRecord cLevelRecord = PlayerData.Instance.m_HistoryRecord.LevelData[id];
            if (cLevelRecord.Star == 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sums Grade over finished achievements that still have a config entry; an id listed twice is
    /// counted twice.
    /// </summary>
    public int GetGrade()
    {
        int num = 0;
        for (int i = 0; i < this.m_lstAchievementAlredyFinish.Count; i++)
        {
            Achievement achievent = CsharpSingleton<DataLoad>.Instance.GetAchievent(this.m_lstAchievementAlredyFinish[i]);
            if (achievent != null)
            {
                num += achievent.Grade;
            }
        }
        return num;
    }

    /// <summary>
    /// Reports whether any grade award is waiting to be claimed. Awards with a NeedAchievement
    /// qualify once that achievement is finished. Awards without one qualify once the total grade
    /// reaches NeedGrade. Either kind is skipped once its Index is in the claimed list. The method
    /// returns true at the first qualifying award and false if there is none.
    /// </summary>
    public bool SetAchievementTip()
    {
        int grade = this.GetGrade();
        using (Dictionary<int, AchievementAward>.ValueCollection.Enumerator enumerator = CsharpSingleton<DataLoad>.Instance.m_dicAchievementAward.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                AchievementAward current = enumerator.Current;
                if (current.NeedAchievement != 0)
                {
                    if (CsharpSingleton<AchievementData>.Instance.m_lstAchievementAlredyFinish.Contains(current.NeedAchievement) && !CsharpSingleton<AchievementData>.Instance.m_lstAchievementAwardAlreadyGet.Contains((uint)current.Index))
                    {
                        return true;
                    }
                    continue;
                }
                else
                {
                    if (!CsharpSingleton<AchievementData>.Instance.m_lstAchievementAwardAlreadyGet.Contains((uint)current.Index))
                    {
                        if (grade >= current.NeedGrade)
                        {
                            return true;
                        }
                    }
                    continue;
                }
            }
        }
        return false;
    }

    public void AckArchievementReach(msgAckArchievementReach msg)
    {
        // The id is stored before the config lookup, so it counts as finished even when DataLoad
        // has no entry for it. There is no duplicate check.
        this.m_lstAchievementAlredyFinish.Add((int)msg.id);
        Achievement achievent = CsharpSingleton<DataLoad>.Instance.GetAchievent((int)msg.id);
        if (achievent == null)
        {
            return;
        }
        // Only achievements flagged isShow trigger the scene's achievement display.
        if (achievent.isShow)
        {
            SceneCommon.Instance.ShowAchievement((int)msg.id);
        }
    }

    public void AckGradeShopAward(msgAckGradeShopAward msg)
    {
        // The award is recorded before the callback runs, so a subscriber that calls
        // SetAchievementTip already sees it as claimed.
        this.m_lstAchievementAwardAlreadyGet.Add(msg.id);
        if (AchievementData.DelegateRefreshAwardInfo != null)
        {
            AchievementData.DelegateRefreshAwardInfo(msg.id);
        }
    }

    /// <summary>
    /// Collects the unfinished, camp-matching achievements of each listed type and runs
    /// EnableAchieve on each. A type listed twice gathers its achievements twice, which can send
    /// duplicate requests.
    /// </summary>
    public void RefreshAchievemenmt(List<int> typelst)
    {
        List<Achievement> list = new List<Achievement>();
        for (int i = 0; i < typelst.Count; i++)
        {
            list.AddRange(this.GetNeedAchievementByType(typelst[i]));
        }
        if (!ListHelper.IsNullOrEmpty<Achievement>(list))
        {
            using (List<Achievement>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Achievement current = enumerator.Current;
                    this.EnableAchieve(current);
                }
            }
        }
    }

    /// <summary>
    /// Formation counterpart of RefreshAchievemenmt: the collection is the same, but each
    /// achievement goes through ArrayAchievement with the given formation index, so any
    /// non-formation types in typelst are ignored.
    /// </summary>
    public void RefreshAchievemenmtArray(List<int> typelst, int formationindex)
    {
        List<Achievement> list = new List<Achievement>();
        for (int i = 0; i < typelst.Count; i++)
        {
            list.AddRange(this.GetNeedAchievementByType(typelst[i]));
        }
        if (!ListHelper.IsNullOrEmpty<Achievement>(list))
        {
            using (List<Achievement>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Achievement current = enumerator.Current;
                    this.ArrayAchievement(current, formationindex);
                }
            }
        }
    }
}
