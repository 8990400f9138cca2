/*
 * Drives a guild nest dungeon screen: given a dungeon id, it shows either a boss-raid panel or a
 * normal-stage panel, filled from static dungeon data and the shared GuildData state. OnEnable
 * subscribes its handlers to server replies and UI close events, and OnDisable removes them, so
 * replies only reach a visible form. Buttons send requests through NetMsg, and the replies come
 * back through those handlers to open or fill other forms. The raid time windows are loaded only
 * on the boss path, and BtnTeam compares against them, so before that they hold zero spans.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;

public class UI_GuildNestLookup : UIForm {

    [SerializeField]
    private UILabel                         m_LevelName;
    [SerializeField]
    private UIButton                        m_Button;
    [SerializeField]
    private UI_GuildRank                    m_GuildRank;
    [SerializeField]
    private UI_GuildMonsterIcon             m_BossIcon;
    [SerializeField]
    private UILabel                         m_LabelBossLeftTime;
    [SerializeField]
    private UILabel                         m_LabelNormalLeftTime;
    [SerializeField]
    private GameObject                      m_NormalRaid;
    [SerializeField]
    private GameObject                      m_BossRaid;
    [SerializeField]
    private UI_SiegeSkill                   m_SkillInfo;
    [SerializeField]
    private UI_Contribute                   m_Contribute;
    [SerializeField]
    private UITexture                       m_TextureBG;
    [SerializeField]
    private UILabel                         m_Time1;
    [SerializeField]
    private UILabel                         m_Time2;
    [SerializeField]
    private UILabel                         m_LabelLock;
    [SerializeField]
    private BagGrid                         m_AwardGrid;

    /// <summary>
    /// Slots for the normal stage's monsters, filled in dictionary order; monsters beyond the slot
    /// count are not shown.
    /// </summary>
    [SerializeField]
    private List<UI_GuildMonsterIcon>       m_MonsterList = new List<UI_GuildMonsterIcon>();
    /// <summary>
    /// Set by OnShowForm and InitNormal; the buttons use it, and OnMsgNestEctype uses it to filter
    /// replies.
    /// </summary>
    protected int m_EctypeID;
    /// <summary>
    /// Start and end times of two daily raid windows (A and B), set by InitActivityTime and
    /// compared with the time of day in BtnTeam.
    /// </summary>
    System.TimeSpan StartTimeA;
    System.TimeSpan EndTimeA;
    System.TimeSpan StartTimeB;
    System.TimeSpan EndTimeB;

    /// <summary>
    /// Lets OpenGuildBossUI open the boss raid form once per team list reply; CloseUI resets it
    /// when that form closes.
    /// </summary>
    bool isFirstOpenUI = true;

    public int EctypeID 
    {
        get { return m_EctypeID; }
    }
    void OnEnable()
    {
         MessageDispatcher.msgGuildMembersListRes += OnGetHelper;
        MessageDispatcher.msgViewGuildNestInfoRes += OnMsgNestEctype;
        MessageDispatcher.msgGuildEctypeRankRes += OnMsgGuildEctypeRank;
        MessageDispatcher.msgAckGuildBossContributeList += AckGuildContributeList;
        MessageDispatcher.msgAckGuildBossTeamList += OpenGuildBossUI;
        // Needed so closing the boss raid form resets isFirstOpenUI.
        CsharpSingleton<UIManager>.Instance.OnCloseUI += CloseUI;

        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("gh-fbbg"));
    }
    void OnDisable()
    {
        MessageDispatcher.msgGuildMembersListRes -= OnGetHelper;
        MessageDispatcher.msgViewGuildNestInfoRes -= OnMsgNestEctype;
        MessageDispatcher.msgGuildEctypeRankRes -= OnMsgGuildEctypeRank;
        MessageDispatcher.msgAckGuildBossContributeList -= AckGuildContributeList;
        MessageDispatcher.msgAckGuildBossTeamList -= OpenGuildBossUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= CloseUI;
    }
    public override void OnShowForm(object exData)
    {
        // The cast throws if exData is null or not a boxed int.
        int ectypeID = (int)exData;
        m_EctypeID = ectypeID;
        // The id goes into GuildData before the null check below, so an unknown id is still
        // recorded.
        CsharpSingleton<GuildData>.Instance.RaidEctypeId = ectypeID;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeID);
        if (ectype == null) return;

        // Exactly one of the two panels is active, chosen by whether the dungeon is a raid.
        m_BossRaid.SetActiveEx(ectype.ectypeType == EctypeType.Raid);
        m_NormalRaid.SetActiveEx(ectype.ectypeType != EctypeType.Raid);

        if (ectype.ectypeType == EctypeType.Raid)
        {
            CsharpSingleton<GuildData>.Instance.BossEctypeID = ectype.ectypeId;
            InitBoss(ectype);
            InitAwardsIcons(ectype);
            m_LevelName.SetTextEx(ectype.mapDispName);
            // Remaining boss time is BattleTime minus BossTime, shown as "0" when not positive;
            // for example 3 minus 1 shows "2".
            if ((float)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("BattleTime") - CsharpSingleton<GuildData>.Instance.BossTime <= 0f)
            {
                m_LabelBossLeftTime.SetTextEx("0");
            }
            else
            {
                m_LabelBossLeftTime.SetTextEx(((float)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("BattleTime") - CsharpSingleton<GuildData>.Instance.BossTime).ToString());
            }
        }
        else
        {
            InitNormal(ectypeID);
        }
    }

    void OnMsgGuildEctypeRank(msgGuildEctypeRankRes msg)
    {
        m_GuildRank.SetActiveEx(true);
        // Called on the rank reply that BtnRank asks for.
        m_GuildRank.InintEctypeRank(msg);
    }

    void InitNormal(int ectypeId)
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null) return;
        GuildNestEctype nestEctype = CsharpSingleton<GuildData>.Instance.GetNestEctype(ectype.ectypeId);
        // Without nest info nothing below runs, so the labels and the button keep their earlier
        // state.
        if (nestEctype == null) return;
        m_EctypeID = ectypeId;
        CsharpSingleton<GuildData>.Instance.RaidEctypeId = ectypeId;
        InitMosterIcons(ectype);
        // The challenge button is hidden once the stage is complete.
        m_Button.SetActiveEx(!nestEctype.Complete);
        m_LevelName.SetTextEx(ectype.mapDispName);

        // Remaining attempts are the GuildNestle limit minus attempts used; 5 minus 5 gives 0,
        // which is wrapped in NGUI colour markup to show it in red.
        int time = CsharpSingleton<DataLoad>.Instance.enumValue("GuildNestle") - CsharpSingleton<GuildData>.Instance.NestleTimes;
        m_LabelNormalLeftTime.SetTextEx(time <= 0 ? "[ff3607]" + time.ToString() + "[-]" : time.ToString());
    }

    void InitAwardsIcons(Ectype ectype)
    {
        if (ectype == null) return;
        // When there are no awards the grid is not re-initialised and keeps whatever it showed
        // before.
        if (ectype.RaidAward.Count == 0) return;
        List<int> awards = new List<int>();
        for (int i = 0; i < ectype.RaidAward.Count; i++)
        {
            awards.Add(ectype.RaidAward[i]);
        }
        if (awards.Count > 0)
        {
            m_AwardGrid.Init(awards, InitItem);
        }
    }

    void InitItem(ItemIcon icon, int data)
    {
        // Callback that the award grid calls for each cell with one award id.
        icon.Init(data, 0, 0);
    }

    void InitMosterIcons(Ectype ectype)
    {
        GuildNestEctype nestInfo = CsharpSingleton<GuildData>.Instance.GetNestEctype(ectype.ectypeId);
        if (nestInfo == null) return;
        // The nest's current session picks which monster set of the dungeon is shown.
        int session = nestInfo.Session;
        Dictionary<int, Monster> monsters = ectype.GetMonsterListFromSession(session);
        if (null == monsters) return;
        // All slots are hidden first, so slots left from a larger earlier set do not stay visible.
        for (int i = 0; i < m_MonsterList.Count; i++)
        {
            m_MonsterList[i].SetActiveEx(false);
        }
        int index = 0;
        foreach (var item in monsters)
        {
            if (index < m_MonsterList.Count)
            {
                // Each icon gets the monster's id and its progress, looked up by session and
                // dictionary key.
                m_MonsterList[index].Init(item.Value.monsterID, nestInfo.MonsterProgress(session, item.Key));
                m_MonsterList[index].SetActiveEx(true);
            }
            index++;
        }
    }

    void InitBoss(Ectype ectype)
    {
        GuildBoss guidlBoss = CsharpSingleton<GuildData>.Instance.Boss;
        if (guidlBoss == null) return;
        Monster monster = ectype.GetBoss();
        if (monster == null) return;
        float curPro = 0;
        float maxHP = 0f;
        float lastHP = 0f;
        // HP is summed over every boss monster entry; the icon gets the damage fraction 1 -
        // last/max, so max 1000 and last 250 give 0.75, and a max of 0 gives 1.
        foreach (var temp in guidlBoss.lst_monster_info)
        {
            maxHP += temp.max_hp;
            lastHP += temp.last_hp;
        }
        if (maxHP == 0)
        {
            curPro = 0;
        }
        else
        {
            curPro = lastHP / maxHP;
        }
        m_BossIcon.Init(monster.monsterID, 1 - curPro);
        m_BossIcon.SetActiveEx(true);
        // This is the only place the raid windows are loaded.
        InitActivityTime();
    }

    public void OnBtnReturn()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnBtnChallenge()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(EctypeID);
        if (ectype == null) return;
        GuildNestEctype nestEctype = CsharpSingleton<GuildData>.Instance.GetNestEctype(EctypeID);
        if (nestEctype == null) return;

        // Blocked when another member started this stage less than TimeLimit seconds ago; the
        // player who started it is not blocked.
        bool first = (DateTimeHelper.Now - nestEctype.CurrMemberTime).TotalSeconds < ectype.TimeLimit && nestEctype.CurrMemberName != PlayerData.Instance.Name;
        if (first)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestLookup1"), true, TipsType.None);
            return;
        }
        else
        {
            // Blocked with a message box once the attempts used reach the GuildNestle limit.
            if (CsharpSingleton<GuildData>.Instance.NestleTimes >= CsharpSingleton<DataLoad>.Instance.enumValue("GuildNestle"))
            {
                SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestLookup2"));
                return;
            }
            else
            {
                // The reply reaches OnGetHelper, which opens the embattle form.
                NetMsg.Instance.SendGuildHireList();
            }
        }
    }
    void InitActivityTime()
    {
        // RaidTime1 and RaidTime2 bound window A, and RaidTime3 and RaidTime4 bound window B.
        StartTimeA = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime1"));
        EndTimeA = GetActivityTime(CsharpSingleton<DataLoad>.Instance .GetRaidRuleText("RaidTime2"));
        StartTimeB = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime3"));
        EndTimeB = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime4"));
        m_Time1.SetTextEx("[00ff4e]" + StartTimeA.ToString() + "-" + EndTimeA.ToString() + "[-],[00ff4e]" + StartTimeB.ToString()  + "-" + EndTimeB.ToString() + "[-]");
    }
    void OnGetHelper(msgGuildMembersListRes msg)
    {
        // The reply's contents are not read; it only triggers opening the embattle form.
        SceneCommon.Instance.OpenUI(UIFlag.UI_GuildEmbattle, OnOpenEmbattle);
    }
    void OnOpenEmbattle(UIForm uiForm)
    {
        UI_GuildEmbattle embattle = (UI_GuildEmbattle)uiForm;
        if (null == embattle) return;
        // The embattle form gets the player's dungeon retinue and the shown dungeon id.
        embattle.Init(PlayerData.Instance.EctypeRetinue(), m_EctypeID);
    }
    void OnMsgNestEctype(msgViewGuildNestInfoRes msg)
    {
        if (msg.nest_ectype == null) return;
        // Refreshes only when the reply is for the dungeon on screen; the id is widened to ulong
        // to match the message field.
        if (msg.nest_ectype.ectype_id == (ulong)EctypeID)
        {
            InitNormal(EctypeID);
        }
    }
    public void BtnRank()
    {
        NetMsg.Instance.SendGuildEctypeRank(EctypeID);
    }
    public void Close()
    {
        m_GuildRank.SetActiveEx(false);
    }
    public void BtnSkill()
    {
        // The skill panel is activated before the boss lookup, so it stays open even when no boss
        // is found.
        m_SkillInfo.SetActiveEx(true);
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(EctypeID);
        Monster monster = ectype.GetBoss();
        if (monster == null) return;
        m_SkillInfo.Init(monster);
    }
    public void BtnContribute()
    {
        // The reply reaches AckGuildContributeList, which shows the contribution panel.
        NetMsg.Instance.ReqGuildContributeList();

    }
    public void AckGuildContributeList(msgAckGuildBossContributionList msg)
    {
        m_Contribute.SetActiveEx(true);
        m_Contribute.Init(msg.guild_boss_contribution_for_show);

    }
    /// <summary>
    /// 获取CSV时间
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public System.TimeSpan GetActivityTime(string str)
    {
        if (StringHelper.IsNullOrBlank(str))
        {
            Debug.LogError("The time info is null!");
        }
        // The first three parsed entries are hours, minutes and seconds; entries 20, 30 and 0 give
        // 20:30:00.
        int[] temp = JsonHelper.ToIntArray(str);
        if (temp.Length < 3)
        {
            Debug.LogError("CSV was wrong");
        }
        System.TimeSpan itms = new System.TimeSpan(temp[0],temp[1],temp[2]);
        return itms;

        
    }
    public void BtnTeam()
    {
        //获取现在时间
        System.TimeSpan nowtime;
        System.DateTime time = DateTimeHelper.Now;
        // Only the time of day is kept, so it can be compared with the window spans.
        nowtime = new System.TimeSpan(time.Hour, DateTimeHelper.Now.Minute, DateTimeHelper.Now.Second);
        // Checked before the windows: if the boss battle time is used up, a tip is shown instead.
        if (CsharpSingleton<GuildData>.Instance.BossTime >= CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("BattleTime"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestLookup3"), true, TipsType.None);
            return;
        }
        else
        {
            // Both ends are inclusive; with windows 12:00-13:00 and 20:00-21:00, a click at 20:30
            // sends the request.
            if ((nowtime >= StartTimeA && nowtime <= EndTimeA) || (nowtime >= StartTimeB && nowtime <= EndTimeB))
            {
                // The reply reaches OpenGuildBossUI.
                NetMsg.Instance.ReqGuildBossRaidTeamList();
            }
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestLookup4"), true, TipsType.None);
            }
            
            

        }
        
        
    }
    void CloseUI(UIFlag flag)
    {
        if (flag==UIFlag.UI_GuildBossRaid)
        {
            // Lets the next team list reply open the boss raid form again.
            isFirstOpenUI = true;
        }
    }

    /// <summary>
    /// 打开公会世界BossUi
    /// </summary>
    /// <param name="msg"></param>
    void OpenGuildBossUI(NotifyGuldBossTeamList msg)
    {
        if (!isFirstOpenUI)
        {
            return;
        }
        else
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_GuildBossRaid, (object)null);
            // The guild form is closed once the boss raid form is opened.
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Guild);
        }
        isFirstOpenUI = false;
    }

    public void FastSetFormation()
    {
        // Opens the quick formation form, passing 2 as its show data.
        SceneCommon.Instance.OpenUI(UIFlag.UI_FastSetArry, 2);
    }
}
