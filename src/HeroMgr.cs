/*
 * Drives a lineup panel with up to five hero heads and a total power label, up to three
 * talent-skill icons, and two hero buttons whose visibility depends on the selected position.
 * InitHeroAttr builds the panel in order. Skills come first, then InitArray fills the heads and
 * PosList, then SelectArrayPos uses PosList to map the chosen position to a slot. PosList and
 * EmbattleData.ArrayPos are the state these steps share. While the panel is enabled, skill, talent
 * and power events rebuild the skill row and the total.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class HeroMgr : MonoBehaviour {

    /// <summary>
    /// Maps each head slot index to a formation position. Occupied positions come first in sorted
    /// order, then any of positions 1 to 4 not yet present.
    /// </summary>
    public List<int> PosList = new List<int>();

	#region Resources
    [SerializeField]
	private UI_ContainerSkill m_ContainerSkill;

    [SerializeField]
	private UI_ContainerAttribute m_ContainerAttr;	
	
	[SerializeField]
	private UI_Kizuna m_Kizuna;

	[SerializeField]
	private TweenPositionX m_TweenSkill;

	[SerializeField]
	private GameObject m_SkillOpen;

	[SerializeField]
	private GameObject m_SkillClose;

	[SerializeField]
	private GameObject m_ChangeHero;

	[SerializeField]
	private GameObject m_UpHero;

    [SerializeField]
    private UILabel _LabelTotalFightValue;


	[SerializeField]
	private List<UISprite> m_ZHUBG = new List<UISprite>();

	[SerializeField]
	private List<UISprite> SelectList = new List<UISprite>();

	[SerializeField]
	private List<SkillIcon> SkillList = new List<SkillIcon>();

	[SerializeField]
	private List<HeroHeadIcon> HeadList = new List<HeroHeadIcon>();
	#endregion
    private void OnEnable() {
        MessageDispatcher.msgSetSkillRes += RefreshSkill;
        MessageDispatcher.msgUserTalentSkillUpRes += OnMsgUserTalentSkillUpRes;
        PlayerData.DelegateUpdatePower += On_RefreshPower;
    }

    private void OnDisable() {
        MessageDispatcher.msgSetSkillRes -= RefreshSkill;
        MessageDispatcher.msgUserTalentSkillUpRes -= OnMsgUserTalentSkillUpRes;
        PlayerData.DelegateUpdatePower -= On_RefreshPower;
    }

	/// <summary>
	/// A negative pos falls back to position 0. InitArray must run before SelectArrayPos, because
	/// the selection highlight is found through PosList.
	/// </summary>
	public void InitHeroAttr(int pos = 0)
    {
        var arrayPos = 0;
        if (pos >= 0)
        {
            arrayPos = pos;
        }

		InitSkill();
		InitArray();
		SelectArrayPos(arrayPos); 
    }

    /// <summary>
    /// If formation is null or this component is not active and enabled, both hero buttons and this
    /// whole object are hidden instead.
    /// </summary>
    public void InitSkillAndAttr(CFormation formation, int array = 1)
    {
        if (formation == null || !this.isActiveAndEnabled)
        {
            m_ChangeHero.SetActiveEx(false);
			m_UpHero.SetActiveEx(false);
			this.gameObject.SetActiveEx(false);
            return;
        }

		m_ContainerSkill.Init(formation.HeroIndex,array);
        m_ContainerAttr.Init(formation.HeroIndex,  array);
		m_Kizuna.Init();
    }
	
	private void HideSkill()
	{
		m_SkillClose.SetActiveEx(false);
		m_SkillOpen.SetActiveEx(false);
	}

	/// <summary>
	/// Resetting tweenFactor before playing makes the slide run its full length even if an earlier
	/// tween stopped partway.
	/// </summary>
	public void OpenSkill ()
	{
		m_TweenSkill.tweenFactor = 0;
		m_TweenSkill.PlayForward();
		
		m_SkillClose.SetActiveEx(true);
		m_SkillOpen.SetActiveEx(false);
	}
	
	public void CloseSkill ()
	{
		m_TweenSkill.tweenFactor = 1;
		m_TweenSkill.PlayReverse();
		
		m_SkillClose.SetActiveEx(false);		
		m_SkillOpen.SetActiveEx(true);
	}

    public void OnBtnSkill()
    {
		SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Embattle);
    }

	#region Skill
    /// <summary>
    /// init skill
    /// </summary>
	public void InitSkill()
	{
        // If talent skills are not open, both skill toggle buttons are hidden and the icons keep
        // their previous state.
        if (!PlayerData.Instance.IsTalentSkillOpen())
        {
            HideSkill();
					return;
				}

        // Each slot value is compared with the player level below, so it acts as that slot's
        // unlock level.
        int[] giftSlotes = {
                               CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"),
                               CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"),
                               CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3")
                           };

        // Equipped skills fill the slots in the dictionary's value order, and at most three icons
        // are set up.
        List<clientmsg.CommonSkillInfo> skillInfos = new List<clientmsg.CommonSkillInfo>(PlayerData.Instance.UsedCommSkillInfo.Values);
        for (int i = 0; i < SkillList.Count; i++)
        {
            if (i >= giftSlotes.Length)
                    return;
            SkillList[i].DelegateClick = new SkillIcon.DelegateIcon(OnTalentSkillClik);
            if (i < skillInfos.Count)
            {
                SkillList[i].Init((int)skillInfos[i].skillid, (int)skillInfos[i].level, giftSlotes[i], 0);
            }
            else
            {
                // An empty slot whose unlock value exceeds the player level gets level 0;
                // otherwise it gets the player's level. For example, with value 30 and level 25
                // the call is Init(0, 0, 30, 0).
                if (giftSlotes[i] > PlayerData.Instance.Level)
                {
                    SkillList[i].Init(0, 0, giftSlotes[i], 0);
                }
                else
                {
                    SkillList[i].Init(0, PlayerData.Instance.Level, giftSlotes[i], 0);
                }
            }
        }
	}

    private void RefreshSkill(clientmsg.msgSetSkillRes msg)
    {
        InitSkill();
        RefreshPower();
    }

    private void OnMsgUserTalentSkillUpRes(clientmsg.msgUserTalentSkillUpRes msg)
    {
        InitSkill();
        RefreshPower();

    }

    private void OnTalentSkillClik(SkillIcon icon)
    {
        OnBtnTalentClick();
    }

	public void OnBtnTalentClick()
	{
        // Below the TalentLevel threshold only a tip is shown; otherwise the profession UI opens
        // without closing the embattle UI.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TalentLevel"))
			{
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("HeroMgr1"), true, TipsType.None);
				return;
			}
		
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 2);
	}
	#endregion
    #region Array

	public void InitArray()
    {
        // An empty sorted list leaves the heads and PosList as the previous call left them.
        if (CsharpSingleton<EmbattleData>.Instance.SortArrayList().IsNullOrEmpty())
        {
            return;
        }
        List<CFormation> arrayList = new List<CFormation>(CsharpSingleton<EmbattleData>.Instance.SortArrayList());
        PosList.Clear();
        // A missing attribute record ends the pass at once, so later heads, the PosList padding
        // and the power refresh are all skipped.
        for (int i = 0; i < 5; i++)
        {
            if (i < arrayList.Count)
            {
                CHero heroAddData = PlayerData.Instance.GetRoleAttribute(arrayList[i].HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                if (heroAddData == null)
                {
                    return;
                }
                HeadList[i].SetActiveEx(true);
                HeadList[i].SetHeadImageValue(heroAddData.Head);
                HeadList[i].SetStarsValue(heroAddData.Star);
                HeadList[i].SetLevelValue(heroAddData.Level.ToString());
                HeadList[i].ShowTag(true, true, false); // 显示站位
                PosList.Add(arrayList[i].ArrayPos);
            }
            else
            {
                HeadList[i].SetActiveEx(false);
            }
        }
        // Position 0 is never added here. For example, occupied positions 0 and 2 give PosList [0,
        // 2, 1, 3, 4].
        for (int i = 1; i < 5; i++)
        {
            if (!PosList.Contains(i))
                PosList.Add(i);
        }
        RefreshPower();
    }


    /// <summary>
    /// Sums the power of at most the first five entries of EmbattleData.Array, not the sorted list.
    /// If any entry lacks an attribute record, the label keeps its old value.
    /// </summary>
    public void RefreshPower()
    {
        List<CFormation> arrayList = new List<CFormation>(CsharpSingleton<EmbattleData>.Instance.Array);
        int allPower = 0;
        for (int i = 0; i < 5; i++)
        {
            if (i < arrayList.Count)
            {
                CHero heroAddData = PlayerData.Instance.GetRoleAttribute(arrayList[i].HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
                if (heroAddData == null)
                {
                    return;
                }
                allPower += (int)heroAddData.Power;
            }
        }
        _LabelTotalFightValue.SetTextEx(allPower.ToString());
    }
	
	/// <summary>
	/// Position 0 hides the change button and shows the up button only once the player level
	/// reaches MasterUnlock.
	/// </summary>
	private void JudgeCharacter(int i)
	{
		if (i == 0) 
		{
			m_ChangeHero.SetActiveEx(false);
            m_UpHero.SetActiveEx(PlayerData.Instance.Level>=CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"));
		} 
		else 
		{
			m_ChangeHero.SetActiveEx(true);
			m_UpHero.SetActiveEx(false);
		}
	}
	
	/// <summary>
	/// pos is a formation position, and PosList.IndexOf turns it into a slot index, so a position
	/// missing from PosList highlights nothing.
	/// </summary>
	public void SelectArrayPos(int pos)
	{
		CsharpSingleton<EmbattleData>.Instance.ArrayPos = pos;
        for (int i = 0; i < SelectList.Count; i++)
        {
            if (PosList.IndexOf(CsharpSingleton<EmbattleData>.Instance.ArrayPos) == i)
            {
                SelectList[i].SetActiveEx(true);
            }
            else
            {
                SelectList[i].SetActiveEx(false);
            }
        }
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;//游历未开启仅有一站位无法切换阵位
        }
		// The inner pass repeats for every i, so in the end each background is shown exactly when
		// its slot maps to an entry with a negative HeroIndex.
		for (int i = 0; i < m_ZHUBG.Count; ++ i)
		{
			m_ZHUBG[i].SetActiveEx(false);
			
			for (int e = 0; e < CsharpSingleton<EmbattleData>.Instance.Array.Count; e++)
			{
				if (CsharpSingleton<EmbattleData>.Instance.Array[e].HeroIndex < 0)
				{
					int bgIndex = PosList.IndexOf(CsharpSingleton<EmbattleData>.Instance.Array[e].ArrayPos);
					if (bgIndex >= 0)
					{
						m_ZHUBG[bgIndex].SetActiveEx(true);
					}
				}
			}
		}
		
		// JudgeCharacter receives the raw position, not the slot index.
		JudgeCharacter(pos);
	}

    //关闭主角编辑界面
    public void CloseHero()
    {
        m_UpHero.SetActiveEx(false);
        m_ChangeHero.SetActiveEx(false);
    }
    #endregion

    #region on event

    private void On_RefreshPower(int heroIndex)
    {
        RefreshPower();
    }
    #endregion
}
