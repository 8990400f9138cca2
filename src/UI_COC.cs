/*
 * Drives the camp clash screen, rebuilding its labels, buttons, action sprites and result groups
 * from the COCData singleton. OnEnable subscribes handlers to static COCData, COCPlayer, ChatData
 * and MessageDispatcher events, and OnDisable removes the same set. Those handlers call the Init
 * methods again when state changes. Each frame, Update runs the start countdown and feeds queued
 * broadcasts to chat one at a time. While the clash is open, it also runs the settle and
 * resurgence timers. Buttons open shops, panels and confirm dialogs, and their callbacks send the
 * network requests whose results come back through the subscribed events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using clientmsg;



public class UI_COC : UIForm
{
	[SerializeField] UI_RuleTip _COCRuleTip = null;
	
	[SerializeField] UILabel _LabelLMResource = null;
	[SerializeField] UILabel _LabelBLResource = null;
	[SerializeField] UILabel _LabelSettleTime = null;
	[SerializeField] UILabel _LabelResurgenceTime = null;
	[SerializeField] UILabel _LabelTotalAction = null;
	[SerializeField] UILabel _LabelTip = null;
	[SerializeField] UILabel _LabelTimeToStart = null;
	[SerializeField] UILabel _LabelChat = null;
	
	[SerializeField] UIButton _BtnStartFight = null;
	[SerializeField] UIButton _BtnResurger = null;
	[SerializeField] UIButton _BtnMarching = null;
	
	[SerializeField] SkillIcon _SkillWeakBuffIconLM = null;
	[SerializeField] SkillIcon _SkillWeakBuffIconBL = null;

	/// <summary>
	/// One sprite per shown action point. A show count larger than this list lights only the
	/// sprites that exist.
	/// </summary>
	[SerializeField] List<UISprite> _listSpriteAction = new List<UISprite>();

	/// <summary>
	/// Each of these groups is shown for one clash state in InitCOC_State. A null or empty list is
	/// skipped by SetGameObjectGo.
	/// </summary>
	[SerializeField] List<GameObject> _listCOCNonOpenGo = null;
	[SerializeField] List<GameObject> _listCOC_OpenGo = null;
	[SerializeField] List<GameObject> _listCOC_LM_WinGo = null;
	[SerializeField] List<GameObject> _listCOC_BL_WinGo = null;
	[SerializeField] List<GameObject> _listCOC_TieGo = null;
	[SerializeField] GameObject _SettleEndGo = null;

    [SerializeField] UI_COCMarch _MapDots = null;
	[SerializeField] UI_COCsuituation _suituation = null;
	[SerializeField] COCFightStartYESNO _FightConfirmYesNo = null;

	/// <summary>
	/// Filled by InitBroadcasts and drained by UpdateBroadcasts.
	/// </summary>
	private Queue<string> _QueBroadcasts = new Queue<string>();
	/// <summary>
	/// Seconds since the last broadcast went out. It starts at 1.5 so that the first queued string
	/// is sent on the next frame.
	/// </summary>
	private float broadcastTimeInterval = 1.5f;

	private void Start()
	{
		// Sent once when the component first starts; ReLogin sends the same request after a client
		// re-init.
		NetMsg.Instance.SendMsgCampInfo();
        CsharpSingleton<PSMusicManager>.Instance.Play("zhandou2");
	}

	public void OnEnable()
	{
		///新手引导
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Clash");

		string strModuleName = PlayerData.Instance.GetExtraData(1);
		// Extra data slot 1 is searched for the 60000 marker. When it is absent, the guide is
		// recorded and guide 60003 starts.
		if (!strModuleName.Contains("{60000}"))
		{
			CsharpSingleton<GuideAgent>.Instance.RecordGuide(60000);
			CsharpSingleton<GuideAgent>.Instance.StartGuide(60003, false);
		}

		///绑定监听
		COCPlayer.DelegatePlayerMoveRes += OnMsgPlayerMoveRes;
		// These events are static, so every handler added here must be removed in OnDisable.
		// Otherwise a disabled form would stay referenced and keep rebuilding itself.
		COCData.DelegateUpdateCOC += OnUpdataCOCDots;
		COCData.DelegateStartFight += OnMsgStartFight;
		COCData.DelegateSettleEnd += ShowSettleEndEffect;
		COCData.DelegateBuyAction += OnBuyAction;
		COCData.DelegateBuyResurge += OnBuyResurge;
		ChatData.DelegateChat += OnMsgChat;
        MessageDispatcher.ClientInit += ReLogin;
	}

	public void OnDisable()
	{
		///新手引导
		CsharpSingleton<GuideAgent>.Instance.EnterModule("Clash");

		///解除监听
		COCPlayer.DelegatePlayerMoveRes -= OnMsgPlayerMoveRes;
		COCData.DelegateUpdateCOC -= OnUpdataCOCDots;
		COCData.DelegateStartFight -= OnMsgStartFight;
		COCData.DelegateSettleEnd -= ShowSettleEndEffect;
		COCData.DelegateBuyAction -= OnBuyAction;
		COCData.DelegateBuyResurge -= OnBuyResurge;
		ChatData.DelegateChat -= OnMsgChat;
        MessageDispatcher.ClientInit -= ReLogin;
	}

	public void Init()
	{
		// Each step reads COCData directly, so calling Init again is enough to refresh the whole
		// view. OnUpdataCOCDots and OnMsgStartFight both do this.
		InitCOC_State();
		InitBattleState();
		InitCampResource();
		InitAction();
		InitSettleTime();
		InitWeakBuff();

        _MapDots.InitDots();
		_MapDots.SetActiveEx(true);
	}

	public void InitCOC_State()
	{
		// Every group is hidden first so that only the group for the current state is shown. A
		// state outside the switch leaves all groups and the tip hidden.
		SetGameObjectGo(_listCOCNonOpenGo, false);
		SetGameObjectGo(_listCOC_OpenGo, false);
		SetGameObjectGo(_listCOC_LM_WinGo, false);
		SetGameObjectGo(_listCOC_BL_WinGo, false);
		SetGameObjectGo(_listCOC_TieGo, false);
		_LabelTip.SetActiveEx(false);
		
		switch (COCData.Instance.ClashState)
		{
			case enumClashResults.enumClashResults_NOOPEN:
				SetGameObjectGo(_listCOCNonOpenGo, true);
				_LabelTip.SetActiveEx(true);
				_LabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC1"));
				break;

			case enumClashResults.enumClashResults_NONE:
				SetGameObjectGo(_listCOC_OpenGo, true);
				_LabelTip.SetActiveEx(false);
				_LabelTip.SetTextEx(string.Empty);
				break;

			case enumClashResults.enumClashResults_LM_WIN:
				SetGameObjectGo(_listCOC_LM_WinGo, true);
				_LabelTip.SetActiveEx(true);
				_LabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC2"));
				break;

			case enumClashResults.enumClashResults_BL_WIN:
                SetGameObjectGo(_listCOC_BL_WinGo, true);
				_LabelTip.SetActiveEx(true);
				_LabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC3"));
				break;
			
			case enumClashResults.enumClashResults_PEACE:
				SetGameObjectGo(_listCOC_TieGo, true);
				_LabelTip.SetActiveEx(true);
				_LabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("COCData7"));
				break;
		}
	}

	private void InitCampResource()
	{
		_LabelLMResource.SetTextEx(COCData.Instance.LM_Recource.ToString());
		_LabelBLResource.SetTextEx(COCData.Instance.BL_Recource.ToString());
	}

	private void InitAction()
	{
		// showNum decides how many sprites light; totalNum drives only the label. With showNum 3
		// and five sprites, sprites 0 to 2 are on and 3 to 4 are off.
		int showNum = COCData.Instance.GetShowAction();
		int totalNum = COCData.Instance.Action;

		for (int i = 0; i < _listSpriteAction.Count; i++)
		{
			_listSpriteAction[i].SetActiveEx(false);
		}

		for (int j = 0; j < showNum; j++ )
		{
			if ( j < _listSpriteAction.Count)
			{
				_listSpriteAction[j].SetActiveEx(true);
			}
		}

		// The text is green while any actions remain and red at zero or below; [rrggbb]...[-] is
		// NGUI colour markup.
		if (totalNum > 0)
		{
			_LabelTotalAction.SetTextEx("[00ff00]"+"x" + totalNum.ToString()+"[-]");
		}
		else
		{
			_LabelTotalAction.SetTextEx("[ff0000]"+"x" + totalNum.ToString()+"[-]");
		}
	}

	private void InitSettleTime()
	{
		// The label is cleared only while the clash is closed. While it is open, UpdateSettleTime
		// rewrites it every frame.
		if (COCData.Instance.IsCOC_Open == false)
		{
			_LabelSettleTime.SetTextEx(string.Empty);
		}
	}

	private void InitBattleState()
	{
		// Everything is hidden first. A closed clash, or a state other than the three below,
		// leaves no button showing.
		_BtnStartFight.SetActiveEx(false);
		_BtnResurger.SetActiveEx(false);
		_BtnMarching.SetActiveEx(false);
		_LabelResurgenceTime.SetActiveEx(false);

		if (COCData.Instance.IsCOC_Open == false)
		{
			return;
		}

		//设置进击与复生
		if (COCData.Instance.State == enumClashPlayerState.Marching)
		{
			_BtnMarching.SetActiveEx(true);
		}
		else if (COCData.Instance.State == enumClashPlayerState.Resurgence)
		{
			_LabelResurgenceTime.SetActiveEx(true);
			_BtnResurger.SetActiveEx(true);
		}
		else if (COCData.Instance.State == enumClashPlayerState.UnMarching)
		{
			_BtnStartFight.SetActiveEx(true);
		}
	}

	private void InitWeakBuff()
	{
		_SkillWeakBuffIconLM.SetActiveEx(false);
		_SkillWeakBuffIconBL.SetActiveEx(false);

		ClashWeakCampBuff weakCamp = COCData.Instance.COC_WeakBuff;
		if (weakCamp == null)
		{
			return;
		}

		if (weakCamp.Camp == enumCampType.ENUM_CAMPTYPE_NONE)
		{
			return;
		}

		// An icon appears only when the weak camp is the player's own camp. A buff on the other
		// camp shows nothing.
		if (weakCamp.Camp == PlayerData.Instance.Camp && weakCamp.Camp == enumCampType.ENUM_CAMPTYPE_LM)
		{
			_SkillWeakBuffIconLM.Init(10, 0, 0, 0);
			_SkillWeakBuffIconLM.SetActiveEx(true);
		}

		if (weakCamp.Camp == PlayerData.Instance.Camp && weakCamp.Camp == enumCampType.ENUM_CAMPTYPE_BL)
		{
			_SkillWeakBuffIconBL.Init(10, 0, 0, 0);
			_SkillWeakBuffIconBL.SetActiveEx(true);
		}
	}

	private void Update()
	{
		UpdateCOCcountDown();
		UpdateBroadcasts();

		// The countdown and broadcasts run in every state; the settle and resurgence timers run
		// only while the clash is open.
		if (COCData.Instance.IsCOC_Open == false)
		{
			return;
		}

		UpdateSettleTime();
		UpdateResurgence();
	}

	/// <summary>
	/// Holds the wall-clock second at the last expiry check, so the check runs once per change of
	/// second rather than every frame.
	/// </summary>
	private double lastSecond = 0;
	private void UpdateCOCcountDown()
	{
		bool isOpen = COCData.Instance.IsCOC_Open;  
		_LabelTimeToStart.SetActiveEx(!isOpen);

		if ( !isOpen )
		{
			// Example: 1 day, 2 h, 3 min and 4 s remaining is shown as 26:03:04, because days are
			// folded into the hour field.
			TimeSpan nowTime = COCData.Instance.COC_NextDayStartTime - DateTimeHelper.Now;  //下次同盟战场开始时间
			if (lastSecond != DateTimeHelper.Now.Second)
			{
				lastSecond = DateTimeHelper.Now.Second;
				// Once the start time has passed, the display is clamped to zero and
				// ExiteCOCcountDown runs. This repeats on each new second for as long as
				// IsCOC_Open stays false.
				if (nowTime.TotalSeconds < 0)
				{
					nowTime = new System.TimeSpan(0);   //计时时间
					ExiteCOCcountDown();
				}
			}
			int dayHour = nowTime.Days * 24 + nowTime.Hours;
			_LabelTimeToStart.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", dayHour, nowTime.Minutes, nowTime.Seconds));
		}
	}

	private void UpdateSettleTime()
	{
		System.TimeSpan time = COCData.Instance.NextSeverRefreshTime - DateTimeHelper.Now;
		if (time.TotalSeconds <= 0)
		{
			time = new System.TimeSpan(0);   //计时时间
		}
		_LabelSettleTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds));
	}

	private void UpdateResurgence()  //复生时间
	{	
		if (COCData.Instance.State != enumClashPlayerState.Resurgence) //！（死亡状态）则，跳出
		{
			return;
		}

		// The deadline is ResurgenceTime plus RebornTime seconds. Example: ResurgenceTime
		// 12:00:00, RebornTime 30 and now 12:00:10 leaves 20 s.
		System.TimeSpan time = COCData.Instance.ResurgenceTime - DateTimeHelper.Now + new System.TimeSpan(0, 0, ClashRule.GetIntFromTag("RebornTime"));;  //下次复活时间
		if (time.TotalSeconds <= 0)
		{
			time = new System.TimeSpan(0);   //计时时间
		}
		// After clamping, zero means the wait is over. ExiteResurgenceCD clears the state through
		// COCData and rebuilds the buttons, so no label update follows.
		if (time.TotalSeconds == 0)    //复生时间到了，则状态改变到非死亡状态，结束复生CD
		{
			ExiteResurgenceCD();
			return;
		}
		if (_LabelResurgenceTime.isActiveAndEnabled == false)
		{
			_LabelResurgenceTime.SetActiveEx(true);
		}
		_LabelResurgenceTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds));

	}
	
	private void UpdateBroadcasts()
	{
		// Sends one string every 1.5 s while the queue is non-empty. Three queued strings go out
		// at 0 s, about 1.5 s and about 3 s. An empty queue resets the timer so that the next
		// arrival is sent at once.
		if (_QueBroadcasts.Count > 0)
		{
			if (broadcastTimeInterval >= 1.5f)
			{
				string str = _QueBroadcasts.Dequeue();
				//设置冲杀公告
				CsharpSingleton<ChatData>.Instance.BuildCocNotices(str);
				broadcastTimeInterval = 0;
			}
			broadcastTimeInterval += Time.deltaTime;
		}
		else
		{
			broadcastTimeInterval = 1.5f;
		}
	}

	private void ExiteResurgenceCD()
	{
		COCData.Instance.ExiteResurge();
		InitBattleState();
	}

	private void ExiteCOCcountDown()
	{
		// Requests fresh camp info, sets the local state to NONE and posts a notice to chat.
		NetMsg.Instance.SendMsgCampInfo();

		COCData.Instance.ClashState = enumClashResults.enumClashResults_NONE;

		string str = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC4");
		CsharpSingleton<ChatData>.Instance.BuildCocNotices(str);
	}

	/// <summary>
	/// 按钮事件
	/// </summary>
	public void OnBtnRuleTip()  //规则
	{
		// 新手指引停止
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Clash", "Rule");

		if (null != _COCRuleTip)
		{
			_COCRuleTip.SetActiveEx(true);
			ClashRule clashRule = CsharpSingleton<DataLoad>.Instance.GetClashRuleFromTag("ClashRuleText");
			if (clashRule == null)
			{
				return;
			}
			// Escaped "\n" sequences in the rule text are turned into real line breaks before
			// display.
			_COCRuleTip.Init(clashRule.Text.Replace("\\n", "\n"));
		}
	}

	public void OnBtnShop()  //商店
	{
		SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, clientmsg.enumShopType.enumShopType_Camp);
	}

	public void OnBtnSituation()  //态势
	{
        if (null == _suituation)
        {
            return;
        }

        _suituation.SetActiveEx(true);
		// Opens the panel with selection value 0 and requests the full player list;
		// OnBtnSelfSituation uses 3.
		_suituation.SelectInt = 0;
		NetMsg.Instance.SendMsgReqCampAllPlay();
	}

	public void OnBtnSelfSituation()  //自己态势
	{
        if (null == _suituation)
        {
            return;
        }

        _suituation.SetActiveEx(true);
        _suituation.SelectInt = 3;
		NetMsg.Instance.SendMsgReqCampAllPlay();
	}

	public void OnBtnClose()
	{
		// Leaving clears the scene data, swaps this form for the siege form and picks the city
		// music by the player's camp.
		COCData.Instance.ExiteScene();
		CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_COC);   //关闭同盟战场
		SceneCommon.Instance.OpenUI(UIFlag.UI_SiegeCOC, null);
		string source;
		if ( PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
		{
			source = "zsmsCITYHorde";
		}
		else
		{
			source = "zsmsCITYAllianceV3";
		}
		CsharpSingleton<PSMusicManager>.Instance.Play(source);
	}

	public void OnBtnStartFight()  //开始战斗
	{
		// StartFightConfirm receives the player's choice; only a yes sends the join request.
		_FightConfirmYesNo.SetText
			(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC5"),
			true,
			StartFightConfirm,
			null
			);

		_FightConfirmYesNo.SetActiveEx(true);
	}

	public void OnBtnChat()
	{
		SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, "Camp");
	}

	private void StartFightConfirm(bool value, object param)
	{
		if (value == true)
		{
			NetMsg.Instance.SendMsgCampJoin();   //请求开始战   
		}
	}

	public void OnBtnMarching()
	{
		SceneCommon.Instance.ShowTips(
			CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC6"),
			true, 
			TipsType.None);
	}

	public void OnBtnResurger()
	{
		List<int> listBuy = ClashRule.GetListIntFromTag("LifeBuy");

		int count = COCData.Instance.BuyResurgenceNum;  //已购买次数
		// The price list is indexed by the number of purchases already made. For [10, 20, 50] with
		// count 1, price 20 is offered and passed on as the callback parameter. A count of 3 or
		// more, or a negative count, shows tip UI_COC8 instead.
		if (count < listBuy.Count && count >= 0)
		{
			SceneCommon.Instance.OpenMessageBoxYesNo(
				StringHelper.FormatEx(
				CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC7"),
				listBuy[count])
				,OnBuyResuger
				, listBuy[count]);
		}
		else
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC8"),
								true, TipsType.None);
		}
	}

	private void OnBuyResuger(bool yes, object param)
	{
		if (yes == true)   //如果点击确认按钮
		{
			// The parameter is the price boxed by OnBtnResurger. Diamonds are checked on the
			// client before the revive request is sent.
			int cost = (int)param;  //花费多少钻石复生
			if (PlayerData.Instance.Diamond >= cost)  //当角色的钻石大于检查花费，则
			{
				NetMsg.Instance.SendMsgReqCampFuhuot();   //请求复生
			}
			else
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);   //钻石不足，则弹窗充值界面
			}
		}
		else
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC9"), false, TipsType.None);
		}
	}

	/// <summary>
	/// The position is not used; any move result only refreshes the action display.
	/// </summary>
	private void OnMsgPlayerMoveRes(int pos)
	{
		InitAction();
	}
	
	private void OnUpdataCOCDots()
	{
		Init();
		// The full rebuild runs first, then any new broadcasts are queued for UpdateBroadcasts.
		InitBroadcasts();
	}

	private void OnMsgStartFight()
	{
		Init();
		SceneCommon.Instance.ShowTips(
			CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_COC10"),
			true, 
			TipsType.None
			);
	}

	private void OnMsgChat(ChatMsg msg)
	{
		{
			#region check rule

			// A message passes when it is camp-wide chat or is on the channel of the player's own
			// camp; all others are ignored.
			bool blOK = PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL && msg.Type == enumChatType.ENUM_CHATTYPE_BL;
			bool lmOK = PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM && msg.Type == enumChatType.ENUM_CHATTYPE_LM;
			bool campOK = msg.Type == enumChatType.ENUM_CHATTYPE_CAMP;

			if (!blOK && !lmOK && !campOK)
			{
				return;
			}

			#endregion

			//字体闪烁
			_LabelChat.SetActiveEx(false);
			// Turning the label off and on restarts its enable-triggered display.
			_LabelChat.SetActiveEx(true);
			// campOK is passed as IsSys, so camp-wide messages use the reveal effect and
			// camp-channel messages appear at once.
			SetChat(msg.Sender, msg.Content, campOK);
		}
	}

	private void OnBuyAction()
	{
		InitAction();
	}

	private void OnBuyResurge()
	{
		InitBattleState();
	}

	//设置固定聊天，传的值-->设置聊天
	private void SetChat(string title, string content, bool IsSys = true)
	{
		string strTemplChatContent = content;  ///具体聊天内容
        char[] nowchar = strTemplChatContent.ToCharArray(); 
        string strShowChatContent = string.Empty;  
		// When title, separator and content together exceed 70 characters, only the first 70
		// content characters are kept and "....." is added. A 5-character title with 80 content
		// characters gives 70 characters plus the dots.
		if (nowchar.Length + title.Length + 1 > 70)
		{
			for (int i = 0; i < 70 && i < nowchar.Length; i++)
            {
                strShowChatContent += nowchar[i].ToString();
            }
			strShowChatContent += "....." ;
		}
		else
		{
			for (int i = 0; i < nowchar.Length; i++)
            {
                strShowChatContent += nowchar[i].ToString();
            }
		}

		if (IsSys) //系统消息拖影效果
		{
			// The coroutine runs on SceneCommon rather than on this form, so it keeps running
			// while this form is disabled.
			SceneCommon.Instance.StartCoroutine(IShowText(title, strShowChatContent, 0.8f));  
		}
		else //玩家消息没有拖影效果
		{
			_LabelChat.SetActiveEx(true);
			_LabelChat.text = title + ":" + strShowChatContent;
		}
	}

	/// <summary>
	/// 实现文字飘过效果 (string)参数， (float)显示总时间
	/// </summary>
	/// <returns></returns>
	private IEnumerator IShowText(string title, string content, float duration)
	{
		if (_LabelChat == null)
		{
			yield break;
		}
		if (StringHelper.IsNullOrBlank(content))
		{
			yield break;
		}

		_LabelChat.text = string.Empty;
		_LabelChat.SetActiveEx(true);

		string showContent = string.Empty;
		string hideContent = string.Empty;
		int textNum = content.Length;   //多少个字
		// The duration is split evenly per character: 0.8 s over 40 characters gives 0.02 s per
		// step.
		float delay = duration / textNum;
		int i = 0;
		while (i < textNum) //如果少于字的个数
		{
			yield return new WaitForSeconds(delay);   //停顿一个delay时间
			showContent += content[i];
			hideContent = string.Empty;
			for (int j = i + 1; j < textNum; j++)
			{
				hideContent += content[j];
			}
	
			// The revealed prefix shows normally and the rest is wrapped in black markup. After
			// the last step the hidden part is empty.
			_LabelChat.text = title + ":" + showContent + "[000000]" + hideContent + "[-]";
			++i;
		}
	}

    private void ReLogin(ClientInit msg)
    {
		// Asks for camp info again after the client re-initialises, so the view rebuilds from
		// fresh data.
		NetMsg.Instance.SendMsgCampInfo();
    }

	/// <summary>
	/// Tool
	/// </summary>

	private void SetGameObjectGo( List<GameObject> listGo, bool value)
	{
		if (ListHelper.IsNullOrEmpty(listGo))
		{
			return;
		}
		for (int i = 0; i < listGo.Count; i++)
		{
			listGo[i].SetActiveEx(value);
		}
	}
	
	private void ShowSettleEndEffect()
	{
		// Toggling off then on restarts the effect object even while it is already showing.
		_SettleEndGo.SetActiveEx(false);
		_SettleEndGo.SetActiveEx(true);
		NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zy-huihejiesu"));
	}
	
	private void InitBroadcasts()
	{
		// A null list is ignored, and blank entries are skipped so that they never take a
		// broadcast slot.
		List<string> listBroadcasts = COCData.Instance.ClientForgeBroadcasts();
		if (listBroadcasts == null)
		{
			return;
		}
		for (int i = 0; i < listBroadcasts.Count; i++)
		{
			if (StringHelper.IsNullOrBlank(listBroadcasts[i]))
			{
				continue;
			}
			_QueBroadcasts.Enqueue(listBroadcasts[i]);
		}
	}

}
