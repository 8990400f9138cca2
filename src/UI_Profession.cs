/*
 * Shows the job series, talent skill, title and experience of one profession type, chosen from a
 * row of toggle icons or by left and right paging. OnShowForm reads the master hero's type into
 * _CurType, builds the toggle grid and selects that type. ToggleType routes each change through
 * the icons, whose callback OnProToggle rebuilds the view with Init and replays the title
 * animation. InitTitle, InitExpEat and OpenEatExp all read _CurType, so Init must set it before
 * calling them. While enabled, the panel listens for job-unlock messages and level-ups and
 * refreshes itself on both.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_Profession : UIForm
{
	[SerializeField]
	private List<UI_ProfessionNode> _ProfessionNodes = new List<UI_ProfessionNode>();
	[SerializeField]
	private ProfessionToggleGrid _GridToggles;
	[SerializeField]
	private SkillIcon _IconTalentSkill;

	[SerializeField]
	private UILabel _LabelLv;
	[SerializeField]
	private UILabel _LabelExp;
	[SerializeField]
	private UISprite _SpriteExp;
	[SerializeField]
	private UISprite _SpriteXi;

	[SerializeField]
	private UIToggle m_ToggleJob;
	[SerializeField]
	private UIToggle m_ToggleTenlet;

	[SerializeField]
	private GameObject m_TitleGo;
	[SerializeField]
	private GameObject _ModelGo;

    [SerializeField]
    private UILabel _LabelUnlockTip1;
	[SerializeField]
	private GameObject _labelUnlockButtonTip;
	[SerializeField]
	private UILabel m_UnlockLevel;
	[SerializeField]
	private UI_ShowProfession _ShowPro;

	[SerializeField]
	private UI_RuleTip _ProfessionRuleTip;

	[SerializeField]
	private HeroEatExp _ProEatExpWaterControl;
	[SerializeField]
	private UIButton _BtnEatExp;
	
	[SerializeField]
	private UI_ProfessionTalents _ProTalentsControl;

	/// <summary>
	/// The profession type currently shown; the paging buttons and refresh helpers start from it.
	/// </summary>
	private int _CurType;

	void OnEnable()
	{
		GuideAgent.Instance.EnterModule("SwitchJob");
		// These handlers are removed in OnDisable, so each enable and disable pair keeps exactly
		// one subscription.
		MessageDispatcher.msgUnlockJobRes += OnMsgUnLockJob;
		PlayerData.DelegateUpdateLevel += OnLevelUp;

		_ModelGo.SetActiveEx(true);
	}

	void OnDisable()
	{
		GuideAgent.Instance.ExitModule("SwitchJob");
		MessageDispatcher.msgUnlockJobRes -= OnMsgUnLockJob;
		PlayerData.DelegateUpdateLevel -= OnLevelUp;
		_ModelGo.SetActiveEx(false);
	}

	void OnDestroy()
	{
		if (null != _ModelGo)
		{
			Object.Destroy(_ModelGo);
		}
		
		// Clears the callbacks that OnShowForm assigned to the talents control.
		if (null != _ProTalentsControl)
			_ProTalentsControl.DelegateLevelLack = null;
		if (null != _ProTalentsControl)
			_ProTalentsControl.DelegateUnLockJob = null;
	}

	/// <summary>
	/// A non-null exData must be a boxed int: 1 opens the job tab and any other value opens the
	/// talent tab. With no master hero, nothing is set up.
	/// </summary>
	public override void OnShowForm(object exData)
	{
		CHero _hero = PlayerData.Instance.GetMasterEctype();
        if (null == _hero)
            return;

        // Set before the grid is built, because OnToggleIconInit selects the icon whose type
        // equals _CurType.
        _CurType = (int)_hero.Type;
        InitProToggles();
        ToggleType(_CurType);

		if (null != _ProTalentsControl)
			_ProTalentsControl.DelegateLevelLack = OnTalentLevelLack;
		if (null != _ProTalentsControl)
			_ProTalentsControl.DelegateUnLockJob = OnTalentUnLock;
		// The tip stays visible while the player's level is below TalentLevel.
		_labelUnlockButtonTip.SetActiveEx(PlayerData.Instance.Level < DataLoad.Instance.enumValue("TalentLevel"));
		m_UnlockLevel.SetTextEx("Lv" + DataLoad.Instance.enumValue("TalentLevel") + DataLoad.Instance.GetClientTips("UI_Profession1"));
		if (null == exData)
			return;
		if ((int)exData == 1)
		{
			m_ToggleJob.value = true;
			string _strFunctionGuide = PlayerData.Instance.GetExtraData(1);
			// Starts this guide only while extra data 1 lacks the "{54000}" marker and the player
			// has reached SwitchjobLevel.
			if (!_strFunctionGuide.Contains("{54000}"))
			{
				if (PlayerData.Instance.Level >= DataLoad.Instance.enumValue("SwitchjobLevel"))
				{
					GuideAgent.Instance.RecordGuide(54000);
					GuideAgent.Instance.StartGuide(54001, false);
				}
			}
		}
		else
		{
			m_ToggleTenlet.value = true;
			string _strFunctionGuide = PlayerData.Instance.GetExtraData(1);
			if (!_strFunctionGuide.Contains("{52000}"))
			{
				GuideAgent.Instance.RecordGuide(52000);
				GuideAgent.Instance.StartGuide(52002);
			}
		}
	}


	private void InitProToggles()
	{
		List<int> _lstProTypes = ProfessionDate.Instance.GetProfessions();
		// A null or empty list leaves the grid as it was; otherwise each icon is set up in
		// OnToggleIconInit.
		if (ListHelper.IsNullOrEmpty(_lstProTypes))
			return;

		_GridToggles.Init(_lstProTypes, OnToggleIconInit);
	}

	private void OnToggleIconInit(ProfessionToggleIcon icon, int type)
	{
		icon.Init(type);
		icon.DelegateTooggle = OnProToggle;
		// Selecting the matching icon runs OnProToggle through SetToggle(true), which renders that
		// type.
		icon.SetToggle(type == _CurType);
	}

   /// <summary>
   /// Rebuilds the job-series nodes, the talent skill and the unlock tip for Type, then the title
   /// and the exp button.
   /// </summary>
   private void Init(int Type)
   {
		_CurType = Type;
		List<int> JobList = ProfessionDate.Instance.GetJobSeriesFromType(Type);
	   if(ListHelper.IsNullOrEmpty(JobList))
			return;
		int _count = ProfessionDate.Instance.GetUnLockJobCount(Type);
		// The count of unlocked jobs picks the level passed to each node. For example, 1 unlocked
		// job gives AdvanceJobLevel1.
		int _level = GetUnlockJobLevel(_count);
       
       int _PreUnlockCount = JobList.Count;
		int _AllreadyUnlockCount = 0;
        for (int i = 0; i < JobList.Count; i++)
        {
           int _02Index = DataLoad.Instance.GetJobIdFromProIndex(JobList[i]);
           Job _Job_Table = DataLoad.Instance.GetJob(_02Index);
            if (null == _Job_Table)
                continue;
			// Jobs beyond the available node slots are not shown. _AllreadyUnlockCount counts the
			// nodes that were filled.
			if (i < _ProfessionNodes.Count)
			{
				_ProfessionNodes[i].Init(_Job_Table.Profession, _level);
				++_AllreadyUnlockCount;
				_ProfessionNodes[i].DelegateLevelLack = OnOpenEatExp;
			}
        }
		// Nodes from the filled count onward are reinitialized with no job.
		for (int k = _AllreadyUnlockCount; k < _ProfessionNodes.Count; k++)
		{
			_ProfessionNodes[k].Init();
		}
        
        //天赋技能
		Job _BaseJob = ProfessionDate.Instance.GetBaseJobFromType(Type);
		// With no base job, the talent icon, unlock tip, title and exp button keep their previous
		// state.
		if(_BaseJob == null)
		    return;
        var commonskill = PlayerData.Instance.GetCommonskillFromJobType(Type);
		// Without a stored common skill, the base job's TalentID4 is shown at level 1.
		if (null == commonskill)
		{
		    _IconTalentSkill.Init((int)_BaseJob.TalentID4, 1, 0, 0);
		}
		else
		{
			_IconTalentSkill.Init((int)commonskill.skillid, (int)commonskill.level, 0, 0);
		}

	   // Shown only when at least one job is unlocked and two or more remain. With 3 jobs and 1
	   // unlocked, 3-1 > 1 shows it; with 2 unlocked it is hidden.
	   _LabelUnlockTip1.SetActiveEx(_PreUnlockCount - _count > 1 && _count > 0);
	   // The table text stores line breaks as a backslash followed by n; they become real newlines
	   // here.
	   _LabelUnlockTip1.SetTextEx(DataLoad.Instance.enumText("SwitchJobText").Replace("\\n", "\n"));

		InitTitle();
	   InitExpEat();
   }

   private void InitTitle()
   {
		Job _BaseJob = ProfessionDate.Instance.GetBaseJobFromType(_CurType);
		if (_BaseJob == null)
			return;

		JobRes _res = DataLoad.Instance.GetJobResFromType(_CurType);
	   if (_res != null)
	   {
		   _SpriteXi.SetSpriteEx(_res.ProImage1);
	   }

	   // The master hero for this profession's ProIndex supplies the level and exp; if there is
	   // none, the exp bar is hidden.
	   CHero _HeroMain = PlayerData.Instance.GetMasterFromProindex(_BaseJob.ProIndex);
       if (_HeroMain != null)
       {
           LevelupExp _heroexp = DataLoad.Instance.GetLevelupExp((int)_HeroMain.Level);
           // With no exp row for the hero's level, the label and bar keep their old values.
           if (null == _heroexp)
               return;

           _LabelLv.SetTextEx(_HeroMain.Level.ToString());
           _LabelExp.SetTextEx((int)_HeroMain.Exp + "/" + _heroexp.MasterExp);
           // The fill is Exp divided by the level's MasterExp. For example, 150/600 gives 0.25.
           _SpriteExp.fillAmount = (float)_HeroMain.Exp / (float)_heroexp.MasterExp;
		   _SpriteExp.transform.parent.SetActiveEx(true);
       }
	   else
	   {
		   _SpriteExp.transform.parent.SetActiveEx(false);
	   }
   }

    private void PlayTitleAnimation()
    {
		// Turning the object off and on lets its enable-time effects play again.
		m_TitleGo.SetActiveEx(false);
		m_TitleGo.SetActiveEx(true);
	}

	#region
	private void InitExpEat()
	{
		Job _BaseJob = ProfessionDate.Instance.GetBaseJobFromType(_CurType);
		if(_BaseJob == null)
		{
		    return;
		}
		// The exp button appears only when the master for this profession is unlocked.
		bool _IsUnLock = PlayerData.Instance.IsMasterUnLock((int)_BaseJob.ProIndex);
		_BtnEatExp.SetActiveEx(_IsUnLock);
	}

	
	/// <summary>
	/// Maps an unlocked-job count of 1 to 3 onto its table level; any other count, including 0,
	/// returns 0.
	/// </summary>
	private int GetUnlockJobLevel(int i)
   {
       if (i == 1)
           return DataLoad.Instance.enumValue("AdvanceJobLevel1");
       else if (i == 2)
           return DataLoad.Instance.enumValue("AdvanceJobLevel2");
       else if (i == 3)
           return DataLoad.Instance.enumValue("AdvanceJobLevel3");
       return 0;
   }

    public void OnBtnEatExp()
    {
		PlayerData mPlayerData = PlayerData.Instance;
		// With no Exp items in the inventory, a tip is shown instead of the exp window.
		if (mPlayerData.GetItemListFromType(ItemType.Exp).Values.Count <= 0)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Profession2"), true, TipsType.None);
            return;
        }
        OpenEatExp();
    }

    private void OnOpenEatExp()
    {
        OpenEatExp();
    }
	#endregion

	#region
	/// <summary>
	/// Switches to the job tab and shows Type. The level-lack variant below also opens the exp
	/// window.
	/// </summary>
	private void OnTalentUnLock(int Type)
	{
		m_ToggleJob.value = true;
		ToggleType(Type);
	}

	private void OnTalentLevelLack(int Type)
	{
		m_ToggleJob.value = true;
		ToggleType(Type);
		OpenEatExp();
	}

	public void OnToggleTalent()
	{
		// The handlers here and OnBtnClose ignore input while the profession reveal is showing.
		if (_ShowPro.IsActive)
			return;
		GuideAgent.Instance.EndGuide("SwitchJob", "Talent");
		string _strFunctionGuide = PlayerData.Instance.GetExtraData(1);
		if (!_strFunctionGuide.Contains("{52000}"))
		{
			GuideAgent.Instance.RecordGuide(52000);
			GuideAgent.Instance.StartGuide(52002);
		}
	}

	public void OnBtnLeft()
	{
		if (_ShowPro.IsActive)
			return;
		GuideAgent.Instance.EndGuide("SwitchJob", "Left");
		// ProfessionDate supplies the neighbouring type for direction -1; OnBtnRight uses 1.
		int _nPageType = ProfessionDate.Instance.GetPageTypeFromProfessions(_CurType, -1);
		ToggleType(_nPageType);
	}

	public void OnBtnRight()
	{
		if (_ShowPro.IsActive)
			return;
		GuideAgent.Instance.EndGuide("SwitchJob", "Right");
		int _nPageType = ProfessionDate.Instance.GetPageTypeFromProfessions(_CurType, 1);
		ToggleType(_nPageType);
	}

	public void OnBtnTalentToggleTip()
	{
		if (_ShowPro.IsActive)
			return;
		SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Profession3").FormatEx(DataLoad.Instance.enumValue("TalentLevel")), true, TipsType.None);
	}

	#endregion

	public void OnBtnRuleTip()
    {
		_ProfessionRuleTip.SetActiveEx(true);
    }

	#region
	/// <summary>
	/// Re-renders the current type, plays the effect on the node whose ProIndex matches, shows the
	/// reveal one second later, then refreshes achievement conditions.
	/// </summary>
	public void OnMsgUnLockJob(msgUnlockJobRes msg)
	{
		int _ProIndex = (int)msg.job_proindex;
		ToggleType(_CurType);
		for (int i = 0; i < _ProfessionNodes.Count; i++)
		{
			if (_ProfessionNodes[i].ProIndex == _ProIndex)
			{
				_ProfessionNodes[i].PlayZhuanzhiSun();
			}
		}
		// Invoke looks up InitShowHero by its name, so renaming that method stops the delayed
		// reveal.
		Invoke("InitShowHero", 1);

		int _JobId = DataLoad.Instance.GetJobIdFromProIndex(_ProIndex);
		_ShowPro.Init(_JobId);

		//Achievement
		List<int> _ConditionType = new List<int>();
		_ConditionType.Add((int)ChievementConditionType.HeroMasterCount);
		_ConditionType.Add((int)ChievementConditionType.HeroMaxMasterTotalLevel);
		_ConditionType.Add((int)ChievementConditionType.HeroMasterCountTotalLevel);
		_ConditionType.Add((int)ChievementConditionType.HeroMaxMasterLevel);
		AchievementData.Instance.RefreshAchievemenmt(_ConditionType);

		// The analytics event fires only when exactly two masters exist after the unlock.
		if (PlayerData.Instance.MasterList.Count == 2)
			PlatformFactory.Analytics.FirstOpenProfession();
	}

	private void OpenEatExp()
	{
		Job _BaseJob = ProfessionDate.Instance.GetBaseJobFromType(_CurType);
		if(_BaseJob == null)
		    return;
		// The exp window acts on the master hero of the current profession; without one it stays
		// closed.
		CHero _Hero = PlayerData.Instance.GetMasterFromProfession((int)_BaseJob.Profession, 0);
        if (null == _Hero)
            return;

        _ProEatExpWaterControl.Init((int)_Hero.Index);
		_ProEatExpWaterControl.SetActiveEx(true);
	}

	void OnLevelUp(int index, int oldLevel, int oldExp, int newLevel, int newExp)
	{
		// Any level-up re-renders the current type, whichever hero index it refers to.
		Init(_CurType);
	}

	private void InitShowHero()
	{
		_ShowPro.SetActiveEx(true);
	}
	#endregion
	/// <summary>
	/// Selects the icon of this type, whose SetToggle(true) runs OnProToggle. If no icon has the
	/// type, OnProToggle is called directly so the view still changes.
	/// </summary>
	private void ToggleType(int Type)
	{
		bool _toggle = false;
		foreach (var i in _GridToggles.itemList)
		{
			if (i.Value.Type == Type)
			{
				i.Value.SetToggle(true);
				_toggle = true;
			}
			else
			{
				i.Value.SetToggle(false);
			}
		}
		if (!_toggle)
			OnProToggle(Type);
	}
	#region
	private void OnProToggle(int type)
    {
		Init(type);
		PlayTitleAnimation();
    }
	#endregion
	#region
	public void OnBtnClose()
	{
		if (_ShowPro.IsActive)
			return;

		GuideAgent.Instance.EndGuide("SwitchJob", "Close");
		// When CanReturnEmbattle is set, closing reopens the embattle UI and clears the flag, so
		// only the next close returns there.
		if (GlobalSet.Instance.CanReturnEmbattle)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1));
            UIManager.Instance.CloseUI(UIID);
            GlobalSet.Instance.CanReturnEmbattle = false;
			
            return;
        }
		UIManager.Instance.CloseUI(UIID);
	}
	#endregion
	
}
