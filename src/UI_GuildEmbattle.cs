/*
 * Runs the formation screen for a guild nest dungeon, where the player picks up to five helpers
 * from GuildData.DicNestHelpers. Each pick loads a hero model onto one of the scene's stand
 * points, and Confirm sends the chosen role IDs to start the fight. m_HireSelect, keyed by role
 * ID, is the shared state read by the icon grid, the position marks, the speech bubbles and the
 * final helper list. Start must run FindAvtarScenePos before any selection is placed, since
 * positions come from _listPoints. The server's fight response is checked for a completed nest and
 * another member's cooldown, then closes the screen and loads the dungeon map.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildEmbattle : UIForm
{
    [SerializeField]
    UI_HeroGrid m_HireGrid = null;
    [SerializeField]
    List<UI_AvtarNumClickControl> m_HirePosMarks = new List<UI_AvtarNumClickControl>();

    [SerializeField]
    private GameObject _BattlesLand;     //战场        
    [SerializeField]
    private Camera m_camera;
    [SerializeField]
    private Camera m_Herocamera;
    [SerializeField]
    private Transform _Pos;  //位置

    [SerializeField]
    private GameObject m_AvtarsRoot;     //角色模型的根点                
    [SerializeField]
    private Transform m_HireAvtarRoot;        //助战模型的根节点
    [SerializeField]
    private UnityEngine.Object   qiehuanEffect;

    [SerializeField]
    UITexture m_TextureBG;

    [SerializeField]
    UI_GuildRoleSpeak[] _roleSpeaks;

    /// <summary>
    /// Selected helpers by role ID, each holding its loaded model; there are never more than five
    /// entries, because OnHireClick refuses a sixth.
    /// </summary>
    Dictionary<int, LoadParams> m_HireSelect = new Dictionary<int, LoadParams>();      //选中的对战玩家

     /// <summary>
     /// World positions of the _Pos children, filled by FindAvtarScenePos and used to place the
     /// selected models.
     /// </summary>
     List<Vector3> _listPoints = new List<Vector3>();      //模型初始位置
    /// <summary>
    /// Job filter set by the toggles: 0 is all, 1 defend, 2 cure, 3 magic and 4 physical.
    /// </summary>
    int m_FilterType;
    int m_EctypeID;


    #region Unity
    /// <summary>
    /// The battlefield and model roots are destroyed along with the form; the null checks skip
    /// roots that are already gone.
    /// </summary>
    void OnDestroy()
    {       
        if (null != m_AvtarsRoot)
            Destroy(m_AvtarsRoot);
        if (null != _BattlesLand)
            Destroy(_BattlesLand);
    }

    /// <summary>
    /// Showing the form also shows the battlefield and model roots and subscribes to fight and
    /// error messages. OnDisable reverses both, so a hidden form ignores server replies.
    /// </summary>
    void OnEnable()
    {
        _BattlesLand.SetActiveEx(true);
        m_AvtarsRoot.SetActiveEx(true);

        //msg
        MessageDispatcher.msgGuildNestFightRes += OnMsgFightRequestRes;
        MessageDispatcher.msgErrorResult += ErrorResult;

        //bgTexture
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("gh-fbbg"), false);      
    }

    void OnDisable()
    {                   
        _BattlesLand.SetActiveEx(false);
        m_AvtarsRoot.SetActiveEx(false);

        MessageDispatcher.msgErrorResult -= ErrorResult;
        MessageDispatcher.msgGuildNestFightRes -= OnMsgFightRequestRes;
    }

    void Start()
    {
        FindAvtarScenePos();
    }

    #endregion

    #region Public
    /// <summary>
    /// Drops any previous selection. Models are destroyed before the dictionary is cleared, because
    /// clearing first would lose the references to them; the grid is then rebuilt and all marks are
    /// hidden.
    /// </summary>
    public void Init(List<int> selfArray, int ectypeId)
    {
        m_EctypeID = ectypeId;
        DestroyAvtar();
        m_HireSelect.Clear();        
        InitHireIcons();        
        RefreshHirePos();
    }
    #endregion

    #region ShowAvtar

    void FindAvtarScenePos()
    {    
        _BattlesLand.SetActiveEx(true);
        // Appends every stand point, so this must run only once, or the list would hold
        // duplicates.
        for (int i = 0; i < _Pos.childCount; i++)
        {
            _listPoints.Add(_Pos.GetChild(i).position);
        }

        if (null == m_Herocamera)
            return;
        // Each stand point is projected through the hero camera to screen space and back through
        // the UI camera, so its click mark sits over the model. The z value is zeroed to keep the
        // mark on the UI plane, and only the first five points get a mark.
        for (int i = 0; i < _listPoints.Count; i++)
        {
            Vector3 screenPos = m_Herocamera.GetComponent<Camera>().WorldToScreenPoint(_listPoints[i]);
            screenPos = m_camera.camera.ScreenToWorldPoint(screenPos);
            screenPos.z = 0;
            if (i < 5)
            {
                m_HirePosMarks[i].transform.position = screenPos;
            }
        }
    }

    void InitHireIcons()
    {
        List<CPVPPlayer> listHire = new List<CPVPPlayer>();
        // Helpers whose cloned master hero is null are skipped under every filter.
        foreach (var item in CsharpSingleton<GuildData>.Instance.DicNestHelpers)
        {
            CHero myHero = item.Value.CloneMasterEctype();
            if (myHero == null)
            {
                continue;
            }

            if (m_FilterType == 0)
            {
                listHire.Add(item.Value);
                continue;
            }

            if (m_FilterType == 1 && myHero.JobLoaction == JobLocationType.Defend)
            {
                listHire.Add(item.Value);
                continue;
            }

            if (m_FilterType == 2 && myHero.JobLoaction == JobLocationType.Cure)
            {
                listHire.Add(item.Value);
                continue;
            }
            
            if (m_FilterType == 3 && myHero.JobLoaction == JobLocationType.Magic)
            {
                listHire.Add(item.Value);
                continue;
            }

            if (m_FilterType == 4 && myHero.JobLoaction == JobLocationType.Physical)
            {
                listHire.Add(item.Value);
                continue;
            }
        }

        // Sorts by power, highest first, with a missing hero counting as 0. Example: a at 1200 and
        // b at 1500 returns 300, so b comes before a.
        listHire.Sort(delegate(CPVPPlayer a, CPVPPlayer b)
        {
            int apower = 0;
            CHero x = a.CloneMasterEctype();
            if (x != null)
            {
                apower = (int)x.Power;
            }

            int bpower = 0;
            CHero y = b.CloneMasterEctype();
            if (y != null)
            {
                bpower = (int)y.Power;
            }

            return bpower - apower;
        });

        List<int> listRole = new List<int>();
        foreach (var item in listHire)
        {
            listRole.Add(item.RoleID);
        }

        m_HireGrid.Init(listRole, OnHireIconInit);
    }

    /// <summary>
    /// The selection highlight follows m_HireSelect, so picks survive a filter change that rebuilds
    /// the grid.
    /// </summary>
    void OnHireIconInit(HeroHeadIcon icon, int data)
    {
        CPVPPlayer helper = CsharpSingleton<GuildData>.Instance.GetHelperFromCharId(data);
        if (helper == null)
            return;

        CHero pvpTemp = helper.CloneMasterEctype();
        if (pvpTemp == null)
            return;

        icon.Init(pvpTemp.Star, (int)pvpTemp.Level, (int)pvpTemp.Power, pvpTemp.Head, pvpTemp.JobLoaction, helper.RoleID, -1f);
        icon.SetNameValue(helper.Name);
        if (m_HireSelect.ContainsKey(helper.RoleID))
        {
            icon.Select(true);
        }
        else
            icon.Select(false);
        icon.DelegateClick = OnHireClick;
    }

    /// <summary>
    /// The icon's Index is used as the role ID key. A selected icon is deselected and its model
    /// removed; otherwise a new model loads, unless five are already chosen.
    /// </summary>
    void OnHireClick(HeroHeadIcon heroIcon)
    {
        int Index = heroIcon.Index;
        if (m_HireSelect.ContainsKey(Index))
        {
            RemoveHireAvtar(Index);
            heroIcon.Select(false);
        }
        else
        {
            if (m_HireSelect.Count >= 5)
                return;
            LoadHireHero(Index);
        }
    }

    /// <summary>
    /// Index must already be in m_HireSelect, since the indexer throws otherwise. After removal the
    /// remaining models are repositioned and every speech bubble is hidden.
    /// </summary>
    void RemoveHireAvtar(int Index)
    {
        if (null != m_HireSelect[Index].objRole)
            Destroy(m_HireSelect[Index].objRole);

        m_HireSelect.Remove(Index);
        RefreshHirePos();
        for (int i = 0; i < _roleSpeaks.Length; ++i)
        {
            if (_roleSpeaks[i] == null)
            {
                continue;
            }
            _roleSpeaks[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Positions come from SceneCommon.SortPos and InitPos. Then one mark per selected role is
    /// bound to its ID in dictionary order, and the rest up to five are hidden, so m_HirePosMarks
    /// needs at least five entries.
    /// </summary>
    void RefreshHirePos()
    {
        SceneCommon.Instance.SortPos(m_HireSelect);
        SceneCommon.Instance.InitPos(_listPoints, m_HireSelect);
        int index = 0;
        foreach (int Id in m_HireSelect.Keys)
        {
            m_HirePosMarks[index].Init(Id, OnHireAvtarClick);
            m_HirePosMarks[index].SetActiveEx(true);
            ++index;
        }
        for (; index < 5; index++)
        {
            m_HirePosMarks[index].SetActiveEx(false);
        }
    }

    void LoadHireHero(int roleId)
    {
        CPVPPlayer helper = CsharpSingleton<GuildData>.Instance.GetHelperFromCharId(roleId);
        // Stops without changing the selection when the helper, its hero or its model cannot be
        // found.
        if (helper == null)
            return;
        CHero myHero = helper.GetMasterEctype();
        if (myHero == null)
            return;
        GameObject objHero = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(myHero.Model);

        if (null == objHero)
            return;
        objHero.name = myHero.Model;
        objHero.transform.parent = m_HireAvtarRoot;
        objHero.transform.localScale = GlobalValue.EmbatteIslandAvtarScale;
        objHero.transform.localEulerAngles = GlobalValue.EmbatteIslandAvtarEuler;
        objHero.GetOrAddComponent<ShowSelfControl>();
        objHero.SetActiveEx(true);

        GameObject obj = Instantiate(qiehuanEffect) as GameObject;
        obj.transform.parent = objHero.transform;
        obj.transform.localPosition = Vector3.zero;
        // Switching the effect off and then on makes its components run OnDisable and OnEnable
        // again after it has been parented.
        obj.SetActiveEx(false);
        obj.SetActiveEx(true);
        m_HireSelect[roleId] = new LoadParams((int)myHero.Profession, helper.RoleID, RoleType.Retinue, objHero);

        HeroHeadIcon item = m_HireGrid.GetItem(roleId);
        if (null != item)
        {
            item.Select(true);
        }
        RefreshHirePos();
        //bubble
        int posIndex = -1;
        int curIndex = 0;
        foreach (var dic in m_HireSelect)
        {
            if (dic.Key == roleId)
            {
                posIndex = curIndex;
                break;
            }
            curIndex++;
        }
        if (posIndex >= 0 && posIndex < _roleSpeaks.Length && _roleSpeaks[posIndex] != null)
        {
            _roleSpeaks[posIndex].gameObject.SetActive(true);
            _roleSpeaks[posIndex].ShowSpeak(helper.Decharation);
        }
    }

    void DestroyAvtar()
    {
        foreach (var item in m_HireSelect)
        {
            if (null != item.Value)
            {
                if (null != item.Value.objRole)
                    Destroy(item.Value.objRole);
            }
        }
    }

    void ShowAvtarAnim(Dictionary<int, LoadParams> embattleList)
    {
        foreach (int item in embattleList.Keys)
        {
            if (embattleList[item] != null && null != embattleList[item].objRole)
            {
                embattleList[item].objRole.GetOrAddComponent<ShowSelfControl>();
            }
        }
    }

    #endregion

    #region Ui Btn

    /// <summary>
    /// Events for a toggle turning off are ignored, so only the newly chosen filter rebuilds the
    /// grid; the current selection is kept.
    /// </summary>
    public void OnToggleChange(UIToggle toggle, int index)
    {
        if (!toggle.value)
        {
            return;
        }

        m_FilterType = index;
        InitHireIcons();
    }

    public void OnHireAvtarClick(int Index)
    {
        // Non-positive IDs are ignored. If the helper has no icon in the current filtered grid,
        // its model is removed directly.
        if (Index <= 0)
            return;

        HeroHeadIcon item = m_HireGrid.GetItem(Index);
        if (null != item)
            OnHireClick(item);
        else
            RemoveHireAvtar(Index);
    }

    public void OnBtnSwitchJob()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 1);
    }

    public void OnBtnConfirm()
    {
        // Confirm goes no further when the bag is full.
        if (CsharpSingleton<UICommom>.Instance.IsBagFull())
            return;

        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Enter");
        // The chosen role IDs are kept in GuildData.ListHelpers and sent as unsigned IDs, together
        // with the dungeon ID given to Init.
        CsharpSingleton<GuildData>.Instance.ListHelpers = new List<int>(m_HireSelect.Keys);
        List<uint> helpers = new List<uint>();        //只分配助战人员
        for (int i = 0; i < CsharpSingleton<GuildData>.Instance.ListHelpers.Count; i++)
            helpers.Add((uint)CsharpSingleton<GuildData>.Instance.ListHelpers[i]);
        NetMsg.Instance.SendGuildFightStart(m_EctypeID, helpers);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("anniu2"));
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
    #endregion

    #region Net
    void OnMsgFightRequestRes(msgGuildNestFightRes msg)
    {
        // Responses for a dungeon missing from the table are ignored.
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype((int)msg.ectype_id);
        if (ectype == null)
            return;

        GuildNestEctype curEctype = new GuildNestEctype(msg.nest_ectype);

        if (curEctype.Complete)
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildEmbattle1"), null, null);
            return;
        }

        //冷却时间显示
        bool bInCD = (DateTimeHelper.Now - curEctype.CurrMemberTime).TotalSeconds < ectype.TimeLimit && curEctype.CurrMemberName != PlayerData.Instance.Name;
        if (bInCD)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildEmbattle2"));
            return;
        }

        // The dungeon ID, nest state and entry count are saved before the form closes and the map
        // loads.
        CsharpSingleton<GlobalSet>.Instance.EctypeId = (int)msg.ectype_id;
        CsharpSingleton<GuildData>.Instance.Ectype = curEctype;
        CsharpSingleton<GuildData>.Instance.NestleTimes++;
        CsharpSingleton<GuildData>.Instance.UpdateNestEctype(curEctype);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        SceneCommon.Instance.LoadEctype(ectype.mapResourse);
    }


    void ErrorResult(msgErrorResult msg)
    {
        // Only the nest-ended error is handled here, and it shows the same text as a completed
        // nest.
        if (msg.results == enumErrorResult.Error_GuildNestend)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildEmbattle1"));
        }
    }
    #endregion
}
