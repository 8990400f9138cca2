/*
 * Shows a camp-fight status panel with four tabs: all players, the LM camp, the BL camp and the
 * player's own fights. While the panel is enabled it listens for the camp-all-play response, keeps
 * it in msg, turns on the toggle for SelectInt and fills that tab. Each tab first writes resource
 * totals and dot marks from COCData, then, only if a response with play data is held, builds a
 * list of ids, sorts it, resets the scroll and hands the ids to a loop grid. The grid's callback
 * looks each id up in msg again. Update refreshes the countdown label every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_COCsuituation : MonoBehaviour {
    [SerializeField]
    private COCsuituationMarks _MarksLM;
    
    [SerializeField]
    private COCsuituationMarks _MarksBL;
	
    [SerializeField]
    private COCsuituationMarks _MarksAllLM;
    
    [SerializeField]
    private COCsuituationMarks _MarksAllBL;
	
    [SerializeField]
    private UI_COCsuituationGrid _GridsutiationAll;
    
    [SerializeField]
    private UI_COCsuituationGrid _GridsutiationLM;

    [SerializeField]
    private UI_COCsuituationGrid _GridsutiationBL;
    
    [SerializeField]
    private UI_COCWarRecordGrid _GridSelfRecord;
	
    [SerializeField]
    private COCsuituationIcon _Selfsutiation;
    
    [SerializeField]
    private UILabel _LabelLMAllResource;
    
    [SerializeField]
    private UILabel _LabelBLALLResource;
	
    [SerializeField]
    private UILabel _LabelLMResource;
    
    [SerializeField]
    private UILabel _LabelBLResource;
	
    [SerializeField]
    private UILabel _LabelLMrecourcePH;
    
    [SerializeField]
    private UILabel _LabelBLrecourcePH;
    
    [SerializeField]
    private UILabel _LabelLMALLrecourcePH;
    
    [SerializeField]
    private UILabel _LabelBLALLrecourcePH;

    [SerializeField]
    private UIToggle _ToggleAll;
    
    [SerializeField]
    private UIToggle _ToggleLM;
    
    [SerializeField]
    private UIToggle _ToggleBL;
    
    [SerializeField]
    private UIToggle _ToggleSelf;

    [SerializeField]
    private UILabel _LabelTimeToEnd;
    
    [SerializeField]
    private UILabel _LabelTimeToStart;
    
    [SerializeField]
    private UILabel _LabelLMbattersNum;
    
    [SerializeField]
    private UILabel _LabelBLbattersNum;
    
    /// <summary>
    /// Last response received. All tab fillers, sorters and grid callbacks read from it, and it is
    /// cleared on disable.
    /// </summary>
    private clientmsg.msgReqCampAllPlayRes msg;
    
    /// <summary>
    /// Tab index (0 all, 1 LM, 2 BL, 3 self) used when a response arrives; any other value selects
    /// and fills nothing.
    /// </summary>
    public int SelectInt = 0;


    /// <summary>
    /// The subscription lasts only while the panel is enabled, and OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgReqCampAllPlayRes += OnMsgReqCampAllPlayRes;
    }

    void OnDisable()
    {
        MessageDispatcher.msgReqCampAllPlayRes -= OnMsgReqCampAllPlayRes;
        // Dropping the response means reopening the panel shows no player grids until a new
        // response arrives.
        msg = null;
    }
    void Update()
    {
        UpdateCOCcountDown();
    }
    /// <summary>
    /// Negative spans are clamped to zero, so an elapsed deadline shows 00:00:00. The open branch
    /// prints ts.Hours alone, which leaves out whole days. The closed branch folds days into hours:
    /// 1 day 2 h 5 m 3 s gives "26:05:03".
    /// </summary>
    private void UpdateCOCcountDown()
    {
        bool isOpen = COCData.Instance.IsCOC_Open;
        _LabelTimeToEnd.SetActiveEx(isOpen);
        _LabelTimeToStart.SetActiveEx(!isOpen);
        if (isOpen)
        {
            var ts = COCData.Instance.COC_TodayEndTime - DateTimeHelper.Now;
            if (ts.TotalSeconds <= 0)
            {
                ts = new System.TimeSpan(0);
            }
            _LabelTimeToEnd.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds));
        }
        else
        {
            var ts = COCData.Instance.COC_NextDayStartTime - DateTimeHelper.Now;
            if (ts.TotalSeconds <= 0)
            {
                ts = new System.TimeSpan(0);
            }
            var h = ts.Days * 24 + ts.Hours;
            _LabelTimeToStart.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", h, ts.Minutes, ts.Seconds));
        }
    }
    /// <summary>
    /// True only when a response and its play_data list both exist; every tab stops here before
    /// touching the player grids.
    /// </summary>
    bool VeryFyMsg()
    {
        if (msg == null) return false;
        if (msg.play_data == null) return false;
        return true;
    }
    /// <summary>
    /// Returns true if any of the listed serialized references is unassigned; InitToggle uses it to
    /// skip toggling.
    /// </summary>
    bool isSomethingNUll()
    {
        if (null == _MarksLM) return true;

        if (null == _MarksBL) return true;

        if (null == _MarksAllLM) return true;

        if (null == _MarksAllBL) return true;

        if (null == _GridsutiationAll) return true;

        if (null == _GridsutiationLM) return true;

        if (null == _GridsutiationBL) return true;

        if (null == _GridSelfRecord) return true;

        if (null == _LabelLMAllResource) return true;

        if (null == _LabelBLALLResource) return true;

        if (null == _LabelLMResource) return true;

        if (null == _LabelBLResource) return true;

        if (null == _Selfsutiation) return true;

        if (null == _ToggleAll) return true;

        if (null == _ToggleLM) return true;

        if (null == _ToggleBL) return true;

        if (null == _ToggleSelf) return true;

        if (null == _LabelLMrecourcePH) return true;

        if (null == _LabelBLrecourcePH) return true;

        if (null == _LabelLMALLrecourcePH) return true;

        if (null == _LabelBLALLrecourcePH) return true;

        return false;
    }
    public void InitALL()
    {
        _LabelLMAllResource.SetTextEx(COCData.Instance.LM_Recource.ToString());
        _LabelBLALLResource.SetTextEx(COCData.Instance.BL_Recource.ToString());
        _LabelLMALLrecourcePH.SetTextEx(COCData.Instance.GetCampDotsResourcePH(clientmsg.enumCampType.ENUM_CAMPTYPE_LM).ToString());
        _LabelBLALLrecourcePH.SetTextEx(COCData.Instance.GetCampDotsResourcePH(clientmsg.enumCampType.ENUM_CAMPTYPE_BL).ToString());
        List<int> datasLM = COCData.Instance.GetLMdots();
        List<int> datasBL = COCData.Instance.GetBLdots();
        _MarksAllLM.Init(datasLM);
        _MarksAllBL.Init(datasBL);

        // The resource labels and marks above are refreshed from COCData even when no response is
        // held; only the battler counts and the grid need msg.
        if (!VeryFyMsg()) return;
        _LabelBLbattersNum.SetTextEx(GetBLbattlesNum().ToString());
        _LabelLMbattersNum.SetTextEx(GetLMbattlesNum().ToString());
        var datas = new List<int>();
        for (int i = 0; i < msg.play_data.Count; i++)
        {
            datas.Add((int)msg.play_data[i].charid);
        }
        // Ordering comes from the kill and conquer scores in msg; see SortCOClist.
        SortCOClist(ref datas);
        // The scroll view is reset before the grid is refilled.
        _GridsutiationAll.InitScrow();
        _GridsutiationAll.Init(datas, OnCOCsuituationIconInit);
    }
    public void InitLM()
    {
        _LabelLMResource.SetTextEx(COCData.Instance.LM_Recource.ToString());
        _LabelLMrecourcePH.SetTextEx(COCData.Instance.GetCampDotsResourcePH(clientmsg.enumCampType.ENUM_CAMPTYPE_LM).ToString());
        List<int> datas = COCData.Instance.GetLMdots();
        _MarksLM.Init(datas);
        if (!VeryFyMsg()) return;
        var data = new List<int>();
        for (int i = 0; i < msg.play_data.Count; i++)
        {
            // camp is compared with the enum cast to int, so only entries tagged with the LM value
            // are kept.
            if (msg.play_data[i].camp == ((int)clientmsg.enumCampType.ENUM_CAMPTYPE_LM))
                data.Add((int)msg.play_data[i].charid);
        }
        SortCOClist(ref data);
        _GridsutiationLM.InitScrow();
        _GridsutiationLM.Init(data, OnCOCsuituationIconInit);
    }
    public void InitBL()
    {
        _LabelBLResource.SetTextEx(COCData.Instance.BL_Recource.ToString());
        _LabelBLrecourcePH.SetTextEx(COCData.Instance.GetCampDotsResourcePH(clientmsg.enumCampType.ENUM_CAMPTYPE_BL).ToString());
        List<int> datas = COCData.Instance.GetBLdots();
        _MarksBL.Init(datas);
        if (!VeryFyMsg()) return;
        var data = new List<int>();
        for (int i = 0; i < msg.play_data.Count; i++)
        {
            if (msg.play_data[i].camp == ((int)clientmsg.enumCampType.ENUM_CAMPTYPE_BL))
                data.Add((int)msg.play_data[i].charid);
        }
        SortCOClist(ref data);
        _GridsutiationBL.InitScrow();
        _GridsutiationBL.Init(data, OnCOCsuituationIconInit);
    }
    /// <summary>
    /// Sorts ids in place, descending by kill_num * 100000 + conquer. For example, 2 kills and 300
    /// conquer score 200300, while 1 kill and 90000 conquer score 190000, so the first player comes
    /// first. If either id has no entry in msg, the pair compares as equal.
    /// </summary>
    void SortCOClist(ref List<int> list)
    {
        list.Sort((int a, int b) =>
        {
            var infoa = GetPlayInfoinfo((int)a);
            if (infoa == null) return 0;
            var infob = GetPlayInfoinfo((int)b);
            if (infob == null) return 0;
            int pointa = 0;
            int pointb = 0;

            pointa = (int)infoa.kill_num * 100000;
            pointb = (int)infob.kill_num * 100000;

            pointa = pointa + (int)infoa.conquer;
            pointb = pointb + (int)infob.conquer;

            return pointb - pointa;
        });
    }
    /// <summary>
    /// Builds two lists. One holds the ids in play_data matching the player's role id, and only its
    /// first entry is shown. The other holds indexes into self_fight_record where the player fought
    /// on either side. The record grid gets those indexes, and OnCOCRecordIconInit maps them back
    /// to records.
    /// </summary>
    public void InitSelf()
    {
        if (!VeryFyMsg()) return;
        if (msg.self_fight_record == null) return;
        var self = new List<int>();
        var record = new List<int>();
        uint selfid = (uint)PlayerData.Instance.RoleID;
        for (int i = 0; i < msg.play_data.Count; i++)
        {
            if (msg.play_data[i].charid == selfid)
                self.Add((int)msg.play_data[i].charid);
        }
        for (int i = 0; i < msg.self_fight_record.Count; i++)
        {
            if (msg.self_fight_record[i].bl_charid == selfid || msg.self_fight_record[i].lm_charid == selfid)
                record.Add(i);
        }
        if(!ListHelper.IsNullOrEmpty(self))
        {
            var info = GetPlayInfoinfo(self[0]);
            // Returning here also leaves the record grid unfilled.
            if (info == null) return;
            _Selfsutiation.Init(info);
            _Selfsutiation.SetActiveEx(true);
        }
        else
        {
            _Selfsutiation.SetActiveEx(false);
        }

        _GridSelfRecord.InitScrow();
        // Sort key is the fight's hour and minute as an HHmm number times 100000, plus (1 - own
        // camp hp) * 10000, sorted descending. A fight at 14:05 with hp 0.25 scores 1405 * 100000
        // + 7500 = 140507500. Later fights come first, and within one minute lower own hp comes
        // first. The date part of fight_time is not used.
        record.Sort((int a,int b) => {
            var data1 = GetFightRecordinfo(a);
            if (data1 == null) return 0;
            var data2 = GetFightRecordinfo(b);
            if (data2 == null) return 0;
            double dlistl = 0;
            double dlistr = 0;
            var times1 = DateTimeHelper.FromTimestamp(data1.fight_time);
            var times2 = DateTimeHelper.FromTimestamp(data2.fight_time);
            int timel;
            int timer;
            timel = int.Parse(int.Parse(times1.Hour.ToString("00") + times1.Minute.ToString("00")).ToString("0000"));
            timer = int.Parse(int.Parse(times2.Hour.ToString("00") + times2.Minute.ToString("00")).ToString("0000"));
            dlistl += timel * 100000;
            dlistr += timer * 100000;
            // The hp counted is that of the player's own camp: bl_hp for BL, lm_hp for every other
            // camp.
            if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL)
            {
                dlistl += (1f - data1.bl_hp) * 10000;
                dlistr += (1f - data2.bl_hp) * 10000;
            }
            else
            {
                dlistl += (1f - data1.lm_hp) * 10000;
                dlistr += (1f - data2.lm_hp) * 10000;
            }
            return (int)(dlistr - dlistl);
        });
        _GridSelfRecord.Init(record,OnCOCRecordIconInit);
    }
    /// <summary>
    /// Only a toggle turning on refills a tab; turning off does nothing.
    /// </summary>
    public void OnToggle(bool value, int index)
    {
        if (value)
        {
            if (index == 0)
            {
                InitALL();
            }
            else if (index == 1)
            {
                InitLM();
            }
            else if (index == 2)
            {
                InitBL();
            }
            else if (index == 3)
            {
                InitSelf();
            }
        }
    }
    /// <summary>
    /// Turns on the toggle for the given tab index, or does nothing if any checked reference is
    /// missing.
    /// </summary>
    public void InitToggle(int kind)
    {
        if (isSomethingNUll()) return;
        if (kind == 0)
        {
            _ToggleAll.Set(true);
        }
        else if (kind == 1)
        {
            _ToggleLM.SetState(true);
        }
        else if (kind == 2)
        {
            _ToggleBL.Set(true);
        }
        else if (kind == 3)
        {
            _ToggleSelf.Set(true);
        }
    }
    /// <summary>
    /// Stores the response, selects the toggle for SelectInt and then fills that tab directly.
    /// </summary>
    public void OnMsgReqCampAllPlayRes(clientmsg.msgReqCampAllPlayRes msg)
    {
        this.msg = msg;
        InitToggle(SelectInt);
        OnToggle(true, SelectInt);
    }
    /// <summary>
    /// Despite the parameter name, matches on charid and returns the first entry with that id, or
    /// null. It reads play_data without a null check, so callers run only after VeryFyMsg.
    /// </summary>
    clientmsg.CampFightPlayInfo GetPlayInfoinfo(int index)
    {
        if (msg == null) return null;
        for (int i = 0; i < msg.play_data.Count; i++)
        {
            if (msg.play_data[i].charid == index)
            {
                return msg.play_data[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Treats index as a position in self_fight_record and returns null when there is no record
    /// list or the index is past its end.
    /// </summary>
    clientmsg.CampFightRecord GetFightRecordinfo(int index)
    {
        if (msg == null) return null;
        if (msg.self_fight_record == null) return null;
        if(index < msg.self_fight_record.Count)
        {
            return msg.self_fight_record[index];
        }
        return null;
    }
    /// <summary>
    /// Grid callback for the self tab; index is a position in self_fight_record, and icons with no
    /// matching record are left as they are.
    /// </summary>
    void OnCOCRecordIconInit(COCdotWarRecordIcon icon, int index)
    {
        var data = GetFightRecordinfo(index);
        if (data == null) return;
        icon.Init(data);
    }
    /// <summary>
    /// Grid callback for the player tabs; index is a character id, and icons for ids not found in
    /// msg are left as they are.
    /// </summary>
    void OnCOCsuituationIconInit(COCsuituationIcon icon, int index)
    {
        var data = GetPlayInfoinfo(index);
        if (data == null) return;
        icon.Init(data);
    }
    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
    /// <summary>
    /// Counts play_data entries in the LM camp; msg and play_data must be non-null, which InitALL
    /// checks first.
    /// </summary>
    int GetLMbattlesNum()
    {
        int num = 0;
        foreach (var item in msg.play_data)
        {
            if (item.camp == ((int)clientmsg.enumCampType.ENUM_CAMPTYPE_LM))
            {
                num++;
            }
        }
        return num;
    }
    int GetBLbattlesNum()
    {
        int num = 0;
        foreach (var item in msg.play_data)
        {
            if (item.camp == ((int)clientmsg.enumCampType.ENUM_CAMPTYPE_BL))
            {
                num++;
            }
        }
        return num;
    }
}
/// <summary>
/// Loop grid of player icons keyed by character id.
/// </summary>
public class UI_COCsuituationGrid : UI_LoopGrid<COCsuituationIcon, int>
{
    /// <summary>
    /// Finds the UIScrollView above this grid and sets its drag amount to (0, 0) so a refilled list
    /// starts from the top. A scroll view must exist among the parents.
    /// </summary>
    public void InitScrow()
    {
        var scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        scroll.SetDragAmount(0f, 0f, false);
    }
}
