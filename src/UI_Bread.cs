/*
 * Runs the bread purchase panel. On show it fills the remaining-purchase, price and amount labels.
 * Each frame, while stamina is below the level cap, it refreshes the next-point and full-refill
 * countdowns. A buy click checks the limit and diamonds, sends a request and locks the button. The
 * server reply arrives through the event subscribed in OnEnable, spawns a reward icon, counts the
 * purchase and refreshes the labels.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI_Bread : UIForm
{
	[SerializeField]
	private UI_BreadAddIcon _IconPreb;

	[SerializeField]
	private UILabel _LeftTime;

	[SerializeField]
	private UILabel _LabelNDiamonds;

	[SerializeField]
	private UILabel _LabelNBreads;

	[SerializeField]
	private UILabel _LabelFullReverTime;

	[SerializeField]
	private UILabel _LabelNextReverTime;

	[SerializeField]
	private UILabel _LabelIntervalRteverTime;

	[SerializeField]
	private UIButton _BtnBread;

	[SerializeField]
	private UITexture _Jitui;

	[SerializeField]
	private UITexture _Guang1;

	[SerializeField]
	private UITexture _Guang2;

	private void SetCenterTip()
	{
		// The price row is for the next purchase number, so after three purchases the fourth row's
		// cost shows. A missing price or VIP row leaves the labels unchanged.
		BreadBuy	breadbuy = CsharpSingleton<DataLoad>.Instance.GetBreadBuy(PlayerData.Instance.BuyBreadTimes + 1);
		if(breadbuy == null)
		{
			return;
		}
		VIP	vipData = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
		if(vipData == null)
		{
			return;
		}
		// The limit is the VIP purchase count plus any positive activity bonus, truncated to int.
		// For example, 5 plus 2.0 gives 7, and with 3 bought the label reads 4/7. The clamp keeps
		// the remainder within 0..count.
		int count= vipData.PurchaseFrequency;
		float x = CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_ActionBuyCountAdd);
		if(x > 0)
		{
			count += (int)x;
		}
		int left = Mathf.Clamp(count - PlayerData.Instance.BuyBreadTimes, 0, count);
		_LeftTime.SetTextEx("[00ff00]" + left + "[-]/" + count);
		_LabelNDiamonds.SetTextEx( breadbuy.Diamonds.ToString() );
		_LabelNBreads.SetTextEx( vipData.PhysicalNumber.ToString() );
	}


	void OnEnable()
	{

		// Replies reach this panel only while it is enabled. The interval label turns the "Action"
		// value from seconds into minutes, so 300 shows as 5.
		MessageDispatcher.msgBuyActionRes +=  OnMsgBuyBreadRes;

		//每xx恢复一体力
		_LabelIntervalRteverTime.SetTextEx( new TimeSpan(0,0,CsharpSingleton<DataLoad>.Instance.enumValue("Action")).TotalMinutes.ToString() );
		
		//贴图
		_Jitui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-jitui"));
		_Guang1.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-guang1"));
		_Guang2.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-guang2"));
	}
	void OnDisable()
	{
		MessageDispatcher.msgBuyActionRes -=  OnMsgBuyBreadRes;
		
		//贴图
		_Jitui.SetTextureEx(null,true);
		_Guang1.SetTextureEx(null,true);
		_Guang2.SetTextureEx(null,true);
	}
	
	/// <summary>
	/// At or above the cap both countdowns are hidden. Otherwise they are recomputed every frame,
	/// showing only hours, minutes and seconds.
	/// </summary>
	void Update()
	{
		if(IsFullAction())
		{
			_LabelFullReverTime.SetActiveEx(false);
			_LabelNextReverTime.SetActiveEx(false);
			
		}else{
			_LabelFullReverTime.SetActiveEx(true);
			_LabelNextReverTime.SetActiveEx(true);

			TimeSpan nexttime = GetNextActionRevertTime();
			_LabelNextReverTime.SetTextEx( StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}",nexttime.Hours,nexttime.Minutes,nexttime.Seconds) );

			TimeSpan fulltime = GetFullActionRevertTime();
			_LabelFullReverTime.SetTextEx( StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}",fulltime.Hours,fulltime.Minutes,fulltime.Seconds) );
		}
	}
	
	public override void OnShowForm(object exData)
	{
		// Other panels close and the labels refresh before the base class shows the form.
		CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_GoldTouch);
		CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Pay);
		SetCenterTip();
		base.OnShowForm(exData);
	}
	
	public void OnBtnClose()
	{
		CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
	}
	
	public void OnBtnBuyBread()
	{
		BreadBuy	breadbuy = CsharpSingleton<DataLoad>.Instance.GetBreadBuy(PlayerData.Instance.BuyBreadTimes + 1);
		if(breadbuy == null)
		{
			return;
		}
		VIP	vipData = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
		if(vipData == null)
		{
			return;
		}
		int leftTimes = vipData.PurchaseFrequency;
		float active= CsharpSingleton<ActivityData>.Instance.GetMultipleFromType(clientmsg.EventType.EventType_ActionBuyCountAdd);
		if(active > 0)
		{
			leftTimes += (int)active;
		}
		// Buying needs purchases under the limit, built as in SetCenterTip. Without enough
		// diamonds the diamond purchase box opens; at the limit a tip appears.
		if(leftTimes - PlayerData.Instance.BuyBreadTimes > 0)
		{
			if(PlayerData.Instance.Diamond >= breadbuy.Diamonds)
			{
				NetMsg.Instance.SendBuyBread( PlayerData.Instance.BuyBreadTimes + 1);
				// The button stays off until OnMsgBuyBreadRes re-enables it, so no second request
				// goes out meanwhile.
				_BtnBread.enabled= false;
			}
			else
			{
				SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
			}
			
		}
		else
		{
			SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Bread1"), null, null);
		}
	}
	
	public void OnMsgBuyBreadRes(clientmsg.msgBuyActionRes  msg)
	{
		//bread数
		BreadBuy	breadbuy = CsharpSingleton<DataLoad>.Instance.GetBreadBuy(PlayerData.Instance.BuyBreadTimes + 1);
		// The row is read before BuyBreadTimes is incremented, so it matches the purchase just
		// made and supplies the analytics cost. If a row is missing, the reply is dropped and the
		// button stays disabled.
		if(breadbuy == null)
		{
			return;
		}
		VIP	vipData = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
		if(vipData == null)
		{
			return;
		}
		
		NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("huodetili"));
		_BtnBread.enabled= true;

		GenerateReward(breadbuy, vipData.PhysicalNumber);

		PlayerData.Instance.BuyBreadTimes+=1;
		SetCenterTip();
		if(breadbuy.Diamonds > 0)
		{
			PlatformFactory.Analytics.BuyBread(breadbuy.Diamonds.ToString());
		}
	}

	private void GenerateReward(BreadBuy breadbuy,int breads)
	{
		// The clone goes under the template's parent at its origin, showing the VIP amount.
		UI_BreadAddIcon obj = UnityEngine.Object.Instantiate(_IconPreb) as UI_BreadAddIcon;
		obj.transform.parent = _IconPreb.transform.parent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.Init(breadbuy,breads);
		obj.SetActiveEx(true);
	}
	
	/// <summary>
	/// A level without a table row counts as not full.
	/// </summary>
	public static bool IsFullAction()
	{
		LevelupExp lvExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level); 
		if (lvExp == null) {
			return false;
		}
		if(PlayerData.Instance.Action >= lvExp.ActionMax)
		{
			return true;
		}
		
		return false;
	}
	
	public static TimeSpan GetNextActionRevertTime()
	{
		// Points regenerate every "Action" seconds from ActionUpdateTime. With interval 300 and
		// 720 s elapsed, 720 % 300 = 120, so 180 s remain; an exact multiple gives a full
		// interval.
		TimeSpan span = DateTimeHelper.Now - PlayerData.Instance.ActionUpdateTime;
		int revertTIme = CsharpSingleton<DataLoad>.Instance.enumValue("Action") 
			- (int)span.TotalSeconds % CsharpSingleton<DataLoad>.Instance.enumValue("Action");
		return new TimeSpan(0, 0, revertTIme);
	}
	
	public static TimeSpan GetFullActionRevertTime()
	{
		LevelupExp lvExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level); 
		if (lvExp == null) {
			return TimeSpan.MinValue;
		}
		int actionMax = lvExp.ActionMax;
		int actionCur = PlayerData.Instance.Action;
		// TimeSpan.MinValue marks full or unknown. Otherwise, all missing points but one take
		// whole intervals, and the current point takes the next-point time. For example, max 100,
		// current 97 and 180 s to the next point give 2·300 + 180 = 780 s.
		int actionAmount = actionMax - actionCur;
		if(actionAmount <= 0)
		{
			return TimeSpan.MinValue;
		}

		return new TimeSpan(0, 0, (actionAmount-1) * CsharpSingleton<DataLoad>.Instance.enumValue("Action"))
			+ GetNextActionRevertTime();
	}
}
