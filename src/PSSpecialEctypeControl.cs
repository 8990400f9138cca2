/*
 * Turns the current dungeon id into a list of per-dungeon behaviour objects and passes the
 * dungeon's lifecycle events on to them. Awake builds the list from the global EctypeId. If the
 * list is empty, the component destroys itself and does nothing else. Otherwise Awake finds the
 * battle camera and the dungeon controller, hands both to every behaviour, and subscribes to the
 * controller's five events. Each event handler raises this class's public event of the same kind
 * first, then calls the matching method on every behaviour in list order. Start waits for the
 * battle UI before starting the behaviours, and Update ticks them every frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 特色副本特殊控制器
/// </summary>
public partial class PSSpecialEctypeControl : PauseObject
{
    #region 字段
    /// <summary>
    /// 特色副本信息列表
    /// </summary>
    private List<SpecialEctypeInfo> _listSpecialEctypeInfo = new List<SpecialEctypeInfo>();
    /// <summary>
    /// 战斗摄像机
    /// </summary>
    private PSBattleCamera _battleCamera;
    /// <summary>
    /// 副本控制器
    /// </summary>
    private PSEctypeControl _ectypeControl;
    #endregion 字段

    #region 委托
    /// <summary>
    /// Signature of on_Over; the bool is the win flag passed through unchanged.
    /// </summary>
    public delegate void BoolHandler(bool boolValue);

    /// <summary>
    /// Signature of the session events; the int is the session number from PSEctypeControl, passed
    /// through unchanged.
    /// </summary>
    public delegate void IntHandler(int intValue);

    public delegate void VoidHandler();
    #endregion 委托

    #region 事件
    /// <summary>
    /// Raised before any behaviour's On_EnterEctype, so outside subscribers always see a phase
    /// before the per-dungeon behaviours react to it.
    /// </summary>
    public event VoidHandler on_EnterEctype;

    public event IntHandler on_EnterSession;

    public event IntHandler on_EnterFighting;

    public event IntHandler on_ExitSession;

    public event BoolHandler on_Over;
    #endregion 事件

    #region 继承方法
    /// <summary>
    /// Unity runs this before Start. When the list is empty, the early return skips the camera
    /// lookup and the subscriptions. OnDestroy relies on the same empty check to know that nothing
    /// was subscribed.
    /// </summary>
    private void Awake()
    {
        // Replaces the field initializer's list. The lookup always returns a newly built list, so
        // the list is empty rather than null when no ids map to a behaviour.
        _listSpecialEctypeInfo = this.GetSpecialEctypeInfoListFromEctypeId(CsharpSingleton<GlobalSet>.Instance.EctypeId);

        // 如果是普通副本，直接删除组件
        if (ListHelper.IsNullOrEmpty<SpecialEctypeInfo>(this._listSpecialEctypeInfo))
        {
            // Destroys only this component, not its GameObject. Unity defers the removal to the
            // end of the frame, so the return below is what stops the rest of Awake.
            Object.Destroy(this);
            return;
        }

        // FindObjectOfType returns the first active object of the type or null. _ectypeControl is
        // used below without a null check, so the scene must contain one.
        this._battleCamera = Object.FindObjectOfType<PSBattleCamera>();
        this._ectypeControl = Object.FindObjectOfType<PSEctypeControl>();

        // This must run before any behaviour hook fires, because constructors set only _control.
        // _ectypeControl and _battleCamera stay null until this call.
        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].SetEctypeControl(_ectypeControl, _battleCamera);
        }

        // The handlers are wrapped in new delegate instances. The matching -= in OnDestroy still
        // removes them, because delegates compare equal by target and method.
        this._ectypeControl.On_EnterEctype += new PSBattleControl.VoidHandler(this.On_EnterEctype);
        this._ectypeControl.On_EnterSession += new PSEctypeControl.SessionHandler(this.On_EnterSession);
        this._ectypeControl.On_EnterFighting += new PSEctypeControl.SessionHandler(this.On_EnterFighting);
        this._ectypeControl.On_ExitSession += new PSEctypeControl.SessionHandler(this.On_ExitSession);
        this._ectypeControl.On_Over += new PSBattleControl.OverHandler(this.On_Over);
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine. The loop yields one frame at a time until
    /// the battle UI singleton exists, because the base SpecialEctypeInfo.Start calls
    /// HideHelperIcons on it.
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        while (null == SceneSingleton<UI_BattleControl>.Instance)
        {
            yield return null;
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].Start();
        }

        yield break;
    }

    /// <summary>
    /// The empty-list guard mirrors the early exit in Awake. In that case nothing was subscribed
    /// and _ectypeControl was never assigned.
    /// </summary>
    private void OnDestroy()
    {
        if (ListHelper.IsNullOrEmpty<SpecialEctypeInfo>(this._listSpecialEctypeInfo))
        {
            return;
        }

        this._ectypeControl.On_EnterEctype -= new PSBattleControl.VoidHandler(this.On_EnterEctype);
        this._ectypeControl.On_EnterSession -= new PSEctypeControl.SessionHandler(this.On_EnterSession);
        this._ectypeControl.On_EnterFighting -= new PSEctypeControl.SessionHandler(this.On_EnterFighting);
        this._ectypeControl.On_ExitSession -= new PSEctypeControl.SessionHandler(this.On_ExitSession);
        this._ectypeControl.On_Over -= new PSBattleControl.OverHandler(this.On_Over);
    }

    /// <summary>
    /// Does not call base.Update. Each frame it ticks every behaviour in list order, which drives
    /// their camera moves.
    /// </summary>
    protected override void Update()
    {
        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].Update();
        }
    }
    #endregion 继承方法

    #region 事件方法
    private void On_EnterEctype()
    {
        // The null check is needed because invoking an event with no subscribers throws a
        // NullReferenceException. The same pattern repeats in the four handlers below.
        if (null != this.on_EnterEctype)
        {
            this.on_EnterEctype();
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].On_EnterEctype();
        }
    }

    /// <summary>
    /// Passes the same session number to outside subscribers and then to each behaviour.
    /// </summary>
    private void On_EnterSession(int session)
    {
        if (null != this.on_EnterSession)
        {
            this.on_EnterSession(session);
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].On_EnterSession(session);
        }
    }

    private void On_EnterFighting(int session)
    {
        if (null != this.on_EnterFighting)
        {
            this.on_EnterFighting(session);
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].On_EnterFighting(session);
        }
    }

    private void On_ExitSession(int session)
    {
        if (null != this.on_ExitSession)
        {
            this.on_ExitSession(session);
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].On_ExitSession(session);
        }
    }

    /// <summary>
    /// isWin is passed through unchanged: first to on_Over subscribers, then to each behaviour.
    /// </summary>
    private void On_Over(bool isWin)
    {
        if (null != this.on_Over)
        {
            this.on_Over(isWin);
        }

        for (int i = 0; i < _listSpecialEctypeInfo.Count; ++i)
        {
            _listSpecialEctypeInfo[i].On_Over(isWin);
        }
    }
    #endregion 事件方法
    
    #region 功能方法
    /// <summary>
    /// Asks PSSpecialEctypeCommon for the special ids tied to the dungeon and builds one behaviour
    /// per id, keeping their order. Ids with no factory case come back null and are dropped.
    /// Example: ids [2, 31] yield a list holding only SpecialEctypeInfo2. A repeated id yields two
    /// separate instances, and each receives every event.
    /// </summary>
    private List<SpecialEctypeInfo> GetSpecialEctypeInfoListFromEctypeId(int ectypeId)
    {
        List<int> listSpecialId = CsharpSingleton<PSSpecialEctypeCommon>.Instance.GetSpecialIdListFormEctypeId(ectypeId);
        List<SpecialEctypeInfo> listSpecialEctypeInfo = new List<SpecialEctypeInfo>();
        
        for (int i = 0; i < listSpecialId.Count; ++i)
        {
            var specialEctypeInfo = GetSpecialEctypeInfoFromId(listSpecialId[i]);
            
            if (null != specialEctypeInfo)
            {
                listSpecialEctypeInfo.Add(specialEctypeInfo);
            }
        }

        return listSpecialEctypeInfo;
    }

    /// <summary>
    /// Maps ids 1 through 30 to the class with the same number. Each constructor receives this
    /// control and loads the guide record of its own id. Any other id leaves the result null.
    /// </summary>
    private SpecialEctypeInfo GetSpecialEctypeInfoFromId(int id)
    {
        SpecialEctypeInfo specialEctypeInfo = null;
        
        switch (id)
        {
            case 1 :
            {
                specialEctypeInfo = new SpecialEctypeInfo1(this);
            }
            break;

            case 2 :
            {
                specialEctypeInfo = new SpecialEctypeInfo2(this);
            }
            break;

            case 3 :
            {
                specialEctypeInfo = new SpecialEctypeInfo3(this);
            }
            break;

            case 4 :
            {
                specialEctypeInfo = new SpecialEctypeInfo4(this);
            }
            break;

            case 5 :
            {
                specialEctypeInfo = new SpecialEctypeInfo5(this);
            }
            break;

            case 6 :
            {
                specialEctypeInfo = new SpecialEctypeInfo6(this);
            }
            break;

            case 7 :
            {
                specialEctypeInfo = new SpecialEctypeInfo7(this);
            }
            break;

            case 8 :
            {
                specialEctypeInfo = new SpecialEctypeInfo8(this);
            }
            break;

            case 9 :
            {
                specialEctypeInfo = new SpecialEctypeInfo9(this);
            }
            break;

            case 10 :
            {
                specialEctypeInfo = new SpecialEctypeInfo10(this);
            }
            break;
            
            case 11 :
            {
                specialEctypeInfo = new SpecialEctypeInfo11(this);
            }
            break;

            case 12 :
            {
                specialEctypeInfo = new SpecialEctypeInfo12(this);
            }
            break;

            case 13 :
            {
                specialEctypeInfo = new SpecialEctypeInfo13(this);
            }
            break;

            case 14 :
            {
                specialEctypeInfo = new SpecialEctypeInfo14(this);
            }
            break;

            case 15 :
            {
                specialEctypeInfo = new SpecialEctypeInfo15(this);
            }
            break;

            case 16 :
            {
                specialEctypeInfo = new SpecialEctypeInfo16(this);
            }
            break;

            case 17 :
            {
                specialEctypeInfo = new SpecialEctypeInfo17(this);
            }
            break;

            case 18 :
            {
                specialEctypeInfo = new SpecialEctypeInfo18(this);
            }
            break;

            case 19 :
            {
                specialEctypeInfo = new SpecialEctypeInfo19(this);
            }
            break;

            case 20 :
            {
                specialEctypeInfo = new SpecialEctypeInfo20(this);
            }
            break;

            case 21 :
            {
                specialEctypeInfo = new SpecialEctypeInfo21(this);
            }
            break;

            case 22 :
            {
                specialEctypeInfo = new SpecialEctypeInfo22(this);
            }
            break;

            case 23 :
            {
                specialEctypeInfo = new SpecialEctypeInfo23(this);
            }
            break;

            case 24 :
            {
                specialEctypeInfo = new SpecialEctypeInfo24(this);
            }
            break;

            case 25 :
            {
                specialEctypeInfo = new SpecialEctypeInfo25(this);
            }
            break;

            case 26 :
            {
                specialEctypeInfo = new SpecialEctypeInfo26(this);
            }
            break;

            case 27 :
            {
                specialEctypeInfo = new SpecialEctypeInfo27(this);
            }
            break;

            case 28 :
            {
                specialEctypeInfo = new SpecialEctypeInfo28(this);
            }
            break;

            case 29 :
            {
                specialEctypeInfo = new SpecialEctypeInfo29(this);
            }
            break;

            case 30 :
            {
                specialEctypeInfo = new SpecialEctypeInfo30(this);
            }
            break;
        }    

        return specialEctypeInfo;
    }

    #endregion 功能方法
}
