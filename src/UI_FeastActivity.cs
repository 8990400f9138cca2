/*
 * Drives a three-tab feast purchase page. Each tab index 0, 1 or 2 is a key into ActivityData's
 * new-activity dictionary, and an entry with a nonzero needStartTime is shown as bought. Init
 * grays and locks tabs, picks the starting tab and sets the tab tip markers. OnFeastToggleValue
 * stores the chosen tab in _type and refreshes the reward grid and the price, VIP and time labels
 * from the config row of that tab's first reach entry. BuyFeast checks time, shortfall, VIP and
 * diamonds before a confirm box sends the purchase request, and the buy, pay and award
 * acknowledgements redraw the affected parts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_FeastActivity : MonoBehaviour
{
	[SerializeField]
	private UIToggle _ToggleLevel1;
	[SerializeField]
	private UIToggle _ToggleLevel2;
	[SerializeField]
	private UIToggle _ToggleLevel3;
	[SerializeField]
	private UILabel m_LabelCost;
	[SerializeField]
	private UILabel m_LabelVipNeed;
	[SerializeField]
	private UILabel m_LabelVipNow;
	[SerializeField]
	private UILabel m_LabelActivityTime;
	[SerializeField]
	private UILabel m_LabelActivityAwardTime;
	[SerializeField]
	private List<ItemIcon> m_lstAwardIcon;
	[SerializeField]
	private GameObject _BuyButtonObj;
	[SerializeField]
	private GameObject _AlreadyBuyObj;
	[SerializeField]
	private UI_FeastCellGrid _Grid;
	[SerializeField]
	private UISprite m_ToggleBg1;
	[SerializeField]
	private UISprite m_ToggleBg2;
	[SerializeField]
	private UISprite m_ToggleBg3;
	[SerializeField]
	private List<GameObject> m_lstToggleTip;
	[SerializeField]
	private UI_RuleTip m_RuleTip;
	[SerializeField]
	private UILabel m_LabelNeedBuy;

	/// <summary>
	/// Selected tab, 0 to 2, used as the key into m_dicNewActivity and as the type sent with a
	/// purchase request.
	/// </summary>
	private int _type;
	/// <summary>
	/// Read once in Awake; every diamond amount on this page is config value × rate / 100,
	/// truncated to int.
	/// </summary>
	private float _theExchangeRate;

	/// <summary>
	/// Whether each tab may be selected; SetToggleBg sets these and OnFeastToggleValue reads them,
	/// where a locked tab stops the refresh.
	/// </summary>
	private bool BtnToggle1;
	private bool BtnToggle2;
	private bool BtnToggle3;

	private void Awake()
	{
		// Awake runs before OnEnable and before any later Init call, so the rate is ready before
		// any price is computed.
		this._theExchangeRate = CsharpSingleton<DataLoad>.Instance.GetEnumGlobal("TheExchangeRate").Value;
	}

	private void OnEnable()
	{
		// Handlers are added here and removed with equal delegates in OnDisable, so a hidden page
		// gets no acknowledgements and repeated enables do not stack subscriptions.
		MessageDispatcher.msgAckBuyPartyFund += new MessageHandler<clientmsg.msgAckBuyPartyFund>.DelegateProcess(this.AckBuy);
		PlayerData.DelegateRefreshVipPay += new PlayerData.DelegateRefreshPay(this.NotifyPay);
		MessageDispatcher.msgAckGetNewActivityAward += new MessageHandler<clientmsg.msgAckGetNewActivityAward>.DelegateProcess(this.OnAckGetAward);
	}

	private void OnDisable()
	{
		MessageDispatcher.msgAckBuyPartyFund -= new MessageHandler<clientmsg.msgAckBuyPartyFund>.DelegateProcess(this.AckBuy);
		PlayerData.DelegateRefreshVipPay -= new PlayerData.DelegateRefreshPay(this.NotifyPay);
		MessageDispatcher.msgAckGetNewActivityAward -= new MessageHandler<clientmsg.msgAckGetNewActivityAward>.DelegateProcess(this.OnAckGetAward);
	}

	public void Init()
	{
		// Starts in the unbought state until InitPageInfo sets the state from the selected entry.
		this._BuyButtonObj.SetActiveEx(true);
		this._AlreadyBuyObj.SetActiveEx(false);
		// Slot 14 is written before SetToggleTip runs, so the third tab's tip, which reads the
		// same slot, comes out hidden on this open.
		if (StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(14)))
		{
			PlayerData.Instance.SetExtraData(14, "True");
			NetMsg.Instance.SendExtraData(14, "True", clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE);
		}
		// SetToggleBg fills the BtnToggle flags before a tab is selected, so they are current
		// whenever OnFeastToggleValue reads them.
		this.SetToggleBg();
		this.SetToggle();
		this.SetToggleTip();
	}

	/// <summary>
	/// Recomputes the three tab tip markers, which are indexed by activity type.
	/// </summary>
	private void SetToggleTip()
	{
		for (int i = 0; i < this.m_lstToggleTip.Count; i++)
		{
			this.m_lstToggleTip[i].SetActiveEx(false);
		}
		// flag records whether any entry has a nonzero needStartTime; num holds that entry's type,
		// or -1 when there is none.
		bool flag = false;
		int num = -1;
		foreach (KeyValuePair<int, clientmsg.SingleNewActivity> current in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
		{
			// Only the first such entry in dictionary order is examined; the inner loop shows its
			// tip when CanGetNewActivityItem reports any of its reach entries as claimable.
			if (current.Value.needStartTime != 0uL)
			{
				flag = true;
				num = (int)current.Value.type;
				foreach (clientmsg.NewActivityReach current2 in current.Value.lstreach)
				{
					if (CsharpSingleton<ActivityData>.Instance.CanGetNewActivityItem((int)current.Value.type, (int)current2.index))
					{
						this.m_lstToggleTip[(int)current.Value.type].SetActiveEx(true);
						break;
					}
				}
				break;
			}
		}
		// With no such entry, each tab's tip shows while its extra-data slot is blank: slot 12 for
		// tab 0, 13 for tab 1, 14 for tab 2.
		if (!flag)
		{
			this.m_lstToggleTip[2].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(14)));
			this.m_lstToggleTip[1].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(13)));
			this.m_lstToggleTip[0].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(12)));
		}
		// For the found type, the tip is then set from the same extra-data slot test as the branch
		// above.
		if (num != -1)
		{
			if (num == 2)
			{
				this.m_lstToggleTip[2].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(14)));
			}
			if (num == 1)
			{
				this.m_lstToggleTip[1].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(13)));
			}
			if (num == 0)
			{
				this.m_lstToggleTip[0].SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(12)));
			}
		}
	}

	/// <summary>
	/// If no entry has a nonzero needStartTime, all three tabs are open. Otherwise only tabs whose
	/// key holds such an entry stay open, and a missing key locks its tab. For example, entries {0:
	/// zero, 1: nonzero} leave tab 1 open and gray tabs 0 and 2.
	/// </summary>
	private void SetToggleBg()
	{
		bool flag = false;
		foreach (KeyValuePair<int, clientmsg.SingleNewActivity> current in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
		{
			if (current.Value.needStartTime != 0uL)
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			this.BtnToggle1 = true;
			this.BtnToggle2 = true;
			this.BtnToggle3 = true;
			UIGrayController.ToGray(this.m_ToggleBg1, false);
			UIGrayController.ToGray(this.m_ToggleBg2, false);
			UIGrayController.ToGray(this.m_ToggleBg3, false);
			return;
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(0))
		{
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[0].needStartTime != 0uL)
			{
				UIGrayController.ToGray(this.m_ToggleBg1, false);
				this.BtnToggle1 = true;
			}
			else
			{
				UIGrayController.ToGray(this.m_ToggleBg1, true);
				this.BtnToggle1 = false;
			}
		}
		else
		{
			UIGrayController.ToGray(this.m_ToggleBg1, true);
			this.BtnToggle1 = false;
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(1))
		{
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[1].needStartTime != 0uL)
			{
				UIGrayController.ToGray(this.m_ToggleBg2, false);
				this.BtnToggle2 = true;
			}
			else
			{
				UIGrayController.ToGray(this.m_ToggleBg2, true);
				this.BtnToggle2 = false;
			}
		}
		else
		{
			UIGrayController.ToGray(this.m_ToggleBg2, true);
			this.BtnToggle2 = false;
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(2))
		{
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[2].needStartTime != 0uL)
			{
				this.BtnToggle3 = true;
				UIGrayController.ToGray(this.m_ToggleBg3, false);
				return;
			}
			UIGrayController.ToGray(this.m_ToggleBg3, true);
			this.BtnToggle3 = false;
		}
		else
		{
			UIGrayController.ToGray(this.m_ToggleBg3, true);
			this.BtnToggle3 = false;
		}
	}

	/// <summary>
	/// Picks the starting tab: the type of the first entry with a nonzero needStartTime, otherwise
	/// tab 2. An empty dictionary leaves _type and the toggles as they were.
	/// </summary>
	private void SetToggle()
	{
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count == 0)
		{
			return;
		}
		foreach (KeyValuePair<int, clientmsg.SingleNewActivity> current in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
		{
			if (current.Value.needStartTime != 0uL)
			{
				this._type = (int)current.Value.type;
				this.SetToggleValue(this._type);
				return;
			}
		}
		this._type = 2;
		this.SetToggleValue(this._type);
	}

	/// <summary>
	/// Fills the reward grid with a copy of the selected entry's reach list, which may be empty.
	/// When _type has no entry, the grid is not re-initialised and keeps its previous rows.
	/// </summary>
	private void InitAwardItem()
	{
		List<clientmsg.NewActivityReach> list = new List<clientmsg.NewActivityReach>();
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(this._type))
		{
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach.Count > 0)
			{
				list.AddRange(CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach);
			}
			this._Grid.Init(list, new UI_LoopGrid<UI_FeastActivityCell, clientmsg.NewActivityReach>.DelegateHandler(this.InitItem));
		}
	}

	/// <summary>
	/// Passed to the grid as its cell callback; forwards the reach entry to the cell.
	/// </summary>
	private void InitItem(UI_FeastActivityCell icon, clientmsg.NewActivityReach data)
	{
		icon.Init(data);
	}

	/// <summary>
	/// Redraws the purchase panel for one tab. Award icons are hidden first, so a tab without an
	/// entry, or a config with too many special items, leaves none showing.
	/// </summary>
	private void InitPageInfo(int type)
	{
		for (int i = 0; i < this.m_lstAwardIcon.Count; i++)
		{
			this.m_lstAwardIcon[i].SetActiveEx(false);
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(type))
		{
			// A nonzero needStartTime is shown as bought, so the buy button gives way to the
			// bought marker.
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[type].needStartTime != 0uL)
			{
				this._BuyButtonObj.SetActiveEx(false);
				this._AlreadyBuyObj.SetActiveEx(true);
			}
			else
			{
				this._BuyButtonObj.SetActiveEx(true);
				this._AlreadyBuyObj.SetActiveEx(false);
			}
			this.m_LabelVipNow.SetTextEx(PlayerData.Instance.Vip.ToString());
			if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[type].lstreach.Count > 0)
			{
				// Price, VIP level and times come from the config row of the first reach entry. If
				// that row is missing, the labels keep their old text.
				int index = (int)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[type].lstreach[0].index;
				NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index);
				if (newActivity == null)
				{
					return;
				}
				// Example: NeedItem1 600 with rate 10 gives 600 × 10 / 100 = 60.
				int num = (int)((float)newActivity.NeedItem1 * this._theExchangeRate / 100f);
				this.m_LabelCost.SetTextEx(num.ToString());
				this.m_LabelVipNeed.SetTextEx("VIP" + newActivity.NeedItem2);
				int num2 = 0;
				// The gap between NeedItem1 and needCheck1 is converted the same way and shown
				// only while positive, e.g. 600 − 200 = 400 → 40 at rate 10. Otherwise the label's
				// parent is hidden and its text is set to 0.
				if (newActivity.NeedItem1 > (long)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[type].needCheck1)
				{
					num2 = (int)((newActivity.NeedItem1 - (long)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[type].needCheck1) * this._theExchangeRate / 100f);
					this.m_LabelNeedBuy.SetParentActiveEx(true);
				}
				else
				{
					this.m_LabelNeedBuy.SetParentActiveEx(false);
				}
				this.m_LabelNeedBuy.SetTextEx(num2.ToString());
				DateTime dateTime = DateTimeHelper.Parse(newActivity.StartTime);
				DateTime dateTime2 = DateTimeHelper.Parse(newActivity.EndTime);
				DateTime dateTime3 = DateTimeHelper.Parse(newActivity.AwardStartTime);
				DateTime dateTime4 = DateTimeHelper.Parse(newActivity.AwardEndTime);
				// The same tip template formats both windows: month, day, hour and minute of the
				// start, then of the end, each padded to two digits by SetShowMinutes.
				string textEx = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"), new object[]
				{
					"[00ff4e]" + this.SetShowMinutes(dateTime.Month) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime.Day) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime.Hour) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime.Minute) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime2.Month) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime2.Day) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime2.Hour) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime2.Minute) + "[-]"
				});
				string textEx2 = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"), new object[]
				{
					"[00ff4e]" + this.SetShowMinutes(dateTime3.Month) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime3.Day) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime3.Hour) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime3.Minute) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime4.Month) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime4.Day) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime4.Hour) + "[-]",
					"[00ff4e]" + this.SetShowMinutes(dateTime4.Minute) + "[-]"
				});
				this.m_LabelActivityTime.SetTextEx(textEx);
				this.m_LabelActivityAwardTime.SetTextEx(textEx2);
				// Special items show only when there are between one and m_lstAwardIcon.Count of
				// them; otherwise every icon stays hidden.
				if (newActivity.SpecialItemID.Count > 0 && newActivity.SpecialItemID.Count <= this.m_lstAwardIcon.Count)
				{
					for (int i = 0; i < newActivity.SpecialItemID.Count; i++)
					{
						this.m_lstAwardIcon[i].SetActiveEx(true);
						this.m_lstAwardIcon[i].Init(newActivity.SpecialItemID[i], 0, 0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns on the toggle for tab 0, 1 or 2; any other value changes nothing.
	/// </summary>
	private void SetToggleValue(int type)
	{
		int num = type;
		switch (num)
		{
		case 0:
			this._ToggleLevel1.value = true;
			break;
		case 1:
			this._ToggleLevel2.value = true;
			break;
		case 2:
			this._ToggleLevel3.value = true;
			break;
		}
	}

	/// <summary>
	/// The value argument is ignored; the toggles' own states are read in order. A selected tab
	/// that is locked returns before anything is redrawn. An open one becomes _type, writes "True"
	/// to its blank extra-data slot locally and on the server, and hides its tip.
	/// </summary>
	public void OnFeastToggleValue(bool value)
	{
		if (this._ToggleLevel1.value)
		{
			if (!this.BtnToggle1)
			{
				return;
			}
			this._type = 0;
			if (StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(12)))
			{
				PlayerData.Instance.SetExtraData(12, "True");
				NetMsg.Instance.SendExtraData(12, "True", clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE);
			}
			this.m_lstToggleTip[0].SetActiveEx(false);
		}
		if (this._ToggleLevel2.value)
		{
			if (!this.BtnToggle2)
			{
				return;
			}
			this._type = 1;
			if (StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(13)))
			{
				PlayerData.Instance.SetExtraData(13, "True");
				NetMsg.Instance.SendExtraData(13, "True", clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE);
			}
			this.m_lstToggleTip[1].SetActiveEx(false);
		}
		if (this._ToggleLevel3.value)
		{
			if (!this.BtnToggle3)
			{
				return;
			}
			this._type = 2;
			if (StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(14)))
			{
				PlayerData.Instance.SetExtraData(14, "True");
				NetMsg.Instance.SendExtraData(14, "True", clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE);
			}
			this.m_lstToggleTip[2].SetActiveEx(false);
		}
		// Runs with the last open selected tab; if none is selected, _type keeps its previous
		// value.
		this.InitAwardItem();
		this.InitPageInfo(this._type);
	}

	/// <summary>
	/// Pads any date part to two digits: 0 → "00", 7 → "07", 12 → "12".
	/// </summary>
	private string SetShowMinutes(int minutes)
	{
		if (minutes == 0)
		{
			return "00";
		}
		if (minutes >= 10)
		{
			return minutes.ToString();
		}
		return "0" + minutes;
	}

	/// <summary>
	/// Each check stops the purchase in turn: outside the StartTime to EndTime window, an empty
	/// dictionary, any entry already bought, too little needCheck1 progress, VIP below NeedItem2,
	/// or too few diamonds. Only after all of them pass does a confirm box appear.
	/// </summary>
	public void BuyFeast()
	{
		// The time check runs only when the selected tab has an entry with reach data. Without
		// one, the later checks also find nothing and the method ends without a message.
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(this._type) && CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach.Count > 0)
		{
			int index = (int)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach[0].index;
			NewActivity newActivity = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index);
			if (newActivity == null)
			{
				return;
			}
			DateTime dateTime = DateTimeHelper.Parse(newActivity.StartTime);
			DateTime dateTime2 = DateTimeHelper.Parse(newActivity.EndTime);
			if (DateTimeHelper.Now < dateTime || DateTimeHelper.Now > dateTime2)
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity5"), true, TipsType.None);
				return;
			}
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count <= 0)
		{
			return;
		}
		// A nonzero needStartTime on any entry, not just on this tab, blocks buying.
		bool flag = true;
		foreach (KeyValuePair<int, clientmsg.SingleNewActivity> current in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
		{
			if (current.Value.needStartTime != 0uL)
			{
				flag = false;
				break;
			}
		}
		if (!flag)
		{
			return;
		}
		if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(this._type) && CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach.Count > 0)
		{
			int index2 = (int)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].lstreach[0].index;
			NewActivity newActivity2 = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index2);
			if (newActivity2 == null)
			{
				return;
			}
			if ((long)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].needCheck1 < newActivity2.NeedItem1)
			{
				// The tip reports the shortfall in diamonds, e.g. NeedItem1 600, needCheck1 450,
				// rate 10 → 150 × 10 / 100 = 15.
				int num = (int)((newActivity2.NeedItem1 - (long)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[this._type].needCheck1) * this._theExchangeRate / 100f);
				SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity1"), new object[]
				{
					num
				}), true, TipsType.None);
				return;
			}
			if (PlayerData.Instance.Vip < newActivity2.NeedItem2)
			{
				SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity2"), true, TipsType.None);
				return;
			}
			// Diamonds are compared with the full price, NeedItem1 × rate / 100, not with the
			// shortfall; too few opens the purchase box instead of a tip.
			if ((int)PlayerData.Instance.Diamond < (float)newActivity2.NeedItem1 * this._theExchangeRate / 100f)
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
				return;
			}
			SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FeastActivity3"), new MessageBox.DelegateObject(this.Buy), null);
		}
	}

	/// <summary>
	/// Confirm-box callback; only a yes sends the request, using the tab selected when the answer
	/// arrives.
	/// </summary>
	private void Buy(bool value, object parm)
	{
		if (value)
		{
			NetMsg.Instance.SendmsgReqBuyPartyFund(this._type);
		}
	}

	/// <summary>
	/// Acknowledgements for another type are ignored. On a match the panel switches to bought, and
	/// the grid, tips and tab locks are recomputed from ActivityData.
	/// </summary>
	private void AckBuy(clientmsg.msgAckBuyPartyFund msg)
	{
		if ((long)msg.type == this._type)
		{
			this._BuyButtonObj.SetActiveEx(false);
			this._AlreadyBuyObj.SetActiveEx(true);
			this.InitAwardItem();
			this.SetToggleTip();
			this.SetToggleBg();
		}
	}

	/// <summary>
	/// Shows the rule text of the first m_dicTypeLstActivity entry for _type, or empty text if
	/// there is none; the two-character sequence \n in the data becomes a real line break.
	/// </summary>
	public void BtnRule()
	{
		this.m_RuleTip.SetActiveEx(true);
		string description = string.Empty;
		if (CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity.ContainsKey(this._type) && CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[this._type].Count > 0)
		{
			description = CsharpSingleton<DataLoad>.Instance.m_dicTypeLstActivity[this._type][0].StartContent;
		}
		this.m_RuleTip.Init(description.Replace("\\n", "\n"));
	}

	/// <summary>
	/// A payment refresh only redraws the panel, which updates the current VIP label and the
	/// shortfall.
	/// </summary>
	private void NotifyPay()
	{
		this.InitPageInfo(this._type);
	}

	/// <summary>
	/// After an award claim, the tips and grid are rebuilt so that claimed rows and the claimable
	/// markers update.
	/// </summary>
	private void OnAckGetAward(clientmsg.msgAckGetNewActivityAward msg)
	{
		this.SetToggleTip();
		this.InitAwardItem();
	}
}
