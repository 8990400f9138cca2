/*
 * Drives the challenge level-select screen. Start requests challenge data, and when ChallengeData
 * raises DelegateChallengeData the solo and team level icons and the star box are built. Solo
 * icons are filled by list position and team icons by matching subtype. Tapping either kind opens
 * the ectype view with the player's stars for that level. A random-boss panel is drawn from
 * PlayerData state and counts down every frame unless the boss ID marks the untimed case. Star-box
 * taps either preview the rewards or send a claim, and the rule button requests the self rank,
 * whose reply picks which rule panel opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;
using clientmsg;

/// <summary>
/// The ChallengeData, PlayerData and MessageDispatcher handlers are attached only while this form
/// is enabled.
/// </summary>
public class UI_Challenge : UIForm
{
    [SerializeField] 
    private Transform _BossRoot; // 存放3D模型的父节点
    [SerializeField] 
    private Camera _BossModelCamera; // 渲染boss3D模型的相机
    [SerializeField] 
    private Camera _EctypeCamera; // 渲染副本的相机
    [SerializeField] 
    private UI_ChallengeRank _ChallengeRank; // 排行榜界面
	[SerializeField] 
	private UI_ChallengeRule _Ruletip; // 规则界面
    [SerializeField]
    private UI_ChallengNextAwardTips _RuleNextAwardTip; // 规则界面
    [SerializeField] 
    private UI_ChallengeStarBox _ChallengeBox; // 宝箱
    [SerializeField] 
    private UILabel _LableCurSoloStarNum; // 奖杯数
    [SerializeField] 
    private GameObject _GameObjectStarAward; // 奖励面板
    [SerializeField] 
    private List<UI_ChallengeSoloLevelIcon> _ListSoloIcons = new List<UI_ChallengeSoloLevelIcon>(); // 单人关卡列表
    [SerializeField] 
    private List<UI_ChallengeTeamLevelIcon> _ListTeamIcons = new List<UI_ChallengeTeamLevelIcon>(); // 组队关卡列表
	[SerializeField]
	private List<ItemIcon> _lstAwardIcon = new List<ItemIcon>(); // 奖励图标

    [SerializeField]
    private GameObject m_RandomBoss = null;
    [SerializeField]
    private UILabel m_LabelRandomBossTime = null;
    [SerializeField]
    private UITexture m_RandomBossIcon = null;
    [SerializeField]
    private UILabel m_LabelRamdomBoss = null;
    /// <summary>
    /// Set in ShowRandomBoss from the random boss ID. When true, Update skips the countdown and
    /// BtnRandonBossDown skips its time-limit check.
    /// </summary>
    private bool IsRandomBossSpecialLimit = false; // 随机boss，特殊情况，不限挑战时间
    
    /// <summary>
    /// Each subscription here has a matching removal in OnDisable. Without that removal, a hidden
    /// form would keep receiving these callbacks.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgAckChapterStarAward += AckStarAward;
        CsharpSingleton<ChallengeData>.Instance.DelegateChallengeData += OnMsgAckChallengeDate;
        PlayerData.DelegateRandomBoss += MsgNotifyRandomBoss;
        CsharpSingleton<ChallengeData>.Instance.DelegateChallengeRuleRank += OnMsgAckChallengeRuleRank;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckChapterStarAward -= AckStarAward;
        CsharpSingleton<ChallengeData>.Instance.DelegateChallengeData -= OnMsgAckChallengeDate;
        PlayerData.DelegateRandomBoss -= MsgNotifyRandomBoss;
        CsharpSingleton<ChallengeData>.Instance.DelegateChallengeRuleRank -= OnMsgAckChallengeRuleRank;
    }

    void Start()
    {
        // Only sends the request. The level icons and star box are built later, in
        // OnMsgAckChallengeDate, when DelegateChallengeData fires.
        NetMsg.Instance.SendMsgChalle();

        // Drawn at once from PlayerData, without waiting for any reply.
        ShowRandomBoss();
    }

    void Update()
    {
        // In the untimed case ShowRandomBoss hides the countdown label, so there is nothing to
        // refresh.
        if (IsRandomBossSpecialLimit == true)
        {
            return;
        }
        // Remaining time is boss expiry minus now, plus the configured ExtraTime seconds. For
        // example, expiry 10 minutes ahead with ExtraTime 60 gives 11:00.
        TimeSpan randomTime = PlayerData.Instance.RandomBossTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("ExtraTime"));
        // Only the Hours, Minutes and Seconds components are formatted, so whole days are dropped:
        // 1 day 2 hours shows as 2 hours.
        m_LabelRandomBossTime.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MapEctype2"), randomTime.Hours, randomTime.Minutes, randomTime.Seconds));

        // TotalSeconds is truncated to int, so 0.7 s left already counts as expired and hides the
        // panel.
        if ((int)randomTime.TotalSeconds <= 0)
        {
            m_RandomBoss.SetActiveEx(false);
        }
    }
    
    // 初始化选关界面
    private void InitLevelIcons()
    {
        // Every slot is hidden first, so a slot left without an ectype after a refresh stays
        // hidden.
        for (int i = 0; i < _ListSoloIcons.Count; i++)
        {
            _ListSoloIcons[i].SetActiveEx(false);
        }

        for (int i = 0; i < _ListTeamIcons.Count; i++)
        {
            _ListTeamIcons[i].SetActiveEx(false);
        }

        // Solo ectypes map to icon slots by index. Ectypes beyond the number of slots are skipped.
        for (int i = 0; i < CsharpSingleton<ChallengeData>.Instance.ListSoloEctypes.Count; i++)
        {
            if (i < _ListSoloIcons.Count)
            {
                _ListSoloIcons[i].Init(CsharpSingleton<ChallengeData>.Instance.ListSoloEctypes[i], _BossRoot, _BossModelCamera,_EctypeCamera);
                _ListSoloIcons[i].DelegateTap = ChooseSoloLevel;
                _ListSoloIcons[i].SetActiveEx(true);
            }
        }

        // Team ectypes are matched to icons by subType, not by position, so their order in
        // ListTeamEctypes does not matter. An icon with no matching ectype stays hidden, and if
        // two ectypes share a subtype the later one is the one left on the icon.
        for (int i = 0; i < CsharpSingleton<ChallengeData>.Instance.ListTeamEctypes.Count; i++)
        {
            for (int c=0;c<_ListTeamIcons.Count;c++)
            {
                if (_ListTeamIcons[c].Subtype == CsharpSingleton<ChallengeData>.Instance.ListTeamEctypes[i].subType)
                {
                    _ListTeamIcons[c].Init(CsharpSingleton<ChallengeData>.Instance.ListTeamEctypes[i]);
                    _ListTeamIcons[c].DelegateTap = ChooseTeamLevel;
                    _ListTeamIcons[c].SetActiveEx(true);
                }
            }           
        }
    }

    // 宝箱
    private void InitChallengeBox()
    {
        // The box index comes from ChallengeData.GetStarAwardBoxIndex. If DataLoad has no award
        // for it, both the box and the trophy count are hidden.
        StarAward award = CsharpSingleton<DataLoad>.Instance. GetStarAward(CsharpSingleton<ChallengeData>.Instance.GetStarAwardBoxIndex());
        if (null == award)
        {
            _ChallengeBox.SetActiveEx(false);
			_LableCurSoloStarNum.SetActiveEx(false);
			return;
        }
        // Also called from AckStarAward after a claim, so the box and the count are re-read from
        // ChallengeData each time.
        _ChallengeBox.Init(award.Index);
        // A tap on the box goes to OnStar with this box.
        _ChallengeBox.OnDetailClik = OnStar;
        _ChallengeBox.SetActiveEx(true);

        _LableCurSoloStarNum.SetTextEx(CsharpSingleton<ChallengeData>.Instance.GetSoloStarsNum().ToString());
        _LableCurSoloStarNum.SetActiveEx(true);
    }

    // 奖励界面
    private void InitAwardIcon(int index)
    {
        // The panel opens before the award lookup, so an unknown index still shows the panel with
        // every icon hidden.
        _GameObjectStarAward.SetActiveEx(true);
        for (int i = 0; i < _lstAwardIcon.Count; i++)
        {
            _lstAwardIcon[i].SetActiveEx(false);
        }
		
        StarAward award = CsharpSingleton<DataLoad>.Instance.GetStarAward(index);
        if (null == award)
        {
            return;
        }

        // Rewards fill slots in order. Extra rewards beyond the slot count are not shown: 5
        // rewards with 4 slots show the first 4.
        for (int i = 0; i < award.ListRewards.Count; i++)
        {
            if (i >= _lstAwardIcon.Count)
            {
                return;
            }
            _lstAwardIcon[i].SetActiveEx(true);
            _lstAwardIcon[i].Init(award.ListRewards[i].Key, award.ListRewards[i].Value, 0);
            _lstAwardIcon[i].SetIconNameColor(Color.white);
            _lstAwardIcon[i].SetName(award.ListRewards[i].Key);
        }
    }

    public void ShowRandomBoss()
    {
        // Hidden first, so every early return below leaves the panel hidden.
        m_RandomBoss.SetActiveEx(false);
        
        // Set before the checks so that Update and BtnRandonBossDown see it even when the panel
        // ends up hidden.
        IsRandomBossSpecialLimit = PlayerData.Instance.RandomBossID == 90001 ? true : false;

        bool isPassToday = PlayerData.Instance.IsRandomBossDailyPass();

        bool isTimePositive = PlayerData.Instance.IsRandomBossTimeLimit();

        // The panel shows only if the daily-pass check is true and either the time check is true
        // or the boss is the untimed one. For example, pass true, time false and untimed true
        // shows the panel without the countdown label.
        if (!isPassToday)
        {
            return;
        }

        if (!isTimePositive && !IsRandomBossSpecialLimit)
        {
            return;
        }

        // Both the boss ectype and its boss monster must exist in DataLoad, otherwise the panel
        // stays hidden.
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype((int)PlayerData.Instance.RandomBossID);
        if (null == ectype)
        {
            return;
        }

        Monster monster = ectype.GetBoss();
        if (null == monster)
        {
            return;
        }

        m_LabelRamdomBoss.SetTextEx(monster.name);
        m_RandomBossIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(monster.headIcon));

        // The countdown label is hidden in the untimed case, matching Update's early return.
        m_LabelRandomBossTime.SetActiveEx(!IsRandomBossSpecialLimit);

        m_RandomBoss.SetActiveEx(true);
    }

    /// <summary>
    /// Repeats ShowRandomBoss's two checks at tap time and shows a separate tip for each failure.
    /// </summary>
    public void BtnRandonBossDown()
    {
        bool isPassToday = PlayerData.Instance.IsRandomBossDailyPass();
        if (!isPassToday)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MapEctype4"));
            return;
        }

        bool isTimePositive = PlayerData.Instance.IsRandomBossTimeLimit();
        if (!isTimePositive && !IsRandomBossSpecialLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_MapEctype5"));
            return;
        }

        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam((int)PlayerData.Instance.RandomBossID, 0, EctypeParam.enumComeFrom.Challenge));
        // Set after the ectype view opens. OnBtnClose clears it again.
        CsharpSingleton<GlobalSet>.Instance.IsReturnChallenge = true;
    }
	
	// 关闭星星宝箱奖励
	public void OnBtnCloseStarAward()
	{
		_GameObjectStarAward.SetActiveEx(false);
	}

    /// <summary>
    /// A null icon does nothing. Otherwise the team tap goes through OnEnterLevelLookUp with the
    /// icon's EctypeID, the same path as a solo tap.
    /// </summary>
    public void ChooseTeamLevel(UI_ChallengeTeamLevelIcon icon, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.Challenge)
    {
        if (null == icon)
        {
            return;
        }

        OnEnterLevelLookUp(icon.EctypeID);
    }

    public void ChooseSoloLevel(UI_ChallengeSoloLevelIcon icon, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.Challenge)
    {
        if (null == icon)
        {
            return;
        }

        OnEnterLevelLookUp(icon.EctypeID);
    }

    /// <summary>
    /// An ID unknown to DataLoad opens nothing. Otherwise the ectype view opens with the player's
    /// stars for that level and Challenge as the source.
    /// </summary>
    public void OnEnterLevelLookUp(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (null == ectype)
        {
            return;
        }
        EctypeParam param = new EctypeParam();
        param.EctypeID = ectypeId;
        param.Star = PlayerData.Instance.GetLevelStars(ectypeId);
        param._Comefrom = EctypeParam.enumComeFrom.Challenge;

        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, param);
    }

    // 单人关卡领取星星宝箱
    public void OnStar(UI_ChallengeStarBox icon)
    {
        if (null == icon)
        {
            return;
        }
        // If VeryFyStarBox returns false, only the reward preview opens. If true, the claim is
        // sent, and its msgAckChapterStarAward reply is handled in AckStarAward.
        if (CsharpSingleton<ChallengeData>.Instance.VeryFyStarBox(icon.StartAwardIndex) == false)
        {
            InitAwardIcon(icon.StartAwardIndex);

        }
        else
        {
            NetMsg.Instance.SendReqStarAward(icon.StartAwardIndex);
        }
    }

    /// <summary>
    /// The panel is activated before Init, so its OnEnable has already subscribed to the rank reply
    /// when Init sends the request.
    /// </summary>
    public void OnRankClick()
    {
        if (null != _ChallengeRank)
        {
            _ChallengeRank.SetActiveEx(true);
            _ChallengeRank.Init(EctypeSubType.None);
        }
    }

	public void OnBtnRuleTip()
	{
        // Only sends the request. The panel opens in OnMsgAckChallengeRuleRank when
        // DelegateChallengeRuleRank fires.
        NetMsg.Instance.SendMsgReqChallengeSelfRank();
	}

    public void OnBtnClose()
    {
        // Closing this form opens the challenge activity ectype UI and clears IsReturnChallenge.
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_ChallengeActivityEctype, null);
        CsharpSingleton<GlobalSet>.Instance.IsReturnChallenge = false;
    }

    public void MsgNotifyRandomBoss()
    {
        ShowRandomBoss();
    }

    private void OnMsgAckChallengeDate() // 挑战数据
    {
        InitLevelIcons();
        InitChallengeBox();
    }

    /// <summary>
    /// Picks the panel from SelfRank. If the award index for SelfRank equals the start index,
    /// _Ruletip shows the ranked award. Else, if SelfRank is 0, _Ruletip shows the start award.
    /// Otherwise _RuleNextAwardTip is shown. The index test runs first, so a SelfRank of 0 that
    /// maps to the start index takes the first branch.
    /// </summary>
    private void OnMsgAckChallengeRuleRank()
    {
        if (CsharpSingleton<DataLoad>.Instance.GetChallengeAwardIndex(CsharpSingleton<ChallengeData>.Instance.SelfRank) == CsharpSingleton<DataLoad>.Instance.GetChallengeAwardStartIndex())
        {
            if (null != _Ruletip)
            {
                _Ruletip.InitAward(true);
                // The config text stores line breaks as a backslash followed by n. Replace turns
                // them into real newlines.
                _Ruletip.Init(CsharpSingleton<DataLoad>.Instance.enumText("BraveRule").Replace("\\n", "\n"));
                _Ruletip.SetActiveEx(true);
            }
        }
        else if (CsharpSingleton<ChallengeData>.Instance.SelfRank == 0)
        {
            if (null != _Ruletip)
            {
                _Ruletip.InitAward(false);
                _Ruletip.Init(CsharpSingleton<DataLoad>.Instance.enumText("BraveRule").Replace("\\n", "\n"));
                _Ruletip.SetActiveEx(true);
            }
        }
        else
        {
            if (null != _RuleNextAwardTip)
            {
                _RuleNextAwardTip.InitAward();
                _RuleNextAwardTip.Init(CsharpSingleton<DataLoad>.Instance.enumText("BraveRule").Replace("\\n", "\n"));
                _RuleNextAwardTip.SetActiveEx(true);
            }
        }

        // Runs after every branch, including the one that shows _RuleNextAwardTip.
        _Ruletip.transform.parent.SetActiveEx(true);
    }

    /// <summary>
    /// An index unknown to DataLoad is ignored. Otherwise the index is added to PlayerData's
    /// claimed list before InitChallengeBox re-reads the box. A message box then lists the rewards
    /// and gets the same list as its callback parameter.
    /// </summary>
    private void AckStarAward(msgAckChapterStarAward msg)
    {
        if (null == msg)
        {
            return;
        }
        StarAward award = CsharpSingleton<DataLoad>.Instance.GetStarAward((int)msg.index);
        if (null == award)
        {
            return;
        }
        PlayerData.Instance.m_StarAwardList.Add(msg.index);
        InitChallengeBox();
        SceneCommon.Instance.OpenMessageBoxItems(string.Empty, award.ListRewards, OnConfirm, award.ListRewards);
    }

    void OnConfirm(bool value, object param)
    {
        // The param is the reward list that AckStarAward passed. Any other type fails the as cast
        // and no reward is shown.
        List<KeyValuePair<int, int>> ItemIdnum = param as List<KeyValuePair<int, int>>;
        if (null != ItemIdnum)
        {
            SceneCommon.Instance.ShowReward(ItemIdnum);
        }
    }
}
