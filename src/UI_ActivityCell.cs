/*
 * Displays one reward tier of an activity as a row: a title, up to five item icons, a diamond
 * price and a claim button whose look and behaviour depend on whether the tier can be claimed, is
 * already claimed or, for the newbie-growth event, is affordable. Init reads the tier and its
 * event from the ActivityData singleton, stores _ID, _index and type, and records the button state
 * in flag before filling the labels and icons. OnBtnGet then uses flag, type, choose and the
 * selected icon to pick a message box, a tip or the NetMsg request to send. Replies come through
 * MessageDispatcher events hooked in OnEnable, and only the cell whose Index equals the reply's
 * award ID acts on them. That cell updates the player's record in ActivityData, shows the rewards
 * and calls Init again, as does every RefreshActivityInfo event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using ProtoBuf.Meta;
using ProtoBuf;
using clientmsg;
using Event = clientmsg.Event;
using EventType = clientmsg.EventType;

/*!
 * \brief 活动物品
 * 
 */
public class UI_ActivityCell : MonoBehaviour
{
    /// <summary>
    /// Title text, chosen per event type by SetLabel; left unchanged for types that SetLabel does
    /// not handle.
    /// </summary>
    [SerializeField]
    UILabel _LabelTitle;
    /// <summary>
    /// Claim button; its GameObject is hidden once the tier counts as claimed (flag 2).
    /// </summary>
    [SerializeField]
    UIButton _BtnGet;
    [SerializeField]
    UILabel _LabelBtn;
    /// <summary>
    /// Init fills these by drop position, entries 0 to 4, so the list must hold at least as many
    /// icons as the tier has drops, up to five; a sixth drop or later is never shown.
    /// </summary>
    [SerializeField]
    List<ItemIcon> _ListItemIcons = new List<ItemIcon>();
    /// <summary>
    /// Shown in place of the claim button when the tier is claimed, hidden in every other state.
    /// </summary>
    [SerializeField]
    GameObject m_RewardLabel;
    /// <summary>
    /// Active whenever the claim button is shown, except when an ordinary event's tier cannot be
    /// claimed yet.
    /// </summary>
    [SerializeField]
    GameObject m_BtnLv;
    /// <summary>
    /// Active only for an ordinary (not newbie-growth) event whose tier the player cannot claim
    /// yet.
    /// </summary>
    [SerializeField]
    GameObject m_BtnHui;
    /// <summary>
    /// Tier cost, wrapped in one of two colour tags depending on whether PlayerData.Diamond reaches
    /// the cost.
    /// </summary>
    [SerializeField]
    UILabel m_LabelPrice;
    /// <summary>
    /// Shown when the tier lets the player pick one of its drops (choose is true).
    /// </summary>
    [SerializeField]
    GameObject m_LabelChoose;
    /// <summary>
    /// Written only for newbie-growth tiers, with the remaining count from GetAwardNum.
    /// </summary>
    [SerializeField]
    UILabel m_LabelLimit;
    public delegate void RefreshMark();
    public RefreshMark RefreshAwardMark;
    int _index;//活动索引
    /// <summary>
    /// Compared with the award ID of every reply in msgAck and OnmsgAckGetNewGroup, so only the
    /// matching cell reacts.
    /// </summary>
    public int Index
    {
        get { return _index; }
    }
    /// <summary>
    /// Event ID from the last Init that passed both lookups; used for the requests and by
    /// Refreshpage.
    /// </summary>
    int _ID;
    /// <summary>
    /// Copied from awardItem.choose; when true, the player has to select one icon before OnBtnGet
    /// sends a request.
    /// </summary>
    bool choose;
    /// <summary>
    /// As set by Init: 1 when the tier cannot be claimed now (for newbie growth, allowed but short
    /// of diamonds), 2 when it counts as claimed, 3 when it can be claimed. Init leaves it
    /// untouched when the tier has no awardItem; OnBtnGet does nothing for any other value, such as
    /// 0 before Init has set it.
    /// </summary>
    public int flag;//0 不可领奖 1 可领取 2 已领取
    /// <summary>
    /// The event's EventType as an int; it selects the button logic in Init, the title format,
    /// which icons get a click handler and which request is sent.
    /// </summary>
    int type;
    /// <summary>
    /// Single selection shared by all icons of this cell; Init does not clear it, so a selection
    /// outlives a rebuild.
    /// </summary>
    private ItemIcon TheLastSelectIcon;//最后被选中的Icon

    /// <summary>
    /// Handlers are attached only while the cell is active; the dispatcher events and the
    /// ActivityData singleton outlive the cell, so every handler added here must be removed in
    /// OnDisable or it would keep running on a disabled or destroyed cell.
    /// </summary>
    void OnEnable()
    {
        ////message events
        MessageDispatcher.msgAckGetEventAward += OnMsgAckActivityAward;
        MessageDispatcher.msgAckGetEventJJCAward += OnMsgAckGetJJcAward;
        MessageDispatcher.msgAckGetEventNewbieGrowAward += OnmsgAckGetNewGroup;
        CsharpSingleton<ActivityData>.Instance.RefreshActivityInfo += Refreshpage;
    }

    void OnDisable()
    {
        ////message events
        MessageDispatcher.msgAckGetEventAward -= OnMsgAckActivityAward;
        MessageDispatcher.msgAckGetEventJJCAward -= OnMsgAckGetJJcAward;
        MessageDispatcher.msgAckGetEventNewbieGrowAward -= OnmsgAckGetNewGroup;
        CsharpSingleton<ActivityData>.Instance.RefreshActivityInfo -= Refreshpage;
    }

    /// <summary>
    /// Returns before touching any field if either the tier or the event lookup gives null, so a
    /// cell given unknown IDs keeps its previous content and its old _ID and _index.
    /// </summary>
    public void Init(int ID, int index)
    {
        EventAward eventaward = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex(ID, index);

        if (eventaward == null)
            return;

        Event data = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(ID);
        if (data == null)
            return;

        _index = index;
        _ID = ID;
        type = (int)data.type;

        //新人成长的领取描述数据不是读配置的 是服务器传过来的。
        if (type == (int)EventType.EventType_NewbieGrow)
        {
            // Newbie-growth tiers show how many claims are left, computed from config and player
            // counts rather than read from the tier.
            NGUIExtensions.SetTextEx(m_LabelLimit, GetAwardNum(_ID, _index).ToString());//设置限量
        }

        SetLabel((int)data.type, ID, index);

        // Every icon is hidden first so a previous tier with more drops leaves no stale icons;
        // InitItemIcon turns back on only those it fills.
        for (int i = 0; i < _ListItemIcons.Count; i++)
        {
            _ListItemIcons[i].SetActiveEx(false);
        }

        if (eventaward.awardItem != null)
        {
            // Ordinary events: CanUserGetAward false gives flag 1 and the m_BtnHui look; otherwise
            // BoolAlreadyAward gives flag 2 with the button hidden; otherwise flag 3 and the
            // m_BtnLv look.
            if (type != (int)EventType.EventType_NewbieGrow)//不是新人成长走这里
            {
                if (!CsharpSingleton<ActivityData>.Instance.CanUserGetAward(ID, index))//不能领奖
                {
                    NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell1"));
                    m_BtnLv.SetActive(false);
                    m_BtnHui.SetActive(true);
                    m_RewardLabel.SetActive(false);
                    _BtnGet.SetActiveEx(true);
                    flag = 1;
                }
                else if (CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(ID, index))//已经领取奖励
                {
                    NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell2"));
                    _BtnGet.gameObject.SetActive(false);
                    m_RewardLabel.SetActive(true);
                    flag = 2;
                }
                else
                {
                    NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell3"));
                    m_BtnHui.SetActive(false);
                    m_BtnLv.SetActive(true);
                    m_RewardLabel.SetActive(false);
                    _BtnGet.SetActiveEx(true);
                    flag = 3;
                }
            }
            else//是新人成长走这里
            {
                // Newbie growth combines affordability (CanGet) with CanUserGetAward. Example:
                // Diamond 50, cost 100, CanUserGetAward true gives flag 1 with tip
                // UI_ActivityCell4 and the m_BtnLv look, and a click then opens the diamond
                // purchase box. Diamond 150, cost 100, CanUserGetAward false gives flag 2.
                if (!CanGet(ID, index))//不能领奖
                {
                    if (CsharpSingleton<ActivityData>.Instance.CanUserGetAward(ID, index))
                    {
                        NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell4"));
                        m_BtnHui.SetActive(false);
                        m_BtnLv.SetActive(true);
                        m_RewardLabel.SetActive(false);
                        _BtnGet.SetActiveEx(true);
                        flag = 1;
                    }
                    else
                    {
                        NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell5"));
                        _BtnGet.gameObject.SetActive(false);
                        m_RewardLabel.SetActive(true);
                        flag = 2;
                    }

                }
                else if (!CsharpSingleton<ActivityData>.Instance.CanUserGetAward(ID, index))//已经领取奖励
                {
                    NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell5"));
                    _BtnGet.gameObject.SetActive(false);
                    m_RewardLabel.SetActive(true);
                    flag = 2;
                }
                else
                {
                    NGUIExtensions.SetTextEx(_LabelBtn, CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell4"));
                    m_BtnHui.SetActive(false);
                    m_BtnLv.SetActive(true);
                    m_RewardLabel.SetActive(false);
                    _BtnGet.SetActiveEx(true);
                    flag = 3;
                }
            }
        }

        // The price and drop code below need awardItem, so a tier without one stops here.
        if (eventaward.awardItem == null)
            return;
        choose = eventaward.awardItem.choose;

        //钻石购买价格
        if (PlayerData.Instance.Diamond >= eventaward.awardItem.cost)
        {
            NGUIExtensions.SetTextEx(m_LabelPrice, "[b5edf7]" + eventaward.awardItem.cost.ToString() + "[-]");
        }
        else
        {
            NGUIExtensions.SetTextEx(m_LabelPrice, "[ff0000]" + eventaward.awardItem.cost.ToString() + "[-]");
        }

        // Each drop index is checked against the drop count before the matching icon slot is read,
        // so a tier with two drops fills only slots 0 and 1.
        if (eventaward.awardItem.drop.Count > 0)
        {
            InitItemIcon(_ListItemIcons[0], (int)eventaward.awardItem.drop[0].id, (int)eventaward.awardItem.drop[0].num);
        }

        if (eventaward.awardItem.drop.Count > 1)
        {
            InitItemIcon(_ListItemIcons[1], (int)eventaward.awardItem.drop[1].id, (int)eventaward.awardItem.drop[1].num);
        }

        if (eventaward.awardItem.drop.Count > 2)
        {
            InitItemIcon(_ListItemIcons[2], (int)eventaward.awardItem.drop[2].id, (int)eventaward.awardItem.drop[2].num);
        }

        if (eventaward.awardItem.drop.Count > 3)
        {
            InitItemIcon(_ListItemIcons[3], (int)eventaward.awardItem.drop[3].id, (int)eventaward.awardItem.drop[3].num);
        }

        if (eventaward.awardItem.drop.Count > 4)
        {
            InitItemIcon(_ListItemIcons[4], (int)eventaward.awardItem.drop[4].id, (int)eventaward.awardItem.drop[4].num);
        }
        MTExtensions.SetActiveEx(m_LabelChoose, choose);
    }

    /// <summary>
    /// Leaves the icon hidden (as Init left it) when the icon is null or its item has no data. The
    /// click handler is assigned only when choosing is possible: flag 3 for ordinary events, and
    /// flag 1 or 3 for newbie growth, where flag 1 still allows a click that leads to the purchase
    /// box.
    /// </summary>
    void InitItemIcon(ItemIcon icon, int itemId, int itemNum)
    {
        if (null == icon)
            return;

        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (data == null)
        {
            return;
        }

        if (type != (int)EventType.EventType_NewbieGrow)
        {
            if (flag == 3 && choose)
            {
                icon.DelegateClick = IconClick;
            }
        }
        else
        {
            if (flag == 1 || flag == 3)
            {
                if (choose)
                {
                    icon.DelegateClick = IconClick;
                }
            }
        } 
              
        icon.Init(itemId, itemNum, 0);
        // Every rebuild draws the icon unhighlighted, whatever TheLastSelectIcon holds.
        icon.SetForcus(false);
        MTExtensions.SetActiveEx(icon, true);
    }

	/// <summary>
	/// 点击Icon观看详细信息。
	/// </summary>
	/// <param name="icon">Icon.</param>
    public void IconClick(ItemIcon icon)
    {
        if (icon == null)
            return;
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
	/// <summary>
	/// 领取按钮
	/// </summary>
    public void OnBtnGet()
    {
        // GetActivityTime is called for this event before ActivityStartAwardTime and
        // ActivityEndAwardTime are read below.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Activity", "LoginOne");
        CsharpSingleton<ActivityData>.Instance.GetActivityTime(_ID);
        //这是为了考虑到绿色 领取，红色不足
        if (flag == 3)
        {
            DateTime nowTime = DateTimeHelper.Now;
            // The claim window includes both ends: before the start gives tip UI_ActivityCell9,
            // after the end gives tip UI_ActivityCell8, and only times in between go on to the
            // checks and the request.
            if (nowTime.CompareTo(CsharpSingleton<ActivityData>.Instance.ActivityStartAwardTime) >= 0)
            {
                if (DateTimeHelper.Now.CompareTo(CsharpSingleton<ActivityData>.Instance.ActivityEndAwardTime) <= 0)
                {
                    // A full retinue or a full bag ends the click without sending anything from
                    // this method.
                    if ( CsharpSingleton<UICommom>.Instance.IsRetinuFull() )
                        return;
                    if ( CsharpSingleton<UICommom>.Instance.IsBagFull() )
                        return;
                    // An event no longer in m_DicActivityEvent gets tip UI_ActivityCell6 and no
                    // request.
                    if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(_ID) == false)
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell6"), true,TipsType.None);
                        return;
                    }
                    // Choosing tiers send the selected icon's ItemId as the chosen item, or show
                    // tip UI_ActivityCell7 when nothing is selected; other tiers send 0.
                    if (choose)
                    {
                        if (null == TheLastSelectIcon)
                        {
                            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell7"), true,TipsType.None);
                        }
                        else
                        {                         
                            // The request depends on type: arena power rank uses its own request,
                            // newbie growth its own, and every other type the general event award
                            // request.
                            if (type == (int)EventType.EventType_JJCPowerRank)//竞技场排行
                            {
                                NetMsg.Instance.SendReqGetJJcAward(_ID, _index, TheLastSelectIcon.ItemId);
                            }
                            else if (type == (int)EventType.EventType_NewbieGrow)
                            {
                                // Affordability is checked again at click time because the diamond
                                // count may have changed since Init set flag 3; if it now falls
                                // short the purchase box opens instead.
                                if (CanGet(_ID, _index))
                                {
                                    NetMsg.Instance.SendReqGetEventNewbieGrowAward(_ID, _index, TheLastSelectIcon.ItemId);
                                }
                                else
                                {
                                    SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                                }
                            }                          
                            else//累积充值,累积消费
                            {
                                NetMsg.Instance.SendReqGetEventAward(_ID, _index, TheLastSelectIcon.ItemId);
                            }
                        }
                    }
                    else
                    {
                        if (type == (int)EventType.EventType_NewbieGrow)
                        {
                            if (CanGet(_ID, _index))
                            {
                                NetMsg.Instance.SendReqGetEventNewbieGrowAward(_ID, _index, 0);
                            }
                            else
                            {
                                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                            }
                        }                                 
                        else
                        {
                            if (type == (int)EventType.EventType_JJCPowerRank)//竞技场排行
                            {
                                NetMsg.Instance.SendReqGetJJcAward(_ID, Index, 0);
                            }
                            else//累积充值,累积消费
                            {
                                NetMsg.Instance.SendReqGetEventAward(_ID, _index, 0);
                            }
                        }
                      
                    }
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell8"), true,TipsType.None);
                }
            }
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell9"), true,TipsType.None);
            }
        }
        else if (flag == 1)//这是为了让考虑到绿色 领取，红色不足
        {
            // Newbie growth in state 1 lacks diamonds, so the purchase box opens; other events
            // show tip UI_ActivityCell10.
            if (type == (int)EventType.EventType_NewbieGrow)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            }              
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell10"), true,TipsType.None);
            }            
        }
        else if (flag == 2)
        {
            // State 2 repeats the claimed tip and hides the button again.
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell2"), true,TipsType.None);
            _BtnGet.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 活动领取返回
    /// </summary>
    /// <param name="EventID"></param>
    /// <param name="AwardID"></param>
    /// <param name="ChooseID"></param>
    void msgAck(int EventID, int AwardID, int ChooseID)
    {
        // Shared by all three reply handlers. Hero drops go to list_hero and every other drop to
        // list_Resource, so heroes are shown on their own after the other rewards.
        List<KeyValuePair<int, int>> list_Resource = new List<KeyValuePair<int, int>>();
        List<KeyValuePair<int, int>> list_hero = new List<KeyValuePair<int, int>>();
        // Every active cell receives every reply; only the award ID is compared with Index, and
        // the cell's own type from the last Init decides the branch below.
        if (AwardID == Index)
        {
            //找到领取玩家数据。
            EventAward award = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex(EventID, AwardID);
            //刷新玩家领取信息。
            if (type != (int)EventType.EventType_NewbieGrow)
            {
                // Ordinary events mark each player award entry with this ID as got; newbie growth
                // is counted in OnmsgAckGetNewGroup before this runs instead.
                if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(EventID))
                {
                    for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData.Count; i++)
                    {
                        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData[i].ID == AwardID)
                        {
                            CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[EventID].awardData[i].get = true;
                        }
                    }
                }
            }
            // The player record is updated even when the tier lookup then fails, but no rewards
            // are shown and the cell is not rebuilt.
            if (award == null)
            {
                return;
            }
            // For a choosing tier, only the drop whose id equals ChooseID is shown; if none
            // matches, both lists stay empty.
            if (award.awardItem.choose)
            {
                foreach (DropItemInfo info in award.awardItem.drop)
                {
                    ItemData item_check = CsharpSingleton<DataLoad>.Instance.GetItemData((int)info.id);
                    //英雄单独提示一张图，其他多余物品按动画提示。
                    if (info.id == ChooseID)
                    {
                        if (item_check.Kind == ItemType.Hero)
                        {
                            list_hero.Add(new KeyValuePair<int, int>((int)info.id, (int)info.num));
                        }
                        else
                        {
                            list_Resource.Add(new KeyValuePair<int, int>((int)info.id, (int)info.num));
                        }
                    }
                }
            }
            else
            {
                foreach (DropItemInfo info in award.awardItem.drop)
                {
                    ItemData item_check = CsharpSingleton<DataLoad>.Instance.GetItemData((int)info.id);
                    if (item_check.Kind == ItemType.Hero)
                    {
                        list_hero.Add(new KeyValuePair<int, int>((int)info.id, (int)info.num));
                    }
                    else
                    {
                        list_Resource.Add(new KeyValuePair<int, int>((int)info.id, (int)info.num));
                    }
                }
            }

            //黑曜石
            int count1 = ItemHelper.GetActivityResource((int)DropType.DropType_Resource, ref list_Resource);//不同类型结算
            //通用心魂
            int count5 = ItemHelper.GetActivityResource((int)DropType.DropType_Fragment2, ref list_Resource);
            //蛋
            int count3 = ItemHelper.GetActivityResource((int)DropType.DropType_Egg, ref list_Resource);
            //商店领取
            int count4 = ItemHelper.GetActivityResource((int)DropType.DropType_Shop, ref list_Resource);
            //心魂
            int count2 = ItemHelper.GetActivityResource((int)DropType.DropType_Fragment, ref list_Resource);
            SceneCommon.Instance.ShowReward(list_Resource, count1, count5, count3, count4, count2);
            
            //另外显示英雄
            if (list_hero.Count > 0)
                StartCoroutine(ShowHero((list_Resource.Count) * 0.2f,list_hero));
            //活动刷新
            Init(EventID, AwardID);
        }
    }
	
    /// <summary>
    /// After the delay, shows each hero item's job Profession through ComposeTarget, skipping items
    /// or jobs that have no data.
    /// </summary>
    IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
    {
        yield return new WaitForSeconds(time);
        for (int i = 0; i < listHero.Count; i++)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
            if (item == null)
                continue;
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
            if (job == null)
                continue;
            SceneCommon.Instance.ShowHero(job.Profession);
        }
    }

    /// <summary>
    /// 领取活动奖励的返回函数
    /// </summary>
    void OnMsgAckActivityAward(msgAckGetEventAward msg)
    {
        msgAck((int)msg.eventID, (int)msg.awardID, (int)msg.chooseItemID);
    }
    //竞技场
    void OnMsgAckGetJJcAward(msgAckGetEventJJCAward msg)
    {
        msgAck((int)msg.eventID, (int)msg.awardID, (int)msg.chooseItemID);
    } 
    //新人成长
    void OnmsgAckGetNewGroup(msgAckGetEventNewbieGrowAward msg)
    {
        // The claimed count in check[0] of the matching player award is raised by one before
        // msgAck, so the Init that msgAck runs already sees the new count. Example: a limit of 5
        // with 2 claimed shows 3 before and 2 after.
        if (msg.awardID == Index)
        {
            //刷新领取数组
            if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
            {
                for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData.Count; i++)
                {
                    if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].ID == msg.awardID)
                    {
                        CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[i].check[0].value += 1;
                    }
                }
            }
            msgAck((int)msg.eventID, (int)msg.awardID, (int)msg.chooseItemID);
            NGUIExtensions.SetTextEx(m_LabelLimit, GetAwardNum(_ID, _index).ToString());//设置限量
        }
    }
    /// <summary>
    /// 活动设定标签
    /// </summary>
    /// <param name="type"></param>
    void SetLabel(int type, int id, int index)
    {
        // When the player has no progress entry, a zero-valued UserCheckItem is added so the
        // mycheckItem[0] reads in the cases below still have an entry.
        List<UserCheckItem> mycheckItem = CsharpSingleton<ActivityData>.Instance.GetMyCheckItem(id, index);
        UserCheckItem item = new UserCheckItem();
        if (mycheckItem.Count == 0)
        {
            item.value = 0;
            mycheckItem.Add(item);
        }
       
        EventAward _EventAward = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex(id, index);
        
        if (_EventAward == null)
            return;

        List<CheckItem> _Item = new List<CheckItem>();
        // Every type except newbie growth needs at least one configured CheckItem, or the title is
        // left unchanged; newbie growth uses the tier's own describe text instead.
        if (type != (int)EventType.EventType_NewbieGrow)
        {
            _Item = CsharpSingleton<ActivityData>.Instance.GetCheckItem(id, index);

            if (ListHelper.IsNullOrEmpty(_Item))
                return;
        }
        
        // Cases that only break leave the title as it was.
        switch (type)
        {
            //消费钻石
            case (int)EventType.EventType_CostDiamond:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell11"), _Item[0].value));
                break;
            //累积充值
            case (int)EventType.EventType_TotalPay:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell12"), _Item[0].value));
                break;
            //竞技场排行
            case (int)EventType.EventType_JJCPowerRank:
                // Equal value and value2 mean a single rank, shown with tip UI_ActivityCell13;
                // otherwise both bounds go to tip UI_ActivityCell14.
                if (_Item[0].value == _Item[0].value2)
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell13"), _Item[0].value));
                }
                else
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell14"), _Item[0].value, _Item[0].value2));
                }
                break;
            //武堂副本
            case (int)EventType.EventType_NormalInstancePass:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell15"), _Item[0].value));
                break;
            //新人成长
            case (int)EventType.EventType_NewbieGrow:
                NGUIExtensions.SetTextEx(_LabelTitle, _EventAward.describe);
                break;
            //等级达成
            case (int)EventType.EventType_TeamLevel:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell16"), _Item[0].value));
                break;
            case (int)EventType.EventType_LYGActive:
                break;
            case (int)EventType.EventType_Login:
                {
                    int currencyPay = 0;
                    // Reads the player record for this event when there is one; without it the pay
                    // so far counts as 0.
                    if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(id))
                    foreach (UserEventAwardData itemAward in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[id].awardData)
                    {
                        if (itemAward.ID == index)
                        {
                            foreach (UserCheckItem userItem in itemAward.check)
                            {
                                if (userItem.type == CheckType.CheckType_CostDiamond)
                                {
                                    currencyPay = (int)userItem.value;
                                }
                            }
                        }
                    }
                    // Required pay and level come from the configured CheckItems; a missing one
                    // stays 0, so that requirement is already met.
                    int totalPay = 0;
                    int needLevel = 0;
                    foreach (CheckItem checkItem in _Item)
                    {
                        if (checkItem.type == CheckType.CheckType_TotalPay)
                        {
                            totalPay = (int)checkItem.value;
                        }
                        if (checkItem.type == CheckType.CheckType_TeamLevel)
                        {
                            needLevel = (int)checkItem.value;
                        }
                    }
                    // Picks one of four tips by which requirement is still unmet, each given the
                    // level and totalPay divided by 100 in integer division. Example: needLevel
                    // 20, level 15, totalPay 600 and currencyPay 800 give tip UI_ActivityCell18
                    // with 20 and 6.
                    if (PlayerData.Instance.Level < needLevel && currencyPay < totalPay)
                    {
                        NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell17"), needLevel, totalPay / 100));
                    }
                    else if (PlayerData.Instance.Level < needLevel)
                    {
                        NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell18"), needLevel, totalPay / 100));
                    }
                    else if (currencyPay < totalPay)
                    {
                        NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell19"), needLevel, totalPay / 100));
                    }
                    else
                    {
                        NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell20"), needLevel, totalPay / 100));
                    }
                }
                break;
            case (int)EventType.EventType_CumulativeLogin:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell21"), _Item[0].value));
                break;
            case (int)EventType.EventType_CountLoginDay:
                // The day offset is this tier's position in the event's award list, so the third
                // tier shows ActivityStartTime plus two days; tip UI_ActivityCell22 or
                // UI_ActivityCell23 follows CanUserGetAward.
                int day = CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[id].bin.eventAward.IndexOf(_EventAward);
                TimeSpan _TimeSpan = new TimeSpan(day, 0, 0, 0);
                DateTime activityDateTime = CsharpSingleton<ActivityData>.Instance.ActivityStartTime + _TimeSpan;
                if (CsharpSingleton<ActivityData>.Instance.CanUserGetAward(id, index))
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell22"), activityDateTime.Month, activityDateTime.Day, _Item[0].value / 100));
                }
                else
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell23"), activityDateTime.Month, activityDateTime.Day, _Item[0].value / 100));
                }
                break;
            case (int)EventType.EventType_LevelUnLock:
                // Both the player's value and the required value are divided by 100 in integer
                // division before formatting.
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell24"), mycheckItem[0].value / 100, _Item[0].value / 100));
                break;
            case (int)EventType.EventType_HuntRewardProb:
                break;
            case (int)EventType.EventType_SamurdCarnivalCount:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell25"), mycheckItem[0].value, _Item[0].value ));
                break;
            case (int)EventType.EventType_TXDouble:
                break;
            case (int)EventType.EventType_HuntCount:
                break;
            case (int)EventType.EventType_SamuraiCarnivalCashCost:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell26"), mycheckItem[0].value, _Item[0].value));
                break;
            case (int)EventType.EventType_GembankRefreshCount:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell27"), mycheckItem[0].value, _Item[0].value));
                break;
            case (int)EventType.EventType_TaixuCount:
                break;
            case (int)EventType.EventType_GembankPurchase:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell28"), mycheckItem[0].value, _Item[0].value));
                break;
            case (int)EventType.EventType_BuyGemBankGiftType:
                NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell29"), _Item[0].value));
                break;
            case (int)EventType.EventType_CumulativeNonRacial:
                break;
            case (int)EventType.EventType_VipFuyou:
                break;
            case (int)EventType.EventType_CumulativeDayDiamondRecruit:
                // The tip follows the type of the first configured check; any other check type
                // leaves the title unchanged.
                if (_Item[0].type == CheckType.CheckType_DiamondRecruit)
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell30"), mycheckItem[0].value, _Item[0].value));
                }
                if (_Item[0].type == CheckType.CheckType_GoldRecruit)
                {
                    NGUIExtensions.SetTextEx(_LabelTitle, string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityCell31"), mycheckItem[0].value, _Item[0].value));
                }
                break;
        }

    }

    /// <summary>
    /// Looks up the tier by its ID field, not by list position, and returns true only when the
    /// event and the tier are found and Diamond is at least the cost. Example: Diamond 100 and cost
    /// 100 give true, and a missing event gives false.
    /// </summary>
    bool CanGet(int id, int index)
    {
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(id))
        {
            foreach (EventAward eventaward in CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[id].bin.eventAward)
            {
                if (index == eventaward.ID)
                {
                    if (PlayerData.Instance.Diamond >= eventaward.awardItem.cost)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 新人的限量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    int GetAwardNum(int id, int index)
    {
        int can = 0;
        int get = 0;
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(id))
        {
            foreach (EventAward eventaward in CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[id].bin.eventAward)
            {
                if (index == eventaward.ID)
                {
                    if (eventaward.check.Count > 0 && eventaward.check[0].type == CheckType.CheckType_CanGetNum)
                    {
                        can = (int)eventaward.check[0].value;
                        break;
                    }
                }
            }
        }
        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(id))
        {
            foreach (UserEventAwardData usereventaward in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[id].awardData)
            {
                if (index == usereventaward.ID)
                {
                    if (usereventaward.check.Count > 0 && usereventaward.check[0].type == CheckType.CheckType_CanGetNum)
                    {
                        get = (int)usereventaward.check[0].value;
                        break;
                    }
                }
            }
        }
        if (can - get >= 0)
        {
            return can - get;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Rebuilds with the stored IDs; if no Init has succeeded yet, those are both 0.
    /// </summary>
    void Refreshpage()
    {
        Init(_ID, _index);
    }
}
