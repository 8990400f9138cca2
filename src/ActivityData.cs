/*
 * Keeps the client's copy of server-defined events and the player's progress on them, and answers
 * whether rewards can be shown or claimed. Network handlers write event definitions into
 * m_DicActivityEvent and per-player progress into m_DicPlayerActivityEvent, both keyed by the same
 * event ID. Query methods read the two maps side by side and match award entries by their ID.
 * msgNotifyEvent replaces the definitions but creates no progress entries; only the add and modify
 * handlers build progress. Time windows come from each event's Unix timestamps through
 * DateTimeHelper, compared with DateTimeHelper.Now. Separate tables hold grouped activities,
 * newcomer activities, arena ranks, meal-time reward flags and the boss team count.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;

public class ActivityData : CsharpSingleton<ActivityData>
{
    /// <summary>
    /// Event definitions keyed by (int)Event.ID. msgNotifyEvent replaces the whole map, the add and
    /// modify handlers insert or overwrite entries, and msgNotifyDelEvent removes them.
    /// </summary>
    public Dictionary<int, Event> m_DicActivityEvent = new Dictionary<int, Event>();

    /// <summary>
    /// Player progress keyed by event ID. Each entry's awardData holds one UserEventAwardData per
    /// award check, each with a single UserCheckItem and a get flag. Its check list mirrors the
    /// event-level conditions in bin.check.
    /// </summary>
    public Dictionary<int, UserEventData> m_DicPlayerActivityEvent = new Dictionary<int, UserEventData>();

    /// <summary>
    /// The four window fields are filled by GetActivityTime. It first resets them to
    /// default(DateTime), so after a call with an unknown ID they read as DateTime.MinValue.
    /// msgNotifyCheckEvent also overwrites them as a side effect.
    /// </summary>
    public DateTime ActivityStartTime = new DateTime();

    public DateTime ActivityEndTime = new DateTime();

    public DateTime ActivityStartAwardTime = new DateTime();

    public DateTime ActivityEndAwardTime = new DateTime();

    /// <summary>
    /// Read by ActivityIsInTime: a newbie-privilege event stays open for 259200 seconds (72 hours)
    /// after this time.
    /// </summary>
    public DateTime CreatRoleTime = new DateTime();

    /// <summary>
    /// Server-supplied start of the current online stretch. CanGetOnlineAward adds the seconds
    /// still needed to this value to find when the next online reward becomes ready.
    /// </summary>
    public DateTime SinceOnlineTime = new DateTime();

    /// <summary>
    /// Online seconds already accumulated according to the server. It is replaced on each
    /// online-reward ack.
    /// </summary>
    public int TotalOnLineTime;

    public int OnlineAwardIndex;

    /// <summary>
    /// Arena rank per event ID. msgNotifyEvent requests it for each JJCRank event and AckJJCrank
    /// fills it. Until the reply arrives, CanUserGetAward fails any CheckType_JJCRank condition for
    /// that event.
    /// </summary>
    public Dictionary<int, int> JJCRank = new Dictionary<int, int>();

    /// <summary>
    /// Stays -1 until GetFirstPayInfo finds a first-pay event with a bin. GetFirstPayInfo never
    /// resets it, so a later call that finds nothing keeps the old value.
    /// </summary>
    public int FirstPayEventID = -1;

    public int FirstPayIndex = -1;

    public bool IsInNewPeoplePage = false;

    /// <summary>
    /// Newcomer activities keyed by SingleNewActivity.type. NotifyNewActivity inserts or replaces
    /// one entry, and AckNewActivityInfo rebuilds the whole map.
    /// </summary>
    public Dictionary<int, SingleNewActivity> m_dicNewActivity = new Dictionary<int, SingleNewActivity>();

    /// <summary>
    /// Grouped activities keyed by activity type. NotifyActivityCheckValue creates or updates
    /// groups, and AckActivityAward marks their cells as awarded.
    /// </summary>
    public Dictionary<int, DataActivityGroup> DicActivity = new Dictionary<int, DataActivityGroup>();

    public int BossTeamNum;

    /// <summary>
    /// True as soon as one event in the list is inside its window, has a bin, and has an award the
    /// player meets but has not claimed. The checks run in that order, so ActivityIsInTime
    /// short-circuits the more expensive award scan. A null or empty list gives false.
    /// </summary>
    public bool HadPrizes(List<Event> lstEvent)
    {
        if (ListHelper.IsNullOrEmpty(lstEvent))
        {
            return false;
        }
        foreach (Event @event in lstEvent)
        {
            // Only the event's type is read from the passed object. The other checks look the ID
            // up in m_DicActivityEvent, so an event missing from that map fails ActivityIsInTime.
            int iD = (int)@event.ID;
            switch (@event.type)
            {
                case EventType.EventType_MonthSign:
                case EventType.EventType_OnlineTime:
                case EventType.EventType_FirstPay:
                case EventType.EventType_LimitBox:
                case EventType.EventType_HitGoldDouble:
                case EventType.EventType_LuckyGirl:
                case EventType.EventType_ActivityEctypeEnterDouble:
                case EventType.EventType_ActionBuyCountAdd:
                case EventType.EventType_NormalEctypeDropDouble:
                case EventType.EventType_EliteEctypeDropDouble:
                case EventType.EventType_ActivityEctypeDropDouble:
                case EventType.EventType_ActivityEctypeAllOpen:
                    // Inside the switch, continue skips to the next event. These types never count
                    // toward the result, whatever their state.
                    continue;
                case EventType.EventType_NewbiePrivilege:
                    // A newbie-privilege event counts only once the player has paid something.
                    // With _Pay at zero it is skipped, the same way CanAwardThisEvent skips it.
                    if (PlayerData.Instance._Pay == 0)
                    {
                        continue;
                    }
                    break;
            }
            if (ActivityIsInTime(iD) && @event.bin != null && CanAwardThisEvent(iD))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanEat()
    {
        // Same result as IsInActionTime: true while a lunch or dinner window is open and its
        // reward has not been taken.
        return IsInActionTime();
    }

    /// <summary>
    /// Returns every event except the sign, online and first-pay types and the five types that
    /// GetActivityLst2 returns. Order follows dictionary enumeration, and an empty map gives an
    /// empty list.
    /// </summary>
    public List<Event> GetActivityLst1()
    {
        List<Event> list = new List<Event>();
        if (m_DicActivityEvent.Count == 0)
        {
            return list;
        }
        foreach (KeyValuePair<int, Event> current in m_DicActivityEvent)
        {
            if (current.Value.type == EventType.EventType_MonthSign || current.Value.type == EventType.EventType_OnlineTime || current.Value.type == EventType.EventType_FirstPay)
            {
                continue;
            }
            // Events of these five types belong to the second list, so they are left out here.
            if (current.Value.type == EventType.EventType_NotUse || current.Value.type == EventType.EventType_Level || current.Value.type == EventType.EventType_JJCRank || current.Value.type == EventType.EventType_NewbiePrivilege || current.Value.type == EventType.EventType_NewbieGrow)
            {
                continue;
            }
            list.Add(current.Value);
        }
        return list;
    }

    /// <summary>
    /// Returns only the NotUse, Level, JJCRank, NewbiePrivilege and NewbieGrow events. MonthSign,
    /// OnlineTime and FirstPay appear in neither this list nor GetActivityLst1.
    /// </summary>
    public List<Event> GetActivityLst2()
    {
        List<Event> list = new List<Event>();
        if (m_DicActivityEvent.Count == 0)
        {
            return list;
        }
        foreach (KeyValuePair<int, Event> current in m_DicActivityEvent)
        {
            if (current.Value.type == EventType.EventType_MonthSign || current.Value.type == EventType.EventType_OnlineTime || current.Value.type == EventType.EventType_FirstPay)
            {
                continue;
            }
            if (current.Value.type == EventType.EventType_NotUse || current.Value.type == EventType.EventType_Level || current.Value.type == EventType.EventType_JJCRank || current.Value.type == EventType.EventType_NewbiePrivilege || current.Value.type == EventType.EventType_NewbieGrow)
            {
                list.Add(current.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// True when the event has an award the player meets (CanUserGetAward) and has not yet claimed
    /// (BoolAlreadyAward). An unknown ID or a missing bin gives false.
    /// </summary>
    public bool CanAwardThisEvent(int id)
    {
        if (m_DicActivityEvent.ContainsKey(id))
        {
            if (m_DicActivityEvent[id].bin == null)
            {
                return false;
            }
            using (List<EventAward>.Enumerator enumerator = m_DicActivityEvent[id].bin.eventAward.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventAward current = enumerator.Current;
                    // The type test sits inside the award loop, so for LimitBox, Fund and
                    // NewbieGrow every award is skipped and the method returns false.
                    // NewbiePrivilege awards are skipped while the player has never paid.
                    switch (m_DicActivityEvent[id].type)
                    {
                        case EventType.EventType_LimitBox:
                        case EventType.EventType_Fund:
                        case EventType.EventType_NewbieGrow:
                            continue;
                        case EventType.EventType_NewbiePrivilege:
                            if (PlayerData.Instance._Pay == 0)
                            {
                                continue;
                            }
                            break;
                    }
                    // The first award that passes both tests ends the scan. Later awards are not
                    // examined.
                    if (CanUserGetAward(id, (int)current.ID) && !BoolAlreadyAward(id, (int)current.ID))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Clearing the meal flags lets IsInActionTime report the lunch and dinner windows as open
    /// again. Share is reset along with them.
    /// </summary>
    public void DailyReset()
    {
        this.IsAwardLunch = false;
        this.IsAwardDinner = false;
        this.Share = false;
    }

    /// <summary>
    /// Inserts or updates the group for the message's type. An existing group keeps its cells and
    /// only has its CheckValue replaced.
    /// </summary>
    public void NotifyActivityCheckValue(msgNotifyActivityCheckValue msg)
    {
        int num = (int)msg.type;
        if (this.DicActivity.ContainsKey(num))
        {
            this.DicActivity[num].CheckValue = (int)msg.checkValue;
        }
        else
        {
            this.DicActivity[num] = new DataActivityGroup(num, (int)msg.checkValue);
        }
    }

    public void AckActivityAward(msgAckActivityAward msg)
    {
        // The ack carries only an activity ID. The static config record supplies the type that
        // locates the group in DicActivity.
        Activity activity = CsharpSingleton<DataLoad>.Instance.GetActivity((int)msg.id);
        if (activity == null)
        {
            return;
        }
        int type = activity.Type;
        // The cell is marked only when both the group and the cell already exist. An unknown ID
        // changes nothing.
        if (this.DicActivity.ContainsKey(type)
            && this.DicActivity[type].DicActivityCells.ContainsKey((int)msg.id))
        {
            this.DicActivity[type].DicActivityCells[(int)msg.id].IsAward = true;
        }
    }

    /// <summary>
    /// Marks the meal window that is open at the moment the ack is handled, with inclusive bounds.
    /// An ack handled after the window has closed sets neither flag.
    /// </summary>
    public void AckActionAward(msgAckActionAward msg)
    {
        TimeSpan timeOfDay = DateTimeHelper.Now.TimeOfDay;
        if (timeOfDay >= GlobalValue.TimeLuanchAwardStart && timeOfDay <= GlobalValue.TimeLuanchAwardEnd)
        {
            this.IsAwardLunch = true;
        }
        if (timeOfDay >= GlobalValue.TimeDinnerAwardStart && timeOfDay <= GlobalValue.TimeDinnerAwardEnd)
        {
            this.IsAwardDinner = true;
        }
    }

    public DataActivityGroup GetActivityGroupFromType(int type)
    {
        if (this.DicActivity.ContainsKey(type))
        {
            return this.DicActivity[type];
        }
        return null;
    }

    public bool IsInActionTime()
    {
        TimeSpan timeOfDay = DateTimeHelper.Now.TimeOfDay;
        // Lunch and dinner are tested separately. Claiming lunch closes only the lunch branch, so
        // a dinner window still returns true.
        return (timeOfDay >= GlobalValue.TimeLuanchAwardStart && timeOfDay <= GlobalValue.TimeLuanchAwardEnd && !this.IsAwardLunch) || (timeOfDay >= GlobalValue.TimeDinnerAwardStart && timeOfDay <= GlobalValue.TimeDinnerAwardEnd && !this.IsAwardDinner);
    }

    public void Clear()
    {
        // Empties only the grouped activities. Event definitions, progress and the other tables
        // are left as they are.
        this.DicActivity.Clear();
    }

    public Event GetActivityInfoFromID(int ID)
    {
        if (this.m_DicActivityEvent.ContainsKey(ID))
        {
            return this.m_DicActivityEvent[ID];
        }
        return null;
    }

    /// <summary>
    /// Returns the first progress entry whose award ID equals index. Since the add and modify
    /// handlers create one entry per award check, later entries with the same ID are not returned.
    /// </summary>
    public UserEventAwardData GetUserActivityInfo(int id, int index)
    {
        if (this.m_DicPlayerActivityEvent.ContainsKey(id))
        {
            if (this.m_DicPlayerActivityEvent[id].awardData == null)
            {
                return null;
            }
            using (List<UserEventAwardData>.Enumerator enumerator = this.m_DicPlayerActivityEvent[id].awardData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserEventAwardData current = enumerator.Current;
                    // The uint ID is widened to long before it is compared with the int index, so
                    // a negative index never matches.
                    if ((long)((ulong)current.ID) == index)
                    {
                        return current;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first award definition whose ID equals index, or null when the event, its bin or
    /// the award is missing.
    /// </summary>
    public EventAward GetActivityAwardFromIndex(int id, int index)
    {
        if (this.m_DicActivityEvent.ContainsKey(id))
        {
            if (this.m_DicActivityEvent[id].bin == null)
            {
                return null;
            }
            using (List<EventAward>.Enumerator enumerator = this.m_DicActivityEvent[id].bin.eventAward.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventAward current = enumerator.Current;
                    if ((long)((ulong)current.ID) == index)
                    {
                        return current;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Decides whether the player meets every condition of award index in event id. It collects the
    /// required checks from the definition and the stored progress checks from every progress entry
    /// with that award ID, in order. The two lists are then compared position by position. Level,
    /// VIP and arena-rank conditions use live values; all other conditions use stored progress. It
    /// returns true only when no compared pair fails.
    /// </summary>
    public bool CanUserGetAward(int id, int index)
    {
        List<UserCheckItem> list = new List<UserCheckItem>();
        List<CheckItem> list2 = new List<CheckItem>();
        if (!m_DicActivityEvent.ContainsKey(id))
        {
            return false;
        }
        if (m_DicActivityEvent[id].bin == null)
        {
            return false;
        }
        foreach (EventAward current in m_DicActivityEvent[id].bin.eventAward)
        {
            if ((long)((ulong)current.ID) == index)
            {
                // Every award with a matching ID contributes its checks, so the requirement list
                // lines up with progress built one entry per check.
                list2.AddRange(current.check);
            }
        }
        if (!m_DicPlayerActivityEvent.ContainsKey(id))
        {
            return false;
        }
        if (m_DicPlayerActivityEvent[id].awardData == null)
        {
            return false;
        }
        foreach (UserEventAwardData current2 in m_DicPlayerActivityEvent[id].awardData)
        {
            if ((long)((ulong)current2.ID) == index)
            {
                // The add and modify handlers create one progress entry per award check, each
                // holding one item. Concatenating them here gives the same count and order as the
                // requirement list. Example: an award with checks [TeamLevel, Pay] yields two
                // entries with the same ID, and the list becomes [TeamLevel item, Pay item].
                list.AddRange(current2.check);
            }
        }
        // Differing counts mean the progress does not line up with the definition, so the award is
        // treated as not yet reachable.
        if (list.Count != list2.Count)
        {
            return false;
        }
        // Once the counts are equal, this rejects only the case where both lists are empty. An
        // award with no conditions is never reported as claimable.
        if (list.Count == 0 || list2.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < list2.Count; i++)
        {
            // Pairs whose types differ are skipped instead of failing, so a misaligned pair does
            // not block the award.
            if (list2[i].type != list[i].type)
            {
                continue;
            }
            switch (list2[i].type)
            {
                case CheckType.CheckType_TeamLevel:
                    // A value2 of zero means only a lower bound applies. Otherwise the bound is
                    // inclusive on both ends. Example: value 10, value2 20 with level 25 gives
                    // false, and with level 20 the check passes.
                    if (list2[i].value2 == 0u)
                    {
                        if ((long)PlayerData.Instance.Level < (long)((ulong)list2[i].value))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((long)PlayerData.Instance.Level < (long)((ulong)list2[i].value) || (long)PlayerData.Instance.Level > (long)((ulong)list2[i].value2))
                        {
                            return false;
                        }
                    }
                    break;
                case CheckType.CheckType_VipLevel:
                    if (list2[i].value2 == 0u)
                    {
                        if ((long)PlayerData.Instance.Vip < (long)((ulong)list2[i].value))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((long)PlayerData.Instance.Vip < (long)((ulong)list2[i].value) || (long)PlayerData.Instance.Vip > (long)((ulong)list2[i].value2))
                        {
                            return false;
                        }
                    }
                    break;
                case CheckType.CheckType_JJCRank:
                    // The arena rank arrives asynchronously through AckJJCrank. Until it is
                    // stored, this condition fails.
                    if (!this.JJCRank.ContainsKey(id))
                    {
                        return false;
                    }
                    if (list2[i].value2 == 0u)
                    {
                        if ((long)this.JJCRank[id] < (long)((ulong)list2[i].value))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((long)this.JJCRank[id] < (long)((ulong)list2[i].value) || (long)this.JJCRank[id] > (long)((ulong)list2[i].value2))
                        {
                            return false;
                        }
                    }
                    break;
                case CheckType.CheckType_CanGetNum:
                    // A per-award claim limit: the stored count must stay below value. Example:
                    // limit 3 with 3 already taken gives false, and 2 taken passes.
                    if (list[i].value >= list2[i].value)
                    {
                        return false;
                    }
                    break;
                default:
                    // Other condition types compare stored progress, as written by
                    // SetUserActivityData, against value, or against the inclusive range [value,
                    // value2] when value2 is non-zero.
                    if (list2[i].value2 != 0u)
                    {
                        if (list[i].value < list2[i].value || list[i].value > list2[i].value2)
                        {
                            return false;
                        }
                    }
                    else if (list[i].value < list2[i].value)
                    {
                        return false;
                    }
                    break;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the get flag of the first progress entry for award index. An unknown event, missing
    /// awardData or unknown index reads as not claimed.
    /// </summary>
    public bool BoolAlreadyAward(int id, int index)
    {
        if (this.m_DicPlayerActivityEvent.ContainsKey(id))
        {
            if (this.m_DicPlayerActivityEvent[id].awardData == null)
            {
                return false;
            }
            using (List<UserEventAwardData>.Enumerator enumerator = this.m_DicPlayerActivityEvent[id].awardData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserEventAwardData current = enumerator.Current;
                    if ((long)((ulong)current.ID) == index)
                    {
                        return current.get;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Takes the first FirstPay event with a bin, in dictionary enumeration order, and records its
    /// ID and the ID of its first award entry. Events without a bin are passed over.
    /// </summary>
    public void GetFirstPayInfo()
    {
        using (Dictionary<int, Event>.ValueCollection.Enumerator enumerator = this.m_DicActivityEvent.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Event current = enumerator.Current;
                if (current.type != EventType.EventType_FirstPay)
                {
                    continue;
                }
                if (current.bin == null)
                {
                    continue;
                }
                this.FirstPayEventID = (int)current.ID;
                this.FirstPayIndex = (int)current.bin.eventAward[0].ID;
                break;
            }
        }
    }

    /// <summary>
    /// Checks the event-level conditions (bin.check) against the player's event-level progress
    /// list. Unlike CanUserGetAward, each requirement is compared with every progress item of the
    /// same type, not matched by position. A requirement with no progress item of its type passes.
    /// An empty requirement list gives true.
    /// </summary>
    public bool CanShowOtherPage(int id)
    {
        List<UserCheckItem> list = new List<UserCheckItem>();
        List<CheckItem> list2 = new List<CheckItem>();
        if (!this.m_DicPlayerActivityEvent.ContainsKey(id))
        {
            return false;
        }
        // The progress entry must exist, which happens only for events that came through the add
        // or modify handlers.
        foreach (UserCheckItem current in this.m_DicPlayerActivityEvent[id].check)
        {
            list.Add(current);
        }
        if (!this.m_DicActivityEvent.ContainsKey(id)
            || this.m_DicActivityEvent[id].bin == null)
        {
            return false;
        }
        foreach (CheckItem current2 in this.m_DicActivityEvent[id].bin.check)
        {
            list2.Add(current2);
        }
        if (list2.Count == 0)
        {
            return true;
        }
        for (int i = 0; i < list2.Count; i++)
        {
            // Requirements exist but no progress was recorded, so the page stays hidden.
            if (list.Count == 0)
            {
                return false;
            }
            for (int j = 0; j < list.Count; j++)
            {
                if (list2[i].type != list[j].type)
                {
                    continue;
                }
                // Level and VIP use live player values. Every other type compares the stored
                // progress value. Both use the same rule: lower bound only when value2 is zero,
                // inclusive range otherwise.
                if (list2[i].type == CheckType.CheckType_TeamLevel)
                {
                    if (list2[i].value2 == 0u)
                    {
                        if ((long)PlayerData.Instance.Level < (long)((ulong)list2[i].value))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((long)PlayerData.Instance.Level < (long)((ulong)list2[i].value) || (long)PlayerData.Instance.Level > (long)((ulong)list2[i].value2))
                        {
                            return false;
                        }
                    }
                }
                else if (list2[i].type == CheckType.CheckType_VipLevel)
                {
                    if (list2[i].value2 == 0u)
                    {
                        if ((long)PlayerData.Instance.Vip < (long)((ulong)list2[i].value))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ((long)PlayerData.Instance.Vip < (long)((ulong)list2[i].value) || (long)PlayerData.Instance.Vip > (long)((ulong)list2[i].value2))
                        {
                            return false;
                        }
                    }
                }
                else if (list2[i].value2 == 0u)
                {
                    if (list[j].value < list2[i].value)
                    {
                        return false;
                    }
                }
                else
                {
                    if (list[j].value < list2[i].value || list[j].value > list2[i].value2)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Collects the required checks of every award with ID index. It returns an empty list, never
    /// null, when the event, its bin or the award is missing.
    /// </summary>
    public List<CheckItem> GetCheckItem(int id, int index)
    {
        List<CheckItem> list = new List<CheckItem>();
        if (this.m_DicActivityEvent.ContainsKey(id))
        {
            if (this.m_DicActivityEvent[id].bin == null)
            {
                return list;
            }
            using (List<EventAward>.Enumerator enumerator = this.m_DicActivityEvent[id].bin.eventAward.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventAward current = enumerator.Current;
                    if ((long)((ulong)current.ID) == index)
                    {
                        list.AddRange(current.check);
                    }
                }
            }
            return list;
        }
        return list;
    }

    /// <summary>
    /// Collects the stored progress checks for award index, in the same order CanUserGetAward uses.
    /// An unknown event gives an empty list.
    /// </summary>
    public List<UserCheckItem> GetMyCheckItem(int id, int index)
    {
        List<UserCheckItem> list = new List<UserCheckItem>();
        if (this.m_DicPlayerActivityEvent.ContainsKey(id))
        {
            // With no award data at all, it returns one placeholder item with value 0 so that
            // callers always get an item to display.
            if (this.m_DicPlayerActivityEvent[id].awardData == null)
            {
                UserEventAwardData userEventAwardData = new UserEventAwardData();
                UserCheckItem item = new UserCheckItem
                {
                    value = 0u
                };
                userEventAwardData.check.Add(item);
                list.AddRange(userEventAwardData.check);
                return list;
            }
            using (List<UserEventAwardData>.Enumerator enumerator = this.m_DicPlayerActivityEvent[id].awardData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserEventAwardData current = enumerator.Current;
                    if ((long)((ulong)current.ID) == index)
                    {
                        list.AddRange(current.check);
                    }
                }
            }
            return list;
        }
        return list;
    }

    /// <summary>
    /// Finds the pending online-time reward and reports whether its required time has passed. Each
    /// in-window OnlineTime event that has progress records its first unclaimed award, and a later
    /// event in enumeration order overwrites an earlier one. If nothing is found, id stays 0 and
    /// only an event stored under ID 0 could be examined.
    /// </summary>
    public bool CanGetOnlineAward()
    {
        int id = 0;
        int num = 0;
        int num2 = 0;
        EventAward eventAward = null;
        foreach (KeyValuePair<int, Event> current in this.m_DicActivityEvent)
        {
            int iD = (int)current.Value.ID;
            if (current.Value.type == EventType.EventType_OnlineTime && this.m_DicPlayerActivityEvent.ContainsKey(iD))
            {
                if (ActivityIsInTime((int)current.Value.ID))
                {
                    using (List<UserEventAwardData>.Enumerator enumerator2 = this.m_DicPlayerActivityEvent[iD].awardData.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            UserEventAwardData current2 = enumerator2.Current;
                            if (!current2.get)
                            {
                                id = (int)current.Value.ID;
                                num = (int)current2.ID;
                                // Only the inner award scan stops here. The continue below moves
                                // on to the next event, so later OnlineTime events can still
                                // replace the choice.
                                break;
                            }
                        }
                        continue;
                    }
                }
            }
        }
        if (!this.m_DicActivityEvent.ContainsKey(id))
        {
            return false;
        }
        if (this.m_DicActivityEvent[id].bin == null)
        {
            return false;
        }
        using (List<EventAward>.Enumerator enumerator3 = this.m_DicActivityEvent[id].bin.eventAward.GetEnumerator())
        {
            while (enumerator3.MoveNext())
            {
                EventAward current3 = enumerator3.Current;
                // If several awards share the ID, the last one is kept.
                if ((long)((ulong)current3.ID) == (long)num)
                {
                    eventAward = current3;
                }
            }
        }
        if (eventAward != null)
        {
            using (List<CheckItem>.Enumerator enumerator4 = eventAward.check.GetEnumerator())
            {
                while (enumerator4.MoveNext())
                {
                    CheckItem current4 = enumerator4.Current;
                    // The required seconds come from the award's CheckType_OnlineTime condition.
                    // With no such condition, num2 stays 0 and a non-negative TotalOnLineTime
                    // returns true at once.
                    if (current4.type == CheckType.CheckType_OnlineTime)
                    {
                        num2 = (int)current4.value;
                    }
                }
            }
            if (this.TotalOnLineTime >= num2)
            {
                return true;
            }
            // The remaining seconds are counted from SinceOnlineTime. Example: required 600,
            // accumulated 420 and SinceOnlineTime at 12:00:00 give a ready time of 12:03:00;
            // before then the method returns false.
            num2 -= this.TotalOnLineTime;
            DateTime t = this.SinceOnlineTime + new TimeSpan(0, 0, num2);
            if ((t - DateTimeHelper.Now).TotalSeconds > 0.0)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts the event's four timestamps into the public window fields. The fields are cleared
    /// first, so an unknown ID leaves them at default(DateTime) and does not keep an earlier
    /// event's times.
    /// </summary>
    public void GetActivityTime(int id)
    {
        this.ActivityStartTime = default(DateTime);
        this.ActivityEndTime = default(DateTime);
        this.ActivityStartAwardTime = default(DateTime);
        this.ActivityEndAwardTime = default(DateTime);
        if (this.m_DicActivityEvent.ContainsKey(id))
        {
            this.ActivityStartTime = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].beginTime);
            this.ActivityEndTime = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].endTime);
            this.ActivityStartAwardTime = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardBeginTime);
            this.ActivityEndAwardTime = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardEndTime);
        }
    }

    /// <summary>
    /// Returns the sign-in awards of the first MonthSign event, in enumeration order, that is
    /// inside its window. An award is added once for each CheckType_Sign condition it carries. No
    /// such event, or one without a bin, gives an empty list.
    /// </summary>
    public List<EventAward> GetSignItemInfo()
    {
        Event @event = null;
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type != EventType.EventType_MonthSign)
                {
                    continue;
                }
                if (!this.ActivityIsInTime((int)current.Value.ID))
                {
                    continue;
                }
                @event = current.Value;
                break;
            }
        }
        List<EventAward> list = new List<EventAward>();
        if (@event == null
            || @event.bin == null)
        {
            return list;
        }
        using (List<EventAward>.Enumerator enumerator2 = @event.bin.eventAward.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                EventAward current2 = enumerator2.Current;
                using (List<CheckItem>.Enumerator enumerator3 = current2.check.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        CheckItem current3 = enumerator3.Current;
                        if (current3.type != CheckType.CheckType_Sign)
                        {
                            continue;
                        }
                        list.Add(current2);
                        // Reaching 31 entries ends the scan of the current award's conditions
                        // only. The outer loop then moves to the next award.
                        if (list.Count >= 31)
                        {
                            break;
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Reports whether the sign box at boxindex has been claimed. The box is located by its
    /// position in GetSignBoxInfo and matched to the progress entry with the same award ID. Any
    /// missing piece, or an index outside the list, reads as not claimed.
    /// </summary>
    public bool GetBoxAward(int boxindex)
    {
        Event @event = null;
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type != EventType.EventType_MonthSign)
                {
                    continue;
                }
                if (!this.ActivityIsInTime((int)current.Value.ID))
                {
                    continue;
                }
                @event = current.Value;
                break;
            }
        }
        if (@event == null)
        {
            return false;
        }
        List<EventAward> signBoxInfo = this.GetSignBoxInfo();
        if (ListHelper.IsNullOrEmpty(signBoxInfo))
        {
            return false;
        }
        // The index is checked against the current box list so that signBoxInfo[boxindex] cannot
        // go out of range.
        if (boxindex < 0 || boxindex >= signBoxInfo.Count)
        {
            return false;
        }
        if (!this.m_DicPlayerActivityEvent.ContainsKey((int)@event.ID))
        {
            return false;
        }
        using (List<UserEventAwardData>.Enumerator enumerator2 = this.m_DicPlayerActivityEvent[(int)@event.ID].awardData.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                UserEventAwardData current2 = enumerator2.Current;
                if (current2.ID == signBoxInfo[boxindex].ID)
                {
                    return current2.get;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The window opens at the earlier of beginTime and awardBeginTime and closes at awardEndTime,
    /// with both ends inclusive. Example: begin on day 1, award begin on day 3 and award end on day
    /// 10 give an open window from day 1 through day 10. An unknown ID gives false.
    /// </summary>
    public bool ActivityIsInTime(int id)
    {
        DateTime t = default(DateTime);
        DateTime dateTime = default(DateTime);
        DateTime dateTime2 = default(DateTime);
        if (this.m_DicActivityEvent.ContainsKey(id))
        {
            if (this.m_DicActivityEvent[id].type == EventType.EventType_NewbiePrivilege)
            {
                t = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardBeginTime);
                dateTime = ((t >= DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].beginTime)) ? DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].beginTime) : t);
                dateTime2 = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardEndTime);
                if (DateTimeHelper.Now >= dateTime && DateTimeHelper.Now <= dateTime2)
                {
                    // Newbie privilege also needs a second test: either the role is less than
                    // 259200 seconds (72 hours) old, or some award of any NewbiePrivilege event is
                    // still one the player meets.
                    DateTime t2 = this.CreatRoleTime + new TimeSpan(0, 0, 259200);
                    if ((t2 - DateTimeHelper.Now).TotalSeconds > 0.0)
                    {
                        return true;
                    }
                    // The fallback scans every NewbiePrivilege event, not only the one passed in.
                    // CanUserGetAward does not call back into this method, so the scan cannot
                    // recurse.
                    using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<int, Event> current = enumerator.Current;
                            if (current.Value.type != EventType.EventType_NewbiePrivilege)
                            {
                                continue;
                            }
                            if (current.Value.bin == null)
                            {
                                continue;
                            }
                            using (List<EventAward>.Enumerator enumerator2 = current.Value.bin.eventAward.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    EventAward current2 = enumerator2.Current;
                                    if (this.CanUserGetAward((int)current.Value.ID, (int)current2.ID))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
                return false;
            }
            else
            {
                t = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardBeginTime);
                dateTime = ((t >= DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].beginTime)) ? DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].beginTime) : t);
                dateTime2 = DateTimeHelper.FromTimestamp(this.m_DicActivityEvent[id].awardEndTime);
                if (DateTimeHelper.Now >= dateTime && DateTimeHelper.Now <= dateTime2)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds up eventState over every event of the type whose begin-to-end span (not the award
    /// window) contains now, bounds inclusive. Example: two running events with 0.5 and 1.0 give
    /// 1.5. None running gives 0.
    /// </summary>
    public float GetMultipleFromType(EventType type)
    {
        float num = 0f;
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type != type)
                {
                    continue;
                }
                if (DateTimeHelper.Now >= DateTimeHelper.FromTimestamp(current.Value.beginTime) && DateTimeHelper.Now <= DateTimeHelper.FromTimestamp(current.Value.endTime))
                {
                    if (current.Value.bin == null)
                    {
                        continue;
                    }
                    num += current.Value.bin.eventState;
                }
            }
        }
        return num;
    }


    public bool CanGetNewPeople;

    /// <summary>
    /// Returns the SignBox condition value of the box at boxindex. It returns 100 when there are no
    /// boxes or the index is out of range, and 0 when the box has no SignBox condition.
    /// </summary>
    public int GetBoxAwardCheck(int boxindex)
    {
        int num = 0;
        List<EventAward> signBoxInfo = this.GetSignBoxInfo();
        if (ListHelper.IsNullOrEmpty(signBoxInfo))
        {
            return 100;
        }
        if (boxindex < 0 || boxindex >= signBoxInfo.Count)
        {
            return 100;
        }
        using (List<CheckItem>.Enumerator enumerator = signBoxInfo[boxindex].check.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CheckItem current = enumerator.Current;
                if (current.type != CheckType.CheckType_SignBox)
                {
                    continue;
                }
                num = (int)current.value;
                break;
            }
        }
        return num;
    }

    /// <summary>
    /// Clears the claimed flag, locally only, on every progress entry that shares an ID with a
    /// SignBox award of an in-window MonthSign event. Nothing is sent to the server from here.
    /// </summary>
    public void ReSetSignBoxState()
    {
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.bin == null)
                {
                    continue;
                }
                if (current.Value.type != EventType.EventType_MonthSign)
                {
                    continue;
                }
                if (!this.ActivityIsInTime((int)current.Value.ID))
                {
                    continue;
                }
                using (List<EventAward>.Enumerator enumerator2 = current.Value.bin.eventAward.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        EventAward current2 = enumerator2.Current;
                        for (int i = 0; i < current2.check.Count; i++)
                        {
                            if (current2.check[i].type != CheckType.CheckType_SignBox)
                            {
                                continue;
                            }
                            if (!this.m_DicPlayerActivityEvent.ContainsKey((int)current.Value.ID))
                            {
                                continue;
                            }
                            // Every progress entry with a matching ID is cleared, which covers the
                            // one-entry-per-check layout built by the add and modify handlers.
                            for (int j = 0; j < this.m_DicPlayerActivityEvent[(int)current.Value.ID].awardData.Count; j++)
                            {
                                if (this.m_DicPlayerActivityEvent[(int)current.Value.ID].awardData[j].ID == current2.ID)
                                {
                                    this.m_DicPlayerActivityEvent[(int)current.Value.ID].awardData[j].get = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the awards carrying a SignBox condition from the first MonthSign event, in
    /// enumeration order, that has a bin and is inside its window. A box index in GetBoxAward and
    /// GetBoxAwardCheck means a position in this list, so both depend on its order.
    /// </summary>
    public List<EventAward> GetSignBoxInfo()
    {
        List<EventAward> list = new List<EventAward>();
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.bin == null)
                {
                    continue;
                }
                if (current.Value.type != EventType.EventType_MonthSign)
                {
                    continue;
                }
                if (!this.ActivityIsInTime((int)current.Value.ID))
                {
                    continue;
                }
                using (List<EventAward>.Enumerator enumerator2 = current.Value.bin.eventAward.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        EventAward current2 = enumerator2.Current;
                        for (int i = 0; i < current2.check.Count; i++)
                        {
                            if (current2.check[i].type != CheckType.CheckType_SignBox)
                            {
                                continue;
                            }
                            list.Add(current2);
                            // Reaching five entries ends the scan of the current award's
                            // conditions only.
                            if (list.Count >= 5)
                            {
                                break;
                            }
                        }
                    }
                }
                // Returning inside the event loop means only the first qualifying MonthSign event
                // contributes boxes.
                return list;
            }
        }
        return list;
    }

    /// <summary>
    /// Replaces every event definition with the server's full list; a later duplicate ID overwrites
    /// an earlier one. Player progress is left as it is. Each arena-rank event then triggers a rank
    /// request, and the reply lands in JJCRank through AckJJCrank.
    /// </summary>
    public void msgNotifyEvent(msgNotifyEvent msg)
    {
        this.m_DicActivityEvent.Clear();
        using (List<Event>.Enumerator enumerator = msg.@event.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Event current = enumerator.Current;
                this.m_DicActivityEvent[(int)current.ID] = current;
            }
        }
        using (Dictionary<int, Event>.Enumerator enumerator2 = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                KeyValuePair<int, Event> current2 = enumerator2.Current;
                if (current2.Value.type == EventType.EventType_JJCRank)
                {
                    NetMsg.Instance.SendReqUserEventJJCRank((int)current2.Value.ID);
                }
            }
        }
    }

    /// <summary>
    /// Registers newly added events and builds fresh progress for each one, replacing any progress
    /// already stored under that ID. Events without a bin are dropped entirely, not even stored as
    /// definitions.
    /// </summary>
    public void msgNotifyAddEvent(msgNotifyAddEvent msg)
    {
        using (List<Event>.Enumerator enumerator = msg.@event.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Event current = enumerator.Current;
                if (current.bin == null)
                {
                    continue;
                }
                // The definition is stored before progress is built, so the ActivityIsInTime call
                // in the NotUse branch can find it.
                this.m_DicActivityEvent[(int)current.ID] = current;
                UserEventData value = new UserEventData();
                using (List<EventAward>.Enumerator enumerator2 = current.bin.eventAward.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        EventAward current2 = enumerator2.Current;
                        // One progress entry per award condition, each holding a single item.
                        // CanUserGetAward concatenates these by award ID, so its counts match the
                        // definition's.
                        for (int i = 0; i < current2.check.Count; i++)
                        {
                            UserCheckItem userCheckItem = new UserCheckItem();
                            UserEventAwardData userEventAwardData = new UserEventAwardData();
                            // The branch depends on the award's first condition, while type and id
                            // are copied from condition i. Example: an award with [TeamLevel, Pay]
                            // seeds both items with the player's current level.
                            if (current2.check[0].type == CheckType.CheckType_TeamLevel)
                            {
                                userCheckItem.type = current2.check[i].type;
                                userCheckItem.id = current2.check[i].id;
                                userCheckItem.value = (uint)PlayerData.Instance.Level;
                                userEventAwardData.check.Add(userCheckItem);
                                userEventAwardData.ID = current2.ID;
                                value.awardData.Add(userEventAwardData);
                            }
                            else if (current2.check[0].type == CheckType.CheckType_VipLevel)
                            {
                                userCheckItem.type = current2.check[i].type;
                                userCheckItem.id = current2.check[i].id;
                                userEventAwardData.ID = current2.ID;
                                userCheckItem.value = (uint)PlayerData.Instance.Vip;
                                userEventAwardData.check.Add(userCheckItem);
                                value.awardData.Add(userEventAwardData);
                            }
                            else if (current2.check[0].type == CheckType.CheckType_JJCRank)
                            {
                                userCheckItem.type = current2.check[i].type;
                                userCheckItem.id = current2.check[i].id;
                                userCheckItem.value = 0u;
                                userEventAwardData.ID = current2.ID;
                                userEventAwardData.check.Add(userCheckItem);
                                value.awardData.Add(userEventAwardData);
                            }
                            else if (current2.check[0].type == CheckType.CheckType_NotUse)
                            {
                                // NotUse conditions start at 1, but only while the event is in its
                                // window. Outside it no entry is created, so CanUserGetAward later
                                // sees mismatched counts and fails.
                                if (this.ActivityIsInTime((int)current.ID))
                                {
                                    userCheckItem.type = current2.check[i].type;
                                    userCheckItem.id = current2.check[i].id;
                                    userCheckItem.value = 1u;
                                    userEventAwardData.ID = current2.ID;
                                    userEventAwardData.check.Add(userCheckItem);
                                    value.awardData.Add(userEventAwardData);
                                }
                            }
                            else
                            {
                                // Every other condition type starts at zero progress and is raised
                                // later by msgNotifyCheckEvent.
                                userCheckItem.type = current2.check[i].type;
                                userCheckItem.id = current2.check[i].id;
                                userCheckItem.value = 0u;
                                userEventAwardData.ID = current2.ID;
                                userEventAwardData.check.Add(userCheckItem);
                                value.awardData.Add(userEventAwardData);
                            }
                        }
                    }
                }
                this.m_DicPlayerActivityEvent[(int)current.ID] = value;
                // Event-level conditions get zeroed progress items. CanShowOtherPage and
                // SetUserOutCheckType depend on these.
                for (int j = 0; j < current.bin.check.Count; j++)
                {
                    UserCheckItem userCheckItem2 = new UserCheckItem();
                    userCheckItem2.type = current.bin.check[j].type;
                    userCheckItem2.id = current.bin.check[j].id;
                    userCheckItem2.value = 0u;
                    this.m_DicPlayerActivityEvent[(int)current.ID].check.Add(userCheckItem2);
                }
            }
        }
    }

    /// <summary>
    /// Removes both the definition and the progress for each ID. IDs that are not present are
    /// ignored.
    /// </summary>
    public void msgNotifyDelEvent(msgNotifyDelEvent msg)
    {
        using (List<uint>.Enumerator enumerator = msg.id.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                uint current = enumerator.Current;
                if (this.m_DicActivityEvent.ContainsKey((int)current))
                {
                    this.m_DicActivityEvent.Remove((int)current);
                }
                if (this.m_DicPlayerActivityEvent.ContainsKey((int)current))
                {
                    this.m_DicPlayerActivityEvent.Remove((int)current);
                }
            }
        }
    }

    /// <summary>
    /// Known IDs only have their definition replaced, and their progress is kept. Unknown IDs are
    /// stored even without a bin, unlike in msgNotifyAddEvent, and then get fresh progress built
    /// the same way, plus a sign branch.
    /// </summary>
    public void msgNotifyModifyEvent(msgNotifyModifyEvent msg)
    {
        using (List<Event>.Enumerator enumerator = msg.@event.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Event current = enumerator.Current;
                if (this.m_DicActivityEvent.ContainsKey((int)current.ID))
                {
                    this.m_DicActivityEvent[(int)current.ID] = current;
                }
                else
                {
                    this.m_DicActivityEvent[(int)current.ID] = current;
                    if (current.bin == null)
                    {
                        continue;
                    }
                    UserEventData value = new UserEventData();
                    using (List<EventAward>.Enumerator enumerator2 = current.bin.eventAward.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            EventAward current2 = enumerator2.Current;
                            for (int i = 0; i < current2.check.Count; i++)
                            {
                                UserCheckItem userCheckItem = new UserCheckItem();
                                UserEventAwardData userEventAwardData = new UserEventAwardData();
                                if (current2.check[0].type == CheckType.CheckType_TeamLevel)
                                {
                                    userCheckItem.type = current2.check[i].type;
                                    userCheckItem.id = current2.check[i].id;
                                    userCheckItem.value = (uint)PlayerData.Instance.Level;
                                    userEventAwardData.check.Add(userCheckItem);
                                    userEventAwardData.ID = current2.ID;
                                    value.awardData.Add(userEventAwardData);
                                }
                                else if (current2.check[0].type == CheckType.CheckType_VipLevel)
                                {
                                    userCheckItem.type = current2.check[i].type;
                                    userCheckItem.id = current2.check[i].id;
                                    userEventAwardData.ID = current2.ID;
                                    userCheckItem.value = (uint)PlayerData.Instance.Vip;
                                    userEventAwardData.check.Add(userCheckItem);
                                    value.awardData.Add(userEventAwardData);
                                }
                                else if (current2.check[0].type == CheckType.CheckType_JJCRank)
                                {
                                    userCheckItem.type = current2.check[i].type;
                                    userCheckItem.id = current2.check[i].id;
                                    userCheckItem.value = 0u;
                                    userEventAwardData.ID = current2.ID;
                                    userEventAwardData.check.Add(userCheckItem);
                                    value.awardData.Add(userEventAwardData);
                                }
                                else if (current2.check[0].type == CheckType.CheckType_NotUse)
                                {
                                    if (this.ActivityIsInTime((int)current.ID))
                                    {
                                        userCheckItem.type = current2.check[i].type;
                                        userCheckItem.id = current2.check[i].id;
                                        userCheckItem.value = 1u;
                                        userEventAwardData.ID = current2.ID;
                                        userEventAwardData.check.Add(userCheckItem);
                                        value.awardData.Add(userEventAwardData);
                                    }
                                }
                                else if (current2.check[0].type == CheckType.CheckType_Sign)
                                {
                                    // A new in-window sign-in event resets the player's sign
                                    // counters. This runs once per Sign condition, and repeating
                                    // the reset has no further effect.
                                    if (this.ActivityIsInTime((int)current.ID))
                                    {
                                        userCheckItem.type = current2.check[i].type;
                                        userCheckItem.id = current2.check[i].id;
                                        userCheckItem.value = 0u;
                                        userEventAwardData.ID = current2.ID;
                                        userEventAwardData.check.Add(userCheckItem);
                                        value.awardData.Add(userEventAwardData);
                                        PlayerData.Instance.SignNum = 0;
                                        PlayerData.Instance.SignTime = new DateTime(1970, 1, 1);
                                        PlayerData.Instance.SignVipLevel = 0;
                                    }
                                }
                                else
                                {
                                    userCheckItem.type = current2.check[i].type;
                                    userCheckItem.id = current2.check[i].id;
                                    userCheckItem.value = 0u;
                                    userEventAwardData.ID = current2.ID;
                                    userEventAwardData.check.Add(userCheckItem);
                                    value.awardData.Add(userEventAwardData);
                                }
                            }
                        }
                    }
                    this.m_DicPlayerActivityEvent[(int)current.ID] = value;
                    for (int j = 0; j < current.bin.check.Count; j++)
                    {
                        UserCheckItem userCheckItem2 = new UserCheckItem();
                        userCheckItem2.type = current.bin.check[j].type;
                        userCheckItem2.id = current.bin.check[j].id;
                        userCheckItem2.value = 0u;
                        this.m_DicPlayerActivityEvent[(int)current.ID].check.Add(userCheckItem2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies a server progress update for one condition type to every award condition and every
    /// event-level condition of that type, across all events. It then grants newbie-privilege
    /// progress on a first payment and finally fires RefreshActivityInfo so open pages can redraw.
    /// </summary>
    public void msgNotifyCheckEvent(msgNotifyCheckEvent msg)
    {
        int iD = 0;
        int num = 0;
        using (Dictionary<int, Event>.ValueCollection.Enumerator enumerator = this.m_DicActivityEvent.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Event current = enumerator.Current;
                if (current.bin == null)
                {
                    continue;
                }
                using (List<EventAward>.Enumerator enumerator2 = current.bin.eventAward.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        EventAward current2 = enumerator2.Current;
                        for (int i = 0; i < current2.check.Count; i++)
                        {
                            if (current2.check[i].type != msg.checkType)
                            {
                                continue;
                            }
                            iD = (int)current.ID;
                            num = (int)current2.ID;
                            // GetActivityTime is used only to get ActivityStartTime, but it
                            // overwrites all four public window fields with this event's times.
                            this.GetActivityTime(iD);
                            if (current2.check[i].timeRange != null)
                            {
                                TimeSpan timeSpan = default(TimeSpan);
                                timeSpan = DateTimeHelper.FromTimestamp(msg.cursec) - this.ActivityStartTime;
                                // A timeRange limits the update to a day span after the event
                                // start, open at begin and closed at end. Example: begin 0, end 1
                                // with cursec 12 hours after the start gives 0.5 days, so the
                                // update applies. At exactly the start it gives 0 and the update
                                // is skipped.
                                if (timeSpan.TotalDays <= current2.check[i].timeRange.begin || timeSpan.TotalDays > current2.check[i].timeRange.end)
                                {
                                    continue;
                                }
                                // bset selects between keeping the larger value and adding to the
                                // stored value; see SetUserActivityData.
                                this.SetUserActivityData(iD, num, msg.checkType, msg.bset, msg.value);
                            }
                            else
                            {
                                this.SetUserActivityData(iD, num, msg.checkType, msg.bset, msg.value);
                            }
                        }
                    }
                }
                for (int j = 0; j < current.bin.check.Count; j++)
                {
                    if (current.bin.check[j].type != msg.checkType)
                    {
                        continue;
                    }
                    iD = (int)current.ID;
                    this.GetActivityTime(iD);
                    if (current.bin.check[j].timeRange != null)
                    {
                        TimeSpan timeSpan2 = default(TimeSpan);
                        timeSpan2 = DateTimeHelper.FromTimestamp(msg.cursec) - this.ActivityStartTime;
                        if (timeSpan2.TotalDays <= current.bin.check[j].timeRange.begin || timeSpan2.TotalDays > current.bin.check[j].timeRange.end)
                        {
                            continue;
                        }
                        this.SetUserOutCheckType(iD, msg.checkType, msg.bset, msg.value);
                    }
                    else
                    {
                        this.SetUserOutCheckType(iD, msg.checkType, msg.bset, msg.value);
                    }
                }
            }
        }
        // A MaxPay update while the player has never paid sets the first progress item of the
        // first NewbiePrivilege event with award data to 1. That supplies the progress its award
        // condition checks.
        if ((int)PlayerData.Instance._Pay == 0 && msg.checkType == CheckType.CheckType_MaxPay)
        {
            using (Dictionary<int, Event>.ValueCollection.Enumerator enumerator3 = this.m_DicActivityEvent.Values.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    Event current3 = enumerator3.Current;
                    if (current3.type != EventType.EventType_NewbiePrivilege)
                    {
                        continue;
                    }
                    if (!this.m_DicPlayerActivityEvent.ContainsKey((int)current3.ID))
                    {
                        continue;
                    }
                    if (this.m_DicPlayerActivityEvent[(int)current3.ID].awardData == null
                        || this.m_DicPlayerActivityEvent[(int)current3.ID].awardData.Count == 0)
                    {
                        continue;
                    }
                    this.m_DicPlayerActivityEvent[(int)current3.ID].awardData[0].check[0].value = 1u;
                    break;
                }
            }
        }
        // The callback runs after every update, whether or not any progress changed.
        if (this.RefreshActivityInfo != null)
        {
            this.RefreshActivityInfo();
        }
    }

    public delegate void RefreshActivityPage();

    /// <summary>
    /// Updates each event-level progress item of the given type. With set, the larger value is kept
    /// (stored 5 and value 3 stay 5); otherwise value is added (5 becomes 8), and a uint sum beyond
    /// its range wraps in the default unchecked context.
    /// </summary>
    private void SetUserOutCheckType(int eventID, CheckType type, bool set, uint value)
    {
        if (this.m_DicActivityEvent.ContainsKey(eventID))
        {
            if (this.m_DicPlayerActivityEvent[eventID].check.Count == 0)
            {
                return;
            }
            for (int i = 0; i < this.m_DicPlayerActivityEvent[eventID].check.Count; i++)
            {
                if (type == this.m_DicPlayerActivityEvent[eventID].check[i].type)
                {
                    if (set)
                    {
                        if (this.m_DicPlayerActivityEvent[eventID].check[i].value < value)
                        {
                            this.m_DicPlayerActivityEvent[eventID].check[i].value = value;
                        }
                    }
                    else
                    {
                        this.m_DicPlayerActivityEvent[eventID].check[i].value += value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the same keep-larger or add rule to every progress item of the given type in every
    /// entry with the award ID. Because each condition has its own entry, all of them are visited.
    /// </summary>
    private void SetUserActivityData(int eventID, int AwardIndex, CheckType type, bool set, uint value)
    {
        if (this.m_DicPlayerActivityEvent.ContainsKey(eventID))
        {
            for (int i = 0; i < this.m_DicPlayerActivityEvent[eventID].awardData.Count; i++)
            {
                if ((long)((ulong)this.m_DicPlayerActivityEvent[eventID].awardData[i].ID) == (long)AwardIndex)
                {
                    if (this.m_DicPlayerActivityEvent[eventID].awardData[i].check.Count == 0)
                    {
                        continue;
                    }
                    for (int j = 0; j < this.m_DicPlayerActivityEvent[eventID].awardData[i].check.Count; j++)
                    {
                        if (type == this.m_DicPlayerActivityEvent[eventID].awardData[i].check[j].type)
                        {
                            if (set)
                            {
                                if (this.m_DicPlayerActivityEvent[eventID].awardData[i].check[j].value < value)
                                {
                                    this.m_DicPlayerActivityEvent[eventID].awardData[i].check[j].value = value;
                                }
                            }
                            else
                            {
                                this.m_DicPlayerActivityEvent[eventID].awardData[i].check[j].value += value;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the server's online timers, marks the claimed award, and opens a message box listing
    /// the award's drop items. Confirming the box passes the same list to OnConfirm. The box opens
    /// whenever the event has a bin, so an unknown award ID shows an empty list.
    /// </summary>
    public void msgAckEventGetOnlineTimeAward(msgAckEventGetOnlineTimeAward msg)
    {
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        this.SinceOnlineTime = DateTimeHelper.FromTimestamp(msg.sinceOnlineTime);
        this.TotalOnLineTime = (int)msg.totalOnlineTime;
        if (this.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
        {
            for (int i = 0; i < this.m_DicPlayerActivityEvent[(int)msg.eventID].awardData.Count; i++)
            {
                // Every progress entry with the award ID is marked claimed, which covers an award
                // with several conditions.
                if ((long)((ulong)this.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].ID) == (int)msg.awardID)
                {
                    this.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].get = true;
                }
            }
        }
        if (this.m_DicActivityEvent.ContainsKey((int)msg.eventID)
            && this.m_DicActivityEvent[(int)msg.eventID].bin != null)
        {
            using (List<EventAward>.Enumerator enumerator = this.m_DicActivityEvent[(int)msg.eventID].bin.eventAward.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventAward current = enumerator.Current;
                    if ((long)((ulong)current.ID) == (int)msg.awardID
                        && current.awardItem != null)
                    {
                        using (List<DropItemInfo>.Enumerator enumerator2 = current.awardItem.drop.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                DropItemInfo current2 = enumerator2.Current;
                                list.Add(new KeyValuePair<int, int>((int)current2.id, (int)current2.num));
                            }
                        }
                    }
                }
            }
            SceneCommon.Instance.OpenMessageBoxItems(string.Empty, list, new MessageBox.DelegateObject(this.OnConfirm), list);
        }
    }

    /// <summary>
    /// Clears the claimed flag on every award of every OnlineTime event that has progress. This is
    /// local only and sends nothing to the server.
    /// </summary>
    public void RefreshOnlineAward()
    {
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type != EventType.EventType_OnlineTime)
                {
                    continue;
                }
                if (!this.m_DicPlayerActivityEvent.ContainsKey((int)current.Value.ID))
                {
                    continue;
                }
                for (int i = 0; i < this.m_DicPlayerActivityEvent[(int)current.Value.ID].awardData.Count; i++)
                {
                    this.m_DicPlayerActivityEvent[(int)current.Value.ID].awardData[i].get = false;
                }
            }
        }
    }

    /// <summary>
    /// param is the drop list handed over at msgAckEventGetOnlineTimeAward. Any other object fails
    /// the as-cast and nothing is shown.
    /// </summary>
    private void OnConfirm(bool value, object param)
    {
        List<KeyValuePair<int, int>> list = param as List<KeyValuePair<int, int>>;
        if (list != null)
        {
            SceneCommon.Instance.ShowReward(list, 0, 0, 0, 0, 0);
        }
    }

    public void AckJJCrank(msgAckUserEventJJCRank msg)
    {
        // Inserts or replaces the rank, keyed by the event that requested it in msgNotifyEvent.
        this.JJCRank[(int)msg.eventID] = (int)msg.rank;
    }

    public enum _ShareType
    {
        None,
        OpenShare,
        CloseShare
    }

    public static ActivityData._ShareType _ShareFunction;

    /// <summary>
    /// Set by AckActionAward when the matching window is open, and cleared by DailyReset.
    /// IsInActionTime reads it to close the lunch window after claiming.
    /// </summary>
    public bool IsAwardLunch;

    public bool IsAwardDinner;

    /// <summary>
    /// Set by AckShare and cleared by DailyReset.
    /// </summary>
    public bool Share;

    public void AckShare(msgWexinRes msg)
    {
        this.Share = true;
    }

    /// <summary>
    /// True if any event of the type has now strictly between beginTime and endTime. The bounds
    /// here are exclusive, while GetMultipleFromType uses inclusive bounds on the same fields.
    /// </summary>
    public bool ActivityValid(EventType type)
    {
        DateTime now = DateTimeHelper.Now;
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type == type
                    && now > DateTimeHelper.FromTimestamp(current.Value.beginTime)
                    && now < DateTimeHelper.FromTimestamp(current.Value.endTime))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns eventState of the first running event of the type in dictionary enumeration order,
    /// with exclusive bounds as in ActivityValid. No running event with a bin gives 0.
    /// </summary>
    public float ActivityState(EventType type)
    {
        DateTime now = DateTimeHelper.Now;
        using (Dictionary<int, Event>.Enumerator enumerator = this.m_DicActivityEvent.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, Event> current = enumerator.Current;
                if (current.Value.type == type
                    && now > DateTimeHelper.FromTimestamp(current.Value.beginTime)
                    && now < DateTimeHelper.FromTimestamp(current.Value.endTime)
                    && current.Value.bin != null)
                {
                    return current.Value.bin.eventState;
                }
            }
        }
        return 0f;
    }

    /// <summary>
    /// Computes a scroll position from the first unclaimed award the player meets: its index times
    /// 5, divided by award count times 5 minus 13. Example: 6 awards give 17, and a first claimable
    /// award at index 2 gives 10/17, about 0.59. With 2 or fewer awards the divisor is not
    /// positive, so the result is 0.
    /// </summary>
    public float SetScrollBarValue(int id)
    {
        float num = 0f;
        float num2 = 0f;
        if (this.m_DicActivityEvent.ContainsKey(id))
        {
            if (this.m_DicActivityEvent[id].bin == null)
            {
                return 0f;
            }
            num = (float)(this.m_DicActivityEvent[id].bin.eventAward.Count * 5 - 13);
            if (this.m_DicPlayerActivityEvent.ContainsKey(id))
            {
                using (List<UserEventAwardData>.Enumerator enumerator = this.m_DicPlayerActivityEvent[id].awardData.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        UserEventAwardData current = enumerator.Current;
                        if (!current.get && this.CanUserGetAward(id, (int)current.ID))
                        {
                            // IndexOf gives the entry's position in awardData, which holds one
                            // entry per condition, not per award.
                            num2 = (float)(this.m_DicPlayerActivityEvent[id].awardData.IndexOf(current) * 5);
                            break;
                        }
                    }
                }
            }
            if (num > 0f)
            {
                return num2 / num;
            }
            return 0f;
        }
        return 0f;
    }

    /// <summary>
    /// Returns true when the current VIP level lists a package of VipPackageAward type 3 whose
    /// rewards are not all gained. Non-blank extra data under key 11 turns the mark off at once,
    /// and a missing VIP config gives false.
    /// </summary>
    public bool SetMark()
    {
        if (!StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(11)))
        {
            return false;
        }
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();
        List<int> priceDropFromLevel = this.GetPriceDropFromLevel((int)PlayerData.Instance.Vip);
        if (!ListHelper.IsNullOrEmpty(priceDropFromLevel))
        {
            list2.AddRange(priceDropFromLevel);
        }
        if (!ListHelper.IsNullOrEmpty(list2))
        {
            list.AddRange(list2);
        }
        List<int> list3 = new List<int>();
        for (int i = 0; i < list.Count; i++)
        {
            VipPackageAward vIPAward = CsharpSingleton<DataLoad>.Instance.GetVIPAward(list[i]);
            if (vIPAward != null)
            {
                if (vIPAward.Type == 3)
                {
                    list3.Add(list[i]);
                }
            }
        }
        if (list3.Count > 0)
        {
            for (int j = 0; j < list3.Count; j++)
            {
                VipPackageAward vIPAward2 = CsharpSingleton<DataLoad>.Instance.GetVIPAward(list3[j]);
                if (vIPAward2 == null)
                {
                    return false;
                }
                if (!PlayerData.Instance.IsVipAwardAllGained(vIPAward2.AwardID))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the VIP config's listPriceDrop, or null when no VIP record exists for that level.
    /// </summary>
    private List<int> GetPriceDropFromLevel(int Vip)
    {
        VIP vIP = CsharpSingleton<DataLoad>.Instance.GetVIP(Vip);
        if (vIP == null)
        {
            return null;
        }
        return vIP.listPriceDrop;
    }

    /// <summary>
    /// True when award index of newcomer activity type is unlocked by elapsed days and not yet
    /// claimed. Days are counted from needStartTime with a 05:00 day boundary. A needStartTime of
    /// 0, missing config or a missing reach entry gives false.
    /// </summary>
    public bool CanGetNewActivityItem(int type, int index)
    {
        if (!this.m_dicNewActivity.ContainsKey(type))
        {
            return false;
        }
        if (this.m_dicNewActivity[type].needStartTime == 0uL)
        {
            return false;
        }
        DateTime t = DateTimeHelper.FromTimestamp(this.m_dicNewActivity[type].needStartTime);
        // Anchors to 05:00 on the start day, or to 05:00 on the previous day when the start is
        // before 05:00. Example: a start at 03:00 on the 10th anchors at 05:00 on the 9th. Checked
        // at 06:00 on the 10th, that is 1.04 days, so (int)(1.04 + 1) gives day 2.
        if (t.Hour >= 5)
        {
            t = new DateTime(t.Year, t.Month, t.Day, 5, 0, 0);
        }
        else
        {
            t = new DateTime(t.Year, t.Month, t.Day, 5, 0, 0).AddDays(-1.0);
        }
        int num = (int)((DateTimeHelper.Now - t).TotalDays + 1.0);
        NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index);
        if (newActivity == null)
        {
            return false;
        }
        // ReachItem is the day number the award needs. Before that day it cannot be claimed.
        if (num < newActivity.ReachItem)
        {
            return false;
        }
        using (List<NewActivityReach>.Enumerator enumerator = this.m_dicNewActivity[type].lstreach.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                NewActivityReach current = enumerator.Current;
                if (current.index == index)
                {
                    // A reach entry that is already claimed blocks the award. Only an unclaimed
                    // entry returns true.
                    if (current.getAward)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Applies the same day count as CanGetNewActivityItem, but only tests whether the unlock day
    /// has been reached, ignoring claim state.
    /// </summary>
    public bool ReachAwardCheck(int type, int index)
    {
        if (!this.m_dicNewActivity.ContainsKey(type))
        {
            return false;
        }
        if (this.m_dicNewActivity[type].needStartTime == 0uL)
        {
            return false;
        }
        DateTime t = DateTimeHelper.FromTimestamp(this.m_dicNewActivity[type].needStartTime);
        if (t.Hour >= 5)
        {
            t = new DateTime(t.Year, t.Month, t.Day, 5, 0, 0);
        }
        else
        {
            t = new DateTime(t.Year, t.Month, t.Day, 5, 0, 0).AddDays(-1.0);
        }
        int num = (int)((DateTimeHelper.Now - t).TotalDays + 1.0);
        NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index);
        if (newActivity == null)
        {
            return false;
        }
        if (num >= newActivity.ReachItem)
        {
            return true;
        }
        return false;
    }

    public void NotifyNewActivity(msgNotifySingleNewActivityInfo msg)
    {
        // Inserts or replaces the single activity under its type. The other entries are kept.
        this.m_dicNewActivity[(int)msg.single.type] = msg.single;
    }

    public void AckNewActivityInfo(msgAckNewActivityInfo msg)
    {
        // The map is replaced before the null check, so a reply without info leaves it empty.
        this.m_dicNewActivity = new Dictionary<int, SingleNewActivity>();
        if (msg.newActivityInfo == null)
        {
            return;
        }
        using (List<SingleNewActivity>.Enumerator enumerator = msg.newActivityInfo.lstsingle.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                SingleNewActivity current = enumerator.Current;
                this.m_dicNewActivity[(int)current.type] = current;
            }
        }
    }

    public static ActivityData.RefreshBossTeamNum DelegateRefreshTeamNum;

    public delegate void RefreshBossTeamNum();

    /// <summary>
    /// Invoked at the end of msgNotifyCheckEvent. The handler is called with no arguments.
    /// </summary>
    public ActivityData.RefreshActivityPage RefreshActivityInfo;

    /// <summary>
    /// Stores the boss team count from the server, then notifies the static listener if one is
    /// attached.
    /// </summary>
    public void RefreshTeamNum(msgAckGuildBossTeamNum msg)
    {
        this.BossTeamNum = (int)msg.num;
        if (ActivityData.DelegateRefreshTeamNum != null)
        {
            ActivityData.DelegateRefreshTeamNum();
        }
    }
}
