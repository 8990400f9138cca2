/*
 * Shows a purchasable limited activity box and drives its purchase flow. Init fills the title,
 * description, time range, reward icons and diamond price from the activity record, then asks the
 * server for the remaining box count. AckBoxNum shows that count and the tiers left, which are the
 * configured limit minus the player's progress. BtnPay checks progress, the selection in
 * choose-one mode and the diamond balance before sending a buy request. OnMsgAckActivityAward
 * shows the rewards, lowers the local count and raises the player's progress, and both handlers
 * listen only while the component is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public class UI_ActivityTimerBox : MonoBehaviour
{
    [SerializeField]
    UILabel _LabelActivitTime;

    [SerializeField]
    UILabel m_LabelTittle;
    //活动简介
    [SerializeField]
    UILabel m_LabelDes;

    [SerializeField]
    List<ItemIcon> lstAward;

    /// <summary>
    /// 剩余数量
    /// </summary>
    [SerializeField]
    UILabel m_LabelNumAll;

    /// <summary>
    /// 当前可购买的档次
    /// </summary>
    [SerializeField]
    UILabel m_LabelNow;

    /// <summary>
    /// 当前价格
    /// </summary>
    [SerializeField]
    UILabel m_LabelCost;
    [SerializeField]
    GameObject m_LabelCostobj;

    /// <summary>
    /// _EventID is set in InitAward and _EventIndex comes from the first award entry's ID; both go
    /// with every request to the server.
    /// </summary>
    private int _EventID;
    private int _EventIndex;
    /// <summary>
    /// Copied from the award config; it decides whether BtnPay requires a selected icon.
    /// </summary>
    private bool choose=false;
    private int cost;
    private int _Type=0;//活动种类
    /// <summary>
    /// The highlighted icon; in choose mode its ItemId is sent as the chosen item and filters which
    /// drop the reward popup shows.
    /// </summary>
    private ItemIcon TheLastSelectIcon = null;

    /// <summary>
    /// Local remaining count: AckBoxNum overwrites it with the server value, and each successful
    /// purchase lowers it by one.
    /// </summary>
    private int   BoxNUm=0;//实时剩余
    /// <summary>
    /// Tiers left, computed as the configured check value2 minus the player's check value.
    /// </summary>
    private uint NowNum = 0; //当前档次购买所需档次

    /// <summary>
    /// The handlers are removed again in OnDisable, so a hidden box does not react to purchase or
    /// count replies.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckEventGetEventBox += OnMsgAckActivityAward;
        MessageDispatcher.msgAckEventLimitBoxNum += AckBoxNum;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckEventGetEventBox -= OnMsgAckActivityAward;
        MessageDispatcher.msgAckEventLimitBoxNum -= AckBoxNum;
    }

    public void Init(int id)
    {
        Event item = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(id);
        // An unknown id leaves every label unchanged and sends no count request. The time text
        // uses ActivityData's global start and end times: each part is zero-padded and wrapped in
        // colour tags, and the eight values fill the UI_Activity2 template.
        if (item == null)
            return;
        //活动时间
        string Tip = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2")
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Month) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Day) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Hour) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Minute) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Month) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Day) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Hour) + "[-]"
            , "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Minute) + "[-]");

        m_LabelDes.SetTextEx(item.describe);
        _LabelActivitTime.SetTextEx(Tip);
  
        m_LabelTittle.SetTextEx(item.name);
        // _Type only picks which tip BtnPay shows once the limit is reached.
        _Type = (int)item.type;
        // This must run before the request below, because it sets _EventID and _EventIndex.
        InitAward(id);

        //价格
        this.cost = (int)item.bin.eventAward[0].awardItem.cost;
        // The price comes from the first award entry, and the cost object is hidden when the price
        // is 0 or less.
        m_LabelCostobj.SetActiveEx(cost > 0);
        m_LabelCost.SetTextEx(this.cost.ToString());



        // The reply arrives in AckBoxNum, which fills the count and tier labels.
        NetMsg.Instance.SendReqEventLimitBoxNum(_EventID, _EventIndex); //活动剩余数量
    }

   /// <summary>
   /// Pads to two digits: 0 gives "00", 5 gives "05", 12 gives "12".
   /// </summary>
   string SetShowMinutes(int minutes)
   {
       if (minutes == 0)
       {
           return "00";
       }
       if(minutes< 10)
       {
           return "0"+minutes.ToString();
       }
       else
       {
           return minutes.ToString();
       }
   }
   

    void InitAward(int id)
    {
        _EventID = id;
        // All slots are hidden first, so slots beyond the number of drops stay hidden.
        for (int i = 0; i < lstAward.Count; i++)
        {
            lstAward[i].SetActiveEx(false);
        }
        EventAward item = CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[id].bin.eventAward[0];

        if (item == null)
        {
            return;
        }

        _EventIndex = (int)item.ID;
        //奖励信息
        if (item.awardItem != null)
        {
            choose = item.awardItem.choose;
            // Drop j fills icon slot j, in order.
            for (int j = 0; j < item.awardItem.drop.Count; j++)
            {
                if (item.awardItem.choose)
                {
                    // The click handler is wired only in choose mode, so icons of other boxes
                    // never become selected.
                    lstAward[j].DelegateClick = new ItemIcon.DelegateIcon(IconClick);
                }
                lstAward[j].Init((int)item.awardItem.drop[j].id, (int)item.awardItem.drop[j].num, 0);
                lstAward[j].SetName((int)item.awardItem.drop[j].id);
                lstAward[j].SetActiveEx(true);
            }
        }
    }

    /// <summary>
    /// 点击了图标，由当前这一个计算
    /// </summary>
    public void IconClick(ItemIcon icon)
    {
        if (null == icon)
        {
            return;
        }

        // The first click selects an icon, a click on another moves the highlight, and a repeat
        // click on the same icon keeps it selected.
        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
            icon.SetForcus(true);
            
        }
        else if (TheLastSelectIcon != icon)
        {
            icon.SetForcus(true);
            TheLastSelectIcon.SetForcus(false);

            TheLastSelectIcon = icon;
            
        }
    }
    public void BtnPay()
    {
        // Each guard returns silently when the player has no progress data for this event.
        if (!CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_EventID))
        {
            
            return;
        }

        if(CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData==null)
        {
            return;
        }

        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData.Count == 0)
        {
            return;
        }


        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData[0].check.Count<=0)
        {
            return;
        }

        // If progress has reached the configured value2, a tip is shown and nothing is sent:
        // UI_ActivityTimerBox1 for limit-box events, UI_ActivityTimerBox2 otherwise.
        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData[0].check[0].value >= CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_EventID].bin.eventAward[0].check[0].value2)
        {
            if (_Type == (int)(EventType.EventType_LimitBox))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityTimerBox1"), true, TipsType.None);
            } 
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityTimerBox2"), true, TipsType.None);
            }
            return;
        }

        if (choose)  //用户选择了
        {
            // Choose mode needs a selection first (tip UI_ActivityTimerBox3), and only then is the
            // balance checked.
            if (null == TheLastSelectIcon)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityTimerBox3"), true, TipsType.None);
                return;
            }

            // When diamonds are short, the purchase prompt opens instead of sending a request.
            if (PlayerData.Instance.Diamond < cost)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                return;
            }

            // The selected item id is the third argument; the non-choose branch sends 0.
            NetMsg.Instance.SendReqEventGetLimitBox(_EventID, _EventIndex, (int)TheLastSelectIcon.ItemId);

        }
        else
        {
            if (PlayerData.Instance.Diamond < cost)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                return;
            }
            NetMsg.Instance.SendReqEventGetLimitBox(_EventID, _EventIndex, 0);
        }
       
    }


    void OnMsgAckActivityAward(clientmsg.msgAckEventGetEventBox msg)
    {
        // On failure, tip UI_ActivityTimerBox4 is shown, and the count and progress stay
        // unchanged.
        if (msg.result == msgAckEventGetEventBox.Result.Result_Fail)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityTimerBox4"), true, TipsType.None);
            return;
        }
        List<KeyValuePair<int, int>> lst = new List<KeyValuePair<int, int>>();
        // The award is looked up from the message's event and award IDs, not from this box's
        // fields.
        EventAward item = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex((int)msg.eventID, (int)msg.awardID);
        if (item == null)
        {
            return;
        }
        //奖励信息
        if (item.awardItem != null)
        {
            if (item.awardItem.choose)
            {
                 // For choose-one boxes only the drop whose id matches the selected icon's item is
                 // shown. msg.awardID is used above to look up the EventAward entry.
                 foreach (var task in item.awardItem.drop)
                 {
                     // Only the drop matching the selected icon is listed; with no selection, the
                     // list stays empty.
                     if (TheLastSelectIcon != null && (int)task.id == (int)TheLastSelectIcon.ItemId)
                     {
                         lst.Add(new KeyValuePair<int, int>((int)task.id, (int)task.num));
                     }
                 }
                
            }
            else
            {
                foreach (var task in item.awardItem.drop)
                {
                    lst.Add(new KeyValuePair<int, int>((int)task.id, (int)task.num));
                }
            }


            // Each currency amount is read from the list by resource type and passed to ShowReward
            // separately from the item list.
            int gold = ItemHelper.GetActivityResource((int)RES.RES_GOLD, ref lst);
            int diamond = ItemHelper.GetActivityResource((int)RES.RES_DIAMOND, ref lst);
            int arenaCoin = ItemHelper.GetActivityResource((int)RES.RES_ARENACOIN, ref lst);
            int contribute = ItemHelper.GetActivityResource((int)RES.RES_GUILDCONTRIBUTION, ref lst);
            int honor = ItemHelper.GetActivityResource((int)RES.RES_HERO_COIN, ref lst);


            SceneCommon.Instance.ShowReward(lst, gold, honor, arenaCoin, contribute, diamond);
        }
        // This runs for every non-failure reply, even when awardItem is null; the next AckBoxNum
        // replaces the value.
        BoxNUm--;
        m_LabelNumAll.SetTextEx(BoxNUm.ToString());
        // Progress of each award entry whose ID matches msg.awardID goes up by one, so the next
        // BtnPay check sees the purchase.
        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
        {
            for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData.Count; i++)
            {
                if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].ID == (int)msg.awardID)
                {
                    CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].check[0].value += 1;
                }
            }
        }

        ///10版本设定 档次属于活动表里的数据，个数属于人物属性


        if (!CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_EventID))
        {
            return;
        }

        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData == null)
        {
            return;
        }
        // For example, with value2 5 and progress 2 after this purchase, the label shows 3.
        NowNum = item.check[0].value2 - CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData[0].check[0].value;

        m_LabelNow.SetTextEx(NowNum.ToString());
        // Analytics is reported only for priced boxes, after a successful purchase.
        if (cost > 0)
        {
            PlatformFactory.Analytics.BuyLimitedBox(cost.ToString());
        }

    }


    //服务器同步剩余数量
    void AckBoxNum(msgAckEventLimitBoxNum msg)
    {
        // The server count replaces any locally decremented value.
        BoxNUm = (int)msg.limitBoxNum;
        m_LabelNumAll.SetTextEx(BoxNUm.ToString());

        
        Event item = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(_EventID);
        if (item == null)
        {
           
            return;
        }

        // Without a player entry for this event, NowNum keeps its previous value (0 at first), and
        // that value is shown.
        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_EventID))
        {
            if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData == null)
            {
                return;
            }
            NowNum = item.bin.eventAward[0].check[0].value2 - CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData[0].check[0].value;
        }

        m_LabelNow.SetTextEx(NowNum.ToString());
    }
    







}
