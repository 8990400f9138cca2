/*
 * Keeps the player's challenge-mode state and answers questions about challenge levels from the
 * loaded config (DataLoad) and the player's records (PlayerData). OnMsgNotifyChallengeSubtype
 * fills the offered team and solo levels, the current chapter and the recommended jobs, then fires
 * DelegateChallengeData. OnMsgAckChallengeSelfRank works out SelfRank and fires
 * DelegateChallengeRuleRank. The query methods read those fields and the config for star texts,
 * star-award boxes, daily pass limits and team bonuses. GetStarAwardBoxIndex and GetReconmendList
 * give useful results only after the subtype message has set ChallengeChapter and DicProfession.
 */
using System;
using System.Collections.Generic;
using clientmsg;

public class ChallengeData : CsharpSingleton<ChallengeData>
{
    public delegate void VoidHandler();

    public int ChallengePoints;

    public int SelfRank;

    public int SelfHistoryMaxRank;

    public int ChallengeChapter;

    /// <summary>
    /// Condition indexes 1 to 3 that count as met: GetStars marks each condition text by whether
    /// its index is present, and GetCompleteStarsNum is its count.
    /// </summary>
    public List<int> CompleteChallenge;

    public List<Ectype> ListTeamEctypes;

    public List<Ectype> ListSoloEctypes;

    public Dictionary<int, int> DicExpendItem;

    /// <summary>
    /// Recommended job ids for each subtype, taken from the subtype message; GetReconmendList and
    /// GetTeamAddHaloLevel read it.
    /// </summary>
    public Dictionary<EctypeSubType, List<int>> DicProfession;

    /// <summary>
    /// Fixed in the constructor, these two lists decide whether a subtype counts as team or solo,
    /// both for incoming messages and for IsSoloType and IsTeamType.
    /// </summary>
    private List<EctypeSubType> ListTeamEctypeTypes;

    private List<EctypeSubType> ListSoloEctypeTypes;

    /// <summary>
    /// Invoked after a subtype message has rebuilt the level lists; not invoked when no solo level
    /// results.
    /// </summary>
    public VoidHandler DelegateChallengeData;

    /// <summary>
    /// Invoked on every path of OnMsgAckChallengeSelfRank once the message is non-null, including
    /// when SelfRank falls back to 0.
    /// </summary>
    public VoidHandler DelegateChallengeRuleRank;

    public ChallengeData()
    {
        CompleteChallenge = new List<int>();
        ListTeamEctypes = new List<Ectype>();
        ListSoloEctypes = new List<Ectype>();
        DicExpendItem = new Dictionary<int, int>();
        DicProfession = new Dictionary<EctypeSubType, List<int>>();
        List<EctypeSubType> subTypes = new List<EctypeSubType>();
        subTypes.Add(EctypeSubType.TeamCure);
        subTypes.Add(EctypeSubType.TeamKill);
        ListTeamEctypeTypes = subTypes;
        subTypes = new List<EctypeSubType>();
        subTypes.Add(EctypeSubType.SoloCure);
        subTypes.Add(EctypeSubType.SoloDamage);
        subTypes.Add(EctypeSubType.SoloDefend);
        ListSoloEctypeTypes = subTypes;
    }

    /// <summary>
    /// Rebuilds the offered levels from scratch, so subtypes missing from this message drop out of
    /// both lists.
    /// </summary>
    public void OnMsgNotifyChallengeSubtype(msgAckChallengeSubtype msg)
    {
        if (msg == null)
        {
            return;
        }

        ListTeamEctypes.Clear();
        ListSoloEctypes.Clear();
        for (int i = 0; i < msg.subtype.Count; i++)
        {
            // Team subtypes are checked first; a subtype in neither fixed list is ignored.
            if (ListTeamEctypeTypes.Contains((EctypeSubType) msg.subtype[i]))
            {
                AddTeamEctype((EctypeSubType) msg.subtype[i]);
            }
            else if (ListSoloEctypeTypes.Contains((EctypeSubType) msg.subtype[i]))
            {
                AddSoloEctype((EctypeSubType) msg.subtype[i]);
            }
        }

        // With no solo level, the method returns here, so ChallengeChapter, DicProfession and
        // DelegateChallengeData stay as they were.
        if (ListHelper.IsNullOrEmpty(ListSoloEctypes))
        {
            return;
        }

        // The chapter comes from the first solo level added, which follows the subtype order in
        // the message.
        ChallengeChapter = ListSoloEctypes[0].ChapterID;

        DicProfession.Clear();
        for (int i = 0; i < msg.reconmendFormation.Count; i++)
        {
            List<int> listJobs = new List<int>();
            for (int j = 0; j < msg.reconmendFormation[i].lstjob.Count; j++)
            {
                listJobs.Add((int) msg.reconmendFormation[i].lstjob[j]);
            }

            EctypeSubType subType = (EctypeSubType) msg.reconmendFormation[i].subtype;
            // If the message repeats a subtype, the first job list is kept and later ones are
            // dropped.
            if (!DicProfession.ContainsKey(subType))
            {
                DicProfession.Add(subType, listJobs);
            }
        }

        if (DelegateChallengeData != null)
        {
            DelegateChallengeData();
        }
    }

    public void OnMsgAckChallengeSelfRank(msgAckChallengeSelfRank msg)
    {
        if (msg == null)
        {
            return;
        }

        // The history best is stored before any null check on the ranking, so it updates even when
        // SelfRank becomes 0.
        SelfHistoryMaxRank = (int) msg.history_max_rank;

        if (msg.brief_info == null)
        {
            SelfRank = 0;
            if (DelegateChallengeRuleRank != null)
            { DelegateChallengeRuleRank(); }
            return;
        }

        if (msg.brief_info.order_brief_info == null)
        {
            SelfRank = 0;
            if (DelegateChallengeRuleRank != null)
            { DelegateChallengeRuleRank(); }
            return;
        }

        // Orders by value descending, ties by char_id ascending. Example: values 50, 80, 80 with
        // ids 7, 3, 9 give 80/3, 80/9, 50/7. Values and ids are compared directly, so large
        // differences keep the order.
        msg.brief_info.order_brief_info.Sort(
            delegate(SingleChallengeOrderBriefInfo A, SingleChallengeOrderBriefInfo B)
                {
                    if (A.value != B.value)
                    {
                        return B.value.CompareTo(A.value);
                    }
                    else
                    {
                        return A.char_id.CompareTo(B.char_id);
                    }
                });

        // SelfRank is the 1-based position of the player's id in the sorted list; in the example
        // above, id 9 gives rank 2. 0 means the player is not in the list.
        for (int i = 0; i < msg.brief_info.order_brief_info.Count; i++)
        {
            if ((long) msg.brief_info.order_brief_info[i].char_id == PlayerData.Instance.RoleID)
            {
                SelfRank = i + 1;
                if (DelegateChallengeRuleRank != null)
                { DelegateChallengeRuleRank(); }
                return;
            }
        }

        SelfRank = 0;
        if (DelegateChallengeRuleRank != null)
        { DelegateChallengeRuleRank(); }
        return;
    }

    /// <summary>
    /// Adds every challenge level of this team subtype, without filtering on the player's progress.
    /// </summary>
    private void AddTeamEctype(EctypeSubType subType)
    {
        List<Ectype> list = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Challenge);
        for (int i = 0; i < list.Count; i++)
        {
            if (subType == list[i].subType)
            {
                ListTeamEctypes.Add(list[i]);
            }
        }
    }

    /// <summary>
    /// Picks which solo levels of one subtype to offer, based on which of them have a history
    /// record.
    /// </summary>
    private void AddSoloEctype(EctypeSubType subType)
    {
        List<Ectype> list = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Challenge);
        list.RemoveAll(delegate(Ectype ectype) { return ectype.subType != subType; });
        if (ListHelper.IsNullOrEmpty(list))
        {
            return;
        }

        List<Ectype> listNoneStar = new List<Ectype>();
        for (int i = 0; i < list.Count; i++)
        {
            if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(list[i].ectypeId))
            {
                listNoneStar.Add(list[i]);
            }
        }

        // Nothing played yet: offers the levels with an empty PreList.
        if (listNoneStar.Count == 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (LinkedListHelper.IsNullOrEmpty(list[i].PreList))
                {
                    ListSoloEctypes.Add(list[i]);
                }
            }
        }
        else if (listNoneStar.Count < list.Count && listNoneStar.Count > 0)
        {
            // Some played: the first played level with fewer than 3 stars is offered and the
            // method stops.
            for (int i = 0; i < listNoneStar.Count; i++)
            {
                int star = PlayerData.Instance.GetLevelStars(listNoneStar[i].ectypeId);
                if (star < 3)
                {
                    ListSoloEctypes.Add(listNoneStar[i]);
                    return;
                }
            }

            // When every played level has 3 stars, the unplayed level with the lowest id is
            // offered instead.
            list.RemoveAll(delegate(Ectype ectype) { return listNoneStar.Contains(ectype); });
            list.Sort(delegate(Ectype a, Ectype b) { return a.ectypeId - b.ectypeId; });
            if (ListHelper.IsNullOrEmpty(list))
            {
                return;
            }

            ListSoloEctypes.Add(list[0]);
        }
        else if (listNoneStar.Count == list.Count)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (LinkedListHelper.IsNullOrEmpty(list[i].FollList))
                {
                    ListSoloEctypes.Add(list[i]);
                }
            }
        }
    }

    public EctypeSubType GetEctypeSubType(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return EctypeSubType.None;
        }

        return ectype.subType;
    }

    public bool IsSoloType(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return false;
        }

        // Unknown ids are neither solo nor team, so both checks return false for them.
        return ListSoloEctypeTypes.Contains(ectype.subType);
    }

    public bool IsTeamType(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return false;
        }

        return ListTeamEctypeTypes.Contains(ectype.subType);
    }

    public int GetCountLimit(int ectypeId)
    {
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return 0;
        }

        return data.countLimit;
    }

    public List<int> GetHelperJobIds(int ectypeId)
    {
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return new List<int>();
        }

        return data.listFriendId;
    }

    public int GetHelperLevel(int ectypeId)
    {
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return 0;
        }

        return data.friendLevel;
    }

    /// <summary>
    /// index is 1, 2 or 3; any other value, or a missing config entry, gives 0.
    /// </summary>
    public int GetChallengeType(int ectypeId, int index)
    {
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return 0;
        }

        if (index == 1)
        {
            return data.type1;
        }
        else if (index == 2)
        {
            return data.type2;
        }
        else if (index == 3)
        {
            return data.type3;
        }

        return 0;
    }

    /// <summary>
    /// Same index rule as GetChallengeType; a fresh empty list is returned when nothing matches.
    /// </summary>
    public List<int> GetChallengeCondition(int ectypeId, int index)
    {
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return new List<int>();
        }

        if (index == 1)
        {
            return data.listValue1;
        }
        else if (index == 2)
        {
            return data.listValue2;
        }
        else if (index == 3)
        {
            return data.listValue3;
        }

        return new List<int>();
    }

    /// <summary>
    /// Returns true only when the player has enough action points and this subtype's daily passes
    /// are under the limit. Otherwise it shows a purchase box or a tip and returns what that call
    /// returns.
    /// </summary>
    public bool VeryFyChallengeFight(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return false;
        }

        if (PlayerData.Instance.Action < ectype.ActionCost)
        {
            if (PlayerData.Instance.IsActionBuy())
            {
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Bread, false);
            }
            else
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp11"), false);
            }
        }

        // Passes are counted per subtype across all its levels. With a limit of 3, a count of 2
        // allows the fight and a count of 3 shows the tip. A subtype with no configured limit gets
        // 0 and never passes.
        int count = GetDailyPassCount(ectype.subType);
        int limit = GetEctypeSubTypePassLimit(ectype.subType);
        if (limit > count)
        {
            return true;
        }
        else
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp12"), false);
        }
    }

    /// <summary>
    /// Returns the level's 1-based position among challenge levels of the same subtype, ordered by
    /// id. For example, ids 305, 301 and 310 sort to 301, 305, 310, so 305 gives 2. Returns -1 for
    /// an unknown id.
    /// </summary>
    public int GetLevelFromEctypeId(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return -1;
        }

        List<Ectype> ectypes = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Challenge);
        List<int> listRelated = new List<int>();
        for (int i = 0; i < ectypes.Count; i++)
        {
            if (ectypes[i].subType == ectype.subType)
            {
                listRelated.Add(ectypes[i].ectypeId);
            }
        }

        listRelated.Sort(delegate(int a, int b) { return a - b; });

        int level = listRelated.IndexOf(ectypeId);
        if (level == -1)
        {
            return -1;
        }

        return level + 1;
    }

    /// <summary>
    /// Returns an empty list for an unknown level, null when its subtype has no recommendation, and
    /// otherwise a copy that callers can change without touching DicProfession.
    /// </summary>
    public List<int> GetReconmendList(int ectypeId)
    {
        List<int> listJob = new List<int>();
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return listJob;
        }

        if (DicProfession.ContainsKey(ectype.subType))
        {
            return new List<int>(DicProfession[ectype.subType]);
        }

        return null;
    }

    /// <summary>
    /// The flags come from CompleteChallenge and not from ectypeId; only the three texts depend on
    /// the level. Returns null when the level has no evaluation config.
    /// </summary>
    public List<KeyValuePair<string, bool>> GetStars(int ectypeId)
    {
        List<KeyValuePair<string, bool>> listStars = new List<KeyValuePair<string, bool>>();
        ChallengeEvaluate challengeEvaluate = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (challengeEvaluate == null)
        {
            return null;
        }

        if (CompleteChallenge.Contains(1))
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text1, true));
        }
        else
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text1, false));
        }

        if (CompleteChallenge.Contains(2))
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text2, true));
        }
        else
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text2, false));
        }

        if (CompleteChallenge.Contains(3))
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text3, true));
        }
        else
        {
            listStars.Add(new KeyValuePair<string, bool>(challengeEvaluate.text3, false));
        }

        return listStars;
    }

    public int GetCompleteStarsNum()
    {
        return CompleteChallenge.Count;
    }

    public bool IsFirsThrough(int ectypeId)
    {
        int stars = PlayerData.Instance.GetLevelStars(ectypeId);
        if (stars == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Scans the heroes in the player's current PvE formation. A job matches on proindex or
    /// proindex + 100, so 4 matches ProIndex 4 or 104.
    /// </summary>
    public bool IsPvEcontainProIndex(int proindex)
    {
        List<CFormation> listFormation = new List<CFormation>(PlayerData.Instance.m_ArrayList[PlayerData.Instance.PvEArray].Values);
        for (int i = 0; i < listFormation.Count; i++)
        {
            CHero hero = PlayerData.Instance.GetRoleAttribute(listFormation[i].HeroIndex, 0);
            if (hero == null)
            {
                continue;
            }

            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int) hero.Profession);
            if (job == null)
            {
                continue;
            }

            if (job.ProIndex == proindex || job.ProIndex == proindex + 100)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The bonus is the configured addition times the number of recommended jobs present in the
    /// formation; an addition of 0.05 with two of them gives 0.1.
    /// </summary>
    public float GetTeamAdd(int ectypeId)
    {
        int haloLevel = GetTeamAddHaloLevel(ectypeId);
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypeId);
        if (data == null)
        {
            return 0;
        }

        return data.addtion.Value * haloLevel;
    }

    /// <summary>
    /// Each recommended job id is resolved to its first job entry and counted once if the PvE
    /// formation holds that profession; ids with no job entry are skipped.
    /// </summary>
    public int GetTeamAddHaloLevel(int ectypeId)
    {
        List<int> listReconmendJobs = CsharpSingleton<ChallengeData>.Instance.GetReconmendList(ectypeId);
        if (ListHelper.IsNullOrEmpty(listReconmendJobs))
        {
            return 0;
        }

        int haloLevel = 0;
        for (int i = 0; i < listReconmendJobs.Count; i++)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetFirstFromProIndex(listReconmendJobs[i]);
            if (job == null)
            {
                continue;
            }

            if (IsPvEcontainProIndex(job.ProIndex))
            {
                haloLevel++;
            }
        }

        return haloLevel;
    }

    public bool IsStarAwardGet(int AwardIndex)
    {
        return PlayerData.Instance.m_StarAwardList.Contains((uint) AwardIndex);
    }

    /// <summary>
    /// Sums stars over every history record whose level is a solo type, across all chapters.
    /// </summary>
    public int GetSoloStarsNum()
    {
        int starsNums = 0;
        foreach (KeyValuePair<int, CLevelRecord> data in PlayerData.Instance.m_HistoryRecord.LevelData)
        {
            CLevelRecord info = data.Value;
            if (IsSoloType(info.LevelID))
            {
                starsNums += info.Star;
            }
        }

        return starsNums;
    }

    /// <summary>
    /// False when the award is unknown, already claimed, or the solo star total is below its
    /// threshold.
    /// </summary>
    public bool IsStarAwardCanGet(int AwardIndex)
    {
        StarAward starAward = CsharpSingleton<DataLoad>.Instance.GetStarAward(AwardIndex);
        if (starAward == null)
        {
            return false;
        }

        if (PlayerData.Instance.m_StarAwardList.Contains((uint) AwardIndex))
        {
            return false;
        }

        if (GetSoloStarsNum() < starAward.ReachStarNum)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the index of the unclaimed award in the current chapter with the lowest star
    /// threshold, or 0 when all are claimed or none exist.
    /// </summary>
    public int GetStarAwardBoxIndex()
    {
        List<StarAward> StarAwards = CsharpSingleton<DataLoad>.Instance
            .GetStarAwardByEctypeAndChapter(ChallengeChapter, EctypeType.Challenge);
        if (ListHelper.IsNullOrEmpty(StarAwards))
        {
            return 0;
        }

        StarAwards.RemoveAll(delegate(StarAward starAward) { return IsStarAwardGet(starAward.Index); });
        StarAwards.Sort(delegate(StarAward A, StarAward B) { return A.ReachStarNum - B.ReachStarNum; });

        if (ListHelper.IsNullOrEmpty(StarAwards))
        {
            return 0;
        }

        return StarAwards[0].Index;
    }

    public bool VeryFyStarBox(int index)
    {
        if (IsStarAwardGet(index))
        {
            return false;
        }

        if (!IsStarAwardCanGet(index))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Adds the pass counts of today's records whose level has this subtype; records for unknown
    /// levels are skipped.
    /// </summary>
    public int GetDailyPassCount(EctypeSubType subType)
    {
        int count = 0;
        foreach (KeyValuePair<int, CLevelRecord> data in PlayerData.Instance.m_DailyRecord.LevelData)
        {
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(data.Value.LevelID);
            if (ectype == null)
            {
                continue;
            }

            if (ectype.subType == subType)
            {
                count += data.Value.PassCount;
            }
        }

        return count;
    }

    /// <summary>
    /// Reads the "BraveNumber" text as key/value pairs whose key is a subtype value. If a key
    /// repeats, the last pair wins; a missing key gives 0.
    /// </summary>
    public int GetEctypeSubTypePassLimit(EctypeSubType subType)
    {
        List<KeyValuePair<int, int>> listBrave =
            StringHelper.GetTwoArray(CsharpSingleton<DataLoad>.Instance.enumText("BraveNumber"));
        if (ListHelper.IsNullOrEmpty(listBrave))
        {
            return 0;
        }

        int limit = 0;
        for (int i = 0; i < listBrave.Count; i++)
        {
            if ((int) subType == listBrave[i].Key)
            {
                limit = listBrave[i].Value;
            }
        }

        return limit;
    }
}
