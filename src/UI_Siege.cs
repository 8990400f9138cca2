/*
 * Drives the world-boss siege screen. Enabling it clears the view, subscribes to server replies
 * and requests the boss state; the reply then fills the labels, recommended heroes, fixed reward
 * icons and a 3D boss model from SiegeData and the config tables. Buttons open the rank, skill,
 * rule and pray panels, or start a fight, which must pass a chain of checks before the request is
 * sent; the fight reply lowers the local attempt count and loads the battle map. While the boss is
 * dead, Update counts down its revival and asks the server again when the countdown reaches zero.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Siege : UIForm
{
    [SerializeField]
    private GameObject _Root;
    [SerializeField]
    private UI_SiegeRank _SiegeRank;
    [SerializeField]
    private UI_SiegeSkill _SiegeSkill;
    [SerializeField]
    private UI_RuleTip _SieRuleTip;
    [SerializeField]
    private UILabel _LabelProgress;
    [SerializeField]
    private UILabel _LabelLeftTimes;
    [SerializeField]
    private UILabel _LabelMayorName;
    [SerializeField]
    private UILabel _LabelSiegeName;
    [SerializeField]
    private UILabel _LabelSiegeDes;
    [SerializeField]
    private UISprite _SpriteProgressTiao;
    [SerializeField]
    private UILabel _LabelBossTime;
    [SerializeField]
    private GameObject _SceneRoot;
    [SerializeField]
    private Transform _BossRoot;
    /// <summary>
    /// Boss model instance created by GetBossModles; DestroyBoss removes it before a new one is
    /// made.
    /// </summary>
    private GameObject _Boss;
    [SerializeField]
    private UIToggle _ToggleCrazy;
    [SerializeField]
    private List<ItemIcon> _listAwardItems = new List<ItemIcon>();
    [SerializeField]
    private List<HeroHeadIcon> _listHeroHeads = new List<HeroHeadIcon>();
    [SerializeField]
    private PlayerScrutinizeControl _sliderControl;
    [SerializeField]
    private UILabel _LabelTip;
    [SerializeField]
    private UI_SiegeParySkill _PraySkill;
    /// <summary>
    /// True from sending a fight request until its reply or any error result arrives, so repeated
    /// taps send only one request.
    /// </summary>
    private bool _Sending;
    /// <summary>
    /// True while the reset purchase prompt is open, so another tap on the fight button doesn't
    /// stack a second prompt; OnBuyNum clears it whichever answer is chosen.
    /// </summary>
    private bool _OpenReset;
    /// <summary>
    /// The UI open/close hooks follow the object's lifetime, while the network handlers follow its
    /// enable state, so the form still hears when the fast-formation screen closes while the form
    /// itself is hidden.
    /// </summary>
    private void Start()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI += new UIManager.DelegateOpenUI(OnOpenUI);
        CsharpSingleton<UIManager>.Instance.OnCloseUI += new UIManager.DelegateCloseUI(OnCloseUI);
    }
    private void OnDestroy()
    {
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= new UIManager.DelegateOpenUI(OnOpenUI);
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= new UIManager.DelegateCloseUI(OnCloseUI);
        // The boss stage is destroyed together with the form.
        if (null != _SceneRoot)
        {
            GameObject.Destroy(_SceneRoot);
        }
    }
    private void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Siege");
        //第一次进入会师
        string extraData = PlayerData.Instance.GetExtraData(1);
        // First-visit check: the guide starts only while the player's extra data lacks this
        // marker.
        if (!extraData.Contains("{55000}"))
        {
            CsharpSingleton<GuideAgent>.Instance.RecordGuide(55000);
            CsharpSingleton<GuideAgent>.Instance.StartGuide(55003, false);
        }
        MessageDispatcher.msgWorldBossDayResetRes += new MessageHandler<msgWorldBossDayResetRes>.DelegateProcess(this.OnReSetTime);
        MessageDispatcher.msgWorldBossFightRes += new MessageHandler<msgWorldBossFightRes>.DelegateProcess(this.OnFightRes);
        MessageDispatcher.msgErrorResult += new MessageHandler<msgErrorResult>.DelegateProcess(this.OnFightError);
        MessageDispatcher.msgWorldBossRankRes += new MessageHandler<msgWorldBossRankRes>.DelegateProcess(this.MsgWorldBossRankRes);
        MessageDispatcher.msgRequestWorldBossRes += new MessageHandler<msgRequestWorldBossRes>.DelegateProcess(this.OnMsgWorldBoss);
        // Old values are cleared before the request so nothing stale is shown until OnMsgWorldBoss
        // calls SiegeInit.
        ClearSiege();
        NetMsg.Instance.SendRequestWorldBoss();
    }
    private void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Siege");
        MessageDispatcher.msgWorldBossDayResetRes -= new MessageHandler<msgWorldBossDayResetRes>.DelegateProcess(this.OnReSetTime);
        MessageDispatcher.msgWorldBossFightRes -= new MessageHandler<msgWorldBossFightRes>.DelegateProcess(this.OnFightRes);
        MessageDispatcher.msgErrorResult -= new MessageHandler<msgErrorResult>.DelegateProcess(this.OnFightError);
        MessageDispatcher.msgWorldBossRankRes -= new MessageHandler<msgWorldBossRankRes>.DelegateProcess(this.MsgWorldBossRankRes);
        MessageDispatcher.msgRequestWorldBossRes -= new MessageHandler<msgRequestWorldBossRes>.DelegateProcess(this.OnMsgWorldBoss);
    }
    private void Update()
    {
        if (CsharpSingleton<SiegeData>.Instance == null)
        {
            return;
        }
        // There is nothing to count down while the boss is alive.
        if (CsharpSingleton<SiegeData>.Instance.BossOpen)
        {
            return;
        }
        // Remaining revival time is the recorded resurgence time plus the configured BossReborn
        // seconds, minus now; for example, resurgence at 10:00:00 with BossReborn 3600 at 10:30:00
        // gives 00:30:00.
        TimeSpan timeSpan = CsharpSingleton<SiegeData>.Instance.BossResurgenceTime - DateTimeHelper.Now + new TimeSpan(0, 0, CsharpSingleton<DataLoad>.Instance.enumValue("BossReborn"));
        // Negative remainders are clamped to zero, so the label shows no negative time and the
        // zero check below fires.
        if (timeSpan.TotalSeconds <= 0.0)
        {
            timeSpan = new TimeSpan(0L);
        }
        // At zero the boss is marked open and refreshed from the server; from the next frame on,
        // the early return above stops the countdown.
        if (timeSpan.TotalSeconds == 0.0)
        {
            ExiteBossResurgenceCD();
        }
        if (!_LabelBossTime.isActiveAndEnabled)
        {
            _LabelBossTime.SetActiveEx(true);
        }
        // Only the Hours, Minutes and Seconds components of the span are shown.
        _LabelBossTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", new object[]
		{
			timeSpan.Hours,
			timeSpan.Minutes,
			timeSpan.Seconds
		}));
    }
    private void ClearSiege()
    {
        // Hides the whole panel until a boss reply arrives.
        _Root.SetActiveEx(false);
        _LabelBossTime.SetActiveEx(false);
        _LabelProgress.SetTextEx(string.Empty);
        if (null != _SpriteProgressTiao)
        {
            _SpriteProgressTiao.fillAmount = 0f;
        }
        _LabelMayorName.SetTextEx(string.Empty);
        _LabelSiegeDes.SetTextEx(string.Empty);
        _LabelSiegeName.SetTextEx(string.Empty);
        for (int i = 0; i < this._listHeroHeads.Count; i++)
        {
            this._listHeroHeads[i].SetActiveEx(false);
        }
        for (int i = 0; i < this._listHeroHeads.Count; i++)
        {
            this._listHeroHeads[i].SetActiveEx(false);
        }
        DestroyBoss();
        _LabelTip.SetTextEx(string.Empty);
    }
    private void SiegeInit()
    {
        this._Root.SetActiveEx(true);
        // The countdown label is visible only while the boss is dead.
        this._LabelBossTime.SetActiveEx(!CsharpSingleton<SiegeData>.Instance.BossOpen);
        //设置会师属性
        SiegeType siegeType = CsharpSingleton<DataLoad>.Instance.GetSiegeType(CsharpSingleton<SiegeData>.Instance.BossIndex);
        if (siegeType == null)
        {
            // If the siege or monster entry is missing, the root stays visible with the cleared
            // values.
            return;
        }
        Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(siegeType.MonsterId);
        if (monster == null)
        {
            return;
        }
        // The label shows damage dealt and the bar shows health left: with hp 1000 and BossCurHp
        // 250, the label formats 0.75 as a percent and the bar fills to 0.25. Clamp01 keeps both
        // within 0..1.
        this._LabelProgress.SetTextEx(StringHelper.FormatEx("{0:P}", new object[]
		{
			Mathf.Clamp01(1f - (float)CsharpSingleton<SiegeData>.Instance.BossCurHp / monster.hp)
		}));
        if (null != _SpriteProgressTiao)
        {
            _SpriteProgressTiao.fillAmount = Mathf.Clamp01((float)CsharpSingleton<SiegeData>.Instance.BossCurHp / monster.hp);
        }
        this._LabelLeftTimes.SetTextEx(CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes.ToString());
        this._LabelMayorName.SetTextEx(monster.name);
        this._LabelSiegeDes.SetTextEx(siegeType.BossDes);
        this._LabelSiegeName.SetTextEx(siegeType.Name);
        InitRecommendHeros();
        InitAwardsIcons();
        GetBossModles(monster.model);
        // Restores the crazy-mode toggle from SiegeData, which OnCheckCrazy writes.
        this._ToggleCrazy.value = CsharpSingleton<SiegeData>.Instance.IsCrayModel;
        this._LabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("SiegeClearTip"));
    }
    private void BuyRestNum()
    {
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
        {
            return;
        }
        // SiegeRefresh is the reset allowance of the player's VIP level; zero or less means this
        // level cannot buy resets.
        if (vip.SiegeRefresh > 0)
        {
            // Resets left are the allowance minus the resets already used. For example, an
            // allowance of 3 with SigegeresetNum 1 leaves 2, and the price is read from
            // m_lstSiegeCost[1], so the cost list is indexed by the number of resets already
            // bought.
            int num = vip.SiegeRefresh - (int)CsharpSingleton<SiegeData>.Instance.SigegeresetNum;
            if (num > 0)
            {
                if (this._OpenReset)
                {
                    return;
                }
                this._OpenReset = true;
                int siegeResetCost = vip.m_lstSiegeCost[(int)CsharpSingleton<SiegeData>.Instance.SigegeresetNum].VipNum;
                // Confirming calls OnBuyNum, which checks the diamond balance.
                SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege1"), new object[]
				{
					siegeResetCost
				}), new MessageBox.DelegateObject(this.OnBuyNum), null);
            }
            else
            {
                //今日重置次数已用尽
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege2"), true, TipsType.None);
            }
        }
        else
        {
            if (PlayerData.Instance.Vip == 0)
            {
                //今日重置次数已用尽
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege2"), true, TipsType.None);
            }
            else
            {
                //今日重置次数已用尽
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege2"), true, TipsType.None);
            }
        }
    }
    private void OnGOVip(bool y, object param)
    {
        if (y)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Pay, null);
        }
    }
    /// <summary>
    /// Hides or shows the form and its 3D stage together; hiding the form also runs OnDisable,
    /// which drops the network handlers until the form is shown again.
    /// </summary>
    private void OnOtherUIEvent(bool value)
    {
        this.SetActiveEx(value);
        this._SceneRoot.SetActiveEx(value);
    }
    private void OnOpenUI(UIForm ui)
    {
        if (ui.UIID == UIFlag.UI_FastSetArry)
        {
            OnOtherUIEvent(false);
        }
    }
    private void OnCloseUI(UIFlag ui)
    {
        //快速出击调度界面
        if (ui == UIFlag.UI_FastSetArry)
        {
            OnOtherUIEvent(true);
        }
    }
    /// <summary>
    /// Recomputes the price with the current reset count. With enough diamonds it asks the server
    /// for a reset, whose reply OnReSetTime restores the attempts; otherwise it opens the diamond
    /// purchase box.
    /// </summary>
    private void OnBuyNum(bool y, object param)
    {
        if (y)
        {
            VIP vip = null;
            vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
            int siegeResetCost = vip.m_lstSiegeCost[(int)CsharpSingleton<SiegeData>.Instance.SigegeresetNum].VipNum;
            if ((int)PlayerData.Instance.Diamond >= siegeResetCost)
            {
                NetMsg.Instance.SendRefreshWorldBossTime();
            }
            else
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, true);
            }
        }
        _OpenReset = false;
    }
    /// <summary>
    /// Called from Update when the countdown ends; the reply to the request runs SiegeInit, which
    /// refreshes the model and the labels.
    /// </summary>
    private void ExiteBossResurgenceCD()
    {
        CsharpSingleton<SiegeData>.Instance.BossOpen = true;
        this._LabelBossTime.SetActiveEx(false);
        NetMsg.Instance.SendRequestWorldBoss();
    }
	/// <summary>
	/// The stored value is sent with every fight request.
	/// </summary>
	public void OnCheckCrazy( bool value )
	{
		CsharpSingleton<SiegeData>.Instance.IsCrayModel = value;
	}

	/// <summary>
	/// Closing the form returns to the UI_SiegeCOC screen.
	/// </summary>
	public void OnBtnClose()
	{
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Siege", "Close");
		DestroyBoss();
		CsharpSingleton<UIManager>.Instance.CloseUI(this.UIID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_SiegeCOC, null);
	}
	/// <summary>
	/// The first three slots always show the same fixed item ids; slots past the third are left as
	/// they are, and a shorter list simply shows fewer items.
	/// </summary>
	private void InitAwardsIcons()
	{
		if (this._listAwardItems.Count > 0)
		{
			this._listAwardItems[0].Init(9008, 0, 0);
            this._listAwardItems[0].SetName(9008);
            this._listAwardItems[0].SetIconNameColor(Color.white);
		}
		if (this._listAwardItems.Count > 1)
		{
			this._listAwardItems[1].Init(9004, 0, 0);
            this._listAwardItems[1].SetName(9004);
            this._listAwardItems[1].SetIconNameColor(Color.white);
		}
		if (this._listAwardItems.Count > 2)
		{
			this._listAwardItems[2].Init(9003, 0, 0);
            this._listAwardItems[2].SetName(9003);
            this._listAwardItems[2].SetIconNameColor(Color.white);
		}
	}
	private void InitRecommendHeros()
	{
		SiegeType siegeType = CsharpSingleton<DataLoad>.Instance.GetSiegeType(CsharpSingleton<SiegeData>.Instance.BossIndex);
		if (siegeType == null)
		{
			return;
		}
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(siegeType.EctypeId);
		if (ectype == null)
		{
			return;
		}
		// Every head is hidden first, so a boss with fewer recommendations shows no leftovers from
		// a previous one.
		for (int i = 0; i < this._listHeroHeads.Count; i++)
		{
            this._listHeroHeads[i].SetActiveEx(false);
		}
        List<int> listProRecommend = ectype.ListProRecommend;
		if (ListHelper.IsNullOrEmpty<int>(listProRecommend))
		{
			return;
		}
        // Recommendations beyond the number of head slots are dropped.
        for (int i = 0; i < listProRecommend.Count; i++)
        {
            if (i >= this._listHeroHeads.Count)
            {
                continue;
            }
            if (null == this._listHeroHeads[i])
            {
                continue;
            }
            this._listHeroHeads[i].Init(listProRecommend[i]);
            this._listHeroHeads[i].SetActiveEx(true);
        }
	}
	public void OnBtnRank()
	{
		// The reply arrives in MsgWorldBossRankRes.
		NetMsg.Instance.SendWorldBossRank();
	}
	private void OnMsgWorldBoss(msgRequestWorldBossRes msg)
	{
		SiegeInit();
	}
	public void MsgWorldBossRankRes(msgWorldBossRankRes msg)
	{
        if (null != _SiegeRank)
        {
            _SiegeRank.Init(msg);
            _SiegeRank.SetActiveEx(true);
        }
	}
	public void OnBtnSkill()
	{
        if (null != _SiegeSkill && null != _SiegeSkill)
        {
            SiegeType siegeType = CsharpSingleton<DataLoad>.Instance.GetSiegeType((int)CsharpSingleton<SiegeData>.Instance.BossIndex);
            if (siegeType == null)
            {
                return;
            }
            Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(siegeType.MonsterId);
            if (monster == null)
            {
                return;
            }
            _SiegeSkill.Init(monster);
            _SiegeSkill.SetActiveEx(true);
        }
	}
	public void OnBtnRuleTip()
	{
        if (null != _SieRuleTip)
        {
            _SieRuleTip.SetActiveEx(true);
            // The config text stores line breaks as the two characters backslash and n; they are
            // turned into real newlines here.
            _SieRuleTip.Init(CsharpSingleton<DataLoad>.Instance.enumText("RaidInfo").Replace("\\n", "\n"));
        }
	}
	/// <summary>
	/// Checks run in this order: activity time, full bag, remaining attempts, pending request, boss
	/// alive, then formation. With no attempts left, the player is offered a paid reset instead.
	/// </summary>
	public void OnBtnFight()
	{
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Siege", "Enter");
		if (!IsinActionTime())
		{
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips( "UI_Siege3"), true, TipsType.None);
		}
		else if (CsharpSingleton<UICommom>.Instance.IsBagFull())
		{
			return;
		}
        else if (CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes > 0)	//次数没用完
		{
			if (this._Sending)
			{
				return;
			}
			if (!CsharpSingleton<SiegeData>.Instance.BossOpen)  //BOSS没有复活
			{
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege4"), true, TipsType.None);
				return;
			}
			// Asks about the formation when the player is above the HeroJudge level, EctypeRetinue
			// holds fewer than four heroes, and RetinueList is longer than it. Answering yes in
			// OnMsgBoxArray still sends the fight; answering no sends nothing.
			if (PlayerData.Instance.Level > CsharpSingleton<DataLoad>.Instance.enumValue("HeroJudge") && PlayerData.Instance.EctypeRetinue().Count < 4 && PlayerData.Instance.RetinueList.Count > PlayerData.Instance.EctypeRetinue().Count)
			{
                SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Siege5"), new MessageBox.DelegateObject(this.OnMsgBoxArray), null);
			}
			else
			{
				this._Sending = true;
                NetMsg.Instance.SendWorldBossFight(CsharpSingleton<SiegeData>.Instance.IsCrayModel);
			}
		}
		else
		{
			this.BuyRestNum();
		}
	}

	public void OnBtnPraySkill()
	{
		if(null != _PraySkill)
		{
            _PraySkill.SetActiveEx(true);
		}
	}

	private void OnMsgBoxArray(bool yes, object param)
	{
		if (yes)
		{
			this._Sending = true;
            NetMsg.Instance.SendWorldBossFight(CsharpSingleton<SiegeData>.Instance.IsCrayModel);
		}
	}
	/// <summary>
	/// Both ends are inclusive: with a 12:00–14:00 window, 12:00:00 and 14:00:00 pass while
	/// 14:00:01 fails. Only the time of day is compared, not the date.
	/// </summary>
	private bool IsinActionTime()
	{
		TimeSpan timeOfDay = DateTimeHelper.Now.TimeOfDay;
		return !(timeOfDay < GlobalValue.TimeWorldBossStart) && !(timeOfDay > GlobalValue.TimeWorldBossEnd);
	}
	/// <summary>
	/// A refused fight request ends the wait, so the fight button works again.
	/// </summary>
	private void OnFightError(msgErrorResult msg)
	{
		this._Sending = false;
	}
	/// <summary>
	/// Clears the pending flag, points GlobalSet at the siege dungeon id and loads its map; if the
	/// dungeon entry is missing, the attempt count is left unchanged.
	/// </summary>
	public void OnFightRes(msgWorldBossFightRes msg)
	{
		this._Sending = false;
		int num = (int)CsharpSingleton<SiegeData>.Instance.ectypeId;
        CsharpSingleton<GlobalSet>.Instance.EctypeId = num;
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GlobalSet>.Instance.EctypeId);
		if (ectype == null)
		{
			Debug.Log(StringHelper.FormatEx("{0}---ectype is null ", new object[]
			{
                CsharpSingleton<GlobalSet>.Instance.EctypeId
			}));
			return;
		}
        CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes = (int)CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes - 1;
		SceneCommon.Instance.LoadEctype(ectype.mapResourse);
	}
	/// <summary>
	/// A blank path keeps the current model. Otherwise the old model is replaced by a new one
	/// parented under _BossRoot at 0.9 scale with zero position and rotation, handed to the slider
	/// control, and set to play Death while the boss is not open.
	/// </summary>
	private void GetBossModles(string monsterPath)
	{
		if (StringHelper.IsNullOrBlank(monsterPath))
		{
			return;
		}
		DestroyBoss();
		GameObject gameObject = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(monsterPath);
		if (null == gameObject)
		{
			return;
		}
		if (null != this._BossRoot)
		{
			gameObject.transform.parent = this._BossRoot;
		}
		gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		this._Boss = gameObject;
        if (null != _sliderControl)
        {
            _sliderControl.InitScrutinize(this._Boss.transform);
        }
		if (!CsharpSingleton<SiegeData>.Instance.BossOpen)
		{
			PSRoleAnim component = this._Boss.GetComponent<PSRoleAnim>();
			component.Play("Death");
		}
	}
	public void OnReSetTime(msgWorldBossDayResetRes msg)
	{
		// A day reset always restores three attempts and counts one more bought reset, which moves
		// the next price index in BuyRestNum.
		CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes = 3;
		this._LabelLeftTimes.SetTextEx(CsharpSingleton<SiegeData>.Instance.SiegeLeftTimes.ToString());
        CsharpSingleton<SiegeData>.Instance.SigegeresetNum = (int)CsharpSingleton<SiegeData>.Instance.SigegeresetNum + 1;
	}
	/// <summary>
	/// Detaching first takes the model out of _BossRoot at once, because Destroy only takes effect
	/// at the end of the frame. Destroyed objects compare equal to null in Unity, so later calls do
	/// nothing.
	/// </summary>
	private void DestroyBoss()
	{
		if (null != this._Boss)
		{
			this._Boss.transform.parent = null;
			GameObject.Destroy(this._Boss);
		}
	}
    /// <summary>
    /// Opens the fast-formation screen, which hides this form through OnOpenUI until the screen
    /// closes.
    /// </summary>
    public void FastSetFormation()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_FastSetArry, 2);
    }
}
