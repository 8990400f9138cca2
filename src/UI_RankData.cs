/*
 * Drives a leaderboard panel: it fills a header row with the local player's or guild's own
 * standing, then hands the list rows to a looping grid and wires each row's buttons by board type.
 * Row clicks lead into three flows that share fields on this component. A guild row opens a detail
 * popup whose apply button is checked against a level requirement fetched from the server. A
 * player row opens a chat or add-friend menu placed beside the tapped row. Server replies arrive
 * through MessageDispatcher events, which are subscribed only while the panel is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_RankData : MonoBehaviour
{
    public delegate void DelegateLookup(LookupInfo info);
    public DelegateLookup OnDelegateLookup; 

    [SerializeField]
    private UI_RankGrid _grad;
    [SerializeField]
    private UILabel _LableRankSelf = null;
    [SerializeField]
    private UILabel _LableNameSelf = null;
    [SerializeField]
    private UILabel _LableLevelSelf = null;
    [SerializeField]
    private UITexture _SpriteHeadSelf = null;
    [SerializeField]
    private UITexture _HeadFrame = null;
    [SerializeField]
    private UISprite _SpriteUpSelf = null;
    [SerializeField]
    //竞技场排名下降
    private UISprite _SpriteDownSelf = null;

    [SerializeField]
    private UI_ArenaLookup _arenaLookup;

    [SerializeField]
    private UILabel m_LabelType = null;
    [SerializeField]
    private UILabel m_LabelValue = null;

    [SerializeField]
    private GameObject m_SpriteHead = null;
    [SerializeField]
    private GameObject m_DetialGobj = null;

    [SerializeField]
    private UILabel m_LabelGuildName = null;
    [SerializeField]
    private UILabel m_LabelGuildNun = null;
    [SerializeField]
    private UILabel m_LabelDes = null;

    [SerializeField]
    private GameObject m_Operator = null;

    [SerializeField]
    private GameObject m_OnRank = null;

    [SerializeField]
    private GameObject m_RankLevel = null;
    [SerializeField]
    private UILabel m_GuildLevel = null;

    [SerializeField]
    private Camera m_CameraOperator = null;
    [SerializeField]
    private Camera m_CameraCell = null;

    [SerializeField]
    private GameObject m_Star = null;

    [SerializeField]
    private UI_LookFormationEquip m_LookFormation = null;
    [SerializeField]
    private GameObject _ClickPriseGo = null;
    [SerializeField]
    private UILabel _LabelClickPraiseNum = null;
    [SerializeField]
    private UILabel _LabelClickTrampleNum = null;

    [SerializeField]
    private UI_EquipeSet m_EquipSet = null;

    [SerializeField]
    private UISprite m_SpriteCamp = null;//阵营
    [SerializeField]
    private UI_VIPIcon _prefabVipIcon = null;
    /// <summary>
    /// Runtime copy of _prefabVipIcon made in Awake; InitSelf moves it per board type and passes -1
    /// for the guild board.
    /// </summary>
    private UI_VIPIcon _vipIcon;

    /// <summary>
    /// Creating the copy here, before OnEnable and Init, lets InitSelf always position it; it takes
    /// the prefab's name, dropping the "(Clone)" suffix Unity adds.
    /// </summary>
    void Awake()
    {
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
        _vipIcon.transform.InitParentAndTransform(transform);
        _vipIcon.name = _prefabVipIcon.name;
    }

    /// <summary>
    /// Board type of the current list, read by OnItemInit as each row is built; it is only updated
    /// when Init gets a non-empty list.
    /// </summary>
    RankData.RankType m_Type;

    /// <summary>
    /// Name from the last tapped row, shared by GetName, Chat, OnBtnIntroAdd and SendRequestYesNo.
    /// </summary>
    string FrirndName = string.Empty;
    string GuildName = string.Empty;

    /// <summary>
    /// Guild detail state: OnBtnDetail sets guildID, GuildName and guildNum, the GetGuildApplyLv
    /// reply sets Lvlimit and GuildLevel, and OnBtnApply reads all of them.
    /// </summary>
    int Lvlimit;//等级限制
    int GuildLevel;
    int guildNum;//公会人数
    int guildID;

    /// <summary>
    /// Each subscription is paired with a removal in OnDisable, so a hidden panel does not react to
    /// server replies.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgViewOtherDataRes += OnMsgLookup;
        MessageDispatcher.msgGuildInfoRes += ApplyGuildSucess;
        MessageDispatcher.msgAckGuildApplyLv += GetGuildApplyLv;
        m_LookFormation.DelegateBtnEquipSetDown += OnBtnEquipeSet;
    }

    void OnDisable()
    {
        MessageDispatcher.msgViewOtherDataRes -= OnMsgLookup;
        MessageDispatcher.msgGuildInfoRes -= ApplyGuildSucess;
        MessageDispatcher.msgAckGuildApplyLv -= GetGuildApplyLv;
        m_LookFormation.DelegateBtnEquipSetDown -= OnBtnEquipeSet;
    }

    /// <summary>
    /// The header is refreshed first, so it updates even for an empty list. With no rows, the
    /// method returns before touching m_Type or the grid, and UI_RankGroup hides the grid itself
    /// via DestroyClone. selfnum -1 shows no rank and 0 shows the not-ranked marker.
    /// </summary>
    public void Init(List<AllRankType> Ranking, RankData.RankType Arenatype, int selfnum = -1,int value = 0)
    {
        this.InitSelf(Arenatype, selfnum, value);
        if (Ranking.Count == 0)
        {
            return;
        }

        m_Type = Arenatype;
        _grad.Init(Ranking, OnItemInit);
    }

    /// <summary>
    /// Per-row callback from the grid. Guild rows get the detail popup, arena rows the formation
    /// viewer, and every non-guild row the chat menu, so arena rows get both.
    /// </summary>
    void OnItemInit(UI_RankIcon icon, AllRankType data)
    {
        if (null == icon) return;

        if (data == null)
        {
            return;
        }
        icon.Init(data, m_Type);
        if (m_Type == RankData.RankType.Guild)
        {
            icon.OnDetailClik = OnBtnDetail;
        }
        if (m_Type == RankData.RankType.Arena)
        {
            icon.DelegateFormation = BtnPlayerFormation;
        }

        if (m_Type != RankData.RankType.Guild)
        {
            icon.OnChatlClik = GetName;
        }   
    }

    /// <summary>
    /// Only the two listed camps change the sprite; any other value leaves the previous sprite in
    /// place.
    /// </summary>
    private void SetCamp(enumCampType type)
    {
        if (type == enumCampType.ENUM_CAMPTYPE_BL)
        {
            m_SpriteCamp.SetSpriteEx("buluo", false);
        }
        if (type == enumCampType.ENUM_CAMPTYPE_LM)
        {
            m_SpriteCamp.SetSpriteEx("lianmeng", false);
        }
    }

    /// <summary>
    /// Every optional header element is reset first, so switching board types never leaves a
    /// previous type's star, arrows or praise panel visible.
    /// </summary>
    void InitSelf(RankData.RankType type, int selfnum = -1, int value = 0)
    {
        m_Star.SetActiveEx(false);
        m_GuildLevel.SetActiveEx(false);
        m_RankLevel.SetActiveEx(true);
        m_SpriteHead.SetActiveEx(true);
        m_LabelType.SetActiveEx(false);
        m_LabelValue.SetActiveEx(false);
        _SpriteDownSelf.SetActiveEx(false);
        _SpriteUpSelf.SetActiveEx(false);
        _ClickPriseGo.SetActiveEx(false);
        SetCamp(PlayerData.Instance.Camp);
        m_LabelType.transform.localPosition = new Vector3(-20.3f, -13.5f, 0);
        if (type == RankData.RankType.Arena)
        {
            _LableNameSelf.transform.localPosition = new Vector3(50, -16, 0);
            // The arena board ignores the passed selfnum and uses the cached arena rank instead;
            // the arrows show only for the up and down flags.
            selfnum = CsharpSingleton<ArenaData>.Instance.m_SelfRank;
            switch (CsharpSingleton<ArenaData>.Instance.m_RankFlag)
            {
                case PVPUpOrDown.enumPVPUpOrDown_DOWN:
                    _SpriteDownSelf.SetActiveEx(true);
                    break;
                case PVPUpOrDown.enumPVPUpOrDown_UP:
                    _SpriteUpSelf.SetActiveEx(true);
                    break;
            }
            _vipIcon.transform.localPosition = new Vector3(112, 188, 0);
            _vipIcon.Init(PlayerData.Instance.Vip);
        }
        if (type == RankData.RankType.Tower)
        {
            _LableNameSelf.transform.localPosition = new Vector3(50, 23, 0);

            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData1"));
            _vipIcon.transform.localPosition = new Vector3(333, 188, 0);
            _vipIcon.Init(PlayerData.Instance.Vip);
        }
        if (type == RankData.RankType.WorldBoss)
        {
            _LableNameSelf.transform.localPosition = new Vector3(50, 23, 0);
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData2"));
            _vipIcon.transform.localPosition = new Vector3(333, 188, 0);
            _vipIcon.Init(PlayerData.Instance.Vip);
        }

        if (type == RankData.RankType.Power)
        {
            _LableNameSelf.transform.localPosition = new Vector3(50, 23, 0);

            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData3"));
            _vipIcon.transform.localPosition = new Vector3(333, 188, 0);
            _vipIcon.Init(PlayerData.Instance.Vip);
        }

        if (type == RankData.RankType.Star)
        {
            _LableNameSelf.transform.localPosition = new Vector3(50, 23, 0);
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData4"));
            m_Star.SetActiveEx(true);
            _vipIcon.transform.localPosition = new Vector3(333, 188, 0);
            _vipIcon.Init(PlayerData.Instance.Vip);
        }

        // The guild board shows the guild, not the player. It hides the rank badge and head, shows
        // the guild name (or a no-guild tip when GuildID is 0), puts the guild level in place of
        // the player level, and initialises the VIP icon with -1.
        if (type == RankData.RankType.Guild)
        {
            m_RankLevel.SetActiveEx(false);
            m_SpriteHead.SetActiveEx(false);
            _LableNameSelf.transform.localPosition = new Vector3(-88, 23, 0);
            m_LabelType.transform.localPosition = new Vector3(-157.7f, -16, 0);
            m_LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData5"));
            m_GuildLevel.SetActiveEx(true);
            m_GuildLevel.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildLevel.ToString());
            if (CsharpSingleton<GuildData>.Instance.GuildID != 0)
            { _LableNameSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData6") + CsharpSingleton<GuildData>.Instance.GuildName); }
            else
            { _LableNameSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData7")); }

            _LableLevelSelf.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildLevel.ToString());
            _vipIcon.Init(-1);
        }

        // A positive selfnum shows the number, 0 shows the not-on-board marker, and a negative
        // value such as the default -1 hides both.
        _LableRankSelf.SetActiveEx(selfnum > 0);
        this.m_OnRank.SetActive(selfnum == 0);
        _LableRankSelf.SetTextEx(selfnum.ToString());

        // The arena header has no type or value labels; other boards show value as text, e.g.
        // Power with value 12345 shows "12345".
        if (type != RankData.RankType.Arena)
        {
            m_LabelType.SetActiveEx(true);
            m_LabelValue.SetActiveEx(true);
        }

        m_LabelValue.SetTextEx(value.ToString());

        // Skipped for guild so the guild name and level written above are kept.
        if (type != RankData.RankType.Guild)
        {
            _LableNameSelf.SetTextEx(PlayerData.Instance.Name);
            _LableLevelSelf.SetTextEx(PlayerData.Instance.Level.ToString());
        }

        _SpriteHeadSelf.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);
        string headName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame);
        // The frame is drawn only when the head frame id resolves to a valid name; otherwise it is
        // hidden so an earlier frame does not linger.
        if (StringHelper.Valid(headName))
        {
            _HeadFrame.SetActiveEx(true);
            _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headName), false);
        }
        else
        {
            _HeadFrame.SetActiveEx(false);
        }
    }

    public void OnBtnClose() 
    {
        this.SetActiveEx(false) ;
    }

    /// <summary>
    /// Lvlimit is zeroed and the apply-level request sent here, but the reply lands later in
    /// GetGuildApplyLv. Until then, OnBtnApply compares against 0 and the GuildLevel kept from the
    /// previous reply.
    /// </summary>
    public void OnBtnDetail(SingleGuildOrderBriefInfo info)
    {
        Lvlimit = 0;
        if (info == null)
        {
            return;
        }

        NetMsg.Instance.SendmsgReqGuildApplyLv(info.guild_id);
        this.guildID = (int)info.guild_id;
        m_DetialGobj.SetActiveEx(true);
        m_LabelGuildName.SetTextEx(info.lead_name);
        m_LabelGuildNun.SetTextEx(info.num.ToString());
        m_LabelDes.SetTextEx(info.declare);

        GuildName = info.guild_name;
        guildNum = (int)info.num;
       
    }

    

    /// <summary>
    /// The viewer opens later, when the reply reaches OnMsgLookup.
    /// </summary>
    public void BtnPlayerFormation(string name,int roleId)
    {
        NetMsg.Instance.RequestViewOtherData(name, roleId);
    }

    public void BtnClose()
    {
        m_DetialGobj.SetActiveEx(false);
    }

    /// <summary>
    /// Checks run in order; each failure shows its own tip and stops. They cover minimum level 18,
    /// the guild's apply level, a level-up row for GuildLevel (silent return if none) and the
    /// member cap. Example: guildNum 30 against a row with Member 30 counts as full.
    /// </summary>
    public void OnBtnApply()
    {
        if (PlayerData.Instance.Level < 18)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData8"), true, TipsType.None);
            return;
        }
        if (PlayerData.Instance.Level < Lvlimit)
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData9"), Lvlimit),true,TipsType.None);
            return;
        }
        GuildLevelup leveup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(GuildLevel);
        if (leveup == null)
        {
            return;
        }
        if (guildNum >= leveup.Member)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData10"), true, TipsType.None);
            return;
        }
        if (CsharpSingleton<GuildData>.Instance.GuildID == 0)
        {
            // Only players with GuildID 0 may apply; a pending application to the same guild name
            // is refused locally instead of being sent again.
            if (CsharpSingleton<GuildData>.Instance.SelfApply.ContainsKey(GuildName))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData11"), true, TipsType.None);
                return;
            }
            NetMsg.Instance.SendGuildApply(GuildName);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData12"),true,TipsType.None);
        }
    }

   

    void OnMsgLookup(msgViewOtherDataRes msg)
    {
        LookupInfo info = new LookupInfo(msg);
        OnLookup(info);
    }

    //查看別人阵型
    void OnLookup(LookupInfo info)
    {
        this.OpenLookup(info);
    }

    /// <summary>
    /// Without player data, the viewer is still shown but not re-initialised.
    /// </summary>
    public void OpenLookup(LookupInfo info)
    {           
        if (info.m_PlayerInfo != null)
        {
            m_LookFormation.Init(info.m_PlayerInfo,2);
        }
        
        m_LookFormation.SetActiveEx(true);        
    }

    /// <summary>
    /// The tapped row's position is mapped from the cell camera to the operator camera through
    /// viewport space, since the two UIs use different cameras. Only y is copied, and it is raised
    /// to a fixed minimum so the menu cannot drop below that height.
    /// </summary>
    void SetPos(GameObject go)
    {
        Vector3 vec = m_CameraCell.WorldToViewportPoint(go.transform.position);
        vec = m_CameraOperator.ViewportToWorldPoint(vec);
        if (vec.y < 14999.36)
        {
            vec.y = 14999.3f;
        }
        m_Operator.transform.position = new Vector3(m_Operator.transform.position.x, vec.y, m_Operator.transform.position.z);       
    }

    /// <summary>
    /// The menu is positioned even for the player's own row, but it is only shown for other names.
    /// </summary>
    public void GetName(string name, GameObject go)
    {
        FrirndName = name;
        SetPos(go);

        if (!name.Equals(PlayerData.Instance.Name))
        {
            m_Operator.SetActiveEx(true);
        }  
    }
    public void Chat()
    {
        if (StringHelper.IsNullOrBlank(this.name))
        {
            return;
        }
        m_Operator.SetActiveEx(false);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, FrirndName);
    }
    /// <summary>
    /// The request is refused when the friend list has reached the configured FriendMax or already
    /// holds this name. Otherwise a confirmation dialog is shown, and SendRequestYesNo sends it.
    /// </summary>
    public void OnBtnIntroAdd()
    {
        m_Operator.SetActiveEx(true);
        if(CsharpSingleton<FriendData>.Instance.m_FriendList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
        {           
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData13"), true, TipsType.None);
            return;
        }
        if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count > 0)
        {
            foreach (var item in CsharpSingleton<FriendData>.Instance.m_FriendList)
            {
                if (FrirndName.Equals(item.Value.Name)) 
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData14"), true, TipsType.None);
                    return;
                }
            }
        }
       SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData15"), SendRequestYesNo, null);       
    }

    /// <summary>
    /// Sends only on Yes and only when a row name has been stored.
    /// </summary>
    void SendRequestYesNo(bool value, object param)
    {
        if (value && !StringHelper.IsNullOrBlank(FrirndName))
        {
            NetMsg.Instance.SendRequestAddFriend(FrirndName, 0);
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData16"), true, TipsType.None);
        }
    }
    public void BtnOperatorclose()
    {
        m_Operator.SetActiveEx(false);
    }

   
    /// <summary>
    /// The message is not inspected, so every guild info response received while enabled shows this
    /// tip, not only replies to OnBtnApply.
    /// </summary>
    void ApplyGuildSucess(msgGuildInfoRes msg)
    {
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_RankData17"), true, TipsType.None);
    }

    /// <summary>
    /// InitSelf hides this panel on every header refresh, so this must be called after Init.
    /// </summary>
    public void InitClickPraise(int PraiseNum, int TrampleNum)
    {
        _ClickPriseGo.SetActiveEx(true);
        _LabelClickPraiseNum.SetTextEx(PraiseNum.ToString());
        _LabelClickTrampleNum.SetTextEx(TrampleNum.ToString());
    }

    /////////查看阵容//////////////////
    public void OnBtnEquipeSet(CFormation formation, CPlayer player)
    {
        // Forwarded from the formation viewer's equip button, registered in OnEnable.
        this.m_EquipSet.InitOtherInfo(formation,player);
    }

    /// <summary>
    /// Replies for any guild other than the one last opened in OnBtnDetail are ignored, so a late
    /// reply for an earlier guild cannot set the limits.
    /// </summary>
    void GetGuildApplyLv(msgAckGuildApplyLv msg)
    {
        if(msg.guildID ==(ulong)guildID)
        {
            Lvlimit = (int)msg.applyLv;
            GuildLevel = (int)msg.guildLv;
        }
    }
}
