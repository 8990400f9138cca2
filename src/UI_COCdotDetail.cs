/*
 * Shows a dot's details in two tabs, army (kind 1) and war record (kind 2), both fed by the latest
 * position-info response. While enabled it listens for that response, caches it in msg and opens
 * the army tab. Toggling re-runs Init with the tab's kind against the cached message. Each tab
 * checks the nested fields it reads before filling its grid, and the grid callbacks look their
 * entries up in that same message. Disabling drops the handler and the message; closing also
 * clears both grids.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_COCdotDetail : MonoBehaviour
{
    [SerializeField] private UI_COCdotArmyGrid _GridArmy;
    [SerializeField] private UI_COCWarRecordGrid _GridRecord;
    [SerializeField] private UIToggle _ToggleArmy;
    [SerializeField] private UIToggle _ToggleRecord;
    [SerializeField] private UILabel _LabelPower;
    /// <summary>
    /// This holds the last response received while enabled; it is null until one arrives and again
    /// after disable or close.
    /// </summary>
    clientmsg.msgReqPosInfoRes msg = null;

    #region 生命周期
    void OnEnable ()
    {

        MessageDispatcher.msgReqPosInfoRes += OnMsgReqPosInfoRes;
	}

    void OnDisable()
    {
        MessageDispatcher.msgReqPosInfoRes -= OnMsgReqPosInfoRes;
        msg = null;
    }
    #endregion 生命周期

    #region 切换按钮
    /// <summary>
    /// Toggles report both turning on and turning off; only the toggle turned on rebuilds its tab.
    /// </summary>
    public void OnToggle(bool value,int index)
    {
        if (value)
        {
            Init(index);
        }
    }
    #endregion 切换按钮

    #region Verify
    /// <summary>
    /// VeryFyMsg1 guards the army tab and VeryFyMsg2 the record tab; each returns true only when
    /// every nested field it reads is present.
    /// </summary>
    bool VeryFyMsg1()
    {
        if (null == msg)
        {
            return false;
        }
        if (null == msg.pos_data)
        {
            return false;
        }
        if (null == msg.pos_data.playinfo)
        {
            return false;
        }
        return true;
    }
    bool VeryFyMsg2()
    {
        if (null == msg)
        {
            return false;
        }
        if (null == msg.pos_data)
        {
            return false;
        }
        if (null == msg.pos_data.pos_record)
        {
            return false;
        }
        if (null == msg.pos_data.pos_record.fight_record)
        {
            return false;
        }
        return true;
    }


    bool isSomethingNUll()
    {
        if (null == _GridArmy)
        {
            return true;
        }
        if (null == _GridRecord)
        {
            return true;
        }
        if (null == _ToggleArmy)
        {
            return true;
        }
        if (null == _ToggleRecord)
        {
            return true;
        }
        return false;
    }
    #endregion Verify 

    #region 初始化
    public void Init(int kind)
    {
        if (isSomethingNUll()) return;

        // Any kind other than 1 or 2 changes nothing.
        if (kind == 1)
        {
            _GridArmy.SetActiveEx(true);
            _GridRecord.SetActiveEx(false);
            _ToggleArmy.SetState(true);
            _ToggleRecord.SetState(false);

            // Power comes from COCData rather than the message, so it shows even before any
            // response arrives.
            _LabelPower.SetTextEx(COCData.Instance.Power.ToString());
            _LabelPower.SetActiveEx(true);


            // The tab and label switch before this check, so without usable data the tab is shown
            // but its grid is not refilled.
            if (!VeryFyMsg1()) return;

            List<int> ListArmyID = new List<int>();
            for (int i = 0; i < msg.pos_data.playinfo.Count; i++)
            {
                // The grid's items are charids cast to int; GetPlayInfoinfo later maps each one
                // back to its entry.
                ListArmyID.Add((int)msg.pos_data.playinfo[i].charid);
            }

            _GridArmy.Init(ListArmyID, OnCOCdotArmyIconInit);


            // An empty playinfo still reaches the grid's Init, with an empty list, before the tip
            // appears.
            if (ListHelper.IsNullOrEmpty(ListArmyID))
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_COCdotDetail1"), true, TipsType.None);
            }
        }
        else if (kind == 2)
        {
            _GridArmy.SetActiveEx(false);
            _GridRecord.SetActiveEx(true);
            _ToggleArmy.SetState(false);
            _ToggleRecord.SetState(true);
            _LabelPower.SetActiveEx(false);


            if (!VeryFyMsg2()) return;

            List<int> cocList = new List<int>();
            for (int i = 0; i < msg.pos_data.pos_record.fight_record.Count; i++)
            {
                cocList.Add(i);
            }

            List<int> randomCOCList = new List<int>();
            // Reverses the positions, e.g. three records give [2, 1, 0], so the last entry in
            // fight_record is listed first.
            for (int i = cocList.Count - 1; i >= 0; i--)
            {
                randomCOCList.Add(cocList[i]);
            }

            _GridRecord.Init(randomCOCList, OnCOCdotWarRecordIconInit);

            if (ListHelper.IsNullOrEmpty(cocList))
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_COCdotDetail2"), true, TipsType.None);
            }
        }

    }


    void OnCOCdotArmyIconInit(COCdotArmyIcon icon, int index)
    {
        // Here index is a charid taken from ListArmyID, not a list position.
        clientmsg.CampFightPlayInfo info = GetPlayInfoinfo(index);
        if (null == info) return;
        icon.Init(info);
    }


    void OnCOCdotWarRecordIconInit(COCdotWarRecordIcon icon, int index)
    {
        clientmsg.CampFightRecord info = GetFightRecordinfo(index);
        if (null == info) return;
        icon.Init(info);
    }

    clientmsg.CampFightRecord GetFightRecordinfo(int index)
    {
        if (null == msg) return null;
        // Indices come from the reversed 0..Count-1 list, so they stay in range while msg is
        // unchanged.
        if (index < msg.pos_data.pos_record.fight_record.Count)
        {
            return msg.pos_data.pos_record.fight_record[index];
        }
        return null;
    }

    clientmsg.CampFightPlayInfo GetPlayInfoinfo(int index)
    {
        if (null == msg) return null;
        for (int i = 0; i < msg.pos_data.playinfo.Count; i++)
        {
            // This is a linear search by charid: the first match wins, and null is returned if
            // none matches.
            if(msg.pos_data.playinfo[i].charid == index)
            return msg.pos_data.playinfo[i];
        }
        return null;
    }
    #endregion 初始化



    #region 事件回调
    /// <summary>
    /// The parameter shadows the field, hence this.msg; each response replaces the cache and
    /// reopens the army tab.
    /// </summary>
    void OnMsgReqPosInfoRes(clientmsg.msgReqPosInfoRes msg)
    {
        this.msg = msg;
        Init(1);
    }


    void ClearMsg()
    {
        msg = null;
        _GridArmy.Clear();
        _GridRecord.Clear();
    }
    #endregion 事件回调

    #region 按钮
    public  void OnBtnClose()
    {
        this.SetActiveEx(false);
        ClearMsg();
    }
    #endregion 按钮
}
