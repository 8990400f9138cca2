/*
 * Drives a carousel of activity-dungeon chapters. Init() gathers the activity chapter ids and
 * sorts them by when each next opens; Init(int) then lays out five wrapped neighbours around the
 * selected index, fills the remaining-entries label, rewards and job logos, and stores the index
 * in GlobalSet. Dragging moves a tween by a drag amount that Update carries past ±128 to call
 * OnPageLeftFinish or OnPageRightFinish, which re-run Init(int) with the neighbouring index. A
 * chapter counts as open on its listed weekdays, each window lasting until 5 a.m. of the next day.
 * A separate panel shows the random boss and counts down its remaining time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ActivityEctype : UIForm
{
    #region Define
    [SerializeField]
    private UILabel m_LabelTime;
    [SerializeField]
    private UILabel m_LabelLeftTimes;
    [SerializeField]
    private UILabel m_LabelMiddle;
    [SerializeField]
    private UISprite m_SpriteTop;
    [SerializeField]
    private UISprite m_SpriteLeft;
    [SerializeField]
    private UISprite m_SpriteMiddle;
    [SerializeField]
    private UISprite m_SpriteRight;
    [SerializeField]
    private UISprite m_SpriteEnd;
    [SerializeField]
    private UIPlayTween m_TweenRight;
    [SerializeField]
    private UIPlayTween m_TweenLeft;
    [SerializeField]
    private GameObject m_DragTarget;
    [SerializeField]
    private UITexture m_TextureBG;
    [SerializeField]
    private List<UISprite> m_lstspriteTittle = new List<UISprite>();
    [SerializeField]
    private List<ItemIcon> m_ItemList = new List<ItemIcon>();
    [SerializeField]
    private List<UISprite> m_LogoList = new List<UISprite>();
    [SerializeField]
    private UI_ActivityDifficulty m_Difficulty;
    [SerializeField]
    private GameObject m_LightGo;

    //神秘boss
    [SerializeField]
    private GameObject m_GobjRandomBoss;
    [SerializeField]
    private UILabel m_LabelRandomBoss;
    [SerializeField]
    private UITexture m_SpriteRandomBoss;
    [SerializeField]
    private UILabel m_RandomBossTime;
    #endregion

    #region MemberVariables
    /// <summary>
    /// Index into ChapterList of the chapter shown in the centre; Init(int) clamps it and the page
    /// handlers wrap it.
    /// </summary>
    private int Middle = 0;
    private List<int> ChapterList = new List<int>();

    /// <summary>
    /// Sprite name per chapter id; every id in ChapterList must be a key here (1 to 6), or the
    /// lookups in Init(int) throw.
    /// </summary>
    private Dictionary<int, string> Level = new Dictionary<int, string>()
    {
        {1, "hdfb-daozei"}, {2,"hdfb-lianjin"}, {3, "hdfb-tushuguan"}, {4, "hdfb-daojian"}, {5, "hdfb-heishi" }, {6, "hdfb-caihongdao" },
    };

    /// <summary>
    /// Horizontal drag distance in pixels; ±128 is a full page, and the sign picks the left or
    /// right tween.
    /// </summary>
    private float mDragAmount = 0;
    private bool mDraging = false;
    private Vector3 mMiddleScale = Vector3.one;
    #endregion
    #region Common
    /// <summary>
    /// The UI open/close and random-boss handlers are bound for the whole lifetime here, while the
    /// drag and daily-reset handlers in OnEnable follow the enable state. The middle sprite's scale
    /// is captured before Init so Init(int) can restore it each time.
    /// </summary>
    void Start()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
        PlayerData.DelegateRandomBoss += NotifyRandomBoss;
        mMiddleScale = m_SpriteMiddle.transform.localScale;
        Init();
    }

    private void OnDestroy()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        PlayerData.DelegateRandomBoss -= NotifyRandomBoss;
    }

    /// <summary>
    /// Hides this form while the UI_FastSetArry form is open; OnCloseUI shows it again when that
    /// form closes.
    /// </summary>
    void OnOpenUI(UIForm ui)
    {
        if (ui.UIID == UIFlag.UI_FastSetArry)
        {
            this.SetActiveEx(false);
        }
    }

    void OnCloseUI(UIFlag ui)
    {
        if (ui == UIFlag.UI_FastSetArry)
        {
            this.SetActiveEx(true);
        }
    }

    void OnEnable()
    {
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        UICamera.onDragStart += OnDragStart;
        UICamera.onDrag += OnDrag;
        UICamera.onDragEnd += OnDragEnd;
    }

    void Init()
    {
        //神秘boss
        ShowRandomBoss();

        m_TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fenjiedi"), false);

        // Guide 45003 starts only while extra data 1 lacks the {45000} token, and guide 45000 is
        // recorded at the same time.
        CsharpSingleton<GuideAgent>.Instance.EnterModule("ActivityEctype");
        string strOpenUI = PlayerData.Instance.GetExtraData(1);
        if (!strOpenUI.Contains("{45000}"))
        {
            CsharpSingleton<GuideAgent>.Instance.RecordGuide(45000);
            CsharpSingleton<GuideAgent>.Instance.StartGuide(45003);
        }

        List<Ectype> ectypeList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Activity);
        if (ListHelper.IsNullOrEmpty(ectypeList))
            return;

        // Collects each distinct chapter id of the activity ectypes, keeping the order the sorted
        // list gives them.
        for (int i = 0; i < ectypeList.Count; ++i)
        {
            if (!ChapterList.Contains(ectypeList[i].ChapterID))
                ChapterList.Add(ectypeList[i].ChapterID);
        }

        // Orders chapters by their next opening day within a week. For each chapter, the first of
        // the next seven days whose weekday matches a StartTime (or, before 5 a.m., the day after
        // one) gives now plus that many days plus the chapter id in hours. Example: on Monday at
        // 10:00, chapter 3 opening Monday yields now+3h and chapter 5 opening Wednesday yields
        // now+2d+5h; the difference is -50 hours, so chapter 3 sorts first. A chapter with no
        // ectype compares equal to any other.
        ChapterList.Sort((x, y) =>
        {
            Ectype ex = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(x, EctypeType.Activity);
            if (ex == null)
                return 0;
            Ectype ey = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(y, EctypeType.Activity);
            if (ey == null)
                return 0;

            DateTime now = DateTimeHelper.Now;
            DateTime nextTime = now;
            for (int i = 0; i < 7; ++i)
            {
                DateTime t = now.AddDays(i);
                for (int j = 0; j < ex.StartTime.Count; ++j)
                {
                    if ((int)t.DayOfWeek == ex.StartTime[j] && now.Hour >= 5
                        || ((int)t.DayOfWeek == (ex.StartTime[j] + 1) % 7 && now.Hour < 5))
                    {
                        nextTime = t.AddHours(x);
                        break;
                    }
                }
                // nextTime stays equal to now until a match is found, so a chapter with no match
                // in seven days keeps now.
                if (nextTime != now)
                    break;
            }

            DateTime nextTime2 = now;
            for (int i = 0; i < 7; ++i)
            {
                DateTime t = now.AddDays(i);
                for (int j = 0; j < ey.StartTime.Count; ++j)
                {
                    if ((int)t.DayOfWeek == ey.StartTime[j] && now.Hour >= 5
                        || ((int)t.DayOfWeek == (ey.StartTime[j] + 1) % 7 && now.Hour < 5))
                    {
                        nextTime2 = t.AddHours(y);
                        break;
                    }
                }
                if (nextTime2 != now)
                    break;
            }

            // The difference is truncated to whole hours; the chapter id offset makes chapters
            // opening on the same day compare by id.
            return (int)(nextTime - nextTime2).TotalHours;
        });

        // Restores the centre index saved by the previous Init(int) call or reset to 0 by
        // OnBtnClose.
        Init(CsharpSingleton<GlobalSet>.Instance.ActivityEctypeIndex);
    }

    #region RandomBoss
    public void NotifyRandomBoss()
    {
        ShowRandomBoss();
    }
    bool IsRandomBossSpecialLimit = false;
    /// <summary>
    /// The panel is hidden first and shown only when the daily pass holds and either the time limit
    /// applies or the boss id is 90001. In the 90001 case the countdown label stays hidden and
    /// Update skips it. A missing ectype or boss leaves the panel hidden.
    /// </summary>
    public void ShowRandomBoss()
    {
        m_GobjRandomBoss.SetActiveEx(false);
        IsRandomBossSpecialLimit = PlayerData.Instance.RandomBossID == 90001;
        bool isOpenRandomBoss = PlayerData.Instance.IsRandomBossDailyPass();
        bool isRandomBossLimit = PlayerData.Instance.IsRandomBossTimeLimit();

        if (!isOpenRandomBoss) return;
        if (!isRandomBossLimit && !IsRandomBossSpecialLimit) return;

        Ectype ect = CsharpSingleton<DataLoad>.Instance.GetEctype((int)PlayerData.Instance.RandomBossID);
        if (ect == null)
            return;
        Monster boss = ect.GetBoss();
        if (boss == null)
            return;

        m_LabelRandomBoss.SetTextEx(boss.name);
        m_SpriteRandomBoss.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(boss.headIcon), true);

        m_RandomBossTime.SetActiveEx(!IsRandomBossSpecialLimit);
        m_GobjRandomBoss.SetActiveEx(true);
    }

    /// <summary>
    /// Re-checks the same conditions as ShowRandomBoss, using the IsRandomBossSpecialLimit value
    /// cached by its last call, and shows a tip for whichever check fails.
    /// </summary>
    public void BtnRandomBoss()
    {
        bool isOpenRandomBoss = PlayerData.Instance.IsRandomBossDailyPass();
        if (!isOpenRandomBoss)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype1"), true);
            return;
        }

        bool isRandomBossLimit = PlayerData.Instance.IsRandomBossTimeLimit();
        if (!isRandomBossLimit && !IsRandomBossSpecialLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype2"), true);
            return;
        }

        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam((int)PlayerData.Instance.RandomBossID));
        // Set after opening the ectype UI; OnBtnClose clears it.
        CsharpSingleton<GlobalSet>.Instance.IsReturnActivityEctype = true;
    }
    #endregion ~RandomBoss

    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("ActivityEctype");
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
        UICamera.onDragStart -= OnDragStart;
        UICamera.onDrag -= OnDrag;
        UICamera.onDragEnd -= OnDragEnd;
    }

    /// <summary>
    /// Drags count only when they start on the side sprites, the middle sprite or the drag target.
    /// While mDraging is set, Update leaves the drag amount alone.
    /// </summary>
    void OnDragStart(GameObject go)
    {
        if (go != m_SpriteLeft.gameObject &&
            go != m_SpriteMiddle.gameObject && go != m_SpriteRight.gameObject && go != m_DragTarget)
            return;

        mDraging = true;
    }

    void OnDrag(GameObject go, Vector2 v)
    {
        if (go != m_SpriteLeft.gameObject &&
            go != m_SpriteMiddle.gameObject && go != m_SpriteRight.gameObject && go != m_DragTarget)
            return;

        // A rightward (positive) drag samples the left tween and a leftward one the right tween,
        // each as the fraction of 128 pixels moved; past 128 the value passed exceeds 1.
        mDragAmount += v.x;
        if (mDragAmount > 0)
        {
            m_TweenLeft.Sample(mDragAmount / 128, false);
        }
        else
        {
            m_TweenRight.Sample(-mDragAmount / 128, false);
        }
    }

    void OnDragEnd(GameObject go)
    {
        if (go != m_SpriteLeft.gameObject &&
            go != m_SpriteMiddle.gameObject && go != m_SpriteRight.gameObject && go != m_DragTarget)
            return;

        mDraging = false;
    }

    /// <summary>
    /// Lays out five chapters around the clamped index, wrapping both ways. Example: with four
    /// chapters and middle 0, top = 2, left = 3, right = 1 and end = 2. Only the left, middle and
    /// right sprites are greyed when their chapter is closed.
    /// </summary>
    void Init(int middle)
    {
        if (ListHelper.IsNullOrEmpty(ChapterList))
            return;
        this.Middle = Mathf.Clamp(middle, 0, ChapterList.Count - 1);
        middle = this.Middle;
        int t = (Middle - 2 + ChapterList.Count) % ChapterList.Count;
        int l = (Middle - 1 + ChapterList.Count) % ChapterList.Count;
        int r = (Middle + 1) % ChapterList.Count;
        int e = (Middle + 2) % ChapterList.Count;

        // If the centre chapter is missing, the whole layout stays as it was.
        Chapter c = CsharpSingleton<DataLoad>.Instance.GetChapter(ChapterList[middle], EctypeType.Activity);
        if (c == null)
            return;
        m_SpriteTop.SetSpriteEx(Level[ChapterList[t]]);
        m_SpriteTop.transform.SetLocalScale(new Vector3(0.2f, 0.2f, 1));
        m_SpriteTop.transform.SetLocalPos(new Vector3(-694, 83, 0));

        m_SpriteLeft.SetSpriteEx(Level[ChapterList[l]]);
        m_SpriteLeft.transform.SetLocalScale(new Vector3(0.6f, 0.6f, 1));
        m_SpriteLeft.transform.SetLocalPos(new Vector3(-316, 26, 0));
        if (!IsEctypeOpen(ChapterList[l]))
        {
            m_SpriteLeft.SetColorEx(Color.gray);
        }
        else
        {
            m_SpriteLeft.SetColorEx(Color.white);
        }


        m_SpriteMiddle.SetSpriteEx(Level[ChapterList[middle]]);
        m_SpriteMiddle.transform.SetLocalScale(mMiddleScale);
        m_SpriteMiddle.transform.SetLocalPos(new Vector3(0, -9, 0));
        if (!IsEctypeOpen(ChapterList[Middle]))
        {
            m_SpriteMiddle.SetColorEx(Color.gray);
        }
        else
        {
            m_SpriteMiddle.SetColorEx(Color.white);
        }

        m_LabelMiddle.SetTextEx(c.Describe);

        m_LightGo.SetActiveEx(IsEctypeOpen(ChapterList[middle]));

        SetDateTime(m_LabelTime, ChapterList[middle]);
        int passCount = 0;
        List<Ectype> lstEctype = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(ChapterList[middle], EctypeType.Activity);
        // With no ectypes in the centre chapter, everything below is skipped, including the right
        // and end sprites and saving the index.
        if (ListHelper.IsNullOrEmpty(lstEctype))
            return;

        for (int i = 0; i < lstEctype.Count; ++i)
        {
            if (PlayerData.Instance.m_DailyRecord.LevelData.ContainsKey(lstEctype[i].ectypeId))
                passCount += PlayerData.Instance.m_DailyRecord.LevelData[lstEctype[i].ectypeId].PassCount;
        }
        // The entry limit comes from the first ectype, but passes are summed over all ectypes of
        // the chapter. When the double-entry activity is valid, its state value multiplies the
        // limit, with 0 treated as 1. Example: limit 3, state 2 and 1 pass give 3 × 2 − 1 = 5.
        int leftCount = lstEctype[0].EnterLimit - passCount;
        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            leftCount = (int)(lstEctype[0].EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) != 0
                ? CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) : 1)) - passCount;
        }

        m_LabelLeftTimes.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype3"), leftCount));

        m_SpriteRight.SetSpriteEx(Level[ChapterList[r]]);
        m_SpriteRight.transform.SetLocalScale(new Vector3(0.6f, 0.6f, 1));
        m_SpriteRight.transform.SetLocalPos(new Vector3(316, 26, 0));
        if (!IsEctypeOpen(ChapterList[r]))
        {
            m_SpriteRight.SetColorEx(Color.gray);
        }
        else
        {
            m_SpriteRight.SetColorEx(Color.white);
        }

        m_SpriteEnd.SetSpriteEx(Level[ChapterList[e]]);
        m_SpriteEnd.transform.SetLocalScale(new Vector3(0.2f, 0.2f, 1));
        m_SpriteEnd.transform.SetLocalPos(new Vector3(694, 83, 0));

        // Title sprite i is shown only for chapter id i + 1.
        for (int i = 0; i < m_lstspriteTittle.Count; ++i)
        {
            m_lstspriteTittle[i].SetActiveEx(ChapterList[middle] == (i+1));
        }

        // Reward icons beyond the chapter's item count are hidden, and chapter items beyond the
        // icon count are not shown; the job logos below follow the same rule.
        for (int i = 0; i < m_ItemList.Count; ++i)
        {
            if (i < c.ItemList.Count)
            {
                m_ItemList[i].SetActiveEx(true);
                m_ItemList[i].Init(c.ItemList[i]);
            }
            else
            {
                m_ItemList[i].SetActiveEx(false);
            }
        }

        for (int i = 0; i < m_LogoList.Count; ++i)
        {
            if (i < c.LogoList.Count)
            {
                m_LogoList[i].SetActiveEx(true);
                m_LogoList[i].SetSpriteEx(Job.JobLogo((JobLocationType)c.LogoList[i]));
            }
            else
            {
                m_LogoList[i].SetActiveEx(false);
            }
        }

        // Saved so that reopening the form returns to this chapter.
        CsharpSingleton<GlobalSet>.Instance.ActivityEctypeIndex = middle;
    }

    /// <summary>
    /// Writes either the all-open tip or the chapter's start weekdays, comma-separated, into the
    /// time tip. StartTime values 0 to 6 follow DayOfWeek numbering, with 0 being Sunday.
    /// </summary>
    void SetDateTime(UILabel label, int chapterId)
    {
        Chapter c = CsharpSingleton<DataLoad>.Instance.GetChapter(chapterId, EctypeType.Activity);
        if (c == null)
            return;

        label.SetActiveEx(true);
        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeAllOpen))
        {
            label.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype4"));
        }
        else
        {
            string tempTimeString = string.Empty;
            for (int i = 0; i < c.StartTime.Count; ++i)
            {
                if (!string.IsNullOrEmpty(tempTimeString))
                    tempTimeString += ",";
                if (c.StartTime[i] == 0)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype5");
                if (c.StartTime[i] == 1)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype6");
                if (c.StartTime[i] == 2)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype7");
                if (c.StartTime[i] == 3)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype8");
                if (c.StartTime[i] == 4)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype9");
                if (c.StartTime[i] == 5)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype10");
                if (c.StartTime[i] == 6)
                    tempTimeString += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype11");
            }
            string dateTime = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype12"), tempTimeString);
            label.SetTextEx(dateTime);
        }
    }

    /// <summary>
    /// After release, the drag amount keeps moving away from zero at 384 pixels per second until it
    /// passes ±128, then pages and resets; it never springs back. Example: released at 64, it
    /// finishes after about 0.17 s.
    /// </summary>
    void Update()
    {
        if (mDragAmount != 0 && !mDraging)
        {
            mDragAmount += Mathf.Sign(mDragAmount) * Time.deltaTime * 128 * 3;
            if (mDragAmount > 128)
            {
                OnPageLeftFinish();
                mDragAmount = 0;
            }
            else if (mDragAmount < -128)
            {
                OnPageRightFinish();
                mDragAmount = 0;
            }
            else
            {
                if (mDragAmount > 0)
                {
                    m_TweenLeft.Sample(mDragAmount / 128, false);
                }
                else
                {
                    m_TweenRight.Sample(-mDragAmount / 128, false);
                }
            }
        }

        // Every fifth frame, the countdown shows the time until RandomBossTime plus the ExtraTime
        // value in seconds. Only the Hours part is shown, so whole days are dropped, and at zero
        // or below the panel hides.
        if (Time.frameCount % 5 == 0)
        {
            if (IsRandomBossSpecialLimit) return;//神秘boss特殊情况

            TimeSpan t = PlayerData.Instance.RandomBossTime - DateTimeHelper.Now + new TimeSpan(0, 0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("ExtraTime"));
            m_RandomBossTime.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype13"),
                t.Hours, t.Minutes, t.Seconds));

            if ((int)t.TotalSeconds <= 0)
            {
                m_GobjRandomBoss.SetActiveEx(false);
            }
        }
    }

    public void OnBtnPageLeft()
    {
        m_TweenLeft.resetOnPlay = true;
        m_TweenLeft.Play();
    }

    /// <summary>
    /// A rightward drag moves to the previous chapter, wrapping from the first to the last.
    /// </summary>
    public void OnPageLeftFinish()
    {
        if (Middle == 0)
        {
            Init(ChapterList.Count - 1);
        }
        else
        {
            Init(Middle - 1);
        }
    }

    public void OnBtnPageRight()
    {
        m_TweenRight.resetOnPlay = true;
        m_TweenRight.Play();
    }

    /// <summary>
    /// Moves to the next chapter, wrapping from the last to the first.
    /// </summary>
    public void OnPageRightFinish()
    {
        if (Middle == ChapterList.Count - 1)
        {
            Init(0);
        }
        else
        {
            Init(Middle + 1);
        }
    }

    /// <summary>
    /// Opens the difficulty panel for the left neighbour only if its chapter is open by weekday
    /// right now, and does nothing otherwise. Unlike IsEctypeOpen, this does not consult the
    /// all-open activity.
    /// </summary>
    public void OnBtnLeft()
    {
        DateTime now = DateTimeHelper.Now;

        int chapterId = 0;
        if (Middle == 0)
        {
            chapterId = ChapterList[ChapterList.Count - 1];
        }
        else
        {
            chapterId = ChapterList[Middle - 1];
        }

        Ectype e = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(chapterId, EctypeType.Activity);
        if (e == null)
            return;

        for (int i = 0; i < e.StartTime.Count; ++i)
        {
            if ((int)now.DayOfWeek == e.StartTime[i] && now.Hour >= 5
                || ((int)now.DayOfWeek == (e.StartTime[i] + 1) % 7 && now.Hour < 5))
            {
                m_Difficulty.SetActiveEx(true);
                m_Difficulty.Init(chapterId);
                break;
            }
        }
    }

    public void Refresh()
    {
        Init(this.Middle);
    }

    /// <summary>
    /// Takes a chapter id. A chapter without an ectype is never open. Otherwise the all-open
    /// activity opens every chapter; failing that, a StartTime weekday is open from 5 a.m. that day
    /// until 5 a.m. the next. Example: StartTime 2 (Tuesday) is open from Tuesday 05:00 to
    /// Wednesday 04:59.
    /// </summary>
    bool IsEctypeOpen(int ectypeId)
    {
        DateTime now = DateTimeHelper.Now;

        Ectype e = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(ectypeId, EctypeType.Activity);
        if (e == null)
            return false;

        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeAllOpen))
            return true;

        for (int i = 0; i < e.StartTime.Count; ++i)
        {
            if ((int)now.DayOfWeek == e.StartTime[i] && now.Hour >= 5
                || ((int)now.DayOfWeek == (e.StartTime[i] + 1) % 7 && now.Hour < 5))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The guide ends first, so the press ends it even when the chapter is closed or the index is
    /// out of range.
    /// </summary>
    public void OnBtnMiddle()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("ActivityEctype", "Activity");
        //Start Check
        if (Middle >= ChapterList.Count || Middle < 0)
            return;
        int chapterId = ChapterList[Middle];

        if (IsEctypeOpen(ChapterList[Middle]))
        {
            m_Difficulty.SetActiveEx(true);
            m_Difficulty.Init(chapterId);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype14"), true);
        }
    }

    /// <summary>
    /// Mirror of OnBtnLeft for the right neighbour, wrapping from the last chapter to the first.
    /// </summary>
    public void OnBtnRight()
    {
        DateTime now = DateTimeHelper.Now;

        int chapterId = 0;
        if (ChapterList.Count - 1 == Middle)
        {
            chapterId = ChapterList[0];
        }
        else
        {
            chapterId = ChapterList[Middle + 1];
        }

        Ectype e = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(chapterId, EctypeType.Activity);
        if (e == null)
            return;

        for (int i = 0; i < e.StartTime.Count; ++i)
        {
            if ((int)now.DayOfWeek == e.StartTime[i] && now.Hour >= 5
                || ((int)now.DayOfWeek == (e.StartTime[i] + 1) % 7 && now.Hour < 5))
            {
                m_Difficulty.SetActiveEx(true);
                m_Difficulty.Init(chapterId);
                break;
            }
        }
    }

    /// <summary>
    /// Resets the saved index and the return flag, so the next visit starts at the first chapter.
    /// </summary>
    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        CsharpSingleton<GlobalSet>.Instance.ActivityEctypeIndex = 0;
        CsharpSingleton<GlobalSet>.Instance.IsReturnActivityEctype = false;

        //挑战副本【活动】
        SceneCommon.Instance.OpenUI(UIFlag.UI_ChallengeActivityEctype, null);
    }

    /// <summary>
    /// On the daily reset only the remaining-entries label is recomputed, with the same rule as
    /// Init(int); sprites and open state stay as they were.
    /// </summary>
    void OnMsgDailyReset(clientmsg.msgClearDayDataNotify msg)
    {
        if (Middle < 0 || Middle >= ChapterList.Count)
            return;

        int passCount = 0;
        List<Ectype> lstEctype = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(ChapterList[Middle], EctypeType.Activity);
        if (ListHelper.IsNullOrEmpty(lstEctype))
            return;

        for (int i = 0; i < lstEctype.Count; ++i)
        {
            if (PlayerData.Instance.m_DailyRecord.LevelData.ContainsKey(lstEctype[i].ectypeId))
                passCount += PlayerData.Instance.m_DailyRecord.LevelData[lstEctype[i].ectypeId].PassCount;
        }
        int leftCount = lstEctype[0].EnterLimit - passCount;
        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            leftCount = (int)(lstEctype[0].EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) != 0
                ? CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) : 1)) - passCount;
        }

        m_LabelLeftTimes.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityEctype3"), leftCount));
    }
    #endregion

    public void ReturnHome()
    {
        SceneCommon.Instance.LoadMainCity();
    }
}
