/*
 * The guild nest chapter-select screen. Start fills each chapter cell once with its chapter name
 * and up to three boss heads, and hides cells with id 0 or with no boss or stage data. OnEnable
 * attaches handlers for the nest info reply and the daily reset, requests nest info and loads the
 * background. The reply handler shows the remaining daily tries, then marks each chapter as
 * unlocked or not and each of its bosses as killed or not. OnDisable detaches the handlers and
 * hides the background, which is shown again only when a reply arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildNest : MonoBehaviour
{

    #region RoomName
    [SerializeField]
    private UI_RuleTip m_GuildRule;
    [SerializeField]
    private UITexture m_TextureBG;
    [SerializeField]
    private Cell_GuildNestChapter[] m_ChapterList = new Cell_GuildNestChapter[0];
    [SerializeField]
    private UILabel _LeftTimes;
    #endregion
    /// <summary>
    /// Callback the owner assigns; OnBtnReturn invokes it after hiding this screen.
    /// </summary>
    public delegate void ShowGuildTween();
    #region PublicField
    public ShowGuildTween ShowguildTweenNest;
    #endregion

    #region MonoBehaviour
    void Start()
    {
        foreach (Cell_GuildNestChapter chapter in m_ChapterList)
        {
            if (chapter.ChapterID == 0)
            {
                chapter.SetActiveEx(false);
                continue;
            }
            List<KeyValuePair<int, Monster>> bosslist = CsharpSingleton<DataLoad>.Instance.GetChapterBossList(chapter.ChapterID, EctypeType.Raid);
            List<Ectype> ectypelist = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(chapter.ChapterID, EctypeType.Raid);
            if (bosslist != null &&
                ectypelist != null &&
                ectypelist.Count > 0)
            {
                // Bosses are taken from the end of the list and passed in C, B, A order; e.g.
                // bosses [x,y,z] give heads x,y,z, while two bosses [x,y] give "", x, y, so the
                // empty slots come first.
                Monster monsterA = bosslist.Count > 0 ? bosslist[bosslist.Count - 1].Value : null;
                Monster monsterB = bosslist.Count > 1 ? bosslist[bosslist.Count - 2].Value : null;
                Monster monsterC = bosslist.Count > 2 ? bosslist[bosslist.Count - 3].Value : null;
                chapter.SetBossHead(ectypelist[0].ChapterName,
                    monsterC != null ? monsterC.headIcon : string.Empty,
                    monsterB != null ? monsterB.headIcon : string.Empty,
                    monsterA != null ? monsterA.headIcon : string.Empty);
            }
            else
            {
                chapter.SetActiveEx(false);
            }
        }
    }

    void OnEnable()
    {
        // The handlers are attached before the request goes out and detached in OnDisable, so a
        // hidden screen receives no updates.
        MessageDispatcher.msgGuildNestInfoRes += OnMsgNest;
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        NetMsg.Instance.SendGuildNest();
        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("gh-fbbg"));
    }

    void OnDisable()
    {
        m_TextureBG.SetActiveEx(false);
        MessageDispatcher.msgGuildNestInfoRes -= OnMsgNest;
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
    }

    #endregion

    #region Callback

    /// <summary>
    /// Ends the guide step, hides the screen, then lets the owner react through ShowguildTweenNest
    /// when it is set.
    /// </summary>
    public void OnBtnReturn()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "NestClose");
        this.SetActiveEx(false);
        if(ShowguildTweenNest != null)
            ShowguildTweenNest();
    }

    public void OnBtnChapter(int chapterId)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Chapter1");
        SceneCommon.Instance.OpenUI(UIFlag.UI_GuildChapter, chapterId);
        CsharpSingleton<GuildData>.Instance.ChapterID = chapterId;
    }

    public void OnBtnRule()
    {
        if (null != m_GuildRule)
        {
            m_GuildRule.SetActiveEx(true);
            // The config text stores line breaks as a literal backslash-n, which is turned into
            // real newlines before display.
            m_GuildRule.Init(CsharpSingleton<DataLoad>.Instance.enumText("GuildNestleInfo").Replace("\\n", "\n"));
        }
    }

    #endregion

    #region 消息处理
    void OnMsgNest(clientmsg.msgGuildNestInfoRes msg)
    {
        m_TextureBG.SetActiveEx(true);
        // Remaining tries are the daily cap GuildNestle minus the guild's NestleTimes; e.g. 3 − 1
        // = 2 shows in plain text, while 0 or less is wrapped in the color tag [ff3607]…[-].
        int LeftTimes = CsharpSingleton<DataLoad>.Instance.enumValue("GuildNestle") - CsharpSingleton<GuildData>.Instance.NestleTimes;
        _LeftTimes.SetTextEx(LeftTimes <= 0 ? CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNest1") + "[ff3607]" + LeftTimes.ToString() + "[-]" : CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNest1") + LeftTimes.ToString());
        foreach (Cell_GuildNestChapter chapter in m_ChapterList)
        {
            // The chapter whose id equals the configured GuildNestStart is always unlocked; any
            // other chapter takes Complete from the record fetched with ChapterID − 1, or false
            // when there is none.
            GuildNestChapter nestChapter = CsharpSingleton<GuildData>.Instance.GetNestRecord(chapter.ChapterID - 1);
            bool findComplete = false;
            if (CsharpSingleton<DataLoad>.Instance.enumValue("GuildNestStart") == chapter.ChapterID)
            {
                findComplete = true;
            }
            else
                findComplete = nestChapter != null ? nestChapter.Complete : false;
            List<KeyValuePair<int, Monster>> monsterlist = CsharpSingleton<DataLoad>.Instance.GetChapterBossList(chapter.ChapterID, EctypeType.Raid);
            // Continues, so a chapter with no boss list or no stages is skipped and the chapters
            // after it are still refreshed.
            if (monsterlist == null) continue;
            // The guild's current boss stage is located in this chapter's sorted stage list, and
            // its index counts how many bosses before it are killed.
            Ectype bossEctype = CsharpSingleton<DataLoad>.Instance.GetEctype((int)CsharpSingleton<GuildData>.Instance.Boss.ectype_id);
            List<Ectype> ectypelist = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(chapter.ChapterID, EctypeType.Raid);
            if (ListHelper.IsNullOrEmpty(ectypelist)) continue;

            // Worked case: the chapter is not in kill_chapter_id, there are 3 bosses and the boss
            // stage is at index 2, so A is true (2>0), B is true (2>1) and C is false. A boss
            // stage outside this chapter gives −1 and marks no boss, unless the whole chapter is
            // listed as killed, which marks every existing boss.
            bool chapterKilled = CsharpSingleton<GuildData>.Instance.Boss.kill_chapter_id.Contains((uint)chapter.ChapterID);
            int bossIndex = bossEctype != null ? ectypelist.IndexOf(bossEctype) : -1;
            bool killedA = monsterlist.Count > 0 && (chapterKilled || bossIndex > 0);
            bool killedB = monsterlist.Count > 1 && (chapterKilled || bossIndex > 1);
            bool killedC = monsterlist.Count > 2 && (chapterKilled || bossIndex > 2);
            chapter.Init(findComplete, killedA, killedB, killedC);
        }
        return;

    }
    /// <summary>
    /// The daily reset refreshes only the remaining-tries label; chapter marks wait for the next
    /// nest reply.
    /// </summary>
    void OnMsgDailyReset(clientmsg.msgClearDayDataNotify msg)
    {
        int LeftTimes = CsharpSingleton<DataLoad>.Instance.enumValue("GuildNestle") - CsharpSingleton<GuildData>.Instance.NestleTimes;
        _LeftTimes.SetTextEx(LeftTimes <= 0 ? CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNest1") + ":[ff3607]" + LeftTimes.ToString() + "[-]" : CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNest1") + LeftTimes.ToString());
    }
    #endregion
}
