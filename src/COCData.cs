/*
 * Keeps the client's picture of a camp battle and the local player's place in it, as a lazily
 * created singleton that Destroy clears. OnMsgCampFightData is the main entry: it clones the
 * previous dot snapshot into a backup, rebuilds the dot map from the server message, stores
 * resources, result, buff and player state, then fires the static delegates.
 * ClientForgeBroadcastData compares the backup with the current map to find state changes, and
 * ClientForgeBroadcasts turns those changes into tip strings. Sight, visibility and march checks
 * read the current map together with configured dot data, and the schedule properties derive start
 * times from ClashRule tags. COCDotData, COC_Broadcast and ClashWeakCampBuff are plain holders
 * that these steps pass around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
using System.Linq;

public class COCData: COCPlayer
{
    /// <summary>
    /// Single shared instance, built on first access to Instance; Destroy sets it back to null so
    /// the next access starts from an empty map.
    /// </summary>
    static COCData s_Instance;
    /// <summary>
    /// Current dots keyed by dot index; OnMsgCampFightData clears and refills it from each server
    /// message.
    /// </summary>
    private Dictionary<int, COCDotData> _DicDots = new Dictionary<int, COCDotData>();
    /// <summary>
    /// Clones of the dots as they were before the latest rebuild; ClientForgeBroadcastData compares
    /// them with _DicDots to detect changes.
    /// </summary>
    private Dictionary<int, COCDotData> _DicDotsBackUps = new Dictionary<int, COCDotData>();
    public int LM_Recource;
    public int BL_Recource;
    /// <summary>
    /// Battle result from the last message, or NOOPEN when that message was null; NONE means no
    /// result yet, which IsCOC_Open reads as the battle being open.
    /// </summary>
    public enumClashResults ClashState;   
    /// <summary>
    /// Only assigned when the message carries the player's own data, so it keeps its previous value
    /// (or null) otherwise.
    /// </summary>
    public ClashWeakCampBuff COC_WeakBuff;

    #region Delegate
    /// <summary>
    /// Raised at the very end of OnMsgCampFightData, after every field from the message has been
    /// stored.
    /// </summary>
    public static VoidHandler DelegateUpdateCOC;
    public static VoidHandler DelegateStartFight;
    public static VoidHandler DelegateSettleEnd;
    public static VoidHandler DelegateBuyResurge;
    public static VoidHandler DelegateBuyAction;
    #endregion
    #region Instance
    public static COCData Instance
    {
        get
        {
            if (s_Instance == null)
            {
                // The true argument lets Activator use a non-public parameterless constructor as
                // well as a public one.
                s_Instance = Activator.CreateInstance(typeof(COCData), true) as COCData;
            }
            return s_Instance;
        }        
    }
    #endregion

    public bool IsCOC_Open
    {
        get
        {
            return ClashState == enumClashResults.enumClashResults_NONE;
        }
    }
    public List<int> ListSightDots
    {
        get
        {
            // Example for a BL player with dots 1 LM_HAVE, 2 BL_HAVE, 3 NONE and 4 BL_PROCESS with
            // 0 players: dot 1 is dropped as enemy-held, dots 3 and 4 by MatchNone, leaving 2; the
            // current dot is then added if missing. A camp that is neither BL nor LM skips the
            // enemy filter.
            List<int> listindex = new List<int>(_DicDots.Keys);
            //删除敌对阵营占领的
            if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
                listindex.RemoveAll(MatchLM);
            else if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
                listindex.RemoveAll(MatchBL);
            //删除没有被占领未被攻击的
            listindex.RemoveAll(MatchNone);
            if (!listindex.Contains(CurDotIndex))
                listindex.Add(CurDotIndex);

            //策划需求显示当前选中的点视野
            List<int> listdotsight = new List<int>();
            for (int i = 0; i < listindex.Count; i++)
            {
                ClashDot clashdot = DataLoad.Instance.GetClashDot(listindex[i]);
                if (clashdot == null)
                    continue;
                List<int> listsight = new List<int>(clashdot._listSights);
                // Removing the incoming indices before appending them keeps each sight index only
                // once in the result.
                listdotsight.RemoveAll(index => listsight.Contains(index));
                listdotsight.AddRange(listsight);
            }
                

            // The kept dots themselves are appended as well, so every kept dot and the current dot
            // always appear in the result even if no sight list names them.
            for (int i = 0; i < listindex.Count; i++)
            {
                if (!listdotsight.Contains(listindex[i]))
                    listdotsight.Add(listindex[i]);
            }
            
            return listdotsight;
        }
    }
    public DateTime COC_TodayStartTime
    {
        get
        {
            TimeSpan timespan = ClashRule.GetTimeSpanFromTag("ClashTime1");
            // Only the hour, minute and second of the configured span are used; any day part of
            // ClashTime1 is ignored.
            DateTime todaycocstart = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, timespan.Hours, timespan.Minutes, timespan.Seconds);
            return todaycocstart;
        }
    }
    public DateTime COC_TodayEndTime
    {
        get
        {
            TimeSpan timespan = ClashRule.GetTimeSpanFromTag("ClashTime2");
            // Same construction as the start time, but from the ClashTime2 tag.
            DateTime todaycocend = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, timespan.Hours, timespan.Minutes, timespan.Seconds);
            return todaycocend;
        }
    }
    /// <summary>
    /// Start of the next battle day. Once today's start time is more than one second past on a
    /// battle day, the offset moves to the following battle day.
    /// </summary>
    public DateTime COC_NextDayStartTime
    {
        get
        {
            TimeSpan timespan = ClashRule.GetTimeSpanFromTag("ClashTime1");
            int cocdays;
            // Example with start 20:00 and battle weekdays {1,3,5}: on Monday at 20:30 the start
            // is 1800 s past and today is a battle day, so NextBattleDayAfterToday gives 2 and the
            // result is Wednesday 20:00; on Tuesday COC_FromNextDays gives 1, also Wednesday.
            if ((DateTimeHelper.Now.TimeOfDay.TotalSeconds-timespan.TotalSeconds>1) && COC_FromNextDays == 0)
                cocdays = NextBattleDayAfterToday();
            else
                cocdays = COC_FromNextDays;
            DateTime nextday = DateTimeHelper.Now.AddDays(cocdays);//今天之后的第一个给定的时间需要往后加
            DateTime cocnextdaystart = new DateTime(nextday.Year, nextday.Month, nextday.Day, timespan.Hours, timespan.Minutes, timespan.Seconds);
            return cocnextdaystart;
        }
    }

    /// <summary>
    /// Days from today to the nearest battle weekday in ClashTime3, with Sunday as 0 through
    /// Saturday as 6; 0 when today is listed and 365 when the list is missing or empty.
    /// </summary>
    public int COC_FromNextDays
    {
        get
        {
            List<int> listcoctime = ClashRule.GetListIntFromTag("ClashTime3");
            if (ListHelper.IsNullOrEmpty(listcoctime))
                return 365;
            int today = (int)DateTime.Now.DayOfWeek;
            if (listcoctime.Contains(today))
                return 0;
            // Returns the first entry, in list order, that is later in the week than today; with
            // an ascending list this is the nearest one.
            for (int index = 0; index < listcoctime.Count; index++)
            {
                if (today < listcoctime[index])
                    return listcoctime[index] - today;
            }

            // No later weekday exists, so wrap to next week: list {1,3} on Friday (5) gives 1 - 5
            // + 7 = 3 days, landing on Monday.
            for (int index = 0; index < listcoctime.Count; index++)
            {
                if (listcoctime[index] < today)
                    return listcoctime[index] - today + 7;
            }
            return 0;
           
        }
    }
    /// <summary>
    /// Looks 1 to 7 days ahead and wraps the weekday with % 7, so 7 means the same weekday next
    /// week; returns 0 when no listed weekday matches.
    /// </summary>
    private int NextBattleDayAfterToday()
    {
        List<int> listcoctime = ClashRule.GetListIntFromTag("ClashTime3");
        int today = (int)DateTime.Now.DayOfWeek;
        for (int day = 1; day <= 7; day++)
        {
            if (listcoctime.Contains((today + day) % 7))
                return day;
        }
        return 0;
    }
    //过滤LM得条件
    private bool MatchLM(int index)
    {
        COCDotData dotdata = GetDot(index);

        if (dotdata == null)
            return false;
        return dotdata.State == enumClashState.enumClashState_LM_HAVE ;
    }

    //过滤Other得条件
    private bool MatchNone(int index)
    {
        COCDotData dotdata = GetDot(index);
        if (dotdata == null)
            return false;
        // Matches dots that nobody holds: state NONE, or either PROCESS state with no players on
        // the dot.
        return dotdata.State == enumClashState.enumClashState_NONE || (dotdata.State == enumClashState.enumClashState_LM_PROCESS && dotdata.PlayerCount < 1) || (dotdata.State == enumClashState.enumClashState_BL_PROCESS && dotdata.PlayerCount < 1);
    }

    //过滤BL得条件
    private bool MatchBL(int index)
    {
        COCDotData dotdata = GetDot(index);
        if (dotdata == null)
            return false;
        return dotdata.State == enumClashState.enumClashState_BL_HAVE;
    }
    /// <summary>
    /// Returns null for an index not in the current snapshot.
    /// </summary>
    public COCDotData GetDot(int index)
    {
        COCDotData dotdata = null;
        if (_DicDots.TryGetValue(index, out dotdata))
        {
            return dotdata;
        }
        return null;
    }
    /// <summary>
    /// Looks up the snapshot taken before the latest rebuild; null if the dot did not exist then.
    /// </summary>
    public COCDotData GetDotBackUp(int index)
    {
        COCDotData dotdata = null;
        if (_DicDotsBackUps.TryGetValue(index, out dotdata))
        {
            return dotdata;
        }
        return null;
    }
    //得到LM占领的点集合
    public List<int> GetLMdots()
    {
        // Order follows dictionary enumeration, not dot index.
        List<int> listindex = new List<int>();
        foreach (var dot in _DicDots)
        {
            if (dot.Value.State == enumClashState.enumClashState_LM_HAVE)
                listindex.Add(dot.Key);
        }
        return listindex;
    }
    //得到BL占领的点集合
    public List<int> GetBLdots()
    {
        List<int> listindex = new List<int>();
        foreach (var dot in _DicDots)
        {
            if (dot.Value.State == enumClashState.enumClashState_BL_HAVE)
                listindex.Add(dot.Key);
        }
        return listindex;
    }
    //得到阵营每小时总收入资源
    public int GetCampDotsResourcePH(enumCampType camp)
    {
        int count = 0;
        // Any camp other than BL is treated as LM here.
        List<int> listdot = (camp == enumCampType.ENUM_CAMPTYPE_BL) ? Instance.GetBLdots() : Instance.GetLMdots();
        for (int index = 0; index < listdot.Count; index++)
        {
            ClashDot clashdot = DataLoad.Instance.GetClashDot(listdot[index]);
            // One dot without configuration makes the whole total 0 instead of skipping that dot:
            // dots with 10 and a missing entry return 0, not 10.
            if (clashdot == null)
                return 0;
            count += clashdot.ResourcePH;
        }
        return count;
    }
    //是否可视
    public bool IsCanSee(int index)
    {
        // Dots without configuration are never visible.
        ClashDot dot = DataLoad.Instance.GetClashDot(index);
        if (dot == null)
            return false;
        bool isr = false;
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
            isr = dot.Type == enumClashDotType.PointBLBC;
        else if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
            isr = dot.Type == enumClashDotType.PointLMBC;
        // Visible when in the sight list or the current dot; otherwise only the player's own camp
        // dot type (PointBLBC or PointLMBC) is visible. ListSightDots is rebuilt on every call.
        return (ListSightDots.Contains(index) || index == CurDotIndex) ? true : isr;
    }
    //当前所在点是否为中立或己方阵营
    public bool IsCanMarch_NonEnermyBar()
    {
        // The player can march from here only when the current dot is neutral or belongs to the
        // player's camp; a current index missing from the map gives false.
        COCDotData dotdata = Instance.GetDot(CurDotIndex);
        if (dotdata == null)
            return false;
        if (dotdata.Type == enumCampType.ENUM_CAMPTYPE_NULL || dotdata.Type == PlayerData.Instance.Camp)
            return true;
        return false;
       
    }
    /// <summary>
    /// 总结算倒计时是否显示
    /// </summary>
    /// <returns></returns>
    public bool IsNeedShowSettlementCountDown()
    {
        return IsCOC_Open && IsJoinedBattle;
    }
    
    public void ParseUserCampFightInfo(UserCampFightInfo info)
    {
        // A null info leaves all counters unchanged.
        if (info == null)
            return;
        this.Action = (int)info.action;
        this.Conquer = (int)info.conquer;
        this.BuyActionNum = (int)info.buy_action_num;
        this.BuyResurgenceNum = (int)info.buy_fuhuo_num;
        // The server timestamp is converted through DateTimeHelper.FromTimestamp, the same helper
        // used for the death time.
        this.LastActionCheckTime = DateTimeHelper.FromTimestamp(info.action_time);
    }

    #region 消息
    public void OnMsgCampFightData(msgCampInfoRes msg)
    {
        // A null message only marks the battle as not open; the dot map, backup and player state
        // stay as they were.
        if (msg == null)
        {
            ClashState = enumClashResults.enumClashResults_NOOPEN;
            return;
        }
        // The backup must happen before the clear, otherwise the comparison in
        // ClientForgeBroadcastData would have nothing to compare against.
        BackUpLastDotsData();
        _DicDots.Clear();
        for (int i = 0; i < msg.base_data.Count; i++)
        {
            COCDotData dotdata = new COCDotData((int)msg.base_data[i].pos, msg.base_data[i].state, (int)msg.base_data[i].play_num, msg.base_data[i].camp);
            // Keyed by position, so a repeated pos in base_data keeps the last entry.
            _DicDots[dotdata.Index] = dotdata;
        }
        // This can raise DelegateSettleEnd before resources and ClashState below are updated, so
        // its handlers still see the previous result.
        SetLastRefeshTime(msg.b_end_turn);
        LM_Recource = (int)msg.lm_res_points;
        BL_Recource = (int)msg.bl_res_points;
        ClashState = msg.fight_results;
        // No own data: the player is outside the fight, so the state is UnMarching and the dot
        // index becomes -2, distinct from the -1 that ExiteResurge sets.
        if (msg.self_data == null)
        {
            ChangeState(enumClashPlayerState.UnMarching);
            CurDotIndex = -2;
            CurUsedAction = 0;
        }
        else
        {
            if (msg.self_data.b_dead)
            {
                // While dead only the resurrection time is stored; CurHp keeps its previous value.
                ChangeState(enumClashPlayerState.Resurgence);
                ResurgenceTime = DateTimeHelper.FromTimestamp(msg.self_data.dead_time);
            }
            else
            {
                ChangeState(enumClashPlayerState.Marching);
                // HP is kept as a fraction: 750 of 1000 gives 0.75; both sides are floats, so a
                // max_hp of 0 yields infinity or NaN rather than an exception.
                CurHp = (msg.self_data.fight_attribute.cur_hp * 1f) / (msg.self_data.fight_attribute.max_hp * 1f);
            }
            Power = (int)msg.self_data.fight_attribute.power;
            COC_WeakBuff = new ClashWeakCampBuff(msg.buff.camp, msg.buff.add, msg.buff.reduce);
            CurDotIndex = (int)msg.self_data.pos;
            CurUsedAction = (int)msg.self_data.move_num;
        }
        if (DelegateUpdateCOC != null)
        {
            DelegateUpdateCOC();
        }
    }
    public void OnMsgCampMoveRes(msgCampMoveRes msg)
    {
        if (msg == null)
            return;
        // The shared move handling runs first, then listeners get the new position.
        OnMsgMoveRes(msg);
        if (DelegatePlayerMoveRes != null)
        {
            DelegatePlayerMoveRes((int)msg.pos);
        }
    }
    public void OnMsgCampJoinRes(msgCampJoinRes msg)
    {
        // Joining sets local state without reading the message: the player starts at the camp's
        // base dot with full HP and the formation's current power.
        ChangeState(enumClashPlayerState.Marching);
        CurDotIndex = DataLoad.Instance.GetClashBaseCampIndex(PlayerData.Instance.Camp);
        CurHp = 1f;
        Power = PlayerData.Instance.GetEctypeArrayPower();
        if (DelegateStartFight != null)
            DelegateStartFight();
    }
    public void OnMsgReqCampFuhuotRes(msgReqCampFuhuoRes msg)
    {
        // The purchase count is raised locally; the player leaves the Resurgence state for
        // UnMarching.
        BuyResurgenceNum++;
        ChangeState(enumClashPlayerState.UnMarching);
        if (DelegateBuyResurge != null)
            DelegateBuyResurge();
    }
    public void OnMsgReqCampActionRes(msgReqCampActionRes msg)
    {
        OnBuyActionRes(msg);
        if (DelegateBuyAction != null)
        {
            DelegateBuyAction();
        }
    }
    #endregion
    #region 广播  
    private void BackUpLastDotsData()
    {      
        _DicDotsBackUps.Clear();
        foreach (var item in _DicDots)
        {
            // Clones are new objects, so rebuilding _DicDots never changes the backup.
            _DicDotsBackUps[item.Key] = item.Value.Clone();
        }
    }
    /// <summary>
    /// Rules traced from the table below: a dot turning into a camp's HAVE state from any other
    /// state gives that camp's OccupyX; turning into a camp's PROCESS state gives its marchX unless
    /// that camp already held or was taking it; turning into NONE gives nothing. Example: dot 7
    /// going from LM_HAVE to BL_PROCESS gives BL_marchX for dot 7.
    /// </summary>
    private List<COC_Broadcast> ClientForgeBroadcastData()
    {
        List<COC_Broadcast> listdata = new List<COC_Broadcast>();      
        foreach (var item in _DicDotsBackUps)
        {
            // When the battle is not open the loop stops at once, so no dot changes are reported,
            // but the result entry below is still added.
            if (!IsCOC_Open) break;
            int index = item.Key;
            // Dots only in the backup are skipped; dots only in the current map are never visited,
            // so newly listed dots produce nothing.
            if (!_DicDots.ContainsKey(index))
                continue;
            switch (_DicDotsBackUps[index].State)
            {
                case enumClashState.enumClashState_NONE:
                    switch (_DicDots[index].State)
                    {
                        case enumClashState.enumClashState_NONE:
                            break;
                        case enumClashState.enumClashState_BL_HAVE:
                            COC_Broadcast broadcast5 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_OccupyX);
                            listdata.Add(broadcast5);
                            break;
                        case enumClashState.enumClashState_BL_PROCESS:
                            COC_Broadcast broadcast6 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_marchX);
                            listdata.Add(broadcast6);
                            break;
                        case enumClashState.enumClashState_LM_HAVE:
                            COC_Broadcast broadcast3 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_OccupyX);
                            listdata.Add(broadcast3);
                            break;
                        case enumClashState.enumClashState_LM_PROCESS:
                            COC_Broadcast broadcast4 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_marchX);
                            listdata.Add(broadcast4);
                            break;
                    }
                    break;
                case enumClashState.enumClashState_BL_HAVE:
                    switch (_DicDots[index].State)
                    {
                        case enumClashState.enumClashState_NONE:
                            break;
                        case enumClashState.enumClashState_BL_HAVE:
                            break;
                        case enumClashState.enumClashState_BL_PROCESS:
                            break;
                        case enumClashState.enumClashState_LM_HAVE:
                            COC_Broadcast broadcast3 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_OccupyX);
                            listdata.Add(broadcast3);
                            break;
                        case enumClashState.enumClashState_LM_PROCESS:
                            COC_Broadcast broadcast4 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_marchX);
                            listdata.Add(broadcast4);
                            break;
                    }
                    break;
                case enumClashState.enumClashState_LM_HAVE:
                    switch (_DicDots[index].State)
                    {
                        case enumClashState.enumClashState_NONE:
                            break;
                        case enumClashState.enumClashState_BL_HAVE:
                            COC_Broadcast broadcast5 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_OccupyX);
                            listdata.Add(broadcast5);
                            break;
                        case enumClashState.enumClashState_BL_PROCESS:
                            COC_Broadcast broadcast6 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_marchX);
                            listdata.Add(broadcast6);
                            break;
                        case enumClashState.enumClashState_LM_HAVE:
                            break;
                        case enumClashState.enumClashState_LM_PROCESS:
                            break;
                    }
                    break;
                case enumClashState.enumClashState_LM_PROCESS:
                    switch (_DicDots[index].State)
                    {
                        case enumClashState.enumClashState_NONE:
                            break;
                        case enumClashState.enumClashState_BL_HAVE:
                            COC_Broadcast broadcast5 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_OccupyX);
                            listdata.Add(broadcast5);
                            break;
                        case enumClashState.enumClashState_BL_PROCESS:
                            COC_Broadcast broadcast6 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_marchX);
                            listdata.Add(broadcast6);
                            break;
                        case enumClashState.enumClashState_LM_HAVE:
                            COC_Broadcast broadcast3 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_OccupyX);
                            listdata.Add(broadcast3);
                            break;
                        case enumClashState.enumClashState_LM_PROCESS:
                            break;
                    }
                    break;
                case enumClashState.enumClashState_BL_PROCESS:
                    switch (_DicDots[index].State)
                    {
                        case enumClashState.enumClashState_NONE:
                            break;
                        case enumClashState.enumClashState_BL_HAVE:
                            COC_Broadcast broadcast5 = new COC_Broadcast(index, enumClashOfCampBroadcast.BL_OccupyX);
                            listdata.Add(broadcast5);
                            break;
                        case enumClashState.enumClashState_BL_PROCESS:
                            break;
                        case enumClashState.enumClashState_LM_HAVE:
                            COC_Broadcast broadcast3 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_OccupyX);
                            listdata.Add(broadcast3);
                            break;
                        case enumClashState.enumClashState_LM_PROCESS:
                            COC_Broadcast broadcast4 = new COC_Broadcast(index, enumClashOfCampBroadcast.LM_marchX);
                            listdata.Add(broadcast4);
                            break;
                    }
                    break;
            }
        }
        // Adds at most one battle-wide entry, with dot index -1; the NONE result adds none.
        switch (ClashState)
        {
            case enumClashResults.enumClashResults_BL_WIN:
                COC_Broadcast broadcast1 = new COC_Broadcast(-1, enumClashOfCampBroadcast.Camp_BLwin);
                listdata.Add(broadcast1);
                break;
            case enumClashResults.enumClashResults_LM_WIN:
                COC_Broadcast broadcast2 = new COC_Broadcast(-1, enumClashOfCampBroadcast.Camp_LMwin);
                listdata.Add(broadcast2);
                break;
            case enumClashResults.enumClashResults_NOOPEN:
                COC_Broadcast broadcast3 = new COC_Broadcast(-1, enumClashOfCampBroadcast.Camp_CampNoneStart);
                listdata.Add(broadcast3);
                break;
            case enumClashResults.enumClashResults_PEACE:
                COC_Broadcast broadcast4 = new COC_Broadcast(-1, enumClashOfCampBroadcast.Camp_tie);
                listdata.Add(broadcast4);
                break;

        }
        return listdata;
    }
    public List<string> ClientForgeBroadcasts()
    {
        List<string> listBroadCastMsg = new List<string>();
        // Goes through Instance rather than this, so it reads the singleton's data.
        List<COC_Broadcast> listdata = Instance.ClientForgeBroadcastData();
        for (int i = 0; i < listdata.Count; i++)
        {
            int indedx = listdata[i].DotIndex;
            switch (listdata[i].EnumBroadcast)
            {
                case enumClashOfCampBroadcast.BL_OccupyX:
                    ClashDot dot1 = DataLoad.Instance.GetClashDot(indedx);
                    // Dot entries are dropped when the dot has no configuration.
                    if (dot1 == null)
                        continue;
                    // Each dot message puts the dot name into a client tip template through
                    // StringHelper.FormatEx.
                    if (dot1.Type == enumClashDotType.PointGeneric || dot1.ResourcePH == 0)//通用点和资源为0的都不显示
                        continue;
                    string dot1str = StringHelper.FormatEx(DataLoad.Instance.GetClientTips("COCData1"), dot1.Name);
                    listBroadCastMsg.Add(dot1str);
                    break;
                case enumClashOfCampBroadcast.BL_marchX:
                    ClashDot dot2 = DataLoad.Instance.GetClashDot(indedx);
                    if (dot2 == null)
                        continue;
                    if (dot2.Type == enumClashDotType.PointGeneric || dot2.ResourcePH == 0)//通用点和资源为0的都不显示
                        continue;
                    string dot2str = StringHelper.FormatEx(DataLoad.Instance.GetClientTips("COCData2"), dot2.Name);
                    listBroadCastMsg.Add(dot2str);
                    break;
                case enumClashOfCampBroadcast.LM_OccupyX:
                    ClashDot dot3 = DataLoad.Instance.GetClashDot(indedx);
                    if (dot3 == null)
                        continue;
                    if (dot3.Type == enumClashDotType.PointGeneric || dot3.ResourcePH == 0)//通用点和资源为0的都不显示
                        continue;
                    string dot3str = StringHelper.FormatEx(DataLoad.Instance.GetClientTips("COCData3"), dot3.Name);
                    listBroadCastMsg.Add(dot3str);
                    break;
                case enumClashOfCampBroadcast.LM_marchX:
                    ClashDot dot4 = DataLoad.Instance.GetClashDot(indedx);
                    if (dot4 == null)
                        continue;
                    if (dot4.Type == enumClashDotType.PointGeneric || dot4.ResourcePH == 0)//通用点和资源为0的都不显示
                        continue;
                    string dot4str = StringHelper.FormatEx(DataLoad.Instance.GetClientTips("COCData4"), dot4.Name);
                    listBroadCastMsg.Add(dot4str);
                    break;
                case enumClashOfCampBroadcast.Camp_BLwin:
                    // Result messages use their tip text as is, without a dot name.
                    string dot5str = DataLoad.Instance.GetClientTips("COCData5");
                    listBroadCastMsg.Add(dot5str);
                    break;
                case enumClashOfCampBroadcast.Camp_LMwin:
                    string dot6str = DataLoad.Instance.GetClientTips("COCData6");
                    listBroadCastMsg.Add(dot6str);
                    break;
                case enumClashOfCampBroadcast.Camp_tie:
                    string dot7str = DataLoad.Instance.GetClientTips("COCData7");
                    listBroadCastMsg.Add(dot7str);
                    break;
                case enumClashOfCampBroadcast.Camp_CampNoneStart:
                    string dot8str = DataLoad.Instance.GetClientTips("COCData8");
                    listBroadCastMsg.Add(dot8str);
                    break;
            }
        }
        return listBroadCastMsg;        
    }
    #endregion
    private void SetLastRefeshTime(bool IsSettleEnd)
    {
        // Sets the next refresh to the next TurnTime boundary. Because that boundary lies ahead of
        // now, now minus it is negative, so with a positive TurnTime a settle-end message pushes
        // the refresh to a full turn from now and then raises DelegateSettleEnd.
        int turntime = ClashRule.GetIntFromTag("TurnTime");
        NextSeverRefreshTime = CalculateLasteRefeshTime();
        if (IsSettleEnd)
        {
            DateTime tovalue = NextSeverRefreshTime;
            if ((DateTimeHelper.Now - tovalue).TotalSeconds < turntime)
                NextSeverRefreshTime = DateTimeHelper.Now.AddSeconds(turntime);
            if (DelegateSettleEnd != null)
            {
                DelegateSettleEnd();
            }
        }
    }
    /// <summary>
    /// Boundaries count from midnight: TurnTime 300 at 10:02:10 is 36130 s, 36130 % 300 = 130, so
    /// 170 s are added giving 10:05:00. Exactly on a boundary a full turn is added. The int cast
    /// drops the fraction of a second, so 10:02:10.4 gives 10:05:00.4.
    /// </summary>
    public DateTime CalculateLasteRefeshTime()
    {
        int seconds = ClashRule.GetIntFromTag("TurnTime");
        // A TurnTime of 0 would make the modulo divide by zero, so it logs and returns now
        // instead.
        if (seconds == 0)
        {
            Debug.LogError("Read ClashRule.csv  failure in the field of 'TurnTime'");
            return DateTimeHelper.Now;
        }
        int lastrefreshtime = (int)DateTimeHelper.Now.TimeOfDay.TotalSeconds % (seconds);
        DateTime lastrefreshdttime = DateTimeHelper.Now.AddSeconds(seconds - lastrefreshtime);
        return lastrefreshdttime;
    }
    /// <summary>
    /// Leaves the resurrection state for UnMarching and sets the dot index to -1.
    /// </summary>
    public void ExiteResurge()
    {
        ChangeState(enumClashPlayerState.UnMarching);
        CurDotIndex = -1;
    }
    public void ExiteScene()
    {
        // Only sends the exit request; no local state is changed here.
        NetMsg.Instance.SendMsgExitCampFight();
    }
    /// <summary>
    /// Only the instance is cleared; the static delegates keep their subscribers.
    /// </summary>
    public static void Destroy()
    {
        s_Instance = null;
    }
}
/// <summary>
/// One dot as the server last reported it: index, occupation state, player count on it, and owning
/// camp, which the Type property exposes.
/// </summary>
public class COCDotData
{
    private int _index;
    private enumClashState _state;
    private int _playerCount;
    private enumCampType _type;
    public COCDotData(int index, enumClashState state, int Count,enumCampType camp)
    {
        this._index = index;
        this._state = state;
        this._playerCount = Count;
        this._type = camp;
    }
    public int PlayerCount
    {
        get { return _playerCount; }
        set { _playerCount = value; }
    }
    public enumClashState State
    {
        get { return _state; }
        set { _state = value; }
    }
    public int Index
    {
        get { return _index; }
        set { _index = value; }
    }
    public enumCampType Type
    {
        get { return _type; }
        set { _type = value; }
    }
    /// <summary>
    /// Copies all four fields into a new object; used for the backup snapshot.
    /// </summary>
    public COCDotData Clone()
    {
        COCDotData dotdata = new COCDotData(_index, _state, _playerCount, _type);
        return dotdata;
    }
}
/// <summary>
/// One detected event: a dot index, or -1 for a battle-wide result, paired with the kind of
/// broadcast.
/// </summary>
public class COC_Broadcast
{
    private int _dotIndex;
    private enumClashOfCampBroadcast _enumBroadcast;
    public COC_Broadcast()
    {
    }
    public COC_Broadcast(int dotIndex, enumClashOfCampBroadcast enumBroadcast)
    {
        this._dotIndex = dotIndex;
        this._enumBroadcast = enumBroadcast;
    }
    public int DotIndex
    {
        get { return _dotIndex; }
        set { _dotIndex = value; }
    }
    public enumClashOfCampBroadcast EnumBroadcast
    {
        get { return _enumBroadcast; }
        set { _enumBroadcast = value; }
    }
}
/// <summary>
/// Buff values for the camp the server marks as weak; the constructor takes add before reduce,
/// matching the buff message fields.
/// </summary>
public class ClashWeakCampBuff
{
    private enumCampType _Camp;
    private float _DecreaseBuff;
    private float _AddBuff;
    public ClashWeakCampBuff(enumCampType camp,float add,float reduce)
    {
        _Camp = camp;
        AddBuff = add;
        DecreaseBuff = reduce;
    }
    public enumCampType Camp
    {
        get { return _Camp; }
        set { _Camp = value; }
    }
    public float AddBuff
    {
        get { return _AddBuff; }
        set { _AddBuff = value; }
    }
    public float DecreaseBuff
    {
        get { return _DecreaseBuff; }
        set { _DecreaseBuff = value; }
    }


}
