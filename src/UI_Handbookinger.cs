/*
 * Pet-race hub window: depending on the clock relative to the daily race window, it shows either
 * the entrant and betting page or a pre-race page with an animated model and rotating NPC lines.
 * Update checks the clock every frame and uses send-time stamps in HandbookingerData so each day's
 * race-info requests go out once. It also uses a "RaceTime" PlayerPrefs stamp to offer a return to
 * the pre-race page when the race starts while the entrant page is open. ReLogin sets CanRefresh
 * and refetches data, so the following ReloginRefresh event rebuilds the page once. Buttons switch
 * among three camera anchors and the entrant, result, rule and lookup sub-panels, or load the race
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
using System;

public class UI_Handbookinger : UIForm
{
    /// <summary>
    /// 进入页面
    /// </summary>
    [SerializeField]
    private UI_HandbookingerEnter m_HandbookingerEnter = null;
    /// <summary>
    /// 宠物预览
    /// </summary>
    [SerializeField]
    private UI_HandbookingerPetLookUp m_HandbookingerPetLookUp = null;
    /// <summary>
    /// 查看参赛记录
    /// </summary>
    [SerializeField]
    private UI_HandbookingerResult m_HandbookingerResult = null;
    /// <summary>
    /// NPC文字显示
    /// </summary>
    [SerializeField]
    private UILabel m_LabelBeginNpcTalk = null;
    /// <summary>
    /// NPC文字显示
    /// </summary>
    [SerializeField]
    private UILabel m_LabelEnterNpcTalk = null;
    /// <summary>
    /// 播放器
    /// </summary>
    [SerializeField]
    private PSSceneNpc m_ScenePet = null;
    /// <summary>
    /// 进入前镜头的位置
    /// </summary>
    [SerializeField]
    private GameObject m_BeforeEnterAvactar = null;
    /// <summary>
    /// 进入后镜头的位置
    /// </summary>
    [SerializeField]
    private GameObject m_EnterAvactar = null;
    /// <summary>
    /// 进入镜头的位置
    /// </summary>
    [SerializeField]
    private GameObject m_ResultAvactar = null;
    /// <summary>
    /// 进行比赛头的位置
    /// </summary>
    [SerializeField]
    private GameObject m_ShowAvactarObj = null;
    /// <summary>
    /// NPC文字显示进度
    /// </summary>
    private int _count = 0;
    /// <summary>
    /// 报名页面NPC文字显示进度
    /// </summary>
    private int EnterCount = 0;
    /// <summary>
    /// 开始按钮下方提示卡片
    /// </summary>
    [SerializeField]
    private GameObject m_BeforeRacePage = null;
    /// <summary>
    /// 开始文字
    /// </summary>
    private List<string> m_lstBeginText = new List<string>();
    /// <summary>
    /// 进入文字
    /// </summary>
    private List<string> m_lstEnterText = new List<string>();
    /// <summary>
    /// 规则文字
    /// </summary>
    [SerializeField]
    private UI_RuleTip m_Rule = null;
    /// <summary>
    /// RootObj
    /// </summary>
    [SerializeField]
    private GameObject m_CRoot = null;
    /// <summary>
    /// 是否可以刷新
    /// </summary>
    private bool CanRefresh = false;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Sets the pre-race camera anchor; each view keeps exactly one of the three anchors active,
    /// and WatchPlayer, WatchRaceRecord and BtnCloseResult set the other combinations.
    /// </summary>
    void ChangeAvactarCamera()
    {
        m_BeforeEnterAvactar.SetActiveEx(true);
        m_EnterAvactar.SetActiveEx(false);
        m_ResultAvactar.SetActiveEx(false);
    }

    // Update is called once per frame

    private void Update()
    {
		// Strict comparisons: at exactly the start or end time this branch is skipped, while
		// InitRaceInfo and the buttons treat those instants as inside the window.
		if (DateTimeHelper.Now.TimeOfDay > GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay < GlobalValue.TimePetRaceEndTime)
        {
			// "RaceTime" is written when the entrant page opens. If that stamp is before today's
			// race start, the page was opened before the race began, so the player is offered a
			// return to the pre-race page.
			if (PlayerPrefs.HasKey("RaceTime"))
			{
				// The stamp is written with DateTimeHelper.Now.ToString(), so that string format
				// must parse back here.
				DateTime temptime = DateTimeHelper.Parse(PlayerPrefs.GetString("RaceTime"));
				if (temptime < DateTimeHelper.Now.Date + GlobalValue.TimePetRaceStartTime)
				{
					// Restamping before the prompt makes it appear once. For example, if the page
					// opened at 11:50 with a 12:00 start, the first frame after 12:00 sees 11:50 <
					// 12:00, stores the current time and prompts; later frames see a stamp past
					// the start and stay quiet.
					PlayerPrefs.SetString("RaceTime", DateTimeHelper.Now.ToString());
					PlayerPrefs.Save();
					SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Handbookinger1"), ReturnBeginPage);
				}
			}
            //判断是否需要申请今日宠物信息
            DateTime tempTime = HandbookingerData.Instance.m_TodayMsgSendTime;
            // A send time before today's race start means today's entrants have not
            // been requested since the window opened. Stamping now before sending limits it to one
            // request.
            if (tempTime < DateTimeHelper.Now.Date + GlobalValue.TimePetRaceStartTime)
            {
                HandbookingerData.Instance.m_TodayMsgSendTime = DateTimeHelper.Now;
                NetMsg.Instance.SendmsgReqRaceInfo(false);
            }
        }
        // Because both checks are strict, no request is made from this method at exactly the end
        // time.
        if (DateTimeHelper.Now.TimeOfDay > GlobalValue.TimePetRaceEndTime)
        {
            //判断是否需要申请昨日宠物信息
            DateTime tempTime = HandbookingerData.Instance.m_YesterdayMsgSendTime;
            // After the race ends, both yesterday's data (true) and today's (false) are refetched
            // once, gated by a send time earlier than today's end time.
            if (tempTime < DateTimeHelper.Now.Date + GlobalValue.TimePetRaceEndTime)
            {
                HandbookingerData.Instance.m_YesterdayMsgSendTime = DateTimeHelper.Now;
                NetMsg.Instance.SendmsgReqRaceInfo(true);
                NetMsg.Instance.SendmsgReqRaceInfo(false);
            }
        }
    }

    /// <summary>
    /// 初始化NPC文字
    /// </summary>
    private void InitLabel()
    {
        // _count cycles 0, 1, 2 because InitRaceInfo loads exactly three begin texts. The method
        // is started by name through InvokeRepeating, so renaming it silently stops the rotation.
        m_LabelBeginNpcTalk.SetTextEx(m_lstBeginText[_count]);
        if (++_count >= 3)
        {
            _count = 0;
        }
    }
    /// <summary>
    /// 初始化NPC文字
    /// </summary>
    private void InitEnterLabel()
    {
        // Same three-step cycle as InitLabel, over the three entry texts and started by name from
        // WatchPlayer.
        m_LabelEnterNpcTalk.SetTextEx(m_lstEnterText[EnterCount]);
        if (++EnterCount >= 3)
        {
            EnterCount = 0;
        }
    }

    /// <summary>
    /// The three subscriptions here are removed in OnDisable. The page is rebuilt from the clock
    /// every time the window is enabled.
    /// </summary>
    private void OnEnable()
    {
        m_HandbookingerEnter.DelegateBtnChoosePet += ChooseBtnDown;
        MessageDispatcher.ClientInit += ReLogin;
        HandbookingerData.ReloginRefresh += Refresh;
        InitRaceInfo();
    }

    /// <summary>
    /// 初始化比赛信息
    /// </summary>
    private void InitRaceInfo()
    {
        // New lists are built on every call, so a post-reconnect Refresh reloads the texts. Each
        // list gets three entries, which matches the wrap-around at 3 in InitLabel and
        // InitEnterLabel.
        m_lstBeginText = new List<string>();
        m_lstBeginText.Add(DataLoad.Instance.GetRaceRuleText("Text11"));
        m_lstBeginText.Add(DataLoad.Instance.GetRaceRuleText("Text12"));
        m_lstBeginText.Add(DataLoad.Instance.GetRaceRuleText("Text13"));
        m_lstEnterText = new List<string>();
        m_lstEnterText.Add(DataLoad.Instance.GetRaceRuleText("Text21"));
        m_lstEnterText.Add(DataLoad.Instance.GetRaceRuleText("Text22"));
        m_lstEnterText.Add(DataLoad.Instance.GetRaceRuleText("Text23"));

        // Outside the window, or on either boundary excluded here, the entrant page opens.
        // Otherwise the pre-race page, camera and model playback are shown.
        if (DateTimeHelper.Now.TimeOfDay < GlobalValue.TimePetRaceStartTime || DateTimeHelper.Now.TimeOfDay > GlobalValue.TimePetRaceEndTime)
        {
            WatchPlayer();
        }
        else
        {
            m_HandbookingerEnter.SetActiveEx(false);
            m_BeforeRacePage.SetActiveEx(true);
            ChangeAvactarCamera();
            InitModelMove();
            // The first call has a delay of 0, so a line appears immediately; after that the text
            // changes every 10 seconds.
            InvokeRepeating("InitLabel", 0, 10);
        }
    }

    private void OnDisable()
    {
        m_HandbookingerEnter.DelegateBtnChoosePet -= ChooseBtnDown;
        MessageDispatcher.ClientInit -= ReLogin;
        HandbookingerData.ReloginRefresh -= Refresh;
    }

    /// <summary>
    /// Destroys the anchor and root objects held by reference, and clears the "RaceTime" stamp so a
    /// new opening starts with no pending return prompt.
    /// </summary>
    private void OnDestroy()
    {
        if (null != m_BeforeEnterAvactar)
        {
            Destroy(m_BeforeEnterAvactar);
        }
        if (null != m_EnterAvactar)
        {
            Destroy(m_EnterAvactar);
        }
        if (null != m_ResultAvactar)
        {
            Destroy(m_ResultAvactar);
        }
        if (null != m_CRoot)
        {
            Destroy(m_CRoot);
        }
        if (PlayerPrefs.HasKey("RaceTime"))
        {
            PlayerPrefs.DeleteKey("RaceTime");
        }
    }

    /// <summary>
    /// 镜头位置
    /// </summary>
    private void InitModelMove()
    {				
		// Resets the scene player, binds m_ShowAvactarObj as its model at that object's world x
		// scale, then starts playback. CloseEnterPage later calls Play again without this reset.
		m_ScenePet.ResetPara(true,"PJxiuma_zi",1);
		m_ScenePet.SetModel(m_ShowAvactarObj,m_ShowAvactarObj.transform.lossyScale.x);
		m_ScenePet.Play();
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void Close()
    {
        // Removing the stamp on close keeps Update from prompting about a page that is no longer
        // open.
        UIManager.Instance.CloseUI(UIID);
        PlayerPrefs.DeleteKey("RaceTime");
    }
    /// <summary>
    /// 查看比赛
    /// </summary>
    public void WatchRace()
    {
        // Bounds here are inclusive. isYesterday = false tells the shared race scene to use
        // today's data, while WatchRaceVideo loads the same scene with true.
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            HandbookingerData.Instance.isYesterday = false;
            SceneCommon.Instance.LoadEctype("Ectype_0203_pet02");
        }
        else
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Handbookinger2"), true, TipsType.None);
        }
    }

    /// <summary>
    /// 查看给自己宠物加油
    /// </summary>
    public void WatchPlayer()
    {
        // Entrants come from the dictionary's values in enumeration order.
        // UI_HandbookingerEnter.Init ignores the call when there are fewer than five.
        List<RacePet> tempList = new List<RacePet>(HandbookingerData.Instance.todayData.dicRacePet.Values);
        m_HandbookingerEnter.Init(tempList);
        m_HandbookingerEnter.SetActiveEx(true);
        m_EnterAvactar.SetActiveEx(true);
        m_BeforeEnterAvactar.SetActiveEx(false);
        m_ResultAvactar.SetActiveEx(false);
        InvokeRepeating("InitEnterLabel", 0, 10);
        m_BeforeRacePage.SetActiveEx(false);
        // Records when the entrant page was opened; Update compares this stamp against today's
        // start time.
        PlayerPrefs.SetString("RaceTime", DateTimeHelper.Now.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 查看昨日比赛
    /// </summary>
    public void WatchRaceVideo()
    {
        // Replay and the result record follow the same two gates: blocked during the window, and
        // blocked when yesterday's entrant dictionary is empty, each with its own tip.
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Handbookinger3"), true, TipsType.None);
            return;
        }
        if (HandbookingerData.Instance.yesterdayData.dicRacePet.Count == 0)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Handbookinger4"), true, TipsType.None);
            return;
        }
        HandbookingerData.Instance.isYesterday = true;
        SceneCommon.Instance.LoadEctype("Ectype_0203_pet02");
    }
    /// <summary>
    /// 查看昨日结算
    /// </summary>
    public void WatchRaceRecord()
    {
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Handbookinger3"), true, TipsType.None);
            return;
        }
        if (HandbookingerData.Instance.yesterdayData.dicRacePet.Count == 0)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Handbookinger5"), true, TipsType.None);
            return;
        }
        // Switches to the result camera anchor; BtnCloseResult switches back to the entrant
        // anchor.
        m_BeforeEnterAvactar.SetActiveEx(false);
        m_EnterAvactar.SetActiveEx(false);
        m_ResultAvactar.SetActiveEx(true);
        m_HandbookingerResult.Init(0);
        m_HandbookingerResult.SetActiveEx(true);
    }

    public void BtnRecord()
    {

    }

    /// <summary>
    /// 关闭报名面板
    /// </summary>
    public void CloseEnterPage()
    {
        // During the window this returns to the pre-race page and resumes the already configured
        // model; outside it, the whole window closes. It is also what a positive answer to
        // Update's prompt runs.
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            m_HandbookingerEnter.SetActiveEx(false);
            m_BeforeRacePage.SetActiveEx(true);
            InvokeRepeating("InitLabel", 0, 10);
            ChangeAvactarCamera();
            m_ScenePet.Play();
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// 选定宠物后续操作
    /// </summary>
    /// <param name="data"></param>
    private void ChooseBtnDown(RacePet data)
    {
        // A null entrant is ignored; otherwise the lookup popup is filled with that entrant before
        // it is shown.
        if (data == null)
        {
            return;
        }
        m_HandbookingerPetLookUp.Init(data);
        m_HandbookingerPetLookUp.SetActiveEx(true);
    }



    /// <summary>
    /// 关闭查看比赛结果界面
    /// </summary>
    public void BtnCloseResult()
    {
        m_BeforeEnterAvactar.SetActiveEx(false);
        m_EnterAvactar.SetActiveEx(true);
        m_ResultAvactar.SetActiveEx(false);
        m_HandbookingerResult.SetActiveEx(false);
    }

    public void BtnRule()
    {
        if (null != m_Rule)
        {
            // The rule text holds literal backslash-n pairs, which Replace turns into real line
            // breaks before display.
            m_Rule.Init(DataLoad.Instance.GetRaceRuleText("Rule").Replace("\\n","\n"));
            m_Rule.SetActiveEx(true);
        }
    }

    void OpenResultPage()
    {

    }

    void ReturnBeginPage(bool value, object parm)
    {
        // Only a true result from the message box triggers the return; any other answer leaves the
        // page as it is.
        if (value)
        {
            CloseEnterPage();
        }
    }
    /// <summary>
    /// 掉线重连
    /// </summary>
    /// <param name="msg"></param>
    void ReLogin(ClientInit msg)
    {
        // Requests both days right away and stamps both send times with the current time, so
        // Update's once-per-day checks do not send the same requests again.
        CanRefresh = true;
        NetMsg.Instance.SendmsgReqRaceInfo(false);
        NetMsg.Instance.SendmsgReqRaceInfo(true);
        HandbookingerData.Instance.m_TodayMsgSendTime = DateTimeHelper.Now;
        HandbookingerData.Instance.m_YesterdayMsgSendTime = DateTimeHelper.Now;
		
    }

    /// <summary>
    /// 断线重新刷新数据
    /// </summary>
    void Refresh()
    {
        // Rebuilds only when a reconnect came first. The flag is cleared either way, so each
        // reconnect causes at most one rebuild.
        if (CanRefresh)
        {
            InitRaceInfo();
        }
        CanRefresh = false;
    }
}
