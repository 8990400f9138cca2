/*
 * Shows the stages of one chapter on the world map for the chosen difficulty, along with the
 * chapter's star total, its star-reward chests and a timed random-boss entry. Init is the central
 * refresh. It rebuilds the per-stage star table from the player's history, places and initializes
 * the level icons, and then updates the chapter labels, page arrows, chest states and star count.
 * The paging, mode-switch, level-up, look-up and deep-link handlers each call Init. Claiming a
 * chest is a request/response pair: BtnBox stores the slot in AwardIndex and sends a request, and
 * AckStarAward reads that slot when the server reply arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

///4级界面，关卡主界面，用于显示章节中的关卡
public class UI_MapEctype : MonoBehaviour
{
    /// <summary>
    /// Callback fired by OnBtnClose, and only while the GlobalSet CanShowMapTween flag is set.
    /// </summary>
    public delegate void ShowTween();
    public ShowTween ShowMapTween = null;

    [SerializeField]
    private UILabel _LabelCharactor = null;    //章节名称
    [SerializeField]
    private UILabel _LabelCharactorNum = null;   //章节编号

    [SerializeField]
    private UISprite _SpriteNomal = null;   //普通精英切换标签
    [SerializeField]
    private UISprite _SpriteElite = null;
    /// <summary>
    /// BossRoot and the two cameras are passed to each level icon's Init; an icon is left hidden if
    /// any of them is missing.
    /// </summary>
    [SerializeField]
    private Transform _BossRoot = null;
    [SerializeField]
    private Camera _BossModelCamera = null;
    [SerializeField]
    private Camera _EctypeCamera = null;
    [SerializeField]
    private UILabel m_LockElite = null;
    [SerializeField]
    private UITexture m_TextureBack;

    //关卡信息
    [SerializeField]
    private List<UI_MapLevelIcon> _ListLevelIcons = null;
    /// <summary>
    /// Together with m_Tweenpos, this drives the entrance animation that ShowECTween restarts.
    /// </summary>
    [SerializeField]
    private UIPlayTween m_TweenPlay = null;
    [SerializeField]
    private TweenPosition m_Tweenpos = null;

    //随机boss信息
    [SerializeField]
    private GameObject m_RandomBoss = null;    //随机boss
    [SerializeField]
    private UILabel m_LabelRandomBossTime = null; //随机boss剩余时间
    [SerializeField]
    private UITexture m_RandomBossIcon = null;   //随机bossIcon
    [SerializeField]
    private UILabel m_LabelRamdomBoss = null; //随机boss名称
    /// <summary>
    /// Hidden when the entrance tween starts and shown by TweenFinish once every stage of the
    /// chapter has reported a finished tween.
    /// </summary>
    [SerializeField]
    private GameObject m_EctypeBoss = null;

    //左右切换的箭头
    [SerializeField]
    private GameObject m_LeftPage = null;  //左箭头
    [SerializeField]
    private GameObject m_RightPage = null;    //右箭头
    [SerializeField]
    private UILabel m_LabelReminder = null;   //提示精英

    /// <summary>
    /// 总星数
    /// </summary>
    [SerializeField]
    private UILabel m_LabelStarNum = null;

    /// <summary>
    /// 星星宝箱按钮
    /// </summary>
    [SerializeField]
    private List<GameObject> m_lstBoxOpenGobj = null;
    /// <summary>
    /// Parallel to m_lstBoxOpenGobj. Index i in both lists is the same chest slot and the same
    /// entry in the chapter's StarAward list.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_lstBoxCloseGobj = null;

    /// <summary>
    /// 宝箱奖励提示
    /// </summary>
    [SerializeField]
    private GameObject m_AwardTipGobj = null;
    [SerializeField]
    private List<ItemIcon> m_lstAwardIcon = null;
    [SerializeField]
    private List<GameObject> m_lstOpenEffect = null;

    /// <summary>
    /// Shown by OnEnable only while elite is unlocked and guide marker {14100} is missing;
    /// OnBtnElite hides it.
    /// </summary>
    [SerializeField]
    private GameObject m_EliteTips = null;

    /// <summary>
    /// VIP权限
    /// </summary>
    [SerializeField]
    private UISprite _spriteVip1;


    /// <summary>
    /// Current difficulty. Init assigns it only after the chapter's stage list and the latest-level
    /// stage have both been found.
    /// </summary>
    protected EctypeType _DifMode = EctypeType.Normal;

    /// <summary>
    /// Chapter on screen. It keeps the invalid value until the first Init that gets past its two
    /// lookups.
    /// </summary>
    protected int _ChapterId = EctypeConfig.ECTYPE_INVALID;

    protected int _LastedLevelId = EctypeConfig.ECTYPE_INVALID;
    /// <summary>
    /// Recomputed from player data on every read, using whatever _DifMode holds at that moment, and
    /// cached in the backing field.
    /// </summary>
    public int LastedLevelId
    {
        get
        {
            if (_DifMode == EctypeType.Normal)
                _LastedLevelId = PlayerData.Instance.GetLastNormalLevel(true);
            else
                _LastedLevelId = PlayerData.Instance.GetLastEliteLevel(true);

            return _LastedLevelId;
        }
    }

    //每个星阶段
    public Dictionary<int, int> ectypeStar = new Dictionary<int, int>();

    /// <summary>
    /// Chest slot (0 to 2) last pressed, recorded by onTooltip; InintAwardIcon uses it to choose
    /// which chest's rewards to preview. -1 means no chest has been pressed yet.
    /// </summary>
    private int BoxIndex = -1;

    /// <summary>
    /// Slot passed to BtnBox. AckStarAward reads it later to flip that chest to its opened state.
    /// </summary>
    private int AwardIndex = -1;

    /// <summary>
    /// True when the random boss id equals 90001. That case skips the time-limit check in
    /// ShowRandomBoss and BtnRandonBossDown, and suppresses the countdown in Update.
    /// </summary>
    private bool IsRandomBossSpecialLimit = false;

    public Camera BossModelCamera
    {
        get
        {
            return _BossModelCamera;
        }
    }

    public Transform BossRoot
    {
        get
        {
            return _BossRoot;
        }
    }

    public Camera EctypeCamera
    {
        get
        {
            return _EctypeCamera;
        }
    }

    /// <summary>
    /// Shows the random boss once, then wires the icon taps to ChooseLevel and subscribes to the
    /// press, player-data, look-up and chest-reply events. OnDestroy removes those last five.
    /// </summary>
    void Start()
    {
        ShowRandomBoss();
        foreach (var item in _ListLevelIcons)
        {
            item.DelegateTap += ChooseLevel;
        }

        UICamera.onPress += onTooltip;

        PlayerData.DelegateRandomBoss += MsgNotifyRandomBoss;
        PlayerData.DelegateUpdateArrayExp += OnMasterLevelup;
        CsharpSingleton<UICommom>.Instance.DelegateEctypeLookUpReturn += OnLookUpReturn;

        MessageDispatcher.msgAckChapterStarAward += AckStarAward;
    } 

    void OnDestroy()
    {
        PlayerData.DelegateRandomBoss -= MsgNotifyRandomBoss;
        PlayerData.DelegateUpdateArrayExp -= OnMasterLevelup;
        MessageDispatcher.msgAckChapterStarAward -= AckStarAward;
        CsharpSingleton<UICommom>.Instance.DelegateEctypeLookUpReturn -= OnLookUpReturn;

        UICamera.onPress -= onTooltip;
    }

    /// <summary>
    /// Does nothing when no level icons are assigned. Otherwise the completed-guide extra data is
    /// checked for markers like {14000}, so each guide starts only while its marker is absent and
    /// its own condition holds.
    /// </summary>
    void OnEnable()
    {
        if (_ListLevelIcons.Count <= 0)
            return;

        string extraData = PlayerData.Instance.GetExtraData(ExtraConditionEnum.COMPLETE_GUIDE);

        if (!extraData.Contains("{14000}"))
        {
            if (PlayerData.Instance.Level >= DataLoad.Instance.enumValue("EliteUnlock"))
                CsharpSingleton<GuideAgent>.Instance.StartGuide(14000, false);
        }

        if (!extraData.Contains("{56000}"))
        {
            if (PlayerData.Instance.RandomBossID == 90001)
                CsharpSingleton<GuideAgent>.Instance.StartGuide(56000, false);
        }

        // The elite hint stays visible until guide 14100 is recorded as complete; OnBtnElite
        // starts that guide.
        if (PlayerData.Instance.Level >= DataLoad.Instance.enumValue("EliteUnlock") && !extraData.Contains("{14100}"))
            MTExtensions.SetActiveEx(m_EliteTips, true);
        else
            MTExtensions.SetActiveEx(m_EliteTips, false);

        // Replays the entrance animation each time the panel is enabled.
        ShowECTween();
    }

    /// <summary>
    /// Requires the chapter's award list to have at least as many entries as there are chest slots;
    /// otherwise the chests are left untouched.
    /// </summary>
    private void ShowStarAward(int chapterID)
    {
        List<StarAward> list = DataLoad.Instance.GetStarAwardByChapter(chapterID, _DifMode);
        if (null == list) return;
        if (list.Count < m_lstBoxCloseGobj.Count) return;

        for (int i = 0; i < m_lstBoxCloseGobj.Count; i++)
        {
            // A chest counts as claimed when its award Index is in the player's claimed-award set.
            bool bIsReach = PlayerData.Instance.m_StarAwardList.Contains((uint)list[i].Index);

            // Only the third slot has the extra visibility rule. In Normal mode, if it is
            // unclaimed, it is faded to a small alpha in chapter 1 for the BL camp or in chapter 3
            // for other camps, and the VIP sprite is shown instead. In every other case it stays
            // at full alpha with the VIP sprite hidden.
            if (i == 2)
            {
                bool bVisible = true;
                if (_DifMode == EctypeType.Normal)
                {
                    if (!bIsReach)
                    {
                        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
                        {
                            if (chapterID == 1) bVisible = false;
                        }
                        else
                        {
                            if (chapterID == 3) bVisible = false;
                        }
                    }
                }

                SetButtonAlpha(m_lstBoxCloseGobj[i], bVisible ? 1f : 0.003921569f);
                MTExtensions.SetActiveEx(_spriteVip1, bVisible ? false : true);
            }

            // For every slot, exactly one of the closed and opened objects is active, chosen by
            // the claimed state.
            MTExtensions.SetActiveEx(m_lstBoxCloseGobj[i], !bIsReach);
            MTExtensions.SetActiveEx(m_lstBoxOpenGobj[i], bIsReach);
        }
    }

    /// <summary>
    /// Applies the same alpha to the sprite and to all four UIButton state colors, so hover, press
    /// or disable tinting does not bring back a different opacity.
    /// </summary>
    private void SetButtonAlpha(GameObject obj, float alpha)
    {
        if (null == obj) return;

        UISprite sp = obj.GetComponent<UISprite>();
        if (null != sp) sp.alpha = alpha;

        UIButton btn = obj.GetComponent<UIButton>();
        if (null != btn)
        {
            Color cc = btn.defaultColor;
            cc.a = alpha;
            btn.defaultColor = cc;

            cc = btn.hover;
            cc.a = alpha;
            btn.hover = cc;
            cc = btn.pressed;
            cc.a = alpha;
            btn.pressed = cc;
            cc = btn.disabledColor;
            cc.a = alpha;
            btn.disabledColor = cc;
        }      
    }

    /// <summary>
    /// Adds up the stars of the chapter's stages in display order and skips the -1 entries that
    /// Init gives to locked stages. For example, stars {3, 3, 2, -1} give 8.
    /// </summary>
    private int GetStarNum()
    {
        int num = 0;
        List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(_ChapterId, _DifMode);
        if (null == listEctypes) return 0;

        int count = Math.Min(listEctypes.Count, _ListLevelIcons.Count);

        // Only the first _ListLevelIcons.Count stages are summed, so a chapter with more stages
        // than icon slots counts only the shown ones. If the chapter has fewer stages than slots,
        // all of its stages are summed.
        for (int i = 0; i < count; i++)
        {
            if (ectypeStar[listEctypes[i].ectypeId] < 0) continue;
            
            num += ectypeStar[listEctypes[i].ectypeId];
        }

        return num;
    }

    /// <summary>
    /// Returns true only when the chest index is within the award list, the chapter's star total
    /// reaches that award's ReachStarNum, and the award is not yet claimed. For example, with a
    /// threshold of 12, a total of 10 returns false, and a total of 14 returns true unless the
    /// award was already claimed.
    /// </summary>
    private bool VeryFyBox(int value)
    {
        int num = 0;
        List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(_ChapterId, _DifMode);
        if (null == listEctypes) return false;

        List<StarAward> listAward = DataLoad.Instance.GetStarAwardByChapter(_ChapterId, _DifMode);
        if (ListHelper.IsNullOrEmpty<StarAward>(listAward)) return false;

        if (value < 0 || value > listAward.Count - 1) return false;

        // Uses the same summing rule as GetStarNum. It indexes listEctypes by icon slot, up to
        // the smaller of the stage and slot counts.
        for (int i = 0; i < _ListLevelIcons.Count && i < listEctypes.Count; i++)
        {
            if (ectypeStar[listEctypes[i].ectypeId] < 0) continue;
            num += ectypeStar[listEctypes[i].ectypeId];
        }

        if (num >= listAward[value].ReachStarNum)
        {
            if (PlayerData.Instance.m_StarAwardList.Contains((uint)listAward[value].Index)) return false;
        }
        else return false;

        return true;
    }

    /// <summary>
    /// AwardIndex is stored before the check, so a later server reply can find the slot. A chest
    /// that cannot be claimed opens the reward preview, filled from BoxIndex, which onTooltip set
    /// when the chest was pressed.
    /// </summary>
    public void BtnBox(int value)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Chest1");

        AwardIndex = value;
        if (!VeryFyBox(value))
        {
            InintAwardIcon();
            MTExtensions.SetActiveEx(m_AwardTipGobj, true);
            return;
        }

        List<StarAward> listAward = DataLoad.Instance.GetStarAwardByChapter(_ChapterId, _DifMode);
        if (ListHelper.IsNullOrEmpty<StarAward>(listAward)) return;

        // Only sends the request. The chest's visuals and the claimed set change in AckStarAward
        // when the reply comes back.
        NetMsg.Instance.SendReqStarAward(listAward[value].Index);
    }

    public void HideTips()
    {
        MTExtensions.SetActiveEx(m_AwardTipGobj, false);
    }

    /// <summary>
    /// Restarts both tweens from the beginning, hides the boss object and resets TweenCount, so
    /// TweenFinish counts the new run from zero.
    /// </summary>
    public void ShowECTween()
    {
        m_TweenPlay.resetIfDisabled = true;
        m_TweenPlay.Play(true);
        m_Tweenpos.ResetToBeginning();
        m_Tweenpos.enabled = true;
        MTExtensions.SetActiveEx(m_EctypeBoss, false);

        TweenCount = 0;
    }

    /// <summary>
    /// Both tween-finished callbacks share one counter through TweenFinish.
    /// </summary>
    public void OnBossTweenFinish()
    {
        TweenFinish();
    }

    public void OnTweenFinish()
    {
        TweenFinish();
    }

    /// <summary>
    /// Each call plays the pop-up sound and advances TweenCount, and the boss object appears once
    /// the count reaches the chapter's stage count. With 6 stages, it appears on the sixth call. If
    /// the audio clip cannot be loaded, the method returns before counting.
    /// </summary>
    private void TweenFinish()
    {
        AudioClip clip = CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tubiaotanchu");
        if (null == clip)
            return;

        NGUITools.PlaySound(clip);

        List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(_ChapterId, _DifMode);
        if (null == listEctypes) return;
        TweenCount++;

        if (TweenCount >= listEctypes.Count)
        {
            MTExtensions.SetActiveEx(m_EctypeBoss, true);
        }
    }

    /// <summary>
    /// Hidden first, and shown again only when the daily check passes and either the time-limit
    /// check passes or the special boss id is active. Any failed lookup of the stage or its boss
    /// also leaves the entry hidden.
    /// </summary>
    public void ShowRandomBoss()
    {
        MTExtensions.SetActiveEx(m_RandomBoss, false);

        IsRandomBossSpecialLimit = PlayerData.Instance.RandomBossID == 90001;

        bool bIsDailyPass = PlayerData.Instance.IsRandomBossDailyPass();
        bool bIsTimeLimitPass = PlayerData.Instance.IsRandomBossTimeLimit();
        if (!bIsDailyPass)
            return;
        if (!bIsTimeLimitPass && !IsRandomBossSpecialLimit)
            return;

        Ectype ectype = DataLoad.Instance.GetEctype((int)PlayerData.Instance.RandomBossID);
        if (ectype == null)
            return;

        Monster bossMonster = ectype.GetBoss();
        if (bossMonster == null)
            return;

        m_LabelRamdomBoss.SetTextEx(bossMonster.name);
        m_RandomBossIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(bossMonster.headIcon), true);

        // The special boss id has no countdown, matching Update's early return.
        MTExtensions.SetActiveEx(m_LabelRandomBossTime, !IsRandomBossSpecialLimit);

        MTExtensions.SetActiveEx(m_RandomBoss, true);
    }

    /// <summary>
    /// The star table is replaced first, so if a lookup below fails it stays empty while the
    /// chapter and mode keep their previous values.
    /// </summary>
    public void Init(int chapterId, EctypeType mode)
    {
        ectypeStar = new Dictionary<int, int>();

        List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(chapterId, mode);
        if (null == listEctypes) return;

        // This lookup only guards against a missing latest-level stage. LastedLevelId is evaluated
        // with the mode held before this call's assignment below.
        Ectype ectype = DataLoad.Instance.GetEctype(LastedLevelId);

        if (ectype == null)
            return;

        _ChapterId = chapterId;
        _DifMode = mode;

        MTExtensions.SetActiveEx(_SpriteNomal, _DifMode == EctypeType.Normal);
        MTExtensions.SetActiveEx(_SpriteElite, _DifMode != EctypeType.Normal);
        // The elite reminder text is loaded only in Hard mode and is hidden otherwise.
        MTExtensions.SetActiveEx(m_LabelReminder, _DifMode == EctypeType.Hard);
        if (_DifMode == EctypeType.Hard) m_LabelReminder.SetTextEx(DataLoad.Instance.enumText("EliteTips").ToString());

        // Each stage gets its stored star count if the history has it, 0 if it is the latest
        // playable stage, and -1 if it is locked. For example, stages {101, 102, 103}, with 101
        // cleared at 3 stars and 102 latest, give {101:3, 102:0, 103:-1}.
        foreach (Ectype tInfo in listEctypes)
        {
            if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(tInfo.ectypeId))
            {
                ectypeStar[tInfo.ectypeId] = PlayerData.Instance.m_HistoryRecord.LevelData[tInfo.ectypeId].Star;
            }
            else if (tInfo.ectypeId == LastedLevelId)
            {
                ectypeStar[tInfo.ectypeId] = 0;
            }
            else
            {
                ectypeStar[tInfo.ectypeId] = -1;
            }
        }

        // Every icon is first hidden and moved to the origin. An icon is placed and shown only
        // when a stage exists for its slot, that stage has a star value of 0 or more, and the boss
        // root and both cameras are set.
        for (int i = 0; i < _ListLevelIcons.Count; ++i)
        {
            MTExtensions.SetActiveEx(_ListLevelIcons[i], false);
            _ListLevelIcons[i].transform.SetLocalPos(Vector3.zero);

            if (i >= listEctypes.Count)
                continue;

            if (!ectypeStar.ContainsKey(listEctypes[i].ectypeId))
                continue;

            if (ectypeStar[listEctypes[i].ectypeId] < 0)
                continue;


            if (null == _ListLevelIcons[i] || null == BossRoot || null == BossModelCamera || null == EctypeCamera)
                continue;

            // The icon's position comes from the stage configuration, and its star value and the
            // latest level id are passed on to it.
            _ListLevelIcons[i].transform.SetLocalPos(listEctypes[i].Pos);
            _ListLevelIcons[i].Init(listEctypes[i].ectypeId, BossRoot, BossModelCamera, EctypeCamera, ectypeStar[listEctypes[i].ectypeId], LastedLevelId);
            MTExtensions.SetActiveEx(_ListLevelIcons[i], true);
        }

        // The lock label shows the elite unlock level and is visible only while the player is
        // below it.
        m_LockElite.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_MapEctype1"), DataLoad.Instance.enumValue("EliteUnlock")));
        MTExtensions.SetActiveEx(m_LockElite, PlayerData.Instance.Level < DataLoad.Instance.enumValue("EliteUnlock"));

        // Runs after the icon loop because it reads the stage id of the first icon, and after
        // _ChapterId is set because the arrows and chests depend on it.
        SetCharatorName();
        ShowLeftOrRightPage();
        ShowStarAward(chapterId);
        m_LabelStarNum.SetTextEx(GetStarNum().ToString());
        // The star total is computed twice, once for the label and once for the chest effects.
        ShowOpenEffect(GetStarNum());

        m_TextureBack.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("bgd"), false);
    }

    /// <summary>
    /// Runs every frame. The remaining time is the random boss time minus now, plus the configured
    /// ExtraTime seconds.
    /// </summary>
    void Update()
    {
        if (IsRandomBossSpecialLimit)
            return;

        System.TimeSpan time = PlayerData.Instance.RandomBossTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, DataLoad.Instance.enumValue("ExtraTime"));

        // Formats the Hours, Minutes and Seconds components, so any whole days in the span are not
        // shown. A span of 1:02:03 gives 1, 2, 3.
        m_LabelRandomBossTime.SetTextEx(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_MapEctype2"), time.Hours, time.Minutes, time.Seconds));

        // Truncated total seconds of zero or less hide the entry. It is shown again only when
        // ShowRandomBoss runs.
        if ((int)time.TotalSeconds <= 0)
            MTExtensions.SetActiveEx(m_RandomBoss, false);
    }

    //检查符合条件的星宝箱，显示打开特效
    private void ShowOpenEffect(int starnum)
    {
        // Clears every chest effect, then lights effect 0, 1 or 2 when the star count reaches 12,
        // 18 or 24 and that award is unclaimed. These fixed thresholds do not come from
        // ReachStarNum. For example, 19 stars with chest 0 already claimed lights only effect 1.
        // At least three award entries and three effects are expected.
        List<StarAward> list = new List<StarAward>();
        list = DataLoad.Instance.GetStarAwardByChapter(_ChapterId, _DifMode);
        if (null == list) return;

        for (int i = 0; i < m_lstOpenEffect.Count; i++)
            MTExtensions.SetActiveEx(m_lstOpenEffect[i], false);

        if (starnum >= 12 && !PlayerData.Instance.m_StarAwardList.Contains((uint)list[0].Index))
            MTExtensions.SetActiveEx(m_lstOpenEffect[0], true);

        if (starnum >= 18 && !PlayerData.Instance.m_StarAwardList.Contains((uint)list[1].Index))
            MTExtensions.SetActiveEx(m_lstOpenEffect[1], true);

        if (starnum >= 24 && !PlayerData.Instance.m_StarAwardList.Contains((uint)list[2].Index))
            MTExtensions.SetActiveEx(m_lstOpenEffect[2], true);
    }

    /// <summary>
    /// Runs for every UICamera press or release. The closed and opened versions of a chest map to
    /// the same slot, and presses on any other object leave BoxIndex unchanged.
    /// </summary>
    public void onTooltip(GameObject obj, bool value)
    {
        if (obj == m_lstBoxCloseGobj[0] || obj == m_lstBoxOpenGobj[0]) BoxIndex = 0;
        if (obj == m_lstBoxCloseGobj[1] || obj == m_lstBoxOpenGobj[1]) BoxIndex = 1;
        if (obj == m_lstBoxCloseGobj[2] || obj == m_lstBoxOpenGobj[2]) BoxIndex = 2;
    }

    //奖励必掉物品
    private void InintAwardIcon()
    {
        // Hides all preview icons, then fills one icon per reward of the chest in BoxIndex,
        // passing each reward pair's Key and Value to the icon. Nothing is filled while BoxIndex
        // is outside 0 to 2.
        int i = 0;
        for (i = 0; i < m_lstAwardIcon.Count; i++)
            MTExtensions.SetActiveEx(m_lstAwardIcon[i], false);

        List<StarAward> list = new List<StarAward>();
        list = DataLoad.Instance.GetStarAwardByChapter(_ChapterId, _DifMode);
        if (null == list) return;

        if (BoxIndex < 0 || BoxIndex > 2) return;

        for (i = 0; i < list[BoxIndex].ListRewards.Count; i++)
        {
            MTExtensions.SetActiveEx(m_lstAwardIcon[i], true);
            m_lstAwardIcon[i].Init(list[BoxIndex].ListRewards[i].Key, list[BoxIndex].ListRewards[i].Value, 0);
            m_lstAwardIcon[i].SetIconNameColor(Color.white);
            m_lstAwardIcon[i].SetName(list[BoxIndex].ListRewards[i].Key);
        }
    }

    /// <summary>
    /// The chapter labels come from the stage assigned to the first icon, so they follow whatever
    /// stage id that icon currently holds.
    /// </summary>
    private void SetCharatorName()
    {
        if (_ListLevelIcons.Count == 0)
            return;

        if (null != _ListLevelIcons[0])
        {
            Ectype ectype = DataLoad.Instance.GetEctype(_ListLevelIcons[0].EctypeID);
            if (ectype == null)
                return;
            _LabelCharactorNum.SetTextEx(GetChapter(PlayerData.Instance.Camp, ectype.ChapterID));
            _LabelCharactor.SetTextEx(ectype.ChapterName);
        }
    }

    /// <summary>
    /// Maps the chapter's position within the camp to localized tips ItemPathIcon1 through
    /// ItemPathIcon20. Positions outside 1 to 20 give an empty label.
    /// </summary>
    private string GetChapter(enumCampType campType, int chapter)
    {
        int iChapter = DataLoad.Instance.GetChapterIndex(campType, chapter);
        switch (iChapter)
        {
            case 1: return DataLoad.Instance.GetClientTips("ItemPathIcon1");
            case 2: return DataLoad.Instance.GetClientTips("ItemPathIcon2");
            case 3: return DataLoad.Instance.GetClientTips("ItemPathIcon3");
            case 4: return DataLoad.Instance.GetClientTips("ItemPathIcon4");
            case 5: return DataLoad.Instance.GetClientTips("ItemPathIcon5");
            case 6: return DataLoad.Instance.GetClientTips("ItemPathIcon6");
            case 7: return DataLoad.Instance.GetClientTips("ItemPathIcon7");
            case 8: return DataLoad.Instance.GetClientTips("ItemPathIcon8");
            case 9: return DataLoad.Instance.GetClientTips("ItemPathIcon9");
            case 10: return DataLoad.Instance.GetClientTips("ItemPathIcon10");
            case 11: return DataLoad.Instance.GetClientTips("ItemPathIcon11");
            case 12: return DataLoad.Instance.GetClientTips("ItemPathIcon12");
            case 13: return DataLoad.Instance.GetClientTips("ItemPathIcon13");
            case 14: return DataLoad.Instance.GetClientTips("ItemPathIcon14");
            case 15: return DataLoad.Instance.GetClientTips("ItemPathIcon15");
            case 16: return DataLoad.Instance.GetClientTips("ItemPathIcon16");
            case 17: return DataLoad.Instance.GetClientTips("ItemPathIcon17");
            case 18: return DataLoad.Instance.GetClientTips("ItemPathIcon18");
            case 19: return DataLoad.Instance.GetClientTips("ItemPathIcon19");
            case 20: return DataLoad.Instance.GetClientTips("ItemPathIcon20");
            default: return string.Empty;
        }
    }

    /// <summary>
    /// An icon in slots 0 to 7 ends the guide step named after its position, for example slot 2
    /// ends Level3.
    /// </summary>
    public void ChooseLevel(UI_MapLevelIcon icon, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.WorldMap)
    {
        if (_ListLevelIcons.IndexOf(icon) == 0)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level1");
        if (_ListLevelIcons.IndexOf(icon) == 1)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level2");
        if (_ListLevelIcons.IndexOf(icon) == 2)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level3");
        if (_ListLevelIcons.IndexOf(icon) == 3)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level4");
        if (_ListLevelIcons.IndexOf(icon) == 4)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level5");
        if (_ListLevelIcons.IndexOf(icon) == 5)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level6");
        if (_ListLevelIcons.IndexOf(icon) == 6)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level7");
        if (_ListLevelIcons.IndexOf(icon) == 7)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Level8");


        //不能跳关
        if (_DifMode == EctypeType.Hard)
        {
            List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(_ChapterId, EctypeType.Normal);
            int index = _ListLevelIcons.IndexOf(icon);
            if (index < 0 || index >= listEctypes.Count) return;

            Ectype info = listEctypes[index];
            if (!PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(info.ectypeId))
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_MapEctype3") + info.mapDispName, true, TipsType.None);
                return;
            }
        }

        // Opens the stage panel with the icon's stage id, its stars and the caller's source.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(icon.EctypeID, icon.Stars, from));
    }

    /// <summary>
    /// Uses the same two checks as ShowRandomBoss, each with its own tip on failure. The stage
    /// opens with 0 stars and no source.
    /// </summary>
    public void BtnRandonBossDown()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "RandBoss");

        bool bIsDailyPass = PlayerData.Instance.IsRandomBossDailyPass();
        if (!bIsDailyPass)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_MapEctype4"), true, TipsType.None);
            return;
        }

        bool bIsTimeLimitPass = PlayerData.Instance.IsRandomBossTimeLimit();
        if (!bIsTimeLimitPass && !IsRandomBossSpecialLimit)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_MapEctype5"), true, TipsType.None);
            return;
        }

        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam((int)PlayerData.Instance.RandomBossID, 0, EctypeParam.enumComeFrom.None));
    }

    /// <summary>
    /// Open the level. Support deep link.
    /// </summary>
    /// <param name="chapterId">Chapter identifier.</param>
    /// <param name="mode">Mode.</param>
    /// <param name="EctypeId">Ectype identifier.</param>
    public bool OpenLevel(int chapterId, EctypeType mode, int EctypeId, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.WorldMap)
    {
        // Init always runs, so the requested chapter is displayed even when it is closed. Every
        // icon whose stage id matches is opened, and the return value reports only whether the
        // chapter is open, not whether a match was found.
        Init(chapterId, mode);
        bool bIsChapterOpen = PlayerData.Instance.IsChapterOpen(chapterId, mode);
        if (bIsChapterOpen)
        {
            for (int i = 0; i < _ListLevelIcons.Count; i++)
            {
                if (_ListLevelIcons[i].EctypeID == EctypeId)
                {
                    ChooseLevel(_ListLevelIcons[i], from);
                }
            }
        }

        return bIsChapterOpen;
    }

    public void OnBtnClose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "ChapterReturn");

        // The map tween runs on close only while the global flag is set, and the flag is cleared
        // on every close.
        MTExtensions.SetActiveEx(this, false);
        if (CsharpSingleton<GlobalSet>.Instance.CanShowMapTween)
        {
            if (ShowMapTween != null)
            {
                ShowMapTween();
            }
        }
        CsharpSingleton<GlobalSet>.Instance.CanShowMapTween = false;
    }

    /// <summary>
    /// Switches to the chapter that contains the player's latest Normal stage and replays the
    /// entrance animation.
    /// </summary>
    public void OnBtnGeneral()
    {
        int id = PlayerData.Instance.GetLastNormalLevel(false);

        Ectype info = DataLoad.Instance.GetEctype(id);

        if (info == null)
            return;

        Init(info.ChapterID, EctypeType.Normal);
        ShowECTween();
    }

    /// <summary>
    /// Below the unlock level nothing happens except ending the guide step. Otherwise the elite
    /// guide starts, its hint is hidden, and the view switches to the latest elite stage's chapter
    /// in Hard mode.
    /// </summary>
    public void OnBtnElite()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Elite");

        if (PlayerData.Instance.Level < DataLoad.Instance.enumValue("EliteUnlock"))
            return;

        CsharpSingleton<GuideAgent>.Instance.StartGuide(14100, false);
        MTExtensions.SetActiveEx(m_EliteTips, false);

        int id = PlayerData.Instance.GetLastEliteLevel(false);

        Ectype info = DataLoad.Instance.GetEctype(id);

        if (info == null)
            return;

        Init(info.ChapterID, EctypeType.Hard);
        ShowECTween();
    }

    /// <summary>
    /// Moves one step back in the camp's chapter order. An index of 0 or below means the first
    /// chapter or one not in the list, and nothing happens. Going left needs no clear check.
    /// </summary>
    public void OnBtnLeftPage()
    {
        List<int> listChapter = DataLoad.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        if (listChapter.Count == 0)
            return;

        int index = listChapter.IndexOf(_ChapterId);

        if (index <= 0)
            return;

        Init(listChapter[index - 1], _DifMode);
        ShowECTween();
        ShowLeftOrRightPage();
    }

    /// <summary>
    /// Both arrows start visible. The left arrow is hidden at the first chapter, or when the
    /// chapter is not in the list (IndexOf gives -1), and the right arrow is hidden at the last
    /// chapter. With [1, 2, 3] and chapter 3, only the left arrow stays. An empty list leaves both
    /// arrows visible.
    /// </summary>
    public void ShowLeftOrRightPage()
    {
        MTExtensions.SetActiveEx(m_RightPage, true);
        MTExtensions.SetActiveEx(m_LeftPage, true);
        List<int> listChapter = DataLoad.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        if (listChapter.Count == 0) return;

        int index = listChapter.IndexOf(_ChapterId);

        if (index - 1 < 0)
            MTExtensions.SetActiveEx(m_LeftPage, false);
        if (index == listChapter.Count - 1)
            MTExtensions.SetActiveEx(m_RightPage, false);
    }

    /// <summary>
    /// Returns the chapter AddIndex places after ChapterId in the camp order, or -1 past the end.
    /// With [1, 2, 3], chapter 3 plus 1 gives -1, and a chapter not in the list plus 1 gives the
    /// first chapter.
    /// </summary>
    private int GetChapter(int ChapterId, int AddIndex, EctypeType typeModel)
    {
        List<int> listChapter = DataLoad.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        if (null == listChapter) return -1;

        int index = listChapter.IndexOf(ChapterId);
        if (index + AddIndex >= listChapter.Count) return -1;
        return listChapter[index + AddIndex];
    }


    /// <summary>
    /// Counts the history records whose stage belongs to this chapter and mode. The chapter counts
    /// as clean when there are at least as many records as the chapter has stages. For example, 7
    /// records for an 8-stage chapter gives false.
    /// </summary>
    private bool IsChapterClean(int ChapterId, EctypeType typeModel)
    {
        List<int> listClean = new List<int>();
        List<int> listCClean = new List<int>();

        List<Ectype> listEctypes = DataLoad.Instance.GetEctypeSortFromChapter(ChapterId, typeModel);
        if (null == listEctypes) return false;

        foreach (var item in PlayerData.Instance.m_HistoryRecord.LevelData)
        {
            Ectype chapter = DataLoad.Instance.GetEctype(item.Value.LevelID);

            if (chapter == null)
                continue;

            if (chapter.ectypeType == typeModel)
            {
                if (!listClean.Contains(chapter.ChapterID))
                    listClean.Add(chapter.ChapterID);
                if (chapter.ChapterID == ChapterId)
                    listCClean.Add(chapter.ectypeId);
            }
        }

        if (listCClean.Count < listEctypes.Count) return false;

        return listClean.Contains(ChapterId);
    }

    /// <summary>
    /// True only when the camp's chapter list contains the id.
    /// </summary>
    private bool IsContainChapter(int ChapterId)
    {
        List<int> listChapter = DataLoad.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        if (null == listChapter) return false;

        if (listChapter.Contains(ChapterId)) return true;

        return false;
    }

    /// <summary>
    /// Moving right needs every stage of the current chapter cleared. If the next chapter is not
    /// open yet, a tip shows the level limit of that chapter's stage from GetChapterEctype.
    /// </summary>
    public void OnBtnRightPage()
    {
        if (!IsChapterClean(_ChapterId, _DifMode))
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_MapEctype6")), true, TipsType.None);
            return;
        }

        int iChapterInex = GetChapter(_ChapterId, 1, _DifMode);

        if (!PlayerData.Instance.IsChapterOpen(iChapterInex, _DifMode))
        {
            Ectype chapter = DataLoad.Instance.GetChapterEctype(iChapterInex, _DifMode);

            if (chapter == null)
                return;

            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_MapEctype7"), chapter.LevelLimit), true, TipsType.None);
            return;
        }

        Init(iChapterInex, _DifMode);
        ShowECTween();

        ShowLeftOrRightPage();
    }

    /// <summary>
    /// Refreshes the random-boss entry whenever player data raises its event.
    /// </summary>
    public void MsgNotifyRandomBoss()
    {
        ShowRandomBoss();
    }

    /// <summary>
    /// Both arguments are ignored. Re-running Init on the current chapter and mode refreshes
    /// level-gated parts such as the elite lock label.
    /// </summary>
    void OnMasterLevelup(int level, int exp)
    {
        Init(_ChapterId, _DifMode);
    }

    /// <summary>
    /// The value is treated as a stage id, and the view switches to that stage's chapter and
    /// difficulty.
    /// </summary>
    public void OnLookUpReturn(int value)
    {
        Ectype info = DataLoad.Instance.GetEctype(value);
        if (info == null)
            return;

        Init(info.ChapterID, info.ectypeType);
    }

    public void ReturnHome()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "MainCity");

        SceneCommon.Instance.LoadMainCity();
    }

    /// <summary>
    /// 收到领取宝箱响应
    /// </summary>
    /// <param name="msg"></param>
    private void AckStarAward(msgAckChapterStarAward msg)
    {
        // Marks the award as claimed whenever its data exists, even if no slot is pending. The
        // chest visuals, the reward box and the effect change only when AwardIndex from BtnBox is
        // a valid slot.
        if (msg == null) return;

        StarAward starAward = DataLoad.Instance.GetStarAward((int)msg.index);
        if (starAward == null) return;

        PlayerData.Instance.m_StarAwardList.Add(msg.index);

        if (AwardIndex < 0 || AwardIndex >= m_lstBoxCloseGobj.Count) return;
        MTExtensions.SetActiveEx(m_lstBoxCloseGobj[AwardIndex], false);
        MTExtensions.SetActiveEx(m_lstBoxOpenGobj[AwardIndex], true);

        //领取奖励提示
        SceneCommon.Instance.OpenMessageBoxItems(string.Empty, starAward.ListRewards, OnConfirm, starAward.ListRewards);

        //隐藏特效
        MTExtensions.SetActiveEx(m_lstOpenEffect[AwardIndex], false);
    }

    /// <summary>
    /// The confirm flag is ignored. The reward display appears only when the parameter is a list of
    /// int pairs.
    /// </summary>
    private void OnConfirm(bool value, object param)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "ChestConfirm");

        List<KeyValuePair<int, int>> list = param as List<KeyValuePair<int, int>>;
        if (list != null)
        {
            SceneCommon.Instance.ShowReward(list);
        }
    }

    /// <summary>
    /// Number of finished entrance tweens in the current run. ShowECTween resets it and TweenFinish
    /// increments it.
    /// </summary>
    private int TweenCount = 0;
}
