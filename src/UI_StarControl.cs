/*
 * Drives the star-up screen for a hero: it compares current and next-profession stats, shows the
 * gold, material and hero-card costs, and sends the star-up request once every check passes. Start
 * builds the ordered hero list used for paging, and OnShowForm and the page buttons pass a hero id
 * to Init, which redraws the whole view. Init rebuilds m_StarFlagList through InitGold,
 * InitMatItem and InitSelectHero, and SortConditionIcons then uses those flags to decide which
 * cost rows go into the grid. Player events, item responses and a finished star-up all call Init
 * again, and OnDestroy removes every handler Start added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class UI_StarControl : UIForm 
{
	[SerializeField]
	private HeroHeadIcon m_CurrentHero;
    [SerializeField]
	private UILabel m_LabelCurrentPower;
	[SerializeField]
	private UILabel m_LabelCurrentGrowPower;
	[SerializeField]
	private UILabel m_LabelCurrentStar;
    [SerializeField]
	private HeroHeadIcon m_NextHero;
	[SerializeField]
	private UILabel m_LabelNextPower;
	[SerializeField]
	private UILabel m_LabelNextGrowPower;
	[SerializeField]
	private UILabel m_LabelNextStar;

    [SerializeField]
    private UILabel m_MatNum;
	[SerializeField]
    private UISprite m_MatEnough;
    [SerializeField]
    private UITexture m_SelectHero;
	[SerializeField]
    private UILabel m_HeroNum;
	[SerializeField]
    private UISprite m_HeroEnough;
	[SerializeField]
    private UILabel m_GoldNum;

    [SerializeField]
    private GameObject _AvtarRoot;

    [SerializeField]
    private GameObject m_Normal;
    [SerializeField]
    private GameObject m_Full;
    [SerializeField]
    private HeroHeadIcon m_FullHero;
    [SerializeField]
    private UILabel m_LabelFullPower;
	[SerializeField]
	private UILabel m_LabelFullStar;

    [SerializeField]
    private UISprite m_SpritePSFramentEnough;
    [SerializeField]
    private UISprite m_SpritePerfectStoneObtain;
    [SerializeField]
    private UISprite m_SpriteHeroFragmentObtain;

    [SerializeField]
    private UIGrid m_GridConditions;

    /// <summary>
    /// Id of the hero on screen; a negative id sends the profession in OnConfirmClick and lets item
    /// 20071 count toward the card cost in StarVerify.
    /// </summary>
    private int m_HeroID;

    /// <summary>
    /// Hero indices in the paging order set by Start's sort; OnShowForm ignores any id not in it.
    /// </summary>
    private List<int> m_HeroList = new List<int>();
    /// <summary>
    /// Cost kinds the shown hero needs, rebuilt by Init below five stars: 3 for gold, 2 for
    /// material, 1 for hero card. SortConditionIcons and both obtain buttons read it.
    /// </summary>
    private List<int> m_StarFlagList = new List<int>();
	
	void Start()
	{
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Star");
        // The guide runs only if the extra data string lacks the text "{47001}" and the player's
        // level has reached the unlock value.
        string guide = PlayerData.Instance.GetExtraData(1);
        if (!guide.Contains("{" + 47001 + "}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock"))
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(47001);
        }

		// Each handler added here is removed in OnDestroy; the two lists must stay paired, or a
		// destroyed form would keep receiving events.
		PlayerData.DelegateUpdatePower += OnCharUpdateAttr;
        PlayerData.DelegateUpdateStar += OnStarUp;
        PlayerData.DelegateRefeshResoure += OnResourceRefresh;
        MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;

        m_CurrentHero.ShowTag(false, false, false);
		m_NextHero.ShowTag(false, false, false);

		List<CHero> tempHeroList = new List<CHero>();
		tempHeroList.AddRange(PlayerData.Instance.MasterList.Values);
		foreach(KeyValuePair<int, CHero> kvp in PlayerData.Instance.RetinueList)
		{
			tempHeroList.Add(kvp.Value);
		}
		
		// Sort key: Power, plus 1,000,000 if IsOnArray holds, then times 10 for a negative Index;
		// heroes are ordered highest key first. Example: a negative-index hero with power 5,000 on
		// the array gets (5,000 + 1,000,000) × 10 = 10,050,000 and sorts ahead of a non-negative
		// hero with power 50,000 on the array, whose key is 1,050,000.
		tempHeroList.Sort((a, b) =>
		{
			int valueA = a.Power;
			if(PlayerData.Instance.IsOnArray(a.Index))
			{
				valueA = valueA + 1000000;
			}
			
			if(a.Index < 0)
			{
				valueA = valueA * 10;
			}
			
			int valueB = b.Power;
			if(PlayerData.Instance.IsOnArray(b.Index))
			{
				valueB = valueB + 1000000;
			}
			
			if(b.Index < 0)
			{
				valueB = valueB * 10;
			}
			
			
			return valueB - valueA;
		});
		
		m_HeroList.Clear();

		foreach(CHero hero in tempHeroList)
		{
			m_HeroList.Add(hero.Index);
		}
	}
	
	void OnDestroy()
	{
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Star");

		PlayerData.DelegateUpdatePower -= OnCharUpdateAttr;
        PlayerData.DelegateUpdateStar -= OnStarUp;
        PlayerData.DelegateRefeshResoure -= OnResourceRefresh;
        MessageDispatcher.msgUserOperateItemRes -= OnMsgItemOperate;
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;

        if(null != _AvtarRoot)
		{
			Destroy(_AvtarRoot);
		}
	}
	
	public override void OnShowForm(object exData) 
	{
        // exData must be a boxed int or the cast throws.
        int heroId = (int)exData;
        if (!m_HeroList.Contains(heroId))
        {
            return;
        }

        Init(heroId);
	}
	
	private void Init(int heroId)
	{
        m_HeroID = heroId;

        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return;
        }

        // At five stars or more only the full panel is drawn; m_StarFlagList is not rebuilt here,
        // so it keeps the flags of the last hero shown below five stars.
        if (mainRole.Star >= 5)
        {
            MTExtensions.SetActiveEx(m_Normal, false);
            MTExtensions.SetActiveEx(m_Full, true);

			m_FullHero.Init(mainRole.Star, mainRole.Level, mainRole.Power, mainRole.Head, mainRole.JobLoaction, mainRole.Index, -1f);
            m_FullHero.SetPowerValue(0);
            m_LabelFullPower.SetTextEx(PlayerData.Instance.GetJobGrowPower(mainRole.Profession).ToString("0.0"));

			m_LabelFullStar.SetTextEx(mainRole.Star.ToString());
        }
        else
        {
            MTExtensions.SetActiveEx(m_Full, false);
            MTExtensions.SetActiveEx(m_Normal, true);

            // A clone is used so the preview of the next profession does not change the live hero.
            // ParseAttribute fills in the power it would have, without announcing it as the hero's.
            CHero tempRole = mainRole.Clone();
            tempRole.Profession = mainRole.StarTarget;
            PlayerData.Instance.ParseAttribute(tempRole, null, false);

            m_CurrentHero.Init(mainRole.Star, mainRole.Level, mainRole.Power, mainRole.Head, mainRole.JobLoaction, mainRole.Index, -1f);
            m_CurrentHero.SetPowerValue(0);
            m_LabelCurrentPower.SetTextEx(mainRole.Power.ToString());
            m_LabelCurrentGrowPower.SetTextEx(PlayerData.Instance.GetJobGrowPower(mainRole.Profession).ToString("0.0"));
			m_LabelCurrentStar.SetTextEx(mainRole.Star.ToString());

            // The preview takes star, level and power from the clone but head, job location and
            // index from the live hero.
            m_NextHero.Init(tempRole.Star, tempRole.Level, tempRole.Power, mainRole.Head, mainRole.JobLoaction, mainRole.Index, -1f);
            m_NextHero.SetPowerValue(0);
			m_LabelNextPower.SetTextEx(tempRole.Power.ToString());
            m_LabelNextGrowPower.SetTextEx(PlayerData.Instance.GetJobGrowPower(tempRole.Profession).ToString("0.0"));
			m_LabelNextStar.SetTextEx(tempRole.Star.ToString());

            // The flags are cleared before the three Init helpers add them back, and
            // SortConditionIcons must run after all three because it reads the result.
            m_StarFlagList.Clear();

            InitGold(mainRole);
		    InitMatItem(mainRole.Job);
		    InitSelectHero(mainRole);
            SortConditionIcons();
        }

	}

    void InitGold(CHero mainRole)
    {
        m_GoldNum.SetTextEx(mainRole.StarMoney.ToString());
        // The gold count turns green when the player's money covers the cost and red otherwise; a
        // cost of 0 adds no gold row.
        m_GoldNum.SetColorEx(PlayerData.Instance.Money >= mainRole.StarMoney ? Color.green : Color.red);

        if (mainRole.StarMoney > 0)
        {
            m_StarFlagList.Add(3);
        }
    }

    void InitSelectHero(CHero mainRole) 
	{
		Job mainJob = mainRole.Job;

		ItemData itemTempData = CsharpSingleton<DataLoad>.Instance.GetItemData(mainJob.StarCard);
		// With no item data for the card the method returns before touching the label and before
		// adding flag 1, so the card row is left out of the grid.
		if (null == itemTempData)
		{
			return;
		}
		
        int heroItemCount = PlayerData.Instance.GetItemNumFromID(mainJob.StarCard);
		bool enough = false;


        int heroPSItemCount = PlayerData.Instance.GetItemNumFromID(20071);
        // A non-negative Index counts only the hero's own cards; a negative one adds the stock of
        // item 20071. Example: Index -3 with 4 cards, 2 of item 20071 and a cost of 5 gives 6 ≥ 5,
        // so the row reads "[00ff00]4(2)[-]/5" in NGUI colour tags.
        if (mainRole.Index >= 0)
        {
            enough = heroItemCount >= mainJob.StarCardNum;
        }
        else
        {
            enough = heroItemCount + heroPSItemCount >= mainJob.StarCardNum;
        }

        MTExtensions.SetActiveEx(m_HeroEnough, enough);
        MTExtensions.SetActiveEx(m_SpriteHeroFragmentObtain, !enough);
		if (enough)
		{
            if (heroPSItemCount > 0 && mainRole.Index < 0)
            {
                m_HeroNum.SetTextEx("[00ff00]" + heroItemCount.ToString() + "(" + heroPSItemCount.ToString() + ")[-]/" + mainJob.StarCardNum.ToString());
            }
            else
            {
                m_HeroNum.SetTextEx("[00ff00]" + heroItemCount.ToString() + "[-]/" + mainJob.StarCardNum.ToString());
            }

		}
		else
		{
            if (heroPSItemCount > 0 && mainRole.Index < 0)
            {
                m_HeroNum.SetTextEx("[ff0000]" + heroItemCount.ToString() + "(" + heroPSItemCount.ToString() + ")[-]/" + mainJob.StarCardNum.ToString());
            }
            else
            {
                m_HeroNum.SetTextEx("[ff0000]" + heroItemCount.ToString() + "[-]/" + mainJob.StarCardNum.ToString());
            }
		}
        m_SelectHero.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(itemTempData.Icon), true);

        if (mainJob.StarCardNum > 0)
        {
            m_StarFlagList.Add(1);
        }
	}
	
    void InitMatItem(Job mainJob)
    {
        int psCount = PlayerData.Instance.GetItemNumFromID(mainJob.StarItem);
        // Both checks look the hero up again by m_HeroID, which Init has already set to the hero
        // that owns mainJob.
        bool psEnough = IsPerfectStoneEnough();


        bool psCompose = IsPerfectStoneCanCompose();

        // Exactly one of the three sprites ends up active: enough if the stock covers the cost,
        // otherwise the compose hint if item 50 can be composed, otherwise the obtain hint.
        MTExtensions.SetActiveEx(m_MatEnough, psEnough);
        MTExtensions.SetActiveEx(m_SpritePSFramentEnough, psEnough ? false : psCompose);
        MTExtensions.SetActiveEx(m_SpritePerfectStoneObtain, (psEnough || psCompose) ? false : true);
		if (psEnough)
		{
			m_MatNum.SetTextEx("[00ff00]" + psCount + "[-]/" + mainJob.StarItemNum);
		}
		else
		{
			m_MatNum.SetTextEx("[ff0000]" + psCount + "[-]/" + mainJob.StarItemNum);
		}

        if (mainJob.StarItemNum > 0)
        {
            m_StarFlagList.Add(2);
        }
	}

    void SortConditionIcons()
    {
        if (null == m_GridConditions)
        {
            return;
        }

        // Each row's container is first moved out to the grid's parent and hidden, so rows not
        // needed for this hero stay out of the grid's layout.
        m_GoldNum.transform.parent.parent = m_GridConditions.transform.parent;
        m_MatNum.transform.parent.parent = m_GridConditions.transform.parent;
        m_HeroNum.transform.parent.parent = m_GridConditions.transform.parent;

        MTExtensions.SetActiveEx(m_GoldNum.transform.parent, false);
        MTExtensions.SetActiveEx(m_MatNum.transform.parent, false);
        MTExtensions.SetActiveEx(m_HeroNum.transform.parent, false);

        // Rows needed by this hero are moved back under the grid and shown: gold first, then
        // material, then hero card, before Reposition lays them out.
        if (m_StarFlagList.Contains(3))
        {
            m_GoldNum.transform.parent.parent = m_GridConditions.transform;
            MTExtensions.SetActiveEx(m_GoldNum.transform.parent, true);
        }

        if (m_StarFlagList.Contains(2))
        {
            m_MatNum.transform.parent.parent = m_GridConditions.transform;
            MTExtensions.SetActiveEx(m_MatNum.transform.parent, true);
        }

        if (m_StarFlagList.Contains(1))
        {
            m_HeroNum.transform.parent.parent = m_GridConditions.transform;
            MTExtensions.SetActiveEx(m_HeroNum.transform.parent, true);
        }

        m_GridConditions.Reposition();
    }

	/// <summary>
	/// Checks run in a fixed order and stop at the first failure: unlock level, gold, material,
	/// cards, then CanStarLv. Most failures return what the tip or purchase box call returns; a
	/// material shortfall offers the activity dialog and always returns false.
	/// </summary>
	bool StarVerify(int heroId)
	{
        CHero role = PlayerData.Instance.GetRoleAttribute(heroId, 0);
        if (role == null)
        {
            return false;
        }

        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock"))
        {
            return SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_StarControl1"), CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock")), false);
        }

        if (PlayerData.Instance.Money < role.StarMoney)
		{
            return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
		}

        int psCount = PlayerData.Instance.GetItemNumFromID(role.StarItem);
        if (psCount < role.StarItemNum)
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_StarControl2"), OnConfirmSkipActivity);
            return false;
        }

        int heroPSItemCount = PlayerData.Instance.GetItemNumFromID(20071);
        int heroItemCount = PlayerData.Instance.GetItemNumFromID(role.StarCard);
        // This uses the sign of heroId, where InitSelectHero uses the sign of mainRole.Index.
        if (heroId >= 0)
        {
            if (heroItemCount < role.StarCardNum)
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_StarControl3"), false);
            }
        }
        else
        {
            if (heroItemCount + heroPSItemCount < role.StarCardNum)
            {
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_StarControl3"), false);
            }
        }

        bool canStarLv = role.CanStarLv;

        if (!canStarLv)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_StarControl4"), false);
        }

		return true;
	}

    bool IsPerfectStoneEnough()
    {

        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return false;
        }

        Job mainJob = mainRole.Job;
        if (mainJob == null)
        {
            return false;
        }

        int psCount = PlayerData.Instance.GetItemNumFromID(mainJob.StarItem);

        return psCount >= mainJob.StarItemNum;
    }

    /// <summary>
    /// False when the hero is missing or needs no material; otherwise the compose flag of item 50,
    /// which is false if the player holds none.
    /// </summary>
    bool IsPerfectStoneCanCompose()
    {
        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return false;
        }

        if (mainRole.StarItemNum == 0)
        {
            return false;
        }

        CItem item = PlayerData.Instance.GetItemFromID(50);
        bool canCompose = false;
        if (item != null)
        {
            canCompose = item.IsCanCompose;
        }

        return canCompose;
    }

    /// <summary>
    /// Counts the hero's own cards only, without item 20071, so a negative-index hero can pass
    /// StarVerify while this still returns false.
    /// </summary>
    bool IsHeroFragmentEnough()
    {
        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return false;
        }

        Job mainJob = mainRole.Job;
        if (mainJob == null)
        {
            return false;
        }

        int heroCount = PlayerData.Instance.GetItemNumFromID(mainJob.StarCard);
        return heroCount >= mainJob.StarCardNum;
    }


	//按钮响应函数
	public void OnLeftPageClick()
	{
		int curIndex = m_HeroList.IndexOf(m_HeroID);
		
		// Paging wraps around: with four heroes, going left from position 0 goes to 3. An id not
		// in the list gives IndexOf -1, so left goes to the last hero; the list must not be empty.
		curIndex = (curIndex - 1) >= 0 ? (curIndex - 1) : (m_HeroList.Count - 1);

		Init(m_HeroList[curIndex]);
	}
	
	public void OnRightPageClick()
	{
		int curIndex = m_HeroList.IndexOf(m_HeroID);

		// Going right from the last position wraps to 0; an id not in the list gives -1 + 1 = 0,
		// the first hero.
		curIndex = (curIndex + 1) < m_HeroList.Count ? (curIndex + 1) : 0;

		Init(m_HeroList[curIndex]);
	}
	
	public void OnReturnClick()
	{
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Star", "Close");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
	}

    public void OnBtnPerfectStone()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Star", "Stone");

        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return;
        }

        // The compose branch can use item 50 without a null check because IsPerfectStoneCanCompose
        // returns true only when that item exists.
        if (!IsPerfectStoneCanCompose())
        {
            SceneCommon.Instance.OpenItemObtainPath(mainRole.StarItem);
        }
        else
        {
            CItem itemTemp = PlayerData.Instance.GetItemFromID(50);
            SceneCommon.Instance.OpenItemCompose(itemTemp.Index);
        }

        // With one or three cost rows the window is placed at position 3, with two rows at
        // position 5.
        if (m_StarFlagList.Count == 3 || m_StarFlagList.Count == 1)
        {
            SceneCommon.Instance.SetItemComposeObtainPos(3);
        }
        else
        {
            SceneCommon.Instance.SetItemComposeObtainPos(5);
        }
    }

    public void OnBtnHeroFragment()
    {
        // When the hero's own cards already cover the cost, the button does nothing.
        if (IsHeroFragmentEnough())
        {
            return;
        }

        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return;
        }

        SceneCommon.Instance.OpenItemObtainPath(mainRole.StarCard);

        // Same row-count rule as the material button, but with one or three rows it uses position
        // 4.
        if (m_StarFlagList.Count == 3 || m_StarFlagList.Count == 1)
        {
            SceneCommon.Instance.SetItemComposeObtainPos(4);
        }
        else
        {
            SceneCommon.Instance.SetItemComposeObtainPos(5);
        }
    }

	//升星
	public void OnConfirmClick()
	{
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Star", "Comfir");

		// StarVerify also shows the matching tip, purchase box or dialog when it fails, so no
		// message is needed here.
		if (!StarVerify(m_HeroID))
		{
			return;
		}

        CHero mainRole = PlayerData.Instance.GetRoleAttribute(m_HeroID, 0);
        if (mainRole == null)
        {
            return;
        }

		if(m_HeroID < 0)
		{
			//拖油瓶升星
            NetMsg.Instance.SendUserStarUp(true, mainRole.Profession);
		}
		else
		{
			//主角升星
            NetMsg.Instance.SendUserStarUp(false, m_HeroID);
		}
	}

    void OnOpenUI(UIForm ui)
    {
        // While UI_Ectype is open this form is hidden and item control is turned off; OnCloseUI
        // undoes both when that UI closes.
        if (ui.UIID == UIFlag.UI_Ectype)
        {
            MTExtensions.SetActiveEx(this, false);

            SceneCommon.Instance.SetItemControl(false);
        }
    }

    void OnCloseUI(UIFlag flag)
    {
        if (flag == UIFlag.UI_Ectype)
        {
            MTExtensions.SetActiveEx(this, true);

            SceneCommon.Instance.SetItemControl(true);
        }
    }

    // 更新战力
    void OnCharUpdateAttr(int charId)
    {
        // Power changes for other heroes are ignored; only the hero on screen is redrawn.
        if (m_HeroID == charId)
        {
            Init(m_HeroID);
        }
    }

    void OnStarUp(int heroIndex, int oldProfession, int newProfession)
    {
        // The success view is shown for any hero that stars up, and the screen then redraws
        // whichever hero it is showing.
        SceneCommon.Instance.ShowStarSucHero(oldProfession, newProfession);

        Init(m_HeroID);
    }

    void OnResourceRefresh()
    {
        Init(m_HeroID);
    }

    void OnConfirmSkipActivity(bool value, object param)
    {
        if (value)
        {
            // A null activity list becomes an empty one; the UI receives a list holding the
            // events, then 2, then 1.
            List<Event> events = new List<Event>();
            if (CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
                events.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());

            ArrayList lstShow = new ArrayList();
            lstShow.Add(events);
            lstShow.Add(2);
            lstShow.Add(1);

            SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, lstShow);
        }
    }

    void OnMsgItemOperate(msgUserOperateItemRes msg)
    {
        // Every item operation response redraws the view, so costs and stock counts follow the
        // player's inventory.
        Init(m_HeroID);
    }
}
