/*
 * Shows one guild nest chapter: a map of ectype icons with progress and a row of raid boss icons,
 * and routes clicks on them to network requests or other forms. OnShowForm unboxes the chapter id
 * and calls Init, which hides the pooled icon lists, rebuilds them from GuildData and DataLoad,
 * and sets the chapter title sprite. OnEnable subscribes four MessageDispatcher handlers that
 * OnDisable removes, and two of them rerun Init with the stored ChapterId when boss or nest info
 * arrives. Icons call back into ChooseLevel and ChooseBoss through their DelegateMapLevel field,
 * and the boss models they create are parented under BossRoot, which this form destroys with
 * itself.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildNestChapter : UIForm
{
    [SerializeField]
    private UITexture m_Texture;
    [SerializeField]
    private UI_RuleTip m_GuildRule;
    [SerializeField]
    private UISprite   m_ChapterName;
    [SerializeField]
    private UILabel m_LabelTime;
    /// <summary>
    /// Shared parent for the boss models the icons instantiate; it is destroyed in OnDestroy, so
    /// any models under it go with the form.
    /// </summary>
    [SerializeField]
    private GameObject _BossRoot;
    [SerializeField]
    private Camera _BossUICamera;
    [SerializeField]
    private Camera _BossModelCamera;
    [SerializeField]
    private Camera _EctypeCamera;
    [SerializeField]
    private UI_GuildNestIcon m_PrefabIcon;
    [SerializeField]
    private UI_GuildNestBoss m_PrefabBoss;

    /// <summary>
    /// Set by Init and read by the message handlers, ChooseBoss and the rank button, so it holds
    /// the last chapter shown.
    /// </summary>
    protected int m_ChapterId;
    /// <summary>
    /// Icon pools that only grow: Init hides every entry, then reinitializes and shows as many as
    /// it needs, instantiating more only when the index reaches the current count.
    /// </summary>
    private List<UI_GuildNestIcon> m_IconList = new List<UI_GuildNestIcon>();
    private List<UI_GuildNestBoss> m_BossIcon = new List<UI_GuildNestBoss>();
    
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
            return _BossRoot.transform;
        }
    }

    public Camera EctypeCamera
    {
        get
        {
            return _EctypeCamera;
        }
    }

    public int ChapterId
    {
        get
        {
            return m_ChapterId;
        }
        set
        {
            m_ChapterId = value;
        }
    }

    private void OnDestroy()
    {
        if (null != _BossRoot)
        {
            UnityEngine.Object.Destroy(_BossRoot);
        }
    }

    #region Intefaces

    /// <summary>
    /// exData must be a boxed int; any other non-null type makes the unboxing cast throw
    /// InvalidCastException, and null leaves the form unchanged.
    /// </summary>
    public override void OnShowForm(object exData)
    {
        if (exData == null)
        {
            return;
        }
        
        int chapterId = (int)exData;
        Init(chapterId);
    }
    #endregion

    private void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Chapter1");
        // Each += here has a matching -= in OnDisable, so a hidden form gets no messages and
        // enabling it again does not add duplicate handlers.
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        MessageDispatcher.msgAckOpenGuildBoss += OnMsgOpenGuildBoss;
        MessageDispatcher.msgNotifyGuildBossInfo += OnMsgUpdateGuildBoss;
        MessageDispatcher.msgViewGuildNestInfoRes += OnMsgViewNest;

        NGUIExtensions.SetTextureEx(m_Texture, CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("gh-fbbg") ,false);
        // Prints the two daily boss windows, one per line, each as start-end with two-digit hours
        // and minutes; a start of 9 h 5 min prints as 09:05.
        NGUIExtensions.SetTextEx(m_LabelTime, StringHelper.FormatEx("{0:D2}:{1:D2}-{2:D2}:{3:D2}\n{4:D2}:{5:D2}-{6:D2}:{7:D2}", new object[] { GlobalValue.LuanchGuildBossStart.Hours,GlobalValue.LuanchGuildBossStart.Minutes,GlobalValue.LuanchGuildBossEnd.Hours, GlobalValue.LuanchGuildBossEnd.Minutes,GlobalValue.DinnerGuildBossStart.Hours, GlobalValue.DinnerGuildBossStart.Minutes, GlobalValue.DinnerGuildBossEnd.Hours,GlobalValue.DinnerGuildBossEnd.Minutes }));
    }

    void OnDisable()
    {
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
        MessageDispatcher.msgAckOpenGuildBoss -= OnMsgOpenGuildBoss;
        MessageDispatcher.msgNotifyGuildBossInfo -= OnMsgUpdateGuildBoss;
        MessageDispatcher.msgViewGuildNestInfoRes -= OnMsgViewNest;
    }

    /// <summary>
    /// Rebuilds the whole chapter view and can run many times for the same chapter, since every
    /// pooled icon is hidden first and only the ones still needed are shown again.
    /// </summary>
    private void Init(int chapterId)
    {
        m_ChapterId = chapterId;
        foreach (UI_GuildNestIcon icon in m_IconList)
        {
            icon.SetActiveEx(false);
        }
        foreach (UI_GuildNestBoss boss in m_BossIcon)
        {
            boss.SetActiveEx(false);
        }

        GuildNestChapter chapter = CsharpSingleton<GuildData>.Instance.GetNestChapter(chapterId);
        // An unknown chapter leaves every icon hidden and the title sprite unchanged.
        if (chapter == null)
        {
            return;
        }

        int iconIndex = 0;
        // Map of ectype id to progress; the loop below walks this copy and looks each id up again
        // in DataLoad and in the chapter.
        Dictionary<int,float> ectypeList = new Dictionary<int,float>();

        foreach (KeyValuePair<int, GuildNestEctype> icon in chapter.EctypeList)
        {
            ectypeList[icon.Key] = icon.Value.Progress;
        }
        
        foreach (KeyValuePair<int, float> icon in ectypeList)
        {
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(icon.Key);
            // A missing entry in either lookup ends Init at once, so the remaining icons stay
            // hidden and the boss row and title are not updated.
            if (ectype == null)
            {
                return;
            }

            GuildNestEctype guildNest = chapter.GetEctype(icon.Key);
            if (guildNest == null)
            {
                return;
            }

            // Each new icon is parented to this form with an identity local transform and wired to
            // ChooseLevel; its map position is set a few lines below.
            if (iconIndex >= m_IconList.Count)
            {
                UI_GuildNestIcon prefabIcon = Instantiate(m_PrefabIcon) as UI_GuildNestIcon;
                prefabIcon.transform.parent = this.transform;
                prefabIcon.transform.localPosition = Vector3.zero;
                prefabIcon.transform.localScale = Vector3.one;
                prefabIcon.transform.localRotation = Quaternion.identity;
                prefabIcon.DelegateMapLevel = ChooseLevel;
                m_IconList.Add(prefabIcon);
            }

            // In battle means another player entered less than ectype.TimeLimit seconds ago: with
            // a limit of 600, an entry 300 s ago by someone else gives true, while the local
            // player's own entry gives false.
            var isInBattle = ((DateTimeHelper.Now - guildNest.CurrMemberTime).TotalSeconds < ectype.TimeLimit)
                             && guildNest.CurrMemberName != PlayerData.Instance.Name;
            m_IconList[iconIndex].transform.SetLocalPos(ectype.Pos);
            m_IconList[iconIndex].Init(icon.Key, isInBattle, BossRoot, BossModelCamera, EctypeCamera, icon.Value);
            m_IconList[iconIndex].SetActiveEx(true);
            iconIndex++;
        }

        
        List<Ectype> bossSortList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(chapterId, EctypeType.Raid);
        
        Ectype ectypeBoss = CsharpSingleton<DataLoad>.Instance.GetEctype((int)CsharpSingleton<GuildData>.Instance.Boss.ectype_id);
        // Index of the guild's current boss ectype in this chapter's sorted raid list, or -1 when
        // that ectype is unknown or not in the list; it bounds how many boss icons are shown.
        int bossEctypeId = ectypeBoss != null ? bossSortList.IndexOf(ectypeBoss) : -1;
        if (!ListHelper.IsNullOrEmpty(bossSortList))
        {
            int bossinde = 0;
            float CurrHp = 0;
            // TotalHp starts at 1 so the division below never has a zero divisor; one monster with
            // last_hp 40 and max_hp 99 gives (100 - 40) / 100 = 0.6.
            float TotalHp = 1;
            for (int i = 0; i < CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info.Count; i++)
            {
                CurrHp = CurrHp + (int)CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info[i].last_hp;
                TotalHp = TotalHp + (int)CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info[i].max_hp;
            }


            iconIndex = 0;
            // A do-while, so the first boss in the list is always shown. It continues while bosses
            // remain and either the chapter is killed or the index has not passed the current
            // boss: with 3 bosses and bossEctypeId 1 it shows indices 0 and 1, and with -1 only
            // index 0.
            do
            {
                if (iconIndex >= m_BossIcon.Count)
                {
                    UI_GuildNestBoss prefabIcon = Instantiate(m_PrefabBoss) as UI_GuildNestBoss;
                    prefabIcon.transform.parent = this.transform;
                    prefabIcon.transform.localPosition = Vector3.zero;
                    prefabIcon.transform.localScale = Vector3.one;
                    prefabIcon.transform.localRotation = Quaternion.identity;
                    prefabIcon.DelegateMapLevel = ChooseBoss;
                    m_BossIcon.Add(prefabIcon);
                }

                // Every boss except the guild's current one counts as full progress 1; only the
                // current one shows its HP-based fraction.
                var progress = (long) CsharpSingleton<GuildData>.Instance.Boss.ectype_id != bossSortList[bossinde].ectypeId
                    ? 1
                    : (TotalHp - CurrHp)/TotalHp;

                // A boss is open only when the chapter is not in kill_chapter_id and its index is
                // at or before the current boss; with bossEctypeId -1 even index 0 is closed.
                bool CanOpen = true;

                if (CsharpSingleton<GuildData>.Instance.Boss.kill_chapter_id.Contains((uint) chapterId))
                {
                    CanOpen = false;
                }
                else if (bossEctypeId < bossinde)
                {
                    CanOpen = false;
                }
                
                m_BossIcon[iconIndex].transform.SetLocalPos(bossSortList[bossinde].Pos);
                m_BossIcon[iconIndex].Init(bossSortList[bossinde].ectypeId, bossSortList[bossinde].Pos, BossRoot,BossModelCamera,EctypeCamera,_BossUICamera, progress,
                    CanOpen);
                m_BossIcon[iconIndex].SetActiveEx(true);
                iconIndex++;
                bossinde++;
            }
            while (bossinde < bossSortList.Count
                   && (CsharpSingleton<GuildData>.Instance.Boss.kill_chapter_id.Contains((uint) chapterId) ||
                       bossEctypeId >= bossinde)
                );
        }

        SetCharatorName(m_ChapterId);
    }

    private void SetCharatorName(int chapterId)
    {
        // Only chapters 101 to 104 have a title sprite; any other id leaves the previous sprite in
        // place.
        if(chapterId==101)
        {
            NGUIExtensions.SetSpriteEx(m_ChapterName, "hdfb-lhby",true);
        }
        else if (chapterId == 102)
        {
            NGUIExtensions.SetSpriteEx(m_ChapterName, "hdfb-yycx", true);
        }
        else if (chapterId == 103)
        {
            NGUIExtensions.SetSpriteEx(m_ChapterName, "hdfb-zzdt", true);
        }
        else if (chapterId == 104)
        {
            NGUIExtensions.SetSpriteEx(m_ChapterName, "hdfb-hmzl", true);
        }
    }

    /// <summary>
    /// Delegate target for map icons: sends the ectype request and opens the ectype form with the
    /// same id.
    /// </summary>
    public void ChooseLevel(UI_GuildNestIcon icon)
    {
        NetMsg.Instance.SendGuildNestEctype(icon.EctypeID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_GuildEctype, icon.EctypeID);
    }

    /// <summary>
    /// Decides what a boss click does. Below the RaidLevel guild level only a tip appears. With no
    /// active boss (ectype_id 0) in a chapter that is recorded and not killed, plain members get a
    /// tip and other offices a yes/no box that opens the raid. Clicking the active boss enters it
    /// only inside either boss window, and any other boss ends in one of the tips.
    /// </summary>
    public void ChooseBoss(UI_GuildNestBoss icon)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(icon.EctypeID);
        if (ectype == null)
        {
            return;
        }

        if (CsharpSingleton<GuildData>.Instance.GuildLevel < CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel"))
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter1"), new object[] { CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel") }), true, TipsType.None);
            return;
        }

        if (CsharpSingleton<GuildData>.Instance.Boss.ectype_id == 0 && !CsharpSingleton<GuildData>.Instance.Boss.kill_chapter_id.Contains((uint)ectype.ChapterID) && CsharpSingleton<GuildData>.Instance.Boss.chapter_id_record.Contains((uint)ectype.ChapterID))
        {
            if (CsharpSingleton<GuildData>.Instance.SelfMember.OfficeID == enumGuildPosition.enumGuildPosition_Member)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter2"), true, TipsType.None);
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter3"),RaidBossCallback,ectype.ChapterID );
            }    
        }
        else
        {
            if (CsharpSingleton<GuildData>.Instance.Boss.ectype_id == icon.EctypeID)
            {
                TimeSpan now = DateTimeHelper.Now.TimeOfDay;
                // The comparisons are strict, so the exact start and end times count as outside
                // the window.
                if ((now > GlobalValue.LuanchGuildBossStart && now < GlobalValue.LuanchGuildBossEnd) || (now > GlobalValue.DinnerGuildBossStart && now < GlobalValue.DinnerGuildBossEnd))
                {
                    NetMsg.Instance.SendGuildNestEctype(icon.EctypeID);
                    SceneCommon.Instance.OpenUI(UIFlag.UI_GuildEctype, icon.EctypeID);
                }
                else
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter4"), true, TipsType.None);
                }
            }
            else
            {
                List<Ectype> bossSortList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(m_ChapterId, EctypeType.Raid);
                Ectype ectypeBoss = CsharpSingleton<DataLoad>.Instance.GetEctype(icon.EctypeID);
                // Index of the clicked boss in the chapter list, compared below with the index of
                // the guild's current boss.
                int bossEctype = ectypeBoss != null ? bossSortList.IndexOf(ectypeBoss) : -1;



                int checkBossEctype = 0;

                Ectype ectypeChecKBoss = CsharpSingleton<DataLoad>.Instance.GetEctype((int)CsharpSingleton<GuildData>.Instance.Boss.ectype_id);
                if (ectypeChecKBoss != null)
                {
                    if (bossSortList.Contains(ectypeChecKBoss))
                    {

                        checkBossEctype = bossSortList.IndexOf(ectypeChecKBoss);

                        // A current boss further along the list than the clicked one gets the same
                        // tip as a killed chapter.
                        if (checkBossEctype > bossEctype)
                        {
                            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter5"), true, TipsType.None);
                            return;
                        }
                        else if(checkBossEctype == bossEctype)
                        {
                            float CurrHp = 0;
                            float TotalHp = 1;
                            for (int i = 0; i < CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info.Count; i++)
                            {
                                CurrHp = CurrHp + (int)CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info[i].last_hp;
                                TotalHp = TotalHp + (int)CsharpSingleton<GuildData>.Instance.Boss.lst_monster_info[i].max_hp;
                            }

                            var progress = (long)CsharpSingleton<GuildData>.Instance.Boss.ectype_id != bossSortList[bossEctype].ectypeId
                                ? 1
                                : (TotalHp - CurrHp) / TotalHp;

                            if (progress >= 1)
                            {
                                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter5"), true, TipsType.None);
                                return;
                            }
                        }

                    }
                    else if (CsharpSingleton<GuildData>.Instance.Boss.kill_chapter_id.Contains((uint)m_ChapterId))
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter5"), true, TipsType.None);
                        return;
                    }
                }





                // Reached by every path above that did not return, including a clicked boss later
                // in the list than the current one.
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestChapter6"), true, TipsType.None);
            }
        }
    }
    /// <summary>
    /// Result of the open-raid box; param is the chapter id passed boxed to OpenMessageBoxYesNo,
    /// and nothing is sent on No.
    /// </summary>
    private void RaidBossCallback(bool yes, object param)
    {
        if (yes)
        {
            int chapterid = (int)param;
            NetMsg.Instance.SendOpenGuildRaid(chapterid);
        }
    }
    
    #region Btn

    public void OnBtnClose()
    {
        // Opens the guild form before closing this one by its UIID.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Guild, null);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnBtnRank()
    {
        NetMsg.Instance.SendGuildRank(m_ChapterId);
    }

    public void OnBtnRule()
    {
        if (null != m_GuildRule)
        {
            m_GuildRule.SetActiveEx(true);
            // The stored text marks line breaks as a backslash followed by n; these are turned
            // into real newlines before display.
            m_GuildRule.Init(CsharpSingleton<DataLoad>.Instance.enumText("GuildNestleInfo").Replace("\\n", "\n"));
        }
    }

    public void OnBtnEmbattle()
    {
        NetMsg.Instance.SendGuildHireList();
    }
    #endregion

    #region netmsg

    private void OnMsgDailyReset(clientmsg.msgClearDayDataNotify msg)
    {

    }
    private void OnMsgOpenGuildBoss(msgAckOpenGuildBoss msg)
    {
    }

    /// <summary>
    /// 感觉此刻应该重新初始化下界面
    /// </summary>
    private void OnMsgUpdateGuildBoss(msgNotifyGuildBossInfo msg)
    {
        Init(ChapterId);
    }

    private void OnMsgViewNest(msgViewGuildNestInfoRes msg)
    {
        // Rebuilds with the stored ChapterId, so a reply refreshes the icons of the chapter
        // already shown.
        Init(ChapterId);
    }
    #endregion

    public void ReturnHome()
    {
        SceneCommon.Instance.LoadMainCity();
    }
}
