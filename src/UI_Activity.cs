/*
 * Drives the activity window. OnShowForm reads a mode and a preselected tab from its argument. It
 * then either hands over to the feast page (mode 3) or rebuilds a grid of tabs from a list of
 * events. The event tabs call back into InitActivityCellInfo with their ID, which hides every
 * content panel and shows the one that fits the event's type, filling award grids through
 * InitActivityCells and OnItemInit. Mode 2 also adds VIP, limited-package, action and optional
 * share tabs, each wired to a callback that swaps the visible panel. Handlers subscribed in
 * OnEnable refresh the open page, and Update toggles the scroll arrows from the scrollbar
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using clientmsg;
using Event = clientmsg.Event;
using EventType = clientmsg.EventType;

/// <summary>
/// Game state is read mostly through the ActivityData, PlayerData and DataLoad singletons, so the
/// fields below mainly track which tab and panel are current.
/// </summary>
public class UI_Activity : UIForm
{

    //标签页
    [SerializeField]
    private UI_ActivityEventToggle m_ActivityToggle;
    //特殊的标签页
    [SerializeField]
    private UI_ActivityGrid _ActivityJJCGrid;
    /// <summary>
    /// Special grids: _ActivityGroupBuy takes NewbieGrow events, and _ActivityGridNoTime takes Fund
    /// and GrowPay events, whose time row is hidden.
    /// </summary>
    [SerializeField]
    private UI_ActivityGrid _ActivityGroupBuy;
    [SerializeField]
    private UI_ActivityGrid _ActivityGridNoTime;

    //活动说明
    [SerializeField]
    private UILabel m_LabelAwardTime;
    /// <summary>
    /// Container for the standard award grid and labels; specialised panels hide it while they are
    /// shown.
    /// </summary>
    [SerializeField]
    private GameObject NormalPage;
    [SerializeField]
    private UI_ActivityShowPage m_ActivityShow;
    [SerializeField]
    private UI_ActivityShowPage m_DoubleAward;
    [SerializeField]
    private UI_ActivityTimerBox m_ActivityTimerBox;
    [SerializeField]
    private UI_ActivityBuy m_ActivityBuy;
    [SerializeField]
    private UI_ActivityNewPeopleAward m_NewPeopleAward;

    /// <summary>
    /// m_ScroolViewGroup and _GridGroup hold the tab column; every tab prefab built here is
    /// parented under _GridGroup.
    /// </summary>
    [SerializeField]
    private UIScrollView m_ScroolViewGroup;
    [SerializeField]
    private UIGrid _GridGroup;
    //活动内部cell
    [SerializeField]
    private UI_ActivityGrid _ActivityGrid;
    //活动时间
    [SerializeField]
    private UILabel _LabelActivitTime;
    //活动标题
    [SerializeField]
    private UILabel m_LabelTittle;
    //活动描述
    [SerializeField]
    private UILabel m_LabelDes;

    /// <summary>
    /// m_ScrollBar drives the arrows m_Top and m_Down in Update.
    /// </summary>
    [SerializeField]
    private UIScrollBar m_ScrollBar;
    [SerializeField]
    private GameObject m_Top;
    [SerializeField]
    private GameObject m_Down;
    [SerializeField]
    private GameObject m_ScrollView;
    //全局奖励时间
    [SerializeField]
    private GameObject m_AwardTimeObj;
    [SerializeField]
    private GameObject m_ActivityTimeObj;
    [SerializeField]
    private UI_ActivityAction _Action;
    [SerializeField]
    private UI_VipToggle _VipToggle;


    //无尽雪域
    [SerializeField]
    private GameObject m_Wucan;

    //vip主题礼包
    [SerializeField]
    private GameObject m_VipPackage;
    //限定礼包
    //打折促销
    [SerializeField]
    private UI_ActivityTimerBox m_LimitBoxFree;
    [SerializeField]
    private UI_VipAwards _VipPackage;
    [SerializeField]
    private UI_vipLimitPackageToggle m_LimitPackageToggle;
    [SerializeField]
    private GameObject m_LimitPackage;
    [SerializeField]
    private UI_VipAwards _VipLimitPackage;
    [SerializeField]
    private UITexture _TextureTittle;
    [SerializeField]
    private UI_ShareToggle _ShareToggle;
    [SerializeField]
    private GameObject _SharePageObj;

    [SerializeField]
    private GameObject _NormalActivityPage;
    [SerializeField]
    private UI_FeastActivity _NewActivityPage;
    [SerializeField]
    private GameObject m_ButtonRule;
    [SerializeField]
    private UI_RuleTip m_RuleTip;

    /// <summary>
    /// ID and numeric type of the event tab last opened through InitActivityCellInfo;
    /// InitActivityCells, OnItemInit, RefreshPage and BtnRule read _ActivityID.
    /// </summary>
    int _ActivityID;
    int _ActivityType;

    /// <summary>
    /// Tab count last passed to ShowTopandDown; Update only moves the arrows when it is above 3.
    /// </summary>
    int lstCount;

    /// <summary>
    /// Records which kind of content page is open, so RefreshPage knows what to rebuild after a
    /// payment.
    /// </summary>
    enum ActivityType
    {
        None,
        Normal,
        VipPackage,
        VipLimitPackage,
    }

    ActivityType _MyType;
    /// <summary>
    /// Mode from OnShowForm: 1 selects the first in-time event tab, 2 adds the VIP,
    /// limited-package, action and share tabs, and 3 shows the feast page instead.
    /// </summary>
    int m_WhichActivity;
    /// <summary>
    /// Preselected tab for mode 2: 0 turns on the VIP toggle and 1 turns on the limited-package
    /// toggle.
    /// </summary>
    int m_SelectToggle;
    /// <summary>
    /// Counts in-time tabs during Init so that only the first one starts selected in mode 1.
    /// </summary>
    int index;
    /// <summary>
    /// Assigned only by InitVipLimitToggle, which runs only in mode 2; AckGetVipAward uses it.
    /// </summary>
    UI_vipLimitPackageToggle _LimitPackage;
    /// <summary>
    /// Drops from the last open-box notification, kept so that the confirm callback can show the
    /// same list.
    /// </summary>
    List<KeyValuePair<int, int>> ListRewards = new List<KeyValuePair<int, int>>();

    //顶部图片队列
    [SerializeField]
    private List<GameObject> m_lstGobjTittle = new List<GameObject>();


    #region DateTime

    /// <summary>
    /// Each subscription here has a matching unsubscribe in OnDisable. Without that pairing, a
    /// hidden form would keep handling pay, fund, VIP and box messages.
    /// </summary>
    private void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Activity");
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("jiemian"));
        MessageDispatcher.msgNotifyPay += RefreshPage;
        MessageDispatcher.msgAckEventBuyFund += AckBuyFund;
        PlayerData.DelegateGetVIPlvAward += AckGetVipAward;
        MessageDispatcher.msgNotifyOpenBox += OnMsgNotifyOpenBox;

        //发送竞技排名
        foreach (var item in CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent)
        {
            if (item.Value.type == EventType.EventType_JJCRank)
            {
                NetMsg.Instance.SendReqUserEventJJCRank((int)item.Value.ID);
            }
        }
    }
    public void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Activity");
        MessageDispatcher.msgNotifyPay -= RefreshPage;
        MessageDispatcher.msgAckEventBuyFund -= AckBuyFund;
        PlayerData.DelegateGetVIPlvAward -= AckGetVipAward;
        MessageDispatcher.msgNotifyOpenBox -= OnMsgNotifyOpenBox;
    }

    #endregion

    //顶部下侧可滑动判断
    public void ShowTopandDown(int count)
    {
        // Both arrows start hidden. For example, count 2 leaves them hidden, and count 5 shows
        // only the down arrow until Update runs.
        MTExtensions.SetActiveEx(m_Down, false);
        MTExtensions.SetActiveEx(m_Top, false);
        if (count == 0)
        {
            // With zero tabs lstCount is left unchanged, so Update keeps using the previous count.
            return;
        }
        if (count > 3)
        {
            MTExtensions.SetActiveEx(m_Down, true);
        }
        else
        {
            MTExtensions.SetActiveEx(m_Down, false);
        }
        lstCount = count;
    }

    private void Update()
    {
        // The arrows only change outside the middle band. A value of 0.2 shows the down arrow and
        // 0.9 shows the top arrow; between 0.3 and 0.8 they keep their last state.
        if (lstCount > 3)
        {
            if (m_ScrollBar.value <= 0.3f)
            {
                MTExtensions.SetActiveEx(m_Top, false);
                MTExtensions.SetActiveEx(m_Down, true);
            }
            if (m_ScrollBar.value >= 0.8f)
            {
                MTExtensions.SetActiveEx(m_Down, false);
                MTExtensions.SetActiveEx(m_Top, true);
            }
        }
    }

    public override void OnShowForm(object exData)
    {
        // exData must be an ArrayList of at least three items: [0] a List of events, [1] the boxed
        // int mode and [2] the boxed int preselected tab. Anything shorter is ignored.
        ArrayList tempItems = exData as ArrayList;
        if (tempItems == null)
        {
            return;
        }
        if (tempItems.Count < 3)
        {
            return;
        }
        m_WhichActivity = (int)tempItems[1];
        m_SelectToggle = (int)tempItems[2];
        // Mode 3 never reads item 0. The other modes copy it, and a non-list item 0 becomes null
        // through the as cast, which the List constructor rejects.
        if (m_WhichActivity == 3)
        {
            MTExtensions.SetActiveEx(_NormalActivityPage, false);
            MTExtensions.SetActiveEx(_NewActivityPage, true);
            _NewActivityPage.Init();
            MTExtensions.SetActiveEx(m_ButtonRule, true);
        }
        else
        {
            List<clientmsg.Event> m_lstActivityinfo = new List<clientmsg.Event>(tempItems[0] as List<clientmsg.Event>);
            MTExtensions.SetActiveEx(_NormalActivityPage, true);
            MTExtensions.SetActiveEx(_NewActivityPage, false);
            Init(m_lstActivityinfo);
            MTExtensions.SetActiveEx(m_ButtonRule, false);
        }
    }

    /// <summary>
    /// Rebuilds the tab column: it clears the old tabs, adds the mode 2 VIP tabs, then adds one tab
    /// per displayable event in priority order, and finally may add a share tab.
    /// </summary>
    private void Init(List<clientmsg.Event> m_lstActivityinfo)
    {
        //默认放登入豪礼
        if (m_WhichActivity == 1)
        {
            // An empty list in mode 1 returns before the old tabs are cleared, so the previous
            // column stays.
            if (m_lstActivityinfo.Count == 0)
            {
                return;
            }
            MTExtensions.SetActiveEx(m_ActivityShow, false);
            MTExtensions.SetActiveEx(NormalPage, true);
        }
        // Every existing child, including VIP, action and share tabs from an earlier call, is
        // detached and destroyed so that tabs never pile up across calls.
        List<Transform> ObjList = _GridGroup.GetChildList();
        foreach (var obj in ObjList)
        {
            _GridGroup.RemoveChild(obj);
            obj.parent = null;
            UnityEngine.Object.Destroy(obj.gameObject);
        }
        // The VIP toggle also creates the limited-package and action toggles, so in mode 2 those
        // three are added before any event tab.
        if (m_WhichActivity == 2)
        {
            InitVipToggle();
        }
        List<Event> TEMPm_lstActivityinfo = new List<Event>(m_lstActivityinfo);
        // The sort runs on a copy in ascending priority, so the caller's list order is untouched.
        TEMPm_lstActivityinfo.Sort((a, b) => { return (int)(a.priority - b.priority); });
        //累计登录的 置顶
        for (int i = 0; i < TEMPm_lstActivityinfo.Count; i++)
        {
            // Each TotalLogin event is swapped into slot 0, and the event that was first moves to
            // the TotalLogin's old slot. With priorities sorted as [A, B, Login], the result is
            // [Login, B, A].
            if (TEMPm_lstActivityinfo[i].type == EventType.EventType_TotalLogin)
            {
                Event _temp = TEMPm_lstActivityinfo[0];
                TEMPm_lstActivityinfo[0] = TEMPm_lstActivityinfo[i];
                TEMPm_lstActivityinfo[i] = _temp;
            }
        }
        if (TEMPm_lstActivityinfo.Count == 0)
        {
            // An empty list still sets the arrow count to 4, so the down arrow is shown.
            ShowTopandDown(4);
        }
        index = 0;
        foreach (Event info in TEMPm_lstActivityinfo)
        {
            // Only events ActivityData reports as in time get a tab; the others are skipped before
            // any filtering by type.
            if (!CsharpSingleton<ActivityData>.Instance.ActivityIsInTime((int)info.ID))
            {
                continue;
            }
            //开服豪礼 及特训豪礼在其他两种类型的地方显示 月签到 在线时间不显示
            if (info.type == EventType.EventType_MonthSign || info.type == EventType.EventType_OnlineTime || info.type == EventType.EventType_FirstPay)
            {
                continue;
            }
            if (null == m_ActivityToggle)
            {
                return;
            }
            //新手特权礼包如果超过时间或者充值了就不显示了
            if (info.type == EventType.EventType_NewbiePrivilege)
            {
                // 60*60*24*3 = 259200 seconds, so the newbie privilege window ends three days
                // after CreatRoleTime.
                int _EndTime = 60 * 60 * 24 * 3;
                DateTime _EndDateTime = CsharpSingleton<ActivityData>.Instance.CreatRoleTime + new TimeSpan(0, 0, _EndTime);
                TimeSpan _surplusTs = _EndDateTime - DateTimeHelper.Now;
                // The tab is dropped only when the three days are over and _Pay is 0. A paying
                // player keeps it after expiry, and a non-payer keeps it while time remains.
                if (_surplusTs.TotalSeconds <= 0 && PlayerData.Instance._Pay == 0)
                {
                    continue;
                }
            }
            UI_ActivityEventToggle toggleCell = (UI_ActivityEventToggle)Instantiate(m_ActivityToggle);
            if (null == toggleCell)
            {
                return;
            }
            toggleCell.transform.InitParentAndTransform(_GridGroup.transform);
            // The tab calls InitActivityCellInfo with the ID given to Init, which is how selecting
            // a tab opens its page.
            toggleCell.DelegateToggleOnClick = InitActivityCellInfo;
            toggleCell.Init((int)info.ID);
            MTExtensions.SetActiveEx(toggleCell, true);
            // In mode 1 the first in-time tab starts selected and the rest start unselected. index
            // is a field and is reset before the loop, so each Init selects its own first tab.
            if (m_WhichActivity == 1)
            {
                if (CsharpSingleton<ActivityData>.Instance.ActivityIsInTime((int)info.ID))
                {
                    if (index == 0)
                    {
                        toggleCell.SetToggleStart(true);
                    }
                    else
                    {
                        toggleCell.SetToggleStart(false);
                    }
                    index++;
                }

            }
            _GridGroup.Reposition();

            // Runs on each loop pass with the same value. In mode 2 the extra 4 makes a single
            // event give 5, above the threshold of 3, so the down arrow appears.
            if (m_WhichActivity == 1)
            {
                ShowTopandDown(m_lstActivityinfo.Count);
            }
            else if (m_WhichActivity == 2)
            {
                ShowTopandDown(m_lstActivityinfo.Count + 4);
            }

        }

        // The share tab is added only in mode 2 and only after the event tabs.
        if (ActivityData._ShareFunction == ActivityData._ShareType.OpenShare && m_WhichActivity == 2)
        {
            InitShare();
        }
        // Resets the scrollbar to the top after a delay of one frame's duration, rather than at
        // once inside the build.
        Invoke("Test", Time.deltaTime);
    }

    void Test()
    {
        m_ScrollBar.value = 0;
    }

    /// <summary>
    /// Instantiate, show and parent to the tab grid with zeroed position and unit scale. The action
    /// tab starts selected and hides other pages through CloseOtherPage.
    /// </summary>
    void InitAction()
    {
        UI_ActivityAction act = (UI_ActivityAction)Instantiate(_Action);
        if (null == act)
        {
            return;
        }
        MTExtensions.SetActiveEx(act, true);
        act.transform.parent = _GridGroup.transform;
        act.transform.localPosition = new Vector3(0, 0, 0);
        act.transform.localScale = Vector3.one;
        act.CloseOther = this.CloseOtherPage;
        act.SetToggleStart(true);
        act.SetMark();
        _GridGroup.enabled = true;
    }

    /// <summary>
    /// The share tab uses CloseAllExceptShare, which leaves _SharePageObj visible.
    /// </summary>
    void InitShare()
    {
        UI_ShareToggle share = (UI_ShareToggle)Instantiate(_ShareToggle);
        if (null == share)
        {
            return;
        }
        MTExtensions.SetActiveEx(share, true);
        share.SetMark();
        share.transform.parent = _GridGroup.transform;
        share.transform.localPosition = new Vector3(0, 0, 0);
        share.transform.localScale = Vector3.one;
        share.CloseOther = this.CloseAllExceptShare;
        _GridGroup.enabled = true;
    }

    /// <summary>
    /// Builds the VIP toggle and then, through InitVipLimitToggle, the limited-package and action
    /// toggles. The VIP toggle is selected only when m_SelectToggle is 0.
    /// </summary>
    void InitVipToggle()
    {
        UI_VipToggle vip = (UI_VipToggle)Instantiate(_VipToggle);
        if (null == vip)
        {
            return;
        }
        MTExtensions.SetActiveEx(vip, true);
        vip.transform.parent = _GridGroup.transform;
        vip.transform.localPosition = new Vector3(0, 0, 0);
        vip.transform.localScale = Vector3.one;
        vip.OpenVipPackage = OpenVipPackage;
        vip.Init();
        InitVipLimitToggle();

        if (m_SelectToggle == 0)
        {
            vip.SetToggle(true);
        }

    }

    /// <summary>
    /// Stores the new toggle in _LimitPackage so that later VIP award acknowledgements can update
    /// its mark; it is selected when m_SelectToggle is 1.
    /// </summary>
    void InitVipLimitToggle()
    {
        UI_vipLimitPackageToggle vipLimit = (UI_vipLimitPackageToggle)Instantiate(m_LimitPackageToggle);
        if (null == vipLimit)
        {
            return;
        }
        MTExtensions.SetActiveEx(vipLimit, true);
        vipLimit.transform.parent = _GridGroup.transform;
        vipLimit.transform.localPosition = new Vector3(0, 0, 0);
        vipLimit.transform.localScale = Vector3.one;
        vipLimit.OpenVipLimitPagckage = OpenVipLimitPackage;
        vipLimit.SetMark();
        InitAction();
        _LimitPackage = vipLimit;
        if (m_SelectToggle == 1)
        {
            vipLimit.SetToggle(true);
        }
    }

    /// <summary>
    /// Hides the event panels and the limited-package page, then fills the VIP package for the
    /// player's current VIP level. _MyType lets RefreshPage re-run the same Init after a payment.
    /// </summary>
    void OpenVipPackage()
    {
        MTExtensions.SetActiveEx(m_LimitBoxFree, false);
        MTExtensions.SetActiveEx(NormalPage, false);
        MTExtensions.SetActiveEx(m_ActivityShow, false);
        MTExtensions.SetActiveEx(m_DoubleAward, false);
        MTExtensions.SetActiveEx(m_ActivityBuy, false);
        MTExtensions.SetActiveEx(m_ActivityTimerBox, false);
        MTExtensions.SetActiveEx(m_NewPeopleAward, false);
        MTExtensions.SetActiveEx(m_Wucan, false);
        MTExtensions.SetActiveEx(m_LimitPackage, false);
        _MyType = ActivityType.VipPackage;
        _VipPackage.Init(PlayerData.Instance.Vip, false);
        MTExtensions.SetActiveEx(_VipPackage, true);
        MTExtensions.SetActiveEx(m_ButtonRule, false);

    }

    /// <summary>
    /// Counterpart of OpenVipPackage. It hides the VIP package instead and initialises the limited
    /// list with the second argument set to true.
    /// </summary>
    void OpenVipLimitPackage()
    {
        MTExtensions.SetActiveEx(m_LimitBoxFree, false);
        MTExtensions.SetActiveEx(NormalPage, false);
        MTExtensions.SetActiveEx(m_ActivityShow, false);
        MTExtensions.SetActiveEx(m_DoubleAward, false);
        MTExtensions.SetActiveEx(m_ActivityBuy, false);
        MTExtensions.SetActiveEx(m_ActivityTimerBox, false);
        MTExtensions.SetActiveEx(m_NewPeopleAward, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        _MyType = ActivityType.VipLimitPackage;
        _VipLimitPackage.Init(PlayerData.Instance.Vip, true);
        MTExtensions.SetActiveEx(_VipLimitPackage, true);
        MTExtensions.SetActiveEx(m_ButtonRule, false);
    }

    /// <summary>
    /// Used by the action tab. Unlike CloseAllExceptShare it also hides the share page but leaves
    /// m_Wucan alone.
    /// </summary>
    void CloseOtherPage()
    {
        MTExtensions.SetActiveEx(m_LimitBoxFree, false);
        MTExtensions.SetActiveEx(m_LimitPackage, false);
        MTExtensions.SetActiveEx(NormalPage, false);
        MTExtensions.SetActiveEx(m_ActivityShow, false);
        MTExtensions.SetActiveEx(m_DoubleAward, false);
        MTExtensions.SetActiveEx(m_ActivityBuy, false);
        MTExtensions.SetActiveEx(m_ActivityTimerBox, false);
        MTExtensions.SetActiveEx(m_NewPeopleAward, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        MTExtensions.SetActiveEx(_SharePageObj, false);
        MTExtensions.SetActiveEx(m_ButtonRule, false);
    }

    /// <summary>
    /// Used by the share tab. It hides m_Wucan but leaves _SharePageObj as it is.
    /// </summary>
    void CloseAllExceptShare()
    {
        MTExtensions.SetActiveEx(m_LimitBoxFree, false);
        MTExtensions.SetActiveEx(m_LimitPackage, false);
        MTExtensions.SetActiveEx(NormalPage, false);
        MTExtensions.SetActiveEx(m_ActivityShow, false);
        MTExtensions.SetActiveEx(m_DoubleAward, false);
        MTExtensions.SetActiveEx(m_ActivityBuy, false);
        MTExtensions.SetActiveEx(m_ActivityTimerBox, false);
        MTExtensions.SetActiveEx(m_NewPeopleAward, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        MTExtensions.SetActiveEx(m_Wucan, false);
        MTExtensions.SetActiveEx(m_ButtonRule, false);
    }

    /// <summary>
    /// Only turns the title images on; nothing in this class turns them back off.
    /// </summary>
    public void ShowTittle()
    {
        for (int i = 0; i < m_lstGobjTittle.Count; i++)
        {
            MTExtensions.SetActiveEx(m_lstGobjTittle[i], true);
        }
    }

    /// <summary>
    /// 输出活动时间
    /// </summary>
    /// <param name="time"></param>
    public void SetLabelActivityTime(string time)
    {
        NGUIExtensions.SetTextEx(_LabelActivitTime, time);
    }

    /// <summary>
    /// 输出活动奖励时间
    /// </summary>
    /// <param name="time"></param>
    public void SetActivityAwardTime(string time)
    {
        NGUIExtensions.SetTextEx(m_LabelAwardTime, time);
    }

    /// <summary>
    /// 活动标题 和描述
    /// </summary>
    /// <param name="activitydata"></param>
    public void SetActivityTittleAndDes(Activity activitydata)
    {
        // Stops at the first blank field: with no type name, nothing changes; with a name but
        // blank content, only the title is set.
        if (activitydata == null)
        {
            return;
        }
        if (activitydata.m_TypeName.IsNullOrBlank())
        {
            return;
        }
        NGUIExtensions.SetTextEx(m_LabelTittle, activitydata.m_TypeName);
        if (activitydata.StartContent.IsNullOrBlank())
        {
            return;
        }
        NGUIExtensions.SetTextEx(m_LabelDes, activitydata.StartContent);
    }

    //关闭界面
    public void OnBtnClose()
    {
        // Ends the guide step for closing before the form is closed.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Activity", "Close");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Activity);
    }

    /// <summary>
    /// 初始化左侧的活动标签进入活动界面
    /// </summary>
    /// <param name="id">id</param>
    private void InitActivityCellInfo(int id)
    {
        // Every tab switch first resets the panels to the standard layout: normal page and award
        // grid on, specialised panels off, rule button and time row on. The branches below then
        // adjust it.
        MTExtensions.SetActiveEx(m_ActivityShow, false);
        MTExtensions.SetActiveEx(m_LimitPackage, false);
        MTExtensions.SetActiveEx(m_VipPackage, false);
        MTExtensions.SetActiveEx(m_DoubleAward, false);
        MTExtensions.SetActiveEx(NormalPage, true);
        MTExtensions.SetActiveEx(m_Wucan, false);
        MTExtensions.SetActiveEx(m_AwardTimeObj, false);
        MTExtensions.SetActiveEx(m_ButtonRule, true);
        MTExtensions.SetActiveEx(m_ActivityTimeObj, true);
        _ActivityID = id;
        _ActivityGrid.SetParentActiveEx(true);
        _ActivityGroupBuy.SetParentActiveEx(false);
        _ActivityJJCGrid.SetParentActiveEx(false);
        _ActivityGridNoTime.SetParentActiveEx(false);
        MTExtensions.SetActiveEx(m_ActivityBuy, false);
        MTExtensions.SetActiveEx(m_ActivityTimerBox, false);
        MTExtensions.SetActiveEx(m_LimitBoxFree, false);
        MTExtensions.SetActiveEx(m_NewPeopleAward, false);
        // GetActivityTime is called for this id before SetActivityLabel reads ActivityData's
        // start, end and award times.
        CsharpSingleton<ActivityData>.Instance.GetActivityTime(_ActivityID);
        SetActivityLabel();
        Event eventInfo = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(_ActivityID);
        if (eventInfo == null)
        {
            return;
        }
        _ActivityType = (int)eventInfo.type;
        _MyType = ActivityType.Normal;
        //特殊处理有自己格子显示的活动项目
        if (eventInfo.type == EventType.EventType_JJCRank)
        {
            _ActivityJJCGrid.SetParentActiveEx(true);
            _ActivityGrid.SetParentActiveEx(false);
            MTExtensions.SetActiveEx(m_AwardTimeObj, true);
            InitActivityCells(_ActivityJJCGrid, id);
            return;
        }
        else if (eventInfo.type == EventType.EventType_NewbiePrivilege)
        {
            // A paying player falls through to the standard grid at the end. A non-payer sees the
            // newbie award panel instead, and RefreshPage rebuilds this page after a payment so
            // the switch happens then.
            if ((int)PlayerData.Instance._Pay != 0)
            {
                _ActivityGrid.SetParentActiveEx(true);
            }
            else
            {
                MTExtensions.SetActiveEx(NormalPage, false);
                _ActivityGrid.SetParentActiveEx(false);
                m_NewPeopleAward.Init(id);
                MTExtensions.SetActiveEx(m_NewPeopleAward, true);
                return;
            }

        }
        else if (eventInfo.type == EventType.EventType_NewbieGrow)
        {
            _ActivityGroupBuy.SetParentActiveEx(true);
            _ActivityGrid.SetParentActiveEx(false);
            InitActivityCells(_ActivityGroupBuy, id);
            return;
        }
        else if (eventInfo.type == EventType.EventType_Fund)
        {
            MTExtensions.SetActiveEx(m_ActivityTimeObj, false);
            _ActivityGrid.SetParentActiveEx(false);
            // CanShowOtherPage decides between the award grid without times and the fund purchase
            // panel.
            if (CsharpSingleton<ActivityData>.Instance.CanShowOtherPage(_ActivityID))
            {
                _ActivityGridNoTime.SetParentActiveEx(true);
                InitActivityCells(_ActivityGridNoTime, id);
            }
            else
            {
                MTExtensions.SetActiveEx(NormalPage, false);
                m_ActivityBuy.Init(id);
                MTExtensions.SetActiveEx(m_ActivityBuy, true);
            }
            return;
        }
        else if (eventInfo.type == EventType.EventType_GrowPay)
        {
            MTExtensions.SetActiveEx(m_ActivityTimeObj, false);
            _ActivityGrid.SetParentActiveEx(false);
            InitActivityCells(_ActivityGridNoTime, id);
            return;
        }
        else if (eventInfo.type == EventType.EventType_LimitBox)
        {
            MTExtensions.SetActiveEx(NormalPage, false);
            _ActivityGrid.SetParentActiveEx(false);
            m_ActivityTimerBox.Init(id);
            MTExtensions.SetActiveEx(m_ActivityTimerBox, true);
            return;
        }
        else if (eventInfo.type == EventType.EventTYpe_LimitBoxFree)
        {
            MTExtensions.SetActiveEx(NormalPage, false);
            _ActivityGrid.SetParentActiveEx(false);
            m_LimitBoxFree.Init(id);
            MTExtensions.SetActiveEx(m_LimitBoxFree, true);
            return;
        }
        else if (eventInfo.type == EventType.EventType_HitGoldDouble || eventInfo.type == EventType.EventType_LuckyGirl || eventInfo.type == EventType.EventType_ActionBuyCountAdd)
        {
            m_ActivityShow.Init(id);
            MTExtensions.SetActiveEx(m_ActivityShow, true);
            MTExtensions.SetActiveEx(NormalPage, false);
            return;
        }
        else if (eventInfo.type == EventType.EventType_NormalEctypeDropDouble || eventInfo.type == EventType.EventType_EliteEctypeDropDouble ||
            eventInfo.type == EventType.EventType_ActivityEctypeDropDouble || eventInfo.type == EventType.EventType_ActivityEctypeAllOpen ||
            eventInfo.type == EventType.EventType_ActivityEctypeEnterDouble)
        {
            MTExtensions.SetActiveEx(m_ButtonRule, false);
            m_DoubleAward.Init(id);
            MTExtensions.SetActiveEx(m_DoubleAward, true);
            MTExtensions.SetActiveEx(NormalPage, false);
            return;
        }
        InitActivityCells(_ActivityGrid, id);
    }

    /// <summary>
    /// 生成cell
    /// </summary>
    /// <param name="Grid">其实Grid</param>
    /// <param name="id"></param>
    private void InitActivityCells(UI_ActivityGrid Grid, int id)
    {
        // The event is looked up by _ActivityID, not the id parameter; InitActivityCellInfo sets
        // both to the same value before calling here. id is used only for the scroll position.
        Event eventInfo = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID(_ActivityID);
        if (eventInfo == null)
        {
            return;
        }
        List<int> ListAwardEvent = new List<int>();
        // An event with no award entries leaves the grid as it was.
        if (eventInfo.bin.eventAward.Count == 0)
        {
            return;
        }
        UIScrollView scrollview = null;
        scrollview = Grid.gameObject.GetComponentInParent<UIScrollView>();
        if (scrollview != null)
        {
            // Resets the enclosing scroll view's drag amount to 0 before the grid is refilled.
            scrollview.SetDragAmount(0,0,false);
        }
        foreach (var EventAward in eventInfo.bin.eventAward)
        {
            ListAwardEvent.Add((int)EventAward.ID);
        }
        Grid.SetParentActiveEx(true);
        // The grid receives only the award IDs; OnItemInit later pairs each cell with the current
        // activity.
        Grid.Init(ListAwardEvent, OnItemInit);
        Grid.ForceScroll(CsharpSingleton<ActivityData>.Instance.SetScrollBarValue(id));

    }

    /// <summary>
    /// Cell callback from the grid: it passes the open activity's ID with this award's ID, so it
    /// depends on _ActivityID being current.
    /// </summary>
    void OnItemInit(UI_ActivityCell cell, int ID)
    {
        if (null == cell)
        {
            return;
        }
        cell.Init(_ActivityID, ID);
    }

    /// <summary>
    /// 设置活动时间可奖励时间活动内容
    /// </summary>
    private void SetActivityLabel()
    {
        Event eventInfo = null;
        // Reads the event straight from the dictionary; an unknown ID leaves all labels unchanged.
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(_ActivityID))
        {
            eventInfo = CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_ActivityID];
        }
        if (eventInfo == null)
        {
            return;
        }
        //创建活动起始时间结束时间显示
        string _Time = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"), new object[] {
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Month) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Day) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Hour) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Minute) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Month) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Day) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Hour) + "[-]",
            "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Minute) + "[-]" });
        //奖励的时间
        string AwardTime = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"), new object[] {
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartAwardTime.Month) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartAwardTime.Day) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartAwardTime.Hour) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartAwardTime.Minute) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndAwardTime.Month) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndAwardTime.Day) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndAwardTime.Hour) + "[-]",
         "[00ff4e]" + SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndAwardTime.Minute) + "[-]" });
        NGUIExtensions.SetTextEx(m_LabelAwardTime, AwardTime);
        NGUIExtensions.SetTextEx(m_LabelDes, eventInfo.describe);
        //如果是顶部的title类活动 就不显示文本而是贴图
        if ((int)eventInfo.type == 0 || eventInfo.type == EventType.EventType_Level || eventInfo.type == EventType.EventType_JJCRank
            || eventInfo.type == EventType.EventType_TotalLogin || eventInfo.type == EventType.EventType_NewbieGrow || eventInfo.type == EventType.EventType_DaySinglePay
            || eventInfo.type == EventType.EventType_TotalPay)
        {
            MTExtensions.SetParentActiveEx(m_LabelTittle, false);
            MTExtensions.SetActiveEx(_TextureTittle, true);
            SetTextureTittle((int)(eventInfo.type));
        }
        else
        {
            MTExtensions.SetParentActiveEx(m_LabelTittle, true);
            MTExtensions.SetActiveEx(_TextureTittle, false);
        }
        NGUIExtensions.SetTextEx(_LabelActivitTime, _Time);
        NGUIExtensions.SetTextEx(m_LabelAwardTime, AwardTime);
        // The name is written even when the text title is hidden, so it is ready if a later tab
        // shows it.
        NGUIExtensions.SetTextEx(m_LabelTittle, eventInfo.name);
    }

    /// <summary>
    /// Pads to two digits for every date part, not only minutes: 0 gives "00", 7 gives "07", 12
    /// gives "12".
    /// </summary>
    string SetShowMinutes(int minutes)
    {
        if (minutes == 0)
        {
            return "00";
        }
        else if (minutes < 10)
        {
            return "0" + minutes.ToString();
        }
        return minutes.ToString();
    }

    /// <summary>
    /// 刷新购买成功的界面
    /// </summary>
    /// <param name="msg"></param>
    void AckBuyFund(clientmsg.msgAckEventBuyFund msg)
    {
        // Nothing happens unless the event exists both in the player's records and in the event
        // definitions.
        if (!CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
        {
            return;
        }
        if (!CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey((int)msg.eventID))
        {
            return;
        }
        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
        {
            //如果存在
            for (int i = 0; i < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].check.Count; i++)
            {
                if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey((int)msg.eventID))
                {
                    for (int j = 0; j < CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[(int)msg.eventID].bin.check.Count; j++)
                    {
                        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[(int)msg.eventID].bin.check[j].type ==
                            CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].check[i].type)
                        {
                            CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].check[i].value = CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[(int)msg.eventID].bin.check[j].value;
                        }
                    }
                }
            }
        }
        // Rebuilds the page for the bought event, which also makes it the current tab.
        InitActivityCellInfo((int)msg.eventID);
    }

    //刷新页面
    void RefreshPage(msgNotifyPay msg)
    {
        // A payment can change which newbie privilege panel applies (see the _Pay test in
        // InitActivityCellInfo), so an open newbie privilege tab is rebuilt.
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(_ActivityID) && CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_ActivityID].type == EventType.EventType_NewbiePrivilege)
        {
            InitActivityCellInfo(_ActivityID);
        }
        // Only the VIP page recorded in _MyType is refreshed with the new VIP level.
        if (_MyType == ActivityType.VipLimitPackage)
        {
            _VipLimitPackage.Init(PlayerData.Instance.Vip, true);
        }
        if (_MyType == ActivityType.VipPackage)
        {
            _VipPackage.Init(PlayerData.Instance.Vip, false);
        }
    }

    void AckGetVipAward(int id)
    {
        VipPackageAward _Award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(id);
        if (_Award == null)
        {
            return;
        }
        if (_Award.listAwardItems.Count == 0)
        {
            return;
        }
        // Only the first award item is checked, and its VipIndex is looked up as an item the
        // player owns.
        CItem _Item = PlayerData.Instance.GetItemFromID(_Award.listAwardItems[0].VipIndex);
        if (_Item == null)
        {
            return;
        }
        // For type 3 awards, the limited-package toggle mark is updated and one of the owned item
        // is used at once.
        if (_Award.Type == 3)
        {
            _LimitPackage.SetMark();
            NetMsg.Instance.SendItemUse((int)_Item.Index, 1);
        }
    }

    void OnMsgNotifyOpenBox(clientmsg.msgNotifyOpenBox msg)
    {
        if (msg == null)
        {
            return;
        }
        if (msg.drop == null)
        {
            return;
        }
        // The list is replaced on every notification, so the confirm callback shows the drops from
        // the latest box.
        ListRewards.Clear();
        for (int i = 0; i < msg.drop.Count; i++)
        {
            KeyValuePair<int, int> kvp = new KeyValuePair<int, int>((int)msg.drop[i].id, (int)msg.drop[i].num);
            ListRewards.Add(kvp);
        }
        // Shows the drops in a confirmation dialog; OnOpenTreasureConfirm receives the answer.
        SceneCommon.Instance.OpenMessageDeCompose(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ItemDesc3"), ListRewards, false, OnOpenTreasureConfirm, null);
    }

    public void OnOpenTreasureConfirm(bool value, object param)
    {
        // Only a positive answer shows the rewards stored by OnMsgNotifyOpenBox.
        if (value)
        {
            SceneCommon.Instance.ShowReward(ListRewards, 0, 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Maps the numeric event type to a title texture name; types without a case leave the name
    /// empty.
    /// </summary>
    void SetTextureTittle(int type)
    {
        string _Texture = string.Empty;
        switch (type)
        {
            case 0:
                _Texture = "kflb";
                break;
            case 1:
                _Texture = "djlb";
                break;
            case 2:
                _Texture = "jjcpm";
                break;
            case 4:
                _Texture = "xsczlb";
                break;
            case 10:
                _Texture = "dbcz";
                break;
            case 11:
                _Texture = "ljcz";
                break;
            case 20:
                _Texture = "ljdl";
                break;
            default:
                break;
        }
        NGUIExtensions.SetTextureNoMakePixe(_TextureTittle, CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(_Texture), true);
    }

    public void BtnRule()
    {
        // The feast page (mode 3) has no rule text here, so the button does nothing there.
        if (m_WhichActivity == 3)
        {
            return;
        }
        else
        {
            if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(_ActivityID))
            {
                MTExtensions.SetActiveEx(m_RuleTip, true);
                // Turns each literal backslash-n pair in the description into a real line break
                // before showing the rule tip.
                m_RuleTip.Init(CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_ActivityID].describe.Replace("\\n", "\n"));
            }
        }
    }
}
