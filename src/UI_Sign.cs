/*
 * Drives the monthly sign-in window, which shows up to 31 daily reward icons with VIP badges, up
 * to five cumulative reward boxes with a progress bar, and sends sign-in and box-claim requests.
 * OnEnable subscribes to the two server replies and runs Init, which rebuilds the whole display
 * from PlayerData and ActivityData. Each reply handler writes the new state back and calls Init
 * again. Signnum, canSigntwo and _EventID are set by Init and read by the click handlers, so
 * clicks depend on Init having run first. Reading CanSignAgain can also set canSigntwo, when a
 * VIP-gated second claim of today's reward is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_Sign : UIForm
{
	[SerializeField]
	private UILabel m_LabelTotel;
	[SerializeField]
	private UISprite m_SpriteBar;
	[SerializeField]
	private UI_SignTips m_Tips;
	[SerializeField]
	private List<ItemIcon> m_ItemList = new List<ItemIcon>(31);
	/// <summary>
	/// Init stops walking the days once the index reaches this array's length.
	/// </summary>
	[SerializeField] private UISprite[] m_SignList = new UISprite[31];
	[SerializeField]
	private UISprite m_SpriteBox1;
	[SerializeField]
	private GameObject m_BoxTip1;
	[SerializeField]
	private UISprite m_SpriteBox2;
	[SerializeField]
	private GameObject m_BoxTip2;
	[SerializeField]
	private UISprite m_SpriteBox3;
	[SerializeField]
	private GameObject m_BoxTip3;
	[SerializeField]
	private UISprite m_SpriteBox4;
	[SerializeField]
	private GameObject m_BoxTip4;
	[SerializeField]
	private UISprite m_SpriteBox5;
	[SerializeField]
	private GameObject m_BoxTip5;
	[SerializeField]
    private GameObject m_OpenEffect;
    [SerializeField]
    private List<UISprite> m_SpriiteSignBg;
    [SerializeField]
	private List<UISprite> m_SpriiteVipLv;

	[SerializeField]
	private GameObject m_Effect;

	[SerializeField]
    private UIScrollBar m_ScrollBar;
    [SerializeField]
	private UIScrollView m_ScrllViwe;

	[SerializeField]
	private List<UILabel> m_lstLabelCheckBox;

	/// <summary>
	/// True while today's reward can be claimed again because the player's VIP now meets that day's
	/// doubleNeedVip. Set by Init or CanSignAgain, cleared after a sign reply.
	/// </summary>
	private bool canSigntwo;
	
	
	/// <summary>
	/// Set only when Init places the highlight for an unsigned new day; otherwise DragScrollBar
	/// leaves the highlight alone.
	/// </summary>
	private bool canShowEffect;
	/// <summary>
	/// True only when the last sign-in has today's day-of-month, the VIP level stored at sign time
	/// is below the current VIP, and the last signed day's doubleNeedVip is at most 100, above the
	/// stored level and reached by the current VIP. Example: signed today at VIP 2, the day needs
	/// VIP 3, player now VIP 3, so it sets canSigntwo and returns true.
	/// </summary>
	private bool CanSignAgain
	{
		get{
			var timenow = DateTimeHelper.Now;
			if (PlayerData.Instance.SignTime.Day == timenow.Day )
			{
			}
			else
			{
				return false;
			}
			if ((int)PlayerData.Instance.SignVipLevel < PlayerData.Instance.Vip) 
			{
				var tmpItem = DoubleSign(Signnum - 1);
				if (tmpItem != null)
				{
					if (tmpItem.awardItem.doubleNeedVip > 100)
					{
						return false;
					}
					if (((int)PlayerData.Instance.SignVipLevel < tmpItem.awardItem.doubleNeedVip ) && PlayerData.Instance.Vip >= tmpItem.awardItem.doubleNeedVip )
					{
						canSigntwo = true;
						return true;
					}
				}
				else
				{
					return false;
				}
			}
			return false;
		}
	}

	private GameObject m_PressBox;
	/// <summary>
	/// Days signed, as read by Init. Init lowers it by one when a second claim is open, so it
	/// indexes today's slot, and OnBtnClose adds that one back.
	/// </summary>
	private int Signnum;
	/// <summary>
	/// Box chosen by OnBtnBox; VeryFyBoxReward reads it.
	/// </summary>
	private int m_BoxIndex;
	/// <summary>
	/// Sign count the chosen box requires, taken from its CheckType_SignBox check.
	/// </summary>
	private int CheckValue;
	/// <summary>
	/// ID of the first in-time MonthSign event Init finds; used in requests and in player-record
	/// lookups.
	/// </summary>
	private int _EventID;
	#region BaseFun

	void OnEnable()
	{
		CsharpSingleton<GuideAgent>.Instance.EnterModule ("Sign");
		NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("jiemian"));
		Init();
		// OnDisable removes both handlers, so each enable adds each handler once.
		MessageDispatcher.msgAckEventSign += OnMsgSignInRes;
		MessageDispatcher.msgAckGetEventAward += OnMsgSignBoxRes;

		for (int i = 0; i < 31; i++)
		{
			m_ItemList[i].DelegateClick = OnBtnSign;
		}
		// NGUI resolves the handler by method name, so this string must match DragScrollBar
		// exactly.
		EventDelegate d = new EventDelegate();
		
		d.target = this;
		d.methodName ="DragScrollBar";
		m_ScrollBar.onChange.Add(d);
		
		// Each opening starts with the list scrolled back to its start.
		m_ScrollBar.value = 0;
		m_ScrllViwe.SetDragAmount(0,0,false);
	}

	/// <summary>
	/// Hides the highlight, then shows it again based on PlayerData.SignNum's seven-day band and
	/// the scroll view's local y. Bands 14 to 20 always show it, and 31 or more never does.
	/// </summary>
	private void DragScrollBar()
	{
		if (canShowEffect == false)
		{
			return;
		}
		m_Effect.gameObject.SetActiveEx(false);
		if ((int)PlayerData.Instance.SignNum >= 0 && (int)PlayerData.Instance.SignNum < 7 )
		{
			Vector3 tmp = m_ScrllViwe.gameObject.transform.localPosition;
			
			if (tmp.y < 43)
			{
				m_Effect.SetActiveEx(true);
			}
			
		}	
		else if((int)PlayerData.Instance.SignNum >= 7 && (int)PlayerData.Instance.SignNum < 14 )
		{
			Vector3 tmp = m_ScrllViwe.gameObject.transform.localPosition;
			if (tmp.y < 145)
			{
				m_Effect.SetActiveEx(true);
			}
		}
		else if((int)PlayerData.Instance.SignNum >= 14 && (int)PlayerData.Instance.SignNum <21 )
		{
			m_Effect.SetActiveEx(true);
		}
		else if((int)PlayerData.Instance.SignNum >= 21 && (int)PlayerData.Instance.SignNum < 28)
		{
			Vector3 tmp = m_ScrllViwe.gameObject.transform.localPosition;
			if ( tmp.y > 126)
			{
				m_Effect.SetActiveEx(true);
			}
		}
		else if((int)PlayerData.Instance.SignNum >= 28 && (int)PlayerData.Instance.SignNum < 31)
		{
			if (m_ScrllViwe.gameObject.transform.localPosition.y > 231)
			{
				m_Effect.SetActiveEx(true);
			}
		}
	}


	void OnDisable()
	{
		CsharpSingleton<GuideAgent>.Instance.ExitModule("Sign");
		MessageDispatcher.msgAckEventSign -=OnMsgSignInRes;
		MessageDispatcher.msgAckGetEventAward -= OnMsgSignBoxRes;
	}

	/// <summary>
	/// Destroys the open-effect object along with the window.
	/// </summary>
	void OnDestroy()
	{
		if (null != m_OpenEffect)
		{
			UnityEngine.Object.Destroy(m_OpenEffect);
		}
	}
	#endregion
	private void Init()
	{

        // Starts from the stored count. The month check below can zero it.
        Signnum = (int)PlayerData.Instance.SignNum;
    
        HideBoxSprite();

        DateTime now = DateTimeHelper.Now;
        // When the last sign-in is in another month or year and SameDate with argument 5 is false,
        // the count and the box states start over. Example: last sign-in in March, now mid-April,
        // so Signnum becomes 0.
        if (now.Month != PlayerData.Instance.SignTime.Month || now.Year != PlayerData.Instance.SignTime.Year)
        {
            if (!DateTimeHelper.SameDate(PlayerData.Instance.SignTime, DateTimeHelper.Now, 5))
            {
                Signnum = 0;

                CsharpSingleton<ActivityData>.Instance.ReSetSignBoxState();

            }
        }

        // The total label shows the count before any step back below.
        m_LabelTotel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign1").FormatEx(Signnum));
        {
	        // Takes the first MonthSign event that is in time. If none is, _EventID keeps its
	        // earlier value.
	        var isEnumerator = CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.GetEnumerator();
	        while (isEnumerator.MoveNext())
	        {
	        	var pair = isEnumerator.Current;
		        if (pair.Value.type == clientmsg.EventType.EventType_MonthSign && CsharpSingleton<ActivityData>.Instance.ActivityIsInTime((int)pair.Value.ID))
		        {
		        	_EventID = (int)pair.Value.ID;
			        break;
		        }
	        }    
        }
		

        List<clientmsg.EventAward> awardList = CsharpSingleton<ActivityData>.Instance.GetSignItemInfo();
        
        // With no daily awards, Init returns here and the boxes stay hidden by HideBoxSprite.
        if (awardList.IsNullOrEmpty())
        {
	        return;
        }
        bool steppedBack = false;
        for (int i = 0; i < 31;i++)
        {
	        if (i >= m_ItemList.Count)
	        {
		        return;
	        }
	        if (i >= m_SignList.Length)
	        {
		        return;
	        }

	        // The step back to today's slot is taken at most once per Init; the
	        // Signnum >= 1 guard keeps the index valid.
	        if (!steppedBack && this.CanSignAgain == true)
	        {
		        if (Signnum >= 1)
		        {
			        Signnum -= 1;
		        }
		        m_Effect.SetActiveEx(true);
		        // The highlight sits on the stepped-back slot, today's, for the second claim.
		        m_Effect.SetLocalPos(m_ItemList[Signnum].transform.localPosition);
		        canSigntwo = true;
		        steppedBack = true;
	        }
	        // The badge is hidden when the day has no entry or its doubleNeedVip is 0 or above
	        // 100; otherwise it shows that level's sprite.
	        var item = DoubleSign(i);

	        if (item == null)
	        {
		        m_SpriiteVipLv[i].SetParentActiveEx(false);
				m_SpriiteSignBg[i].SetActiveEx(false);
	        }
	        else
	        {
		        m_SpriiteVipLv[i].SetParentActiveEx(true);
		        if (item.awardItem.doubleNeedVip > 100 || item.awardItem.doubleNeedVip == 0)
		        {
			        m_SpriiteVipLv[i].SetParentActiveEx(false);
		        }
		        else
		        {
			        m_SpriiteVipLv[i].SetSpriteEx(GetSpriteVipName((int)item.awardItem.doubleNeedVip));
		        }
	        }

	        // Each icon shows only the first drop of its day; days past the award list are hidden.
	        if (i < awardList.Count)
	        {
		        m_ItemList[i].SetActiveEx(true);
		        m_ItemList[i].Init((int) awardList[i].awardItem.drop[0].id, (int) awardList[i].awardItem.drop[0].num, 0);
	        }
	        else
	        {
		        m_ItemList[i].SetActiveEx(false);
	        }

	        // Days after the signed count lose their tick and background. Only the last signed day
	        // is set below; earlier days are not touched here.
	        if (Signnum < i + 1)
	        {
		        m_SignList[i].SetActiveEx(false);
		        m_SpriiteSignBg[i].SetActiveEx(false);
	        }
	        else if (i == Signnum - 1)
	        {
		        // A VIP-gated day signed today while the player is still below the gate shows the
		        // background instead of the tick. Example: gate VIP 4, player VIP 2, so the
		        // background shows and the tick hides.
		        var item2 = DoubleSign(Signnum - 1);
		        //正常签到
		        if (item2 == null)
		        {
			        m_SignList[i].SetActiveEx(true);
		        }
		        else
		        {
			        if (item2.awardItem.doubleNeedVip <= 100)
			        {
				        if (PlayerData.Instance.Vip < item2.awardItem.doubleNeedVip && PlayerData.Instance.SignTime.Day == now.Day  )
				        {
					        m_SpriiteSignBg[i].SetActiveEx(true);
					        m_SignList[i].SetActiveEx(false);
				        }
				        else
				        {	
							m_SpriiteSignBg[i].SetActiveEx(false);
							m_SignList[i].SetActiveEx(true);
				        }
			        }
			        else
			        {
				        m_SignList[i].SetActiveEx(true);
			        }
		        }
	        }
        }
		{
			//如果可以打两次，那么特效就放在这里
			if (Signnum < m_ItemList.Count)
			{
				if (canSigntwo)
				{
					m_SpriiteSignBg[Signnum].SetActiveEx(true);
				}
				else if(!DateTimeHelper.SameDate(PlayerData.Instance.SignTime,now, 5))
				{
					m_Effect.SetActiveEx(true);
					canShowEffect = true;
					m_Effect.SetLocalPos(m_ItemList[Signnum].transform.localPosition);
				}
				else
				{
					canShowEffect = false;
					m_Effect.SetActiveEx(false);
				}
			}
			else
			{
				m_Effect.SetActiveEx(false);
			}
		}
		float allBar = 0;                            //总数
		float curBar = 0;                            //当前数

		List<clientmsg.EventAward> boxInfo = CsharpSingleton<ActivityData>.Instance.GetSignBoxInfo();

		// The box section is skipped when there is no box config or no player record for _EventID,
		// leaving boxes hidden and the bar at 0.
		if (boxInfo.IsNullOrEmpty())
		{
			return;
		}
		//这里不用通用的检查方法是因为来源不一样
		if (!CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_EventID))
		{
			return;
		}
		// For every player award record, each box whose ID matches a claimed record gets its
		// claimed sprite and adds 1 to curBar. Example: five boxes with two claimed gives a fill
		// of 2/5 = 0.4.
		foreach (var eventAwardData in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_EventID].awardData)
		{
			//玩家领取记录
			if (boxInfo.Count >= 1)
			{
				if (eventAwardData.ID == boxInfo[0].ID && eventAwardData.get == true)
				{
					m_SpriteBox1.SetSpriteEx("6.6bk1-1");
					curBar += 1;
				}
				m_SpriteBox1.SetActiveEx(true);
				m_lstLabelCheckBox[0].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign2").FormatEx(CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(0)));
			}
			if (boxInfo.Count >= 2)
			{
				if (eventAwardData.ID == boxInfo[1].ID && eventAwardData.get == true)
				{
					curBar += 1;
					m_SpriteBox2.SetSpriteEx("6.6bk2-2");
				}
				m_SpriteBox2.SetActiveEx(true);
				m_lstLabelCheckBox[1].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign2").FormatEx(CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(1)));
			}
			if (boxInfo.Count >= 3)
			{

				if (eventAwardData.ID == boxInfo[2].ID && eventAwardData.get == true)
				{
					m_SpriteBox3.SetSpriteEx("6.6bk3-2");
					curBar += 1;
				}
				m_SpriteBox3.SetActiveEx(true);
				m_lstLabelCheckBox[2].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign2").FormatEx(CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(2)));
			}
			if (boxInfo.Count >= 4)
			{
				if (eventAwardData.ID == boxInfo[3].ID && eventAwardData.get == true)
				{
					m_SpriteBox4.SetSpriteEx("6.6bk5-2");
					curBar += 1;
				}
				m_SpriteBox4.SetActiveEx(true);
				m_lstLabelCheckBox[3].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign2").FormatEx(CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(3)));
			}
			if (boxInfo.Count >= 5)
			{
				if (eventAwardData.ID == boxInfo[4].ID && eventAwardData.get == true)
				{
					m_SpriteBox5.SetSpriteEx("6.6bk6-2");
					curBar += 1;
				}
				m_SpriteBox5.SetActiveEx(true);
				m_lstLabelCheckBox[4].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign2").FormatEx(CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(4)));

			}
		}

		allBar = boxInfo.Count;
		if (allBar != 0)
		{
			m_SpriteBar.fillAmount = Mathf.Clamp01(curBar / allBar);
		}
        // A box's tip dot shows when the count reaches that box's requirement and the box is still
        // unclaimed. Signnum here may be the stepped-back value.
        m_BoxTip1.SetActiveEx(Signnum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(0) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(0));
        m_BoxTip2.SetActiveEx(Signnum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(1) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(1));
        m_BoxTip3.SetActiveEx(Signnum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(2) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(2));
        m_BoxTip4.SetActiveEx(Signnum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(3) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(3));
        m_BoxTip5.SetActiveEx(Signnum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(4) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(4));
	}

	/// <summary>
	/// Resets the bar and hides all five boxes; Init re-shows only those in the box config.
	/// </summary>
	private void HideBoxSprite()
	{

        m_SpriteBar.fillAmount = 0;
		m_SpriteBox5.SetActiveEx(false);
		m_SpriteBox4.SetActiveEx(false);
		m_SpriteBox3.SetActiveEx(false);
        m_SpriteBox2.SetActiveEx(false);
		m_SpriteBox1.SetActiveEx(false);
      
	}

	public void OnBtnSign(ItemIcon icon)
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Sign",
			"One");
		List<clientmsg.EventAward> awardList = CsharpSingleton<ActivityData>.Instance.GetSignItemInfo();

		if (awardList.IsNullOrEmpty())
		{
			return;
		}

		// Only the icon at index Signnum reacts to clicks.
		int index = m_ItemList.IndexOf(icon);
		if (index != Signnum)
		{
			return;
		}
		if (canSigntwo == true)
		{
			// Retinue or bag full stops the request without a message here.
			if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
			{
				return;
			}
			if (CsharpSingleton<UICommom>.Instance.IsBagFull())
			{

				return;
			}
			
			
			NetMsg.Instance.SendReqEventSign((int) awardList[Signnum].ID, _EventID, icon.ItemId);
			// Storing the current VIP right away makes CanSignAgain false for this day, even
			// before the reply.
			PlayerData.Instance.SignVipLevel = (ObscuredInt)PlayerData.Instance.Vip;
			return;
		}
		var timeNow = DateTimeHelper.Now;
		// Already signed on this date, so only a tip is shown.
		if (DateTimeHelper.SameDate(PlayerData.Instance.SignTime, timeNow, 5)) 
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Sign3"), true);
		}
		else
		{
			if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
			{
				return;
			}
			if (CsharpSingleton<UICommom>.Instance.IsBagFull())
			{

				return;
			}
			NetMsg.Instance.SendReqEventSign((int) awardList[Signnum].ID, _EventID, icon.ItemId);
		}
	}

	/// <summary>
	/// True only when retinue and bag have room, box config exists, Signnum reaches the box's
	/// CheckValue, and the box is not yet claimed. If the box has no CheckType_SignBox check,
	/// CheckValue keeps its value from an earlier call.
	/// </summary>
	private bool VeryFyBoxReward()
	{
		
		if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
		{
			return false;
		}
		if (CsharpSingleton<UICommom>.Instance.IsBagFull())
		{

			return false;
		}
		
		
		List<clientmsg.EventAward> boxInfo = CsharpSingleton<ActivityData>.Instance.GetSignBoxInfo();
		if (boxInfo.IsNullOrEmpty())
		{
			return false;
		}
		foreach (var check in boxInfo[m_BoxIndex].check)
		{
			if (check.type == clientmsg.CheckType.CheckType_SignBox)
			{
				CheckValue = (int) check.value;
				break;
			}
		}
		
		if (Signnum < CheckValue)
		{
			return false;
		}
		if (CsharpSingleton<ActivityData>.Instance.GetBoxAward(m_BoxIndex) == true)
		{
			return false;
		}
		return true;
	}

	public void OnBtnBox1()
	{
		OnBtnBox(0);
	}

	public void OnBtnBox2()
	{
		OnBtnBox(1);
	}

	public void OnBtnBox3()
	{
		OnBtnBox(2);
	}

	public void OnBtnBox4()
	{
		OnBtnBox(3);
	}

	public void OnBtnBox5()
	{
		OnBtnBox(4);
	}

	private void OnBtnBox(int boxIndex)
	{

		m_BoxIndex = boxIndex;
		if (VeryFyBoxReward() == false)
		{
			m_Tips.SetActiveEx(true);
			
			// Shows the box's drop list for the current sign month, passing the box index as
			// Show's second argument.
			m_Tips.Show(SignMonth(DateTimeHelper.Now), boxIndex);
			return;
		}

		List<clientmsg.EventAward> boxInfo = CsharpSingleton<ActivityData>.Instance.GetSignBoxInfo();
		if (boxInfo.IsNullOrEmpty())
		{
			return;
		}
		// A second threshold check, this time against the box's first check entry.
		if (Signnum < boxInfo[boxIndex].check[0].value)
		{
			return;
		}
		
		NetMsg.Instance.SendReqGetEventAward(_EventID, (int)boxInfo[m_BoxIndex].ID, 0);
	}

	public void OnBtnClose()
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("Sign", "Close");
		CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
		// Adds back the one that Init subtracted for the second claim.
		if (canSigntwo == true)
		{
			Signnum++;
		}
	}

	
	
	#region Event
	private void OnMsgSignInRes(clientmsg.msgAckEventSign msg)
	{
		// Looks up the signed award; the reply is ignored if it is unknown.
		var dataTmp = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex((int)msg.eventID, (int)msg.awardID);
		if (dataTmp == null)
		{
			return;
		}
		
		List<KeyValuePair<int, int>> listNor = new List<KeyValuePair<int, int>>();
		List<KeyValuePair<int, int>> listHero = new List<KeyValuePair<int, int>>();
		var tmpItem = DoubleSign((int)msg.signNum - 1);

		// isvip is true when the signed day has a VIP gate the player now meets. The day is found
		// from the reply's signNum, so signNum 5 checks entry 4.
		bool isvip = (tmpItem != null ? (tmpItem.awardItem.doubleNeedVip <= PlayerData.Instance.Vip) : false);
		var itemNow = CsharpSingleton<DataLoad>.Instance.GetItemData((int) dataTmp.awardItem.drop[0].id);
		if (itemNow == null)
		{
			return;
		}
		if (itemNow.Kind == ItemType.Hero)
		{
			listHero.Add(new KeyValuePair<int, int>((int) dataTmp.awardItem.drop[0].id, (int) dataTmp.awardItem.drop[0].num));
		}
		else
		{
			var pair = new KeyValuePair<int, int>((int) dataTmp.awardItem.drop[0].id, (int) dataTmp.awardItem.drop[0].num);
			// Non-hero rewards go to the sign message box. canSigntwo still holds its pre-reply
			// value here, since it is cleared below.
			SceneCommon.Instance.OpenMessageBoxSign(pair.Key, pair.Value, isvip, canSigntwo);
        }

        // listNor stays empty in this handler, so hero reveals start with no delay.
        StartCoroutine(ShowHero(listNor.Count*0.2f, listHero));
		// The server's count, time and VIP level replace the local ones before Init redraws.
		PlayerData.Instance.SignNum = (ObscuredInt)(int)msg.signNum;
		PlayerData.Instance.SignTime = DateTimeHelper.FromTimestamp(msg.lastEventSignTime);
		PlayerData.Instance.SignVipLevel = (ObscuredInt)(int)msg.lastEventSignVip;
		canSigntwo = false;
		Init();
	}

	private void OnMsgSignBoxRes(clientmsg.msgAckGetEventAward msg)
	{
		var dataTmp = CsharpSingleton<ActivityData>.Instance.GetActivityAwardFromIndex((int)msg.eventID, (int)msg.awardID);
		if (dataTmp == null)
		{
			return;
		}
		if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)msg.eventID))
		{
			for (int j = 0; j < CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData.Count; j++)
				{
					if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[j].ID == (int)msg.awardID)
					{
						// Marking the record claimed locally lets the Init call below draw the box
						// as opened.
						CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)msg.eventID].awardData[j].get = true;

					}
				}
				List<KeyValuePair<int, int>> listNor = new List<KeyValuePair<int, int>>();
				List<KeyValuePair<int, int>> listHero = new List<KeyValuePair<int, int>>();
				for (int i = 0; i < dataTmp.awardItem.drop.Count; i++)
				{
					ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData((int) dataTmp.awardItem.drop[i].id);
					if (data == null)
					{
						continue;
					}
					if (data.Kind == ItemType.Hero)
					{
						listHero.Add(new KeyValuePair<int, int>((int) dataTmp.awardItem.drop[i].id, (int) dataTmp.awardItem.drop[i].num));
					}
					else
					{
						listNor.Add(new KeyValuePair<int, int>((int) dataTmp.awardItem.drop[i].id, (int) dataTmp.awardItem.drop[i].num));
					}
				}

				SceneCommon.Instance.OpenMessageBoxItems(string.Empty, listNor, OnConfirm, listNor);
				// Hero reveals wait 0.2 seconds per normal item. Example: three normal items gives
				// 0.6 seconds.
				StartCoroutine(ShowHero(listNor.Count*0.2f, listHero));
				Init();
		}
	}

	private void OnConfirm(bool value, object param)
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "ChestConfirm");
		// Toggling off then on restarts the open effect each time.
		m_OpenEffect.SetActiveEx(false);
		m_OpenEffect.SetActiveEx(true);
		List<KeyValuePair<int, int>> dic = param as List<KeyValuePair<int, int>>;
		if (dic != null)
		{
			SceneCommon.Instance.ShowReward(dic);
		}
	}

	/// <summary>
	/// Waits, then reveals each hero drop by resolving item, then ComposeTarget job, then
	/// profession. Drops missing either lookup are skipped.
	/// </summary>
	IEnumerator ShowHero(float time, List<KeyValuePair<int, int>> listHero)
	{
		yield return new WaitForSeconds(time);
		for (int i = 0; i < listHero.Count; i++)
		{
			ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
			if (item == null)
			{
				continue;
			}
			
			Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
			if (job == null)
			{
				continue;
			}
			SceneCommon.Instance.ShowHero(job.Profession);
			
		}
	}
	#endregion
	#region Function
	private int SignMonth(DateTime datetime)
	{
		// Shifts the time back five hours before taking the month. Example: 1 April 03:00 becomes
		// 31 March 22:00, month 3.
		return (datetime - new TimeSpan(5,0,0)).Month;
	}

	//得到翻倍的天数，如果没有， 那么返回空
	private clientmsg.EventAward DoubleSign(int day)
	{
		// Returns the entry at the given index when 0 ≤ day < award count, else null; callers
		// check doubleNeedVip themselves. Example: Signnum 0 gives DoubleSign(-1), which is null.
		List<clientmsg.EventAward> awardList = CsharpSingleton<ActivityData>.Instance.GetSignItemInfo();
        
		if (awardList.IsNullOrEmpty())
		{
			return null;
		}
		
		if (day >= awardList.Count)
		{
			return null;
		}

		if (day >= 0)
		{
			return awardList[day];
		}
		return null;
	}

	/// <summary>
	/// Levels 1 to 15 map to a badge sprite; any other level returns string.Empty.
	/// </summary>
	private string GetSpriteVipName(int viplv)
	{
		string spriteName = string.Empty;
		switch (viplv)
		{
			case 1:
				spriteName = "qd-v1";
				break;
			case 2:
				spriteName = "qd-v2";
				break;
			case 3:
				spriteName = "qd-v3";
				break;
			case 4:
				spriteName = "qd-v4";
				break;
			case 5:
				spriteName = "qd-v5";
				break;
			case 6:
				spriteName = "qd-v6";
				break;
			case 7:
				spriteName = "qd-v7";
				break;
			case 8:
				spriteName = "qd-v8";
				break;
			case 9:
				spriteName = "qd-v9";
				break;
			case 10:
				spriteName = "qd-v10";
				break;
			case 11:
				spriteName = "qd-v11";
				break;
			case 12:
				spriteName = "qd-v12";
				break;
			case 13:
				spriteName = "qd-v13";
				break;
			case 14:
				spriteName = "qd-v14";
				break;
			case 15:
				spriteName = "qd-v15";
				break;
		}
		return spriteName;
	}
	#endregion
}
