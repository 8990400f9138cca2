/*
 * Drives a level-detail panel: `Init` loads an `Ectype` record by id and shows or hides widgets by
 * its `ectypeType`, filling the monster, drop and recommended-hero icons, plus sweep and
 * remaining-entry counts. Button handlers check stamina, item 11 stock, stars, daily limits and
 * the `_msgSending` flag before sending sweep or fight requests through `NetMsg`. Server replies
 * arrive through static events that are subscribed in `OnEnable` and removed in `OnDisable`. Those
 * handlers refresh the panel, show sweep rewards or load the battle map. Most helpers look the
 * record up again from `_EctypeID`, so `Init` must store the id before calling them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 关卡查看
/// </summary>
public class UI_LevelLookUp : MonoBehaviour 
{
    /// <summary>
    /// Inspector-assigned NGUI widgets and child panels; most are used without null checks, so each
    /// must be set on the prefab.
    /// </summary>
    [SerializeField]
    private UILabel _labelDescription;
	[SerializeField]
    private UILabel _LevelName;
    [SerializeField]
    private UILabel _LevelAp1;
    [SerializeField]
    private GameObject _Swipe1Go;
    [SerializeField]
    private GameObject _SwipesGo;
    [SerializeField]
    private UILabel _LableSwipes;
    [SerializeField]
    private UILabel _EliteLeftTimes;
    [SerializeField]
    private UILabel _SaodangquanNum;
    [SerializeField]
    private UI_SwipeRewards _Reward;
    [SerializeField]
    private UILabel _LabelMoney;
    [SerializeField]
    private UILabel _LabelAP;
    [SerializeField]
    private UILabel m_LabelDiamond;
    [SerializeField]
    private TweenTransform m_TweenDiamond;
    [SerializeField]
    private TweenTransform m_TweenMoney;
    [SerializeField]
    private GameObject _SwitchArrow;
    [SerializeField]
    private UITexture _TextureBG;
    [SerializeField]
    private GameObject _ReconmendGo;
    [SerializeField]
    private GameObject _DropRewardGo;
    [SerializeField]
    private UILabel _LabelDropTitle;
    [SerializeField]
    protected UI_MosterIcon _RandomMosterIcon;
    /// <summary>
    /// Fixed pool of monster icon slots; monsters beyond its count are not shown, and unused slots
    /// are hidden.
    /// </summary>
    [SerializeField]
    protected List<UI_MosterIcon> _ListMosterIcons = new List<UI_MosterIcon>();
    [SerializeField]
    private UI_MonsterSkillDesIcon _IconSkill;
    [SerializeField]
    private UIGrid _MonsterSkillsGrad;
    [SerializeField]
    private GameObject _SkillsDesGo;
    /// <summary>
    /// Fixed pool of drop icon slots filled in order by `InitAwardsIcons` or
    /// `InitFirstThroughIcons`; its count caps how many drops can appear.
    /// </summary>
    [SerializeField]
    protected List<ItemIcon> _ListItemIcons = new List<ItemIcon>();
    [SerializeField]
    private UILabel _LabelReconmendFightValue;
    [SerializeField]
    private UILabel _LabelSelfFightValue;
    [SerializeField]
    private UI_LevelLookUpTower _LevelLookUpTower;
    /// <summary>
    /// Slots for recommended hero heads; entries in the recommend list beyond this count are
    /// skipped.
    /// </summary>
    [SerializeField]
    private List<HeroHeadIcon> _listReconmendHeroHeads = new List<HeroHeadIcon>();
    [SerializeField]
    private GameObject _SetFormation;
    [SerializeField]
    private UI_ChallengeLevelLookUp _LevelLookUpChallenge;
    [SerializeField]
    private UI_LevelLookUpActivityEctype _UI_LevelLookUpActivityEctype;

    /// <summary>
    /// Id of the level now shown; the helpers and button handlers re-read the record through it
    /// rather than taking it as a parameter.
    /// </summary>
    private int _EctypeID;
    public int EctypeID 
    { 
        get { return _EctypeID; } 
    }
        
    //指定Ectype星级
    private int _Stars;

    //扫荡请求后关闭
    private bool _msgSending = false;
    /// <summary>
    /// Total hard-mode entries allowed today, set by `InitHardLeftNums`; `GetHardMaxSwipeNonTicket`
    /// and `VerifyBattle` read it, so it is only current after that method has run for this level.
    /// </summary>
    public int _HardEnterLimits;

    void Start()
    {
        // Loads the shared background texture once when the panel starts.
        _TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("bgd"));
        // The formation button is shown only when no `UI_EmbattleControl` instance exists.
        _SetFormation.SetActiveEx(null == UI_EmbattleControl.Instance);
    }

    void OnDestroy()
    {
    }

    void OnEnable()
    {
        // Each handler added here is removed in `OnDisable`, so a hidden panel gets no replies and
        // enabling it twice does not double-subscribe.
        MessageDispatcher.msgFighterSweepRes += OnMsgFighterSweepRes;
        MessageDispatcher.msgFightRequestRes += OnMsgFightRequestRes;
        PlayerData.DelegateLevelRest += OnHardDailyRes;
        MessageDispatcher.msgRefreshAction += OnAction;
        MessageDispatcher.msgRefreshResource += OnResource;
        CsharpSingleton<TowerData>.Instance.DelegateTowerFight += OnMsgFightRes;
    }

    void OnDisable()
    {
        MessageDispatcher.msgFighterSweepRes -= OnMsgFighterSweepRes;
        MessageDispatcher.msgFightRequestRes -= OnMsgFightRequestRes;
        PlayerData.DelegateLevelRest -= OnHardDailyRes;
        MessageDispatcher.msgRefreshAction -= OnAction;
        MessageDispatcher.msgRefreshResource -= OnResource;
        CsharpSingleton<TowerData>.Instance.DelegateTowerFight -= OnMsgFightRes;
    }

    /// <summary>
    /// Rebuilds the whole panel for one level and is called again after navigation and sweep
    /// results. The stars value gates sweeping: `InitSwipesNums` and `VerifySwipe` need 3 or more.
    /// </summary>
    public void Init(int levelId,int Stars) 
    {
        // Clearing the send flag here unblocks `VerifyBattle` and `VerifySwipe` each time the
        // panel is rebuilt.
        _msgSending = false;

        // The id and stars are stored before the lookup, so an unknown id still replaces them
        // while the old display stays on screen.
        _EctypeID = levelId;
        _Stars = Stars;

        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(levelId);
        if (ectype == null)
            return;

        InitTitle();
        InitFightValue();

		_LevelName.SetTextEx(ectype.mapDispName);
        if (StringHelper.Valid(ectype.Describe))
		{
			_labelDescription.SetTextEx(ectype.Describe);
		}
		else
		{
			_labelDescription.SetTextEx(string.Empty);
		}
        // These three only set a first visibility; `InitSwipesNums` later hides the sweep buttons
        // again when stars are below 3.
        _Swipe1Go.SetActiveEx(ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal);
        _SwipesGo.SetActiveEx(ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal);
        _SaodangquanNum.SetActiveEx(ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal);
        _EliteLeftTimes.SetActiveEx(ectype.ectypeType == EctypeType.Hard);

        // The stamina cost is hidden for tower and challenge levels.
        _LevelAp1.SetActiveEx(ectype.ectypeType != EctypeType.Tower && (ectype.ectypeType != EctypeType.Challenge));
        _LevelAp1.SetTextEx(ectype.ActionCost.ToString());
        _SwitchArrow.SetActiveEx(ectype.ectypeType == EctypeType.Normal || ectype.ectypeType == EctypeType.Hard);

        _ReconmendGo.SetActiveEx(ectype.ectypeType == EctypeType.RandomBoss || ectype.ectypeType == EctypeType.Activity);
        _LevelLookUpTower.SetActiveEx(ectype.ectypeType == EctypeType.Tower);
        // Drops are hidden for tower levels and for challenge levels of the team type.
        _DropRewardGo.SetActiveEx((ectype.ectypeType != EctypeType.Tower) && (!CsharpSingleton<ChallengeData>.Instance.IsTeamType(_EctypeID)));
        if (ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal)
		{
			// The hard branch must compute `_HardEnterLimits` before `InitSwipesNums`, because the
			// hard sweep count subtracts the pass count from it.
			if (ectype.ectypeType == EctypeType.Hard)
            	InitHardLeftNums();
            // The count of item 11 goes into a markup color tag; the tag differs when the player
            // has none of it.
            CItem item = PlayerData.Instance.GetItemFromID(11);
            if (item != null)
            {
                _SaodangquanNum.SetTextEx("[00ff00]" + item.ItemNum.ToString() + "[-]");
            }
            else
            {
                _SaodangquanNum.SetTextEx("[ff0000]" + "0" + "[-]");
            }
            InitSwipesNums();
            InitMosterIcons(ectype);
            InitAwardsIcons(ectype);
        }
        else if (ectype.ectypeType == EctypeType.Activity)
        {
            InitRecommendHeros();
            InitMosterIcons(ectype);
            InitAwardsIcons(ectype);

            //活动副本 关卡信息 扩展信息
            if (null != _UI_LevelLookUpActivityEctype)
            {
                _UI_LevelLookUpActivityEctype.Init(GetActivityMaxSwipe(),_Stars,_EctypeID);
                _UI_LevelLookUpActivityEctype.SetActiveEx(true);
            }
        }
        else if (ectype.ectypeType == EctypeType.RandomBoss)
        {
            InitRecommendHeros();
            InitMosterIcons(ectype);
            InitAwardsIcons(ectype);
        }
        else if (ectype.ectypeType == EctypeType.Tower)
        {
            InitRecommendHeros();
            // The tower subpanel tries to show its own enemies first; when `InitTowerEnermy`
            // returns false, the normal monster icons are used instead.
            if (null != _LevelLookUpTower && (!_LevelLookUpTower.InitTowerEnermy(_EctypeID)))
            {
                InitMosterIcons(ectype);
            }
        }
        else if (ectype.ectypeType == EctypeType.Challenge)
        {
            InitMosterIcons(ectype);
            // A challenge can add recommended heroes (team type), drop icons (solo type) or both.
            // When it is neither type, the drop icons keep their previous contents.
            if (CsharpSingleton<ChallengeData>.Instance.IsTeamType(_EctypeID))
            {
                InitRecommendHeros();
            }
            if (CsharpSingleton<ChallengeData>.Instance.IsSoloType(_EctypeID))
            {
                // Before the first clear, solo challenges list the one-time first reward with
                // counts; after it, they list the regular drops.
                if (CsharpSingleton<ChallengeData>.Instance.IsFirsThrough(_EctypeID))
                {
                    InitFirstThroughIcons(ectype);
                }
                else
                {
                    InitAwardsIcons(ectype);
                }
            }
            if (null != _LevelLookUpChallenge)
                _LevelLookUpChallenge.Init(_EctypeID);
        }
    }

    /// <summary>
    /// Compares the player's team power from `GetEctypeArrayPower` with the level's recommended
    /// value and picks one color tag when power is equal or higher and another when it is lower.
    /// Example: power 1500 against 1200 gives the first tag; power 900 against 1200 gives the
    /// second. The recommended label is hidden when the value is 0 or less.
    /// </summary>
    public void InitFightValue()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

        /************************************************************************/
        //* 推荐战斗力
        /************************************************************************/
        int SelfFightValue = PlayerData.Instance.GetEctypeArrayPower();
        bool IsOk = SelfFightValue >= ectype.ReconmendFightValue;

        string strStarName = IsOk ? "[00ff00]" : "[ff0000]";
        // The color tag opens the label text, and the client tip text and the number follow a
        // slash.
        _LabelSelfFightValue.SetTextEx(strStarName + "/" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp1") + SelfFightValue.ToString());
        _LabelReconmendFightValue.SetTextEx(ectype.ReconmendFightValue.ToString());
        _LabelReconmendFightValue.SetActiveEx(ectype.ReconmendFightValue > 0);
    }

    /// <summary>
    /// 阵容抽象ui
    /// </summary>
    public void InitChallengeTeamAdd()
    {
        if (null != _LevelLookUpChallenge)
            _LevelLookUpChallenge.InitTeamAdd();
    }

    public void SetDiamondTitle(bool Value)
    {
        // Toggles the parent object, so the whole diamond group shows or hides, not just the
        // label.
        m_LabelDiamond.transform.parent.SetActiveEx(Value);
    }

    /// <summary>
    /// 刷新标题栏的金币、钻石和体力显示
    /// </summary>
    private void InitTitle(bool anim = false)
    {
        // Leaves without touching anything when any of these three references is missing; the
        // diamond label and its tween are not checked.
        if (null == _LabelMoney || null == m_TweenMoney || null == _LabelAP)
            return;

        if (_LabelMoney.text != PlayerData.Instance.Money.ToString())
        {
            _LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());
            if (anim)
            {
                m_TweenMoney.PlayForward();
            }
		}
        if (m_LabelDiamond.text != PlayerData.Instance.Diamond.ToString())
        {
            m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());
            if (anim)
            {
                m_TweenDiamond.PlayForward();
            }
		}

        LevelupExp levelupExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level);
        // With no level-up row for the player's level, money and diamond are updated but the
        // stamina label is left as it was.
        if (levelupExp == null)
		{
			return;
		}

        // Stamina below the cap shows as a plain number; at or above the cap it is wrapped in a
        // color tag. Example: Action 120 with ActionMax 100 shows the tagged 120 followed by
        // "/100".
        string strActioColor = (PlayerData.Instance.Action < levelupExp.ActionMax) ? PlayerData.Instance.Action.ToString() : "[87cefa]" + PlayerData.Instance.Action.ToString() + "[-]";
        _LabelAP.SetTextEx(strActioColor + "/" + levelupExp.ActionMax.ToString());
    }

    /// <summary>
    /// 初始化奖品Icon
    /// </summary>
    private void InitAwardsIcons(Ectype ectype)
    {
        _LabelDropTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUpDropTitle1"));
		if (ectype == null)
            return;

		// Every slot is emptied and hidden first, so icons from the previously shown level never
		// leak into this one.
		for (int j = 0; j < _ListItemIcons.Count; j++)
		{
			_ListItemIcons[j].Empty();
			_ListItemIcons[j].SetActiveEx(false);
		}

        //塔副本不显示掉落物品
        if(ectype.ectypeType == EctypeType.Tower)
            return;

        // Collects the distinct ids of the pass not yet in a slot; sorting them before placing
        // puts each certain reward group in quality order.
        List<int> listDesignatedItemID = new List<int>();

        int designatedNum = 0;
        EctypeAward award = ectype.CertainReward1;
        if (award != null && !ListHelper.IsNullOrEmpty(award.DropList))
        {
            for (int i = 0; i < award.DropList.Count; i++)
            {
                ItemDrop itemDrop = award.DropList[i];
                int itemid = itemDrop.ItemID;
                bool isPush = false;
                for (int j = 0; j < _ListItemIcons.Count; j++)
                {
                    if (_ListItemIcons[j].ItemId == itemid)
                    {
                        isPush = true;
                    }
                }

                if (!listDesignatedItemID.Contains(itemid) && !isPush)
                {
                    listDesignatedItemID.Add(itemid);
                }
            }
        }

        ItemHelper.SortItemByQuality(ref listDesignatedItemID);

        // Ids beyond the slot count are silently dropped; `designatedNum` never exceeds
        // `_ListItemIcons.Count`.
        for (int i = 0; i < listDesignatedItemID.Count; i++)
        {
            if (designatedNum < _ListItemIcons.Count)
            {
                _ListItemIcons[designatedNum].Init(listDesignatedItemID[i], 0, 0);
                _ListItemIcons[designatedNum].SetActiveEx(true);
                ++designatedNum;
            }
        }

        // The list is reused for the second certain-reward pass. Ids from pass one are already in
        // slots, so the slot check skips them.
        listDesignatedItemID.Clear();
        EctypeAward award1 = ectype.CertainReward2;
        if (award1 != null && !ListHelper.IsNullOrEmpty(award1.DropList))
        {
            for (int i = 0; i < award1.DropList.Count; i++)
            {
                ItemDrop itemDrop = award1.DropList[i];
                int itemid = itemDrop.ItemID;
                bool isPush = false;
                for (int j = 0; j < _ListItemIcons.Count; j++)
                {
                    if (_ListItemIcons[j].ItemId == itemid)
                    {
                        isPush = true;
                    }
                }

                if (!listDesignatedItemID.Contains(itemid) && !isPush)
                {
                    listDesignatedItemID.Add(itemid);
                }
            }
        }

        ItemHelper.SortItemByQuality(ref listDesignatedItemID);

        for (int i = 0; i < listDesignatedItemID.Count; i++)
        {
            if (designatedNum < _ListItemIcons.Count)
            {
                _ListItemIcons[designatedNum].Init(listDesignatedItemID[i], 0, 0);
                _ListItemIcons[designatedNum].SetActiveEx(true);
                ++designatedNum;
            }
        }

        EctypeAward commonAward = ectype.NormalReward;
        if (commonAward != null && !ListHelper.IsNullOrEmpty(commonAward.DropList))
        {
            for (int i = 0; i < commonAward.DropList.Count; i++)
            {
                // Leaves the loop as soon as all slots are used; unlike the certain passes, these
                // items are not sorted.
                if (designatedNum >= _ListItemIcons.Count)
                    break;
                bool isExist = false;
                for (int j = 0; j < _ListItemIcons.Count; j++)
                {
                    if (_ListItemIcons[j].ItemId == commonAward.DropList[i].ItemID)
                    {
                        isExist = true;
                    }
                }

                if (isExist)
                {
                    continue;
                }
                _ListItemIcons[designatedNum].Init(commonAward.DropList[i].ItemID, 0, 0);
                _ListItemIcons[designatedNum].SetActiveEx(true);
                ++designatedNum;
            }
		}
    }
    /// <summary>
    /// 显示一次性奖品Icon
    /// </summary>
    /// <param name="ectype"></param>
    private void InitFirstThroughIcons(Ectype ectype)
    {
        _LabelDropTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUpDropTitle2"));

        // Slots are only hidden here, not emptied, unlike in `InitAwardsIcons`.
        for (int j = 0; j < _ListItemIcons.Count; j++)
        {
            _ListItemIcons[j].SetActiveEx(false);
        }

        EctypeAward award = ectype.FirstReward;
        if (null == award)
            return;

        if (ListHelper.IsNullOrEmpty(award.WillDropList))
        {
            return;
        }

        for (int i = 0; i < _ListItemIcons.Count; ++i)
        {
            if (award.WillDropList.Count > i)
            {
                int itemid = award.WillDropList[i].ItemID;
                int itemnum = award.WillDropList[i].ItemNum; 

                _ListItemIcons[i].Init(itemid, 0, 0);
                _ListItemIcons[i].SetNum(itemnum, false);
                _ListItemIcons[i].SetActiveEx(true);
            }
        }
    }

    /// <summary>
    /// 初始化推荐英雄
    /// </summary>
    private void InitRecommendHeros()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

		for (int j = 0; j < _listReconmendHeroHeads.Count; j++)
		{
			_listReconmendHeroHeads[j].SetActiveEx(false);
		}

        List<int> mListreconmend = ectype.ListProRecommend;
        if (ListHelper.IsNullOrEmpty(mListreconmend))
        {
            // This plain `SetActive` overrides the visibility `Init` set for `_ReconmendGo`, so
            // the group stays hidden for this level.
            _ReconmendGo.SetActive(false);
            return;
        }

        for (int i = 0; i < mListreconmend.Count; i++)
        {
            if (i >= _listReconmendHeroHeads.Count)
                continue;
            if (null == _listReconmendHeroHeads[i])
                continue;

            _listReconmendHeroHeads[i].Init(mListreconmend[i]);
            _listReconmendHeroHeads[i].SetActiveEx(true);
        }
    }

    /// <summary>
    /// 初始化推荐英雄
    /// </summary>
    private void InitActivityRecommendHeros()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

        Chapter chapter = CsharpSingleton<DataLoad>.Instance.GetChapter(ectype.ChapterID,EctypeType.Activity);

        if (chapter == null)
            return;

        for (int j = 0; j < _listReconmendHeroHeads.Count; j++)
        {
            _listReconmendHeroHeads[j].SetActiveEx(false);
        }

        List<int> mListreconmend = chapter.LogoList;
        if (ListHelper.IsNullOrEmpty(mListreconmend))
        {
            _ReconmendGo.SetActive(false);
            return;
        }

        for (int i = 0; i < mListreconmend.Count; i++)
        {
            if (i >= _listReconmendHeroHeads.Count)
                continue;
            if (null == _listReconmendHeroHeads[i])
                continue;

            _listReconmendHeroHeads[i].Init(mListreconmend[i]);
            _listReconmendHeroHeads[i].SetActiveEx(true);
        }
    }

    /// <summary>
    /// 初始化怪物Icons
    /// </summary>
    private void InitMosterIcons(Ectype ectype)
    {
        List<int> monsterIDs = new List<int>();
        // 按Boss去重处理
        Dictionary<string, int> dicDisplayMonster = new Dictionary<string, int>();
        foreach (var item in ectype.SessionMonster)
        {
            foreach (var sItem in item.Value)
            {
                // 排除本身
                if (!dicDisplayMonster.ContainsValue(sItem.Value.monsterID))
                {
                    Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(sItem.Value.monsterID);
                    // A missing monster record ends the whole method, and no icon is updated for
                    // this level.
                    if (monster == null)
                        return;
                    // The first monster seen with a given head icon wins; later monsters sharing
                    // that icon are not shown.
                    if (!dicDisplayMonster.ContainsKey(monster.headIcon))
                        dicDisplayMonster[monster.headIcon] = sItem.Value.monsterID;
                }
            }
        }

        foreach (var item in dicDisplayMonster)
        {
            monsterIDs.Add(item.Value);
        }

        // Boss排第一位置
        Monster boss = ectype.GetBoss();
        if (boss != null)
        {
            // The boss is removed before inserting it at index 0, so it appears once and first,
            // even if its head icon was kept under another id.
            if (monsterIDs.Contains(boss.monsterID))
            {
                monsterIDs.Remove(boss.monsterID);
            }
            monsterIDs.Insert(0, boss.monsterID);
        }

        //随机副本显示随机怪物
		if (ectype.ectypeType == EctypeType.RandomBoss)
        {
            if(ListHelper.IsNullOrEmpty(monsterIDs))
                return;

            _RandomMosterIcon.Init(monsterIDs[0]);
            _RandomMosterIcon.SetActiveEx(true);
            // Only the random-boss icon gets the skill-description callback, which opens
            // `OnMonsterSkillsDes` for that monster.
            _RandomMosterIcon.DelegateSkills = OnMonsterSkillsDes;
			for (int i = 0; i < _ListMosterIcons.Count; i++)
			{
				_ListMosterIcons[i].SetActiveEx(false);
			}
		}
		else
		{
			_RandomMosterIcon.SetActiveEx(false);
			for (int i = 0; i < _ListMosterIcons.Count; i++)
			{
				if (monsterIDs.Count > i)
				{
					_ListMosterIcons[i].Init(monsterIDs[i]);
					_ListMosterIcons[i].SetActiveEx(true);
				}
				else
				{
					_ListMosterIcons[i].SetActiveEx(false);
				}

			}
        }
    }

    /// <summary>
    /// 初始化困难副本剩余次数
    /// </summary>
    private void InitHardLeftNums()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

        // `GetOrCreateLevelRecord` gives a record even for a level never played, so the pass count
        // reads as that record's value.
        CLevelRecord mLevelRecord = PlayerData.Instance.m_DailyRecord.GetOrCreateLevelRecord(_EctypeID);
        _HardEnterLimits = ectype.EnterLimit * (mLevelRecord.reset_num + 1);

        int count = _HardEnterLimits - mLevelRecord.PassCount;
        if (count > 0)
            _EliteLeftTimes.SetTextEx("[00ff00]" + count.ToString() + "[-]");
        else
            _EliteLeftTimes.SetTextEx("[ff0000]" + count.ToString() + "[-]");
    }
    /// <summary>
    /// 初始化扫荡显示
    /// </summary>
    private void InitSwipesNums()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

        // Sweeping needs 3 stars and a Hard or Normal level; this overrides the visibility that
        // `Init` set earlier.
        _Swipe1Go.SetActiveEx(_Stars >= 3 && (ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal));
        _SwipesGo.SetActiveEx(_Stars >= 3 && (ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal));
        
        int swipeNum = 0;
        switch(ectype.ectypeType)
        {
        case EctypeType.Hard:
            swipeNum = GetHardMaxSwipe();
            break;
        case EctypeType.Normal:
            swipeNum = GetNormalMaxSwipe();
            break;
        }
        if (swipeNum > 0)
        {
            _LableSwipes.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp2"),swipeNum));
        }
        else
        {
            _LableSwipes.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp3"), swipeNum));
        }
    }

    /// <summary>
    /// 普通副本最大扫荡次数
    /// </summary>
    /// <returns></returns>
    private int GetNormalMaxSwipe()
    {
        int a1 = GetNormalMaxSwipeNonTicket();
        int tempTicketNums = 0;
        CItem item = PlayerData.Instance.GetItemFromID(11);
        if(item == null)
        {
            tempTicketNums= 0;
        }
        else
        {
            tempTicketNums = (int)item.ItemNum;
            
        }
        int index =  tempTicketNums >= a1 ? a1 : tempTicketNums;
        return Mathf.Clamp(index, 0, 10);
    }

    /// <summary>
    /// 困难副本最大扫荡次数
    /// </summary>
    /// <returns></returns>
    private int GetHardMaxSwipe()
    {
        int a1 = GetHardMaxSwipeNonTicket();

        int tempTicketNums = 0;
        CItem item = PlayerData.Instance.GetItemFromID(11);
        if(item == null)
        {
            tempTicketNums = 0;
        }
        else
        {
            tempTicketNums = (int)item.ItemNum;
        }
        int index = tempTicketNums >= a1 ? a1 : tempTicketNums;
        return Mathf.Clamp(index, 0, 3);
    }

    /// <summary>
    /// Activity sweep maximum is the smaller of `GetActivityeEctypeNonTicket` and the item 11
    /// count, clamped to 0..1000. It is passed to the activity subpanel on `Init`, `OnAction` and
    /// `OnResource`.
    /// </summary>
    private int GetActivityMaxSwipe()
    {
        int a1 = GetActivityeEctypeNonTicket();

        int tempTicketNums = 0;
        CItem item = PlayerData.Instance.GetItemFromID(11);
        if (item == null)
        {
            tempTicketNums = 0;
        }
        else
        {
            tempTicketNums = (int)item.ItemNum;
        }
        int index = tempTicketNums >= a1 ? a1 : tempTicketNums;
        return Mathf.Clamp(index, 0, 1000);
    }

    /// <summary>
    /// 普通副本无扫荡券的最大扫荡次数
    /// </summary>
    /// <returns></returns>
    private int GetNormalMaxSwipeNonTicket()
    {
        int a1 = 0;//根据体力
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return 0;
        a1 = PlayerData.Instance.Action / ectype.ActionCost;
        int index = a1;
        return Mathf.Clamp(index, 0, 10);
    }

    /// <summary>
    /// 困难副本最大扫荡次数
    /// </summary>
    /// <returns></returns>
    private int GetHardMaxSwipeNonTicket()
    {
        int a1 = 0;
        int a2 = 0;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return 0;

        a1 = PlayerData.Instance.Action / ectype.ActionCost;
        a2 = _HardEnterLimits - PlayerData.Instance.m_DailyRecord.LevelData[_EctypeID].PassCount;
        int index = a1 >= a2 ? a2 : a1;
        return Mathf.Clamp(index, 0, 3);
    }  
    /// <summary>
    /// 活动副本无扫荡券的最大扫荡次数
    /// </summary>
    /// <returns></returns>
    private int GetActivityeEctypeNonTicket()
    {
        int actionEnbleSweepCount = 0;//根据体力
        int activityEctypeRestCount = 0;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return 0;

        actionEnbleSweepCount = PlayerData.Instance.Action / ectype.ActionCost;

        int maxEnterCount = ectype.EnterLimit;
        if (ectype.ectypeType == EctypeType.Activity && CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            maxEnterCount = (int)(ectype.EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) != 0 ? CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) : 1));
        }
        int alreadyEnterCount = 0;
        foreach (var data in PlayerData.Instance.m_DailyRecord.LevelData)
        {
            Ectype ectypeTemp = CsharpSingleton<DataLoad>.Instance.GetEctype(data.Value.LevelID);
            if (ectypeTemp.ChapterID == ectype.ChapterID && ectypeTemp.ectypeType == EctypeType.Activity)
                alreadyEnterCount += data.Value.PassCount;
        }
        activityEctypeRestCount = maxEnterCount - alreadyEnterCount;
        int index = actionEnbleSweepCount >= activityEctypeRestCount ? activityEctypeRestCount : actionEnbleSweepCount;
        return Mathf.Clamp(index, 0, 1000);
    }

    /// <summary>
    /// Returns the id of the level after `levelId` in the sorted Normal or Hard list, or 0 after
    /// showing a tip. The current level must have at least one star, must not be last in the list,
    /// and the next level's chapter must be open. Other level types use an empty list and always
    /// end at the not-found tip.
    /// </summary>
    private int GetNextlevelId(int levelId)
    {
        int star = PlayerData.Instance.GetLevelStars(levelId);
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(levelId);
        if (ectype == null)
            return 0;

		if (star == 0)
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp4"), true, TipsType.None);
			return 0;
		}

		int serial = -1;
		List<Ectype> ectypeSort = new List<Ectype>();
        if (ectype.ectypeType == EctypeType.Normal)
            ectypeSort = CsharpSingleton<DataLoad>.Instance.GetNormalEctypeSort();
		else if (ectype.ectypeType == EctypeType.Hard)
			ectypeSort = CsharpSingleton<DataLoad>.Instance.GetEliteEctypeSort();
		for (int i = 0; i < ectypeSort.Count; i++)
		{
			if (ectypeSort[i].ectypeId == levelId)
			{
				// Landing past the last entry turns into -1, which means the end of the list and
				// leads to the same tip as an id that is not found.
				serial = i + 1;
				if (serial > ectypeSort.Count - 1)
				{
					serial = -1;
				}
			}
		}

		if (serial == -1)
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp5"), true, TipsType.None);
			return 0;
		}

		if (serial < 0 || serial >= ectypeSort.Count)
			return 0;
		Ectype temp = ectypeSort[serial];
        if (PlayerData.Instance.IsChapterOpen(temp.ChapterID, ectype.ectypeType))
		{
			return temp.ectypeId;
		}
		else
		{
			// The locked-chapter tip is formatted with the next level's `LevelLimit`.
			SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp6"),temp.LevelLimit), true, TipsType.None);
			return 0;
		}
    }
    /// <summary>
    /// Returns the id of the level before `levelId` in the same sorted list, or 0 after a tip. The
    /// first entry gives index -1, so it shows the tip. Unlike the next-level lookup, no stars or
    /// chapter-open check is made.
    /// </summary>
    private int GetLastlevelId(int levelId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(levelId);
        if (ectype == null)
            return 0;

        int serial = -1;
        List<Ectype> ectypeSort = new List<Ectype>();
        if (ectype.ectypeType == EctypeType.Normal)
            ectypeSort = CsharpSingleton<DataLoad>.Instance.GetNormalEctypeSort();
        else if (ectype.ectypeType == EctypeType.Hard)
            ectypeSort = CsharpSingleton<DataLoad>.Instance.GetEliteEctypeSort();
        for (int i = 0; i < ectypeSort.Count; i++)
        {
            if (ectypeSort[i].ectypeId == levelId)
            {
                serial = i - 1;
                if (serial > ectypeSort.Count - 1)
                {
                    serial = -1;
                }
            }
        }

        if (serial == -1)
        {
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp7"), true, TipsType.None);
			return 0;
        }
        if (serial < 0 || serial >= ectypeSort.Count)
            return 0;
        Ectype temp = ectypeSort[serial];
        return temp.ectypeId;
    }

	/// <summary>
	/// Single sweep: leaves when the retinue or bag is full, ends the "One" guide step, and checks
	/// with `VerifySwipe` for one run without the unlock-level check. It then sends the request,
	/// marks a send in progress, records the level id globally, and previews the current team in
	/// the reward panel.
	/// </summary>
	public void OnBtnSwip1()
	{
		//背包满跳回主城
		if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
			return;
		if (CsharpSingleton<UICommom>.Instance.IsBagFullInWorldMap())
			return;

		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
		if (ectype == null)
			return;
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "One");

		if (!VerifySwipe(_EctypeID, 1))
			return;

		NetMsg.Instance.SendFighterSweep(_EctypeID, 1);
		_msgSending = true;
		CsharpSingleton<GlobalSet>.Instance.EctypeId = _EctypeID;
		if (null != _Reward)
		{
			_Reward.InitPreWinIcon(PlayerData.Instance.EctypeRetinue());
		}
	}
	/// <summary>
	/// Full sweep dispatches by level type; Normal and Hard use `VerifySwipe`, and Activity uses
	/// `VeryfyActivityEctype`. Other types do nothing.
	/// </summary>
	public void OnBtnSwipes()
	{
		if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
			return;
		if (CsharpSingleton<UICommom>.Instance.IsBagFullInWorldMap())
			return;

		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
		if (ectype == null)
			return;
        if(ectype.ectypeType == EctypeType.Hard)
        {
            SwipeHard();
        }
        else if(ectype.ectypeType == EctypeType.Normal)
        {
            SwipeNormal();
        }
        else if (ectype.ectypeType == EctypeType.Activity)
        {
            SwipeActivityEctype();
        }
		
	}
	/// <summary>
	/// The guide step is ended before the full-bag checks, so it ends even when the fight is
	/// refused.
	/// </summary>
	public void OnBtnChallenge()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Battle");
		//背包满跳回主城
		if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
			return;
		if (CsharpSingleton<UICommom>.Instance.IsBagFullInWorldMap())
			return;
        // Above the "HeroJudge" level, with fewer than 4 heroes in the level team and more heroes
        // owned than placed, a yes/no box asks before fighting; solo challenges skip the box. Only
        // a yes answer in `ConfirmLess5Battle` goes on to `EnterBatter`.
        if (PlayerData.Instance.Level > CsharpSingleton<DataLoad>.Instance.enumValue("HeroJudge") && PlayerData.Instance.EctypeRetinue().Count < 4 && PlayerData.Instance.RetinueList.Count > PlayerData.Instance.EctypeRetinue().Count && !CsharpSingleton<ChallengeData>.Instance.IsSoloType(_EctypeID))
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp8"), ConfirmLess5Battle);
            return;
        }
        EnterBatter();
	}
    public void ReturnHome()
    {
        SceneCommon.Instance.LoadMainCity();
    }
    public void OnBtnBuyAP()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Bread);
    }
    /// <summary>
    /// Steps to the previous level and rebuilds the panel with that level's own stars. An id of 0
    /// means a tip was shown and nothing changes.
    /// </summary>
    public void OnBtnLeft()
    {
        int nextLevelId = GetLastlevelId(_EctypeID);
        if (nextLevelId == 0)
            return;
        
        int star = PlayerData.Instance.GetLevelStars(nextLevelId);
        Init(nextLevelId, star);
    }
	public void OnBtnRight()
	{
        int nextLevelId = GetNextlevelId(_EctypeID);

        if (nextLevelId == 0)
            return;

        int star = PlayerData.Instance.GetLevelStars(nextLevelId);
        Init(nextLevelId, star);
	}
    public void OnBtnBuyMoney()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
    }
    public void OnBtnDiamond()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }
    public void FastSetFormation()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_FastSetArry, 2);
    }
    /// <summary>
    /// 随机副本 怪物技能介绍
    /// </summary>
    /// <param name="mosterId"></param>
    public void OnMonsterSkillsDes(int mosterId)
    {
        _SkillsDesGo.SetActiveEx(true);
        
        for (int index = _MonsterSkillsGrad.GetChildList().Count - 1; index >= 0; --index)
        {
            Transform trans = _MonsterSkillsGrad.GetChildList()[index];
            _MonsterSkillsGrad.RemoveChild(trans);
            // Detaching before destroy keeps the grid from counting the dying child, since the
            // destroy only happens at the end of the frame.
            trans.parent = null;
            DestroyObject(trans.gameObject);
        }

        Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(mosterId);
        if (monster == null)
            return;
        foreach (var skillItem in monster.dicSkill)
        {
           Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillItem.Key);
           if (skill.attackType == AttackType.Normal)
           {
               continue;
           }
           UI_MonsterSkillDesIcon skillIcon = Instantiate(_IconSkill) as UI_MonsterSkillDesIcon;
           skillIcon.Init(skillItem.Key, skillItem.Value);
           skillIcon.transform.parent = _MonsterSkillsGrad.transform;
           skillIcon.transform.localPosition = Vector3.zero;
           skillIcon.transform.localScale = Vector3.one;
        }
        _MonsterSkillsGrad.Reposition();
    }

    public void OnBtnHideMonsterSkillsDes()
    {
        _SkillsDesGo.SetActiveEx(false);
    }

    /// <summary>
    /// Handles the answer to the buy-sweeps box, where `parm` is the boxed sweep count from the
    /// verify step. It needs at least one diamond per sweep; with fewer, it opens the diamond
    /// purchase box. Example: a count of 5 needs 5 diamonds and sends a 5-run sweep with the extra
    /// `true` flag.
    /// </summary>
    private void ConfirmBuySwipes(bool value, object parm)
    {
        int swipeMaxNum = (int)parm;

		if (value)
		{
			if ((int)PlayerData.Instance.Diamond < swipeMaxNum)
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
				return;
			}
            int num = swipeMaxNum / 1;//扫荡一张次数
			NetMsg.Instance.SendFighterSweep(_EctypeID, num, true);
			_msgSending = true;
			CsharpSingleton<GlobalSet>.Instance.EctypeId = _EctypeID;
			if (null != _Reward)
			{
				_Reward.InitPreWinIcon(PlayerData.Instance.EctypeRetinue());
			}
		}
	}
    private void ConfirmLess5Battle(bool yes, object param)
    {
        if (yes)
        {
            EnterBatter();
        }
    }
    
    
    /// <summary>
    /// Handles the answer to the hard-reset box. It re-reads the VIP row and the level record, and
    /// takes the price from `m_lstEliteCost` at index `reset_num`. It sends the reset only when
    /// that index is in range and the diamonds cover it; otherwise it opens the diamond purchase
    /// box or does nothing.
    /// </summary>
    private void ConfirmBuyHardReset(bool value, object parm)
    {
        Debug.Log("y "+value);
        if (value)
        {
            VIP mVIP = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
            if (mVIP == null)
                return;
            CLevelRecord mLevelRecord;
            PlayerData.Instance.m_DailyRecord.LevelData.TryGetValue(_EctypeID, out mLevelRecord);
            if (mLevelRecord == null)
                return;
            if (mLevelRecord.reset_num < mVIP.m_lstEliteCost.Count && mLevelRecord.reset_num >= 0)
            {
                int diamond = mVIP.m_lstEliteCost[mLevelRecord.reset_num].VipNum;
                if ((int)PlayerData.Instance.Diamond >= diamond)
                {
                    NetMsg.Instance.SendRefreshEctypeTime(_EctypeID);
                }
                else
                {
                    SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
                }
            }
        }
    }

    /// <summary>
    /// 刷新困难剩余次数
    /// </summary>
    private void BuyHardReset()
    {
        VIP mVIP = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (mVIP == null)
            return;

        CLevelRecord mLevelRecord;
        PlayerData.Instance.m_DailyRecord.LevelData.TryGetValue(_EctypeID, out mLevelRecord);
        if (mLevelRecord == null)
            return;
        if (mVIP.EliteRefresh > 0)
        {
            int diamond = mLevelRecord.reset_num >= mVIP.m_lstEliteCost.Count ? 0 : mVIP.m_lstEliteCost[mLevelRecord.reset_num].VipNum;
			if (mVIP.EliteRefresh > mLevelRecord.reset_num)
			{
				SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp9"), diamond),ConfirmBuyHardReset);
			}
			else
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp10"), true, TipsType.None);
				return;
			}
		}
		else
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp10"), true, TipsType.None);
			return;
		}
	}
    /// <summary>
    /// 进入战斗
    /// </summary>
    private void EnterBatter()
    {
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;

        if (ectype.ectypeType == EctypeType.Activity)
        {
            //活动副本 判定挑战条件
            if (!VeryfyActivityEctype(_EctypeID, 1)) 
                return;
            _msgSending = true;
            NetMsg.Instance.SendFightRequest(_EctypeID);
        }
        else if (ectype.ectypeType == EctypeType.RandomBoss)
        {
            // Without enough stamina, the bread purchase box opens when buying is allowed;
            // otherwise the out-of-stamina tip is shown.
            if (PlayerData.Instance.Action < ectype.ActionCost)
            {
                if (PlayerData.Instance.IsActionBuy())
                    SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Bread, true);
                else
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp11"), true, TipsType.None);
                return;
            }
            _msgSending = true;
            NetMsg.Instance.SendFightRequest(_EctypeID);
        }
        else if (ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal)
        {
            if (!VerifyBattle(_EctypeID))
                return;
            _msgSending = true;
            NetMsg.Instance.SendFightRequest(_EctypeID);
        }
        else if (ectype.ectypeType == EctypeType.Tower)
        {
            // 爬塔战斗校验
            if (!CsharpSingleton<TowerData>.Instance.VeryfyTowerFight())
                return;

            _msgSending = true;
            // Tower fights request the floor after `TowerCurFloor`, not the shown level id; the
            // reply arrives in `OnMsgFightRes`.
            NetMsg.Instance.SendTowerFightRequest((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1);
        }
        else if (ectype.ectypeType == EctypeType.Challenge)
        {
            if (!CsharpSingleton<ChallengeData>.Instance.VeryFyChallengeFight(_EctypeID))
                return;
            _msgSending = true;
            NetMsg.Instance.SendFightRequest(_EctypeID);
        }
    }

    /// <summary>
    /// 普通副本快扫
    /// </summary>
    private void SwipeNormal()
    {
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Ten");

        int maxnum = GetNormalMaxSwipe();
        if (!VerifySwipe(_EctypeID, maxnum, true))
            return;

        NetMsg.Instance.SendFighterSweep(_EctypeID, maxnum);
        _msgSending = true;
        CsharpSingleton<GlobalSet>.Instance.EctypeId = _EctypeID;
        if ( null != _Reward)
        {
            _Reward.InitPreWinIcon(PlayerData.Instance.EctypeRetinue());
        }
    }
    /// <summary>
    /// 困难副本快扫
    /// </summary>
    private void SwipeHard()
    {
        int maxnum = GetHardMaxSwipe();
        if (!VerifySwipe(_EctypeID, maxnum, true))
            return;

        NetMsg.Instance.SendFighterSweep(_EctypeID, maxnum);
        _msgSending = true;
        CsharpSingleton<GlobalSet>.Instance.EctypeId = _EctypeID;
        if (null != _Reward)
        {
            _Reward.InitPreWinIcon(PlayerData.Instance.EctypeRetinue());
        }
    }

    /// <summary>
    /// 活动副本扫荡
    /// </summary>
    private void SwipeActivityEctype()
    {
        int maxnum = GetActivityMaxSwipe();
        if (!VeryfyActivityEctype(_EctypeID, maxnum, true))
            return;

        NetMsg.Instance.SendFighterSweep(_EctypeID, maxnum);
        _msgSending = true;
        CsharpSingleton<GlobalSet>.Instance.EctypeId = _EctypeID;
        if (null != _Reward)
        {
            _Reward.InitPreWinIcon(PlayerData.Instance.EctypeRetinue());
        }
    }

    /// <summary>
    /// 校验活动副本
    /// </summary>
    /// <param name="ectypeID"></param>
    /// <returns></returns>
    private bool VeryfyActivityEctype(int ectypeID, int num = 1, bool IsSwipe = false)
    {
        if (IsSwipe)
        {
            int mapID = 0;
            if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL)
            {
                mapID = CsharpSingleton<DataLoad>.Instance.enumValue("SweepUnlockEctype1");
            }
            else
            {
                mapID = CsharpSingleton<DataLoad>.Instance.enumValue("SweepUnlockEctype2");
            }
            bool lvComplete = PlayerData.Instance.GetLevelStars(mapID) > 0;
            if (!lvComplete)
            {
                Ectype mlockCamp = CsharpSingleton<DataLoad>.Instance.GetEctype(mapID);
                if (mlockCamp == null)
                    return false;
                // Returns whatever `ShowTips` returns, and `false` is passed as its second
                // argument here.
                return SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp13"),mlockCamp.mapDispName), false, TipsType.None);
            }
        }



        int alreadyEnterCount = 0;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeID);
        foreach (var data in PlayerData.Instance.m_DailyRecord.LevelData)
        {
            Ectype ectypeTemp = CsharpSingleton<DataLoad>.Instance.GetEctype(data.Value.LevelID);
            if (ectypeTemp.ChapterID == ectype.ChapterID && ectypeTemp.ectypeType == EctypeType.Activity)
                alreadyEnterCount += data.Value.PassCount;
        }

        int maxEnterCount = ectype.EnterLimit;
        if (ectype.ectypeType == EctypeType.Activity && CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            maxEnterCount = (int)(ectype.EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) != 0 ? CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) : 1));
        }

        if (alreadyEnterCount >= maxEnterCount)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp12"), false, TipsType.None);
        }
        // The second test keeps one run's cost as a floor when `num` is 0. Example: cost 6 with
        // num 0 gives 6 × 0 = 0, but Action 4 still fails because 4 < 6.
        if (PlayerData.Instance.Action < ectype.ActionCost * num || PlayerData.Instance.Action < ectype.ActionCost)
        {
            if (PlayerData.Instance.IsActionBuy())
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Bread, true);
            else
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp11"), true, TipsType.None);
            return false;
        }

        if (IsSwipe)
        {
            CItem item = PlayerData.Instance.GetItemFromID(11);
            // A zero stock always fails, even when `num` is 0.
            bool enoughTicket = null != item && ((int)item.ItemNum >= num && (int)item.ItemNum != 0);
            if (!enoughTicket)
            {
                int maxnum = 1;
                maxnum = GetActivityeEctypeNonTicket();
                SceneCommon.Instance.OpenMessageBoxYesNo(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp15"), maxnum, maxnum / 1), ConfirmBuySwipes, maxnum);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 校验扫荡
    /// </summary>
    /// <returns></returns>
    private bool VerifySwipe(int ectypeID,int num, bool IsMulti = false)
    {
        if (IsMulti)
        {
            int mapID = 0;
            if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL)
            {
                mapID = CsharpSingleton<DataLoad>.Instance.enumValue("SweepUnlockEctype1");
            }
            else
            {
                mapID = CsharpSingleton<DataLoad>.Instance.enumValue("SweepUnlockEctype2");
            }
            bool lvComplete = PlayerData.Instance.GetLevelStars(mapID) > 0;
            if (!lvComplete)
            {
                Ectype mlockCamp = CsharpSingleton<DataLoad>.Instance.GetEctype(mapID);
                if (mlockCamp == null)
                    return false;
                return SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp13"), mlockCamp.mapDispName), false, TipsType.None);
            }
        }
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return false;

		// Uses the stored `_Stars` from the last `Init` rather than re-reading the player's stars.
		if (_Stars < 3)
		{
			return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp14"), false, TipsType.None);
		}
		if (!VerifyBattle(ectypeID, num))
			return false;

        CItem item = PlayerData.Instance.GetItemFromID(11);
        bool enoughTicket = null != item && ((int)item.ItemNum >= num && (int)item.ItemNum != 0);
        if (!enoughTicket)
        {
            int maxnum = 1;
            if (IsMulti)
            {
                if (ectype.ectypeType == EctypeType.Hard)
                {
                    maxnum = GetHardMaxSwipeNonTicket();
                }
                else if (ectype.ectypeType == EctypeType.Normal)
                {
                    maxnum = GetNormalMaxSwipeNonTicket();
                }

            }
            // The same count goes into both format slots and the callback parameter, and
            // `ConfirmBuySwipes` charges that many diamonds.
            SceneCommon.Instance.OpenMessageBoxYesNo(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp15"), maxnum, maxnum / 1), ConfirmBuySwipes, maxnum);
            return false;
        }

		if (_msgSending)
			return false;
        return true;
    }

    /// <summary>
    /// 校验战斗
    /// </summary>
    /// <returns></returns>
    private bool VerifyBattle(int ectypeID, int num = 1)
    {
        if (_msgSending)
            return false;

		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return false;
		if (PlayerData.Instance.Action < ectype.ActionCost * num || PlayerData.Instance.Action < ectype.ActionCost)
        {
            if (PlayerData.Instance.IsActionBuy())
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Bread, false);
            else
			return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_LevelLookUp11"), false, TipsType.None);
        }

        if (ectype.ectypeType == EctypeType.Hard)
        {
            CLevelRecord mLevelRecord = PlayerData.Instance.m_DailyRecord.GetOrCreateLevelRecord(_EctypeID);
            int count = _HardEnterLimits - mLevelRecord.PassCount;
            if (count <= 0)
            {
                BuyHardReset();
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Runs on a stamina refresh. It redraws the title, the sweep counts and the challenge and
    /// activity subpanels, but not the hard-entry count.
    /// </summary>
    private void OnAction(clientmsg.msgRefreshAction msg)
    {
		InitTitle();
        InitSwipesNums();
        if (null != _LevelLookUpChallenge)
        {
            _LevelLookUpChallenge.InitAction();
            _LevelLookUpChallenge.InitTimes();
        }

        if (null != _UI_LevelLookUpActivityEctype)
        {
            _UI_LevelLookUpActivityEctype.Init(GetActivityMaxSwipe(), _Stars, _EctypeID);
        }
    }
    /// <summary>
    /// Runs on a resource refresh. It redraws the title with tweens for changed money or diamonds,
    /// and refreshes the challenge and activity subpanels, but not the sweep counts.
    /// </summary>
    private void OnResource(clientmsg.msgRefreshResource msg) 
    {
        InitTitle(true);
        if (null != _LevelLookUpChallenge)
        {
            _LevelLookUpChallenge.InitAction();
            _LevelLookUpChallenge.InitTimes();
        }
        if (null != _UI_LevelLookUpActivityEctype)
        {
            _UI_LevelLookUpActivityEctype.Init(GetActivityMaxSwipe(), _Stars, _EctypeID);
        }
    }

    /// <summary>
    /// 快速扫荡返回
    /// </summary>
    /// <param name="msg"></param>
    private void OnMsgFighterSweepRes(clientmsg.msgFighterSweepRes msg)
    {
        if (null != _Reward)
        {
            _Reward.SetActiveEx(true);
            _Reward.Init(msg);
            // Rebuilding refreshes stamina, item and entry counts after the sweep spent them.
            Init(_EctypeID,_Stars);
        }
        _msgSending = false;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
            return;
        if (ectype.ectypeType == EctypeType.Hard || ectype.ectypeType == EctypeType.Normal)
        {
            WorldMapCacheDate WorldMapCache = new WorldMapCacheDate(ectype.ChapterID, ectype.ectypeType);
            CsharpSingleton<GlobalSet>.Instance.WorldMapCacheDate = WorldMapCache;
        }
        StartCoroutine(SendAchievementMsg(0.5f));
    }
    /// <summary>
    /// After the delay, if `listLeftRole` holds exactly one entry, each pending achievement of the
    /// elite type is checked against the ectype id in `PSEctypeCommon`. Then the four world-map
    /// achievement types are refreshed in one call.
    /// </summary>
    private IEnumerator SendAchievementMsg(float time)
    {
        yield return new WaitForSeconds(time);//等关卡完成刷新
        if (CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole.Count == 1)
        {
            //精英通成就
            List<Achievement> attachAchievements = new List<Achievement>(CsharpSingleton<AchievementData>.Instance.GetNeedAchievementByType((int)clientmsg.SceneDetailType.SCENEDETAIL_GEN_ELITE));
            if (!ListHelper.IsNullOrEmpty(attachAchievements))
                foreach (var item in attachAchievements)
                    CsharpSingleton<AchievementData>.Instance.MasterPassEctype(CsharpSingleton<PSEctypeCommon>.Instance.ectypeId, item);
        }
        //世界地图成就检测
        List<int> listTypes = new List<int>();
        listTypes.Add((int)clientmsg.SceneDetailType.SCENEDETAIL_GEN_NORMAL);
        listTypes.Add((int)clientmsg.SceneDetailType.SCENEDETAIL_GEN_GENERIC);
        listTypes.Add((int)clientmsg.SceneDetailType.SCENEDETAIL_GEN_AWAKEN);
        listTypes.Add((int)clientmsg.SceneDetailType.SCENEDETAIL_GEN_SUREKILL);
        CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(listTypes);
    }
    /// <summary>
    /// Tower fight reply: it clears the send flag, maps the floor to its level id, records that id
    /// globally and loads the level's map. A floor with no level ends after the flag is cleared.
    /// </summary>
    private void OnMsgFightRes(int floor)
    {
        _msgSending = false;
        int? ectypeId = CsharpSingleton<TowerData>.Instance.GetTowerEctypeIdFromFloor(floor);
        if (!ectypeId.HasValue)
        {
            return;
        }
        CsharpSingleton<GlobalSet>.Instance.EctypeId = ectypeId.Value;
        SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap(ectypeId.Value));
    }
    /// <summary>
    /// Fight reply: the level id comes from the message, not from `_EctypeID`, and the map is
    /// loaded from that id.
    /// </summary>
    private void OnMsgFightRequestRes(clientmsg.msgFightRequestRes msg)
    {
        CsharpSingleton<GlobalSet>.Instance.EctypeId = (int)msg.ectype_id;
        SceneCommon.Instance.LoadEctype(CsharpSingleton<DataLoad>.Instance.GetEctypeMap(CsharpSingleton<GlobalSet>.Instance.EctypeId));
    }
    /// <summary>
    /// Reply to a hard-level reset. It ignores other levels, then recomputes the entry limit before
    /// the sweep counts, which read it.
    /// </summary>
    private void OnHardDailyRes(int ectypeId)
    {
        //只处理当前副本
        if (ectypeId!= _EctypeID)
            return;

        InitHardLeftNums();
        InitSwipesNums();
    }
}
