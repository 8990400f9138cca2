/*
 * World map form. In Start it subscribes to UI open/close, resource, stamina and formation events,
 * which OnDestroy removes. It then fills the title bar and opens the chapter level panel from the
 * first source found: a pending task, a queued next level, a cached earlier map state, or the
 * chapter of the player's last normal level. Next it shows chapter icons up to the latest chapter
 * reached, loads the party models onto the island and lights the progress marker. Opening the
 * level detail form hides this form and the island, and closing it shows them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

/// <summary>
/// 控制世界地图界面的所有功能(该地图显示了所有章节的入口，以及管理副本，任务，战斗)
/// </summary>
public class UI_WorldMapControl : UIForm
{
	/// <summary>
	/// 战斗列表
	/// </summary>
	[SerializeField]
	private Transform m_pos;
	
	[SerializeField]
	private GameObject _Island;

	[SerializeField]
	private UI_MapEctype _mapEctype;			//关卡选择界面
	/// <summary>
	/// 标题栏的文本信息
	/// </summary>
	[SerializeField]
	private UILabel m_LabelMoney;
	[SerializeField]
	private UILabel m_LabelAP;
	
	[SerializeField]
	private UILabel m_LabelDiamond;
	[SerializeField]
	private TweenTransform m_TweenDiamond;
	[SerializeField]
	private TweenTransform m_TweenMoney;
	[SerializeField]
	private UIPlayTween m_UItween;
	
	[SerializeField]
	private UISprite m_SpriteChapterOne;
	[SerializeField]
	private UISprite m_SpriteChapterTwo;
	
	[SerializeField]
	private List<UI_WorldMapChapterIcon> _ChapterIconList = new List<UI_WorldMapChapterIcon>( );
	[SerializeField]
	private List<GameObject> m_lstWorldMapRate = new List<GameObject>( );
	
	/// <summary>
	/// Party models loaded by loadPlayer. Each entry's objRole is destroyed and the dictionary is
	/// cleared before every reload.
	/// </summary>
	private Dictionary<int, LoadParams> _dicBattles = new Dictionary<int, LoadParams>( );
	[SerializeField]
	private   UIScrollBar m_ScrollBar;
	/// <summary>
	/// World positions of m_pos's children, in child order. They are captured once in Awake and
	/// passed to SceneCommon.InitPos by RefeshPlayer.
	/// </summary>
	private List<Vector3> _HeroPos = new  List<Vector3>( );

	
	
	void Awake()
	{
		// Must run before Start calls loadPlayer, because RefeshPlayer places the models using
		// these positions.
		GetHeroPos();

	}

    /// <summary>
    /// 初始化界面
    /// </summary>
    void Start()
    {
		
		// The level panel can raise ShowMapTween to refresh the scroll bar and the progress marker
		// here.
		_mapEctype.ShowMapTween += ShowTween;
		//界面显示出来的事件
		CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
		CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
        MessageDispatcher.msgRefreshResource += OnMsgRefreshResource;
        MessageDispatcher.msgRefreshAction += OnMsgRefreshAction;

        PlayerData.DelegateUpdateArray += OnUpdateArray;//阵型更新
        MessageDispatcher.msgUserFormationUseRes += ChoseArrayRes;

		
		//初始化标题
		InitTitle(false);
		
		//打开界面的时候，有三个地方发起此操作，
		//一个是战斗完毕之后导航到此界面（战斗），
		//一个是任务选择导航过来的界面（任务），
		//一个是章节回退下来的界面
		
		if(CsharpSingleton<GlobalSet>.Instance.TaskData != null)
		{
			// Each source is used once. Navigation clears TaskData, and OpenNextEctype and
			// OpenLastState clear their GlobalSet fields, so a later opening falls through to the
			// next source.
			Navigation();
		}
		else if(CsharpSingleton<GlobalSet>.Instance.NextEctypeData != null)
		{
			OpenNextEctype();
		}
		else if(null != CsharpSingleton<GlobalSet>.Instance.WorldMapCacheDate)
		{
			OpenLastState();
		}
		else
		{
            OpenNewestState();
		}
		
		
		// Paired with ExitModule("WorldMap") in OnDestroy.
		CsharpSingleton<GuideAgent>.Instance.EnterModule("WorldMap");

		CsharpSingleton<PSMusicManager>.Instance.Play("shijieditu");
		
		for(int i = 0; i < _ChapterIconList.Count; i ++) 
		{
			// Chapter icon clicks go to OnChapterClick, which checks the level requirement before
			// opening the chapter.
			_ChapterIconList[i].OnDelegateClick += OnChapterClick;
		}
		
		
		_Island.SetActiveEx(true);
		
		loadPlayer();
		InitEctype();
		
		
		InitMapRateofProgress();
		
		//打开之后播动画
		ShowTween();
		
	}
	
	void OnDestroy()
	{
		CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
		CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
		
        MessageDispatcher.msgRefreshResource -= OnMsgRefreshResource;
        MessageDispatcher.msgRefreshAction -= OnMsgRefreshAction;

        PlayerData.DelegateUpdateArray -= OnUpdateArray;
        MessageDispatcher.msgUserFormationUseRes -= ChoseArrayRes;

		
		CsharpSingleton<GuideAgent>.Instance.ExitModule("WorldMap");
	}
    #region  进度条

    /// <summary>
    /// 滚动进度条
    /// </summary>
    void InitScorllBar()
    {
        List<int> chapterList = CsharpSingleton<DataLoad>.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        if (ListHelper.IsNullOrEmpty(chapterList))
        {
            return;
        }
        int ectypeId = PlayerData.Instance.GetLastNormalLevel(true);
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return;
        }
        // The scroll position comes from where the latest normal chapter sits in the camp's
        // chapter list. Indices 0 to 14 scroll to the start (value 0). Index 15 or more, or -1
        // when the chapter is not in the list, scroll to the end (value 1).
        int PosIndex = chapterList.IndexOf(ectype.ChapterID);
        if (PosIndex >= 0 && PosIndex < 15)
        {
            m_ScrollBar.value = 0;
        }
        else
        {
            m_ScrollBar.value = 1;
        }

    }
    #endregion

    /// <summary>
    /// 播放左下角进度条动画
    /// </summary>
    public void ShowTween()
    {
        InitScorllBar();
        InitMapRateofProgress();
    }
	
	/// <summary>
	/// 打开ui的时候设store，如果打开的ui为关卡详细，则隐藏此界面
	/// </summary>
	private void OnOpenUI(UIForm ui)
	{
		// Only the level detail form hides the map; other forms leave it showing.
		if(ui.UIID == UIFlag.UI_Ectype)
		{
			this.SetActiveEx(false);
			
			_Island.SetActiveEx(false);
		}
	}
	
    /// <summary>
    /// 关闭ui的时候设store
    /// </summary>
    /// <param name="flag"></param>
    private void OnCloseUI(UIFlag flag)
	{
		if(flag == UIFlag.UI_Ectype)
		{
			this.SetActiveEx(true);
			
			_Island.SetActiveEx(true);
		}
	}

	void Update( )
	{
		// Polls stamina every tenth frame (frames 10, 20, 30 and so on), so the label stays
		// current even when no stamina message arrives.
		if(Time.frameCount % 10 != 0)
		{
			return;
		}

		UpdateAction();
	}

    /// <summary>
    /// 资源改变
    /// </summary>
    /// <param name="msg"></param>
    private void OnMsgRefreshResource(msgRefreshResource msg)
    {
		// Resource messages pass true so money or diamond tweens play when those values change;
		// stamina messages pass false.
		InitTitle(true);
    }
    /// <summary>
    /// 体力改变
    /// </summary>
    /// <param name="msg"></param>
	private void OnMsgRefreshAction(msgRefreshAction msg)
    {
		InitTitle(false);
    }

    /// <summary>
    /// 更新行动力
    /// </summary>
    private void UpdateAction()
    {
		
		LevelupExp levelExp = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level);
        if (levelExp == null)
        {
            return;
        }		
		
        // At or above ActionMax, the current value is wrapped in an NGUI colour tag, so 120/100
        // shows 120 tinted while 80/100 stays plain.
        string colorToString = PlayerData.Instance.Action < levelExp.ActionMax ? PlayerData.Instance.Action.ToString() : "[87cefa]" + PlayerData.Instance.Action.ToString() + "[-]";
        m_LabelAP.SetTextEx(colorToString + "/" + levelExp.ActionMax.ToString());
    }
	
	
	/// <summary>
	/// 导航过来的消息
	/// </summary>
	private void Navigation()
	{
		TaskData td = CsharpSingleton<GlobalSet>.Instance.TaskData;
		
		// Cleared before the branches run, so the task is used only once even when a branch
		// returns early.
		CsharpSingleton<GlobalSet>.Instance.TaskData = null;

		
		// Task kinds 1 and 5 name a level in SpecialRequest: ectypeType 0 opens its chapter in
		// normal mode and any other value opens hard mode. Kinds 15 and 16 use the last normal or
		// elite level. Other kinds open nothing.
		if(td.TaskKind == 1 || td.TaskKind == 5)
		{
			Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(td.SpecialRequest);
				if(null != ectype)
					{
						if(0 == ectype.ectypeType)
						{
							OpenMapEctype(ectype.ChapterID, EctypeType.Normal);
						}
						else
						{
							OpenMapEctype(ectype.ChapterID, EctypeType.Hard);
						}
					}
		}
		if(15 == td.TaskKind)
		{
			int ectypeId = PlayerData.Instance.GetLastNormalLevel();
			Ectype e = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
			if(null == e)
			{
				return;
			}
			OpenMapEctype(e.ChapterID, EctypeType.Normal);

		}
		if(16 == td.TaskKind)
		{
			int ectypeId = PlayerData.Instance.GetLastEliteLevel();
			Ectype e = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
			if(null == e)
			{
				return;
			}
			OpenMapEctype(e.ChapterID,EctypeType.Hard);
		}
	}

    void OpenNewestState()
    {
        // Fallback when no other source applies: the chapter of the last normal level, in normal
        // mode.
        int ectypeId = PlayerData.Instance.GetLastNormalLevel();
        Ectype ectypeInfo = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (null == ectypeInfo)
        {
            return;
        }
        int chapterId = ectypeInfo.ChapterID;
        OpenMapEctype(chapterId, EctypeType.Normal);
    }
	
    /// <summary>
    /// 打开上次的状态
    /// </summary>
    void OpenLastState()
	{
		OpenMapEctype(CsharpSingleton<GlobalSet>.Instance.WorldMapCacheDate.ChapterID, CsharpSingleton<GlobalSet>.Instance.WorldMapCacheDate.mode);
		CsharpSingleton<GlobalSet>.Instance.WorldMapCacheDate = null;
	}
	
    /// <summary>
    /// 打开下个章节
    /// </summary>
    void OpenNextEctype()
	{
		// Unlike the other sources, this opens a specific level in the panel through OpenLevel
		// rather than just a chapter.
		OpenEctypeLevel(CsharpSingleton<GlobalSet>.Instance.NextEctypeData.ChapterID,CsharpSingleton<GlobalSet>.Instance.NextEctypeData.mode,CsharpSingleton<GlobalSet>.Instance.NextEctypeData.EctypeId);
		CsharpSingleton<GlobalSet>.Instance.NextEctypeData = null;
	}

    /// <summary>
    /// 初始化一些信息
    /// </summary>
    /// <param name="anim"></param>
    void InitTitle(bool anim)
    {
        if (null == m_LabelMoney || null == m_TweenMoney || null == m_LabelAP)
        {
            return;
        }


        // The label is compared with the current value, so it is rewritten and the tween plays
        // only when the value actually changed.
        if (m_LabelMoney.text != PlayerData.Instance.Money.ToString())
        {
            m_LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());
            if (anim)
            {
                m_TweenMoney.PlayForward();
            }
        }

        if (m_LabelDiamond.text != PlayerData.Instance.Diamond.ToString())
        {
            m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());
            if (anim)
            {
                m_TweenDiamond.PlayForward();
            }
        }

        UpdateAction();
    }
	
	
	void InitMapRateofProgress()
	{
		// All markers are hidden first, so at most one ends up shown.
		for(int i =0;i<m_lstWorldMapRate.Count;i++)
		{
			m_lstWorldMapRate[i].SetActiveEx(false);
		}
		List<int> chapterList = CsharpSingleton<DataLoad>.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
		if (ListHelper.IsNullOrEmpty(chapterList))
		{
			return;
		}
		int ectypeId = PlayerData.Instance.GetLastNormalLevel(true);
		Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
		if (ectype == null)
		{
			return;
		}
		int PosIndex = chapterList.IndexOf(ectype.ChapterID);
		// For the LM camp the first two markers are swapped: index 0 lights marker 1 and index 1
		// lights marker 0. From index 2 on, and for other camps, index i lights marker i. An index
		// of -1 or one past the list leaves every marker hidden.
		if(PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
		{
			if(PosIndex == 0)
			{
				m_lstWorldMapRate[1].SetActiveEx(true);
			}
			else if(PosIndex == 1)
			{
				m_lstWorldMapRate[0].SetActiveEx(true);
			}
			else
			{
				if (PosIndex < 0 || PosIndex >= m_lstWorldMapRate.Count)
				{
					return;
				}
				m_lstWorldMapRate[PosIndex].SetActiveEx(true);
			}
		}
		else
		{
			if (PosIndex < 0 || PosIndex >= m_lstWorldMapRate.Count)
			{
				return;
			}
			m_lstWorldMapRate[PosIndex].SetActiveEx(true);
		}

		
	}
    void InitEctype()
    {
        List<int> chapterList = CsharpSingleton<DataLoad>.Instance.GetChapterListFromCamp(PlayerData.Instance.Camp);
        // An empty list passes this check; the icons are then hidden and none are shown again.
        if (chapterList == null)
        {
            return;
        }
        int ectypeId = PlayerData.Instance.GetLastNormalLevel(true);
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (ectype == null)
        {
            return;
        }		
		for(int i =0;i<_ChapterIconList.Count;i++)
		{
			_ChapterIconList[i].SetActiveEx(false);
		}
		
		foreach (int chapterid in chapterList)
		{
			// Icons are shown for each chapter at or before the latest normal chapter in list
			// order. With the list [a, b, c, d] and latest c, icons a, b and c appear. If the
			// latest chapter is missing from the list, IndexOf returns -1 and no icon is shown.
			if ( chapterList.IndexOf(chapterid) <= chapterList.IndexOf(ectype.ChapterID) )
			{
				UI_WorldMapChapterIcon icon = GetChapterIconFromChapterId(chapterid);
				
				if(null == icon)
				{
					continue;	
				}
				
				icon.SetActiveEx(true);
				
				// Each icon holds a chapter id for each camp; any camp other than LM uses
				// BLChapterId. If the icon's first normal level is not found, the sprite step is
				// skipped.
				Ectype ectypeFirst = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(PlayerData.Instance.Camp != enumCampType.ENUM_CAMPTYPE_LM ? icon.BLChapterId : icon.LMChapterId, new EctypeType[] { EctypeType.Normal });
				if (ectypeFirst == null)
				{
					continue;
				}
				
				
				// The chosen sprite names depend only on the camp, so each qualifying icon sets
				// the same pair again. A camp that is neither BL nor LM leaves both sprites
				// unchanged.
				if(PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
				{
					m_SpriteChapterOne.SetSpriteEx("shijieditu3-2", true);
					m_SpriteChapterTwo.SetSpriteEx("shijieditu11-2", true);
				}
				if(PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
				{					
					m_SpriteChapterTwo.SetSpriteEx("shijieditu11", true);
					m_SpriteChapterOne.SetSpriteEx("shijieditu3", true);					
				}
			}
		}
	
    }

    /// <summary>
    /// 通过章节id得到对象
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    UI_WorldMapChapterIcon GetChapterIconFromChapterId(int chapterID)
    {
        // The first icon with a matching ChapterID is returned; null if none matches.
        for (int i = 0; i < _ChapterIconList.Count; i++)
        {
            if (_ChapterIconList[i].ChapterID == chapterID)
            {
                return _ChapterIconList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 刷新队伍
    /// </summary>
    public void RefeshPlayer()
    {
       
        // The battlers are sorted before InitPos applies _HeroPos to them.
        SceneCommon.Instance.SortPos(_dicBattles);
     
        SceneCommon.Instance.InitPos(_HeroPos, _dicBattles);
    }

    /// <summary>
    /// 章节图标被点击
    /// </summary>
    /// <param name="Icon"></param>
    public void OnChapterClick(UI_WorldMapChapterIcon Icon)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Chapter1");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Chapter2");


        // A chapter's first normal level decides whether it is unlocked. Below its LevelLimit, a
        // tip shows the required level and nothing opens.
        Ectype ectypeInfo = CsharpSingleton<DataLoad>.Instance.GetChapterEctype(PlayerData.Instance.Camp != enumCampType.ENUM_CAMPTYPE_LM ? Icon.BLChapterId : Icon.LMChapterId, EctypeType.Normal);
        if (null == ectypeInfo)
        {
            return;
        }
		//以章节第一关为开启条件
        if(PlayerData.Instance.Level < ectypeInfo.LevelLimit)
        {
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_WorldMapControl1").FormatEx(ectypeInfo.LevelLimit), true);
            return;
        }
        
        OpenMapEctype(Icon.ChapterID, EctypeType.Normal);

    }

    /// <summary>
    /// 打开序章选关
    /// </summary>
    void OpenEctypeLevel(int chapterId, EctypeType difMode, int ectypeId, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.WorldMap)
    {
        // The panel is shown only when OpenLevel reports success.
        if (null != _mapEctype && _mapEctype.OpenLevel(chapterId, difMode, ectypeId, from))
        {
            _mapEctype.SetActiveEx(true);
        }

    }

    /// <summary>
    /// 进入章节地图
    /// </summary>
    /// <param name="chapterId"></param>
    /// <param name="difMode"></param>
    private void OpenMapEctype(int chapterId, EctypeType difMode)
    {
        // A chapter that is not open for the player in the given mode is ignored without any
        // message.
        if (null != _mapEctype && PlayerData.Instance.IsChapterOpen(chapterId, difMode))
        {
            _mapEctype.SetActiveEx(true);
            _mapEctype.Init(chapterId, difMode);
          
        }
    }

    /// <summary>
    /// 调整队形
    /// </summary>
    public void OnChooseTeamBtnClick( )
	{
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Array");
		
		SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle,new EmbattleOpenData(true,-1));
	}

    /// <summary>
    /// 返回主页
    /// </summary>
    public void OnReturnBtnClick()
    {
		CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "Close");
		SceneCommon.Instance.LoadMainCity();
		CsharpSingleton<GlobalSet>.Instance.CanShowMapTween = true;
	}
	
	//队形界面显示出来的事件
	private void OnOpenEmbattle(UIForm ui)
	{
		if(null == ui)
		{
			return;
		}
		
		UI_EmbattleControl uiEmbattle = (UI_EmbattleControl)ui;
		
		if(null == uiEmbattle)
		{
			return;
		}
		
		this.SetActiveEx(false);
	}
	
	//调整队形后的事件
	private void OnArray(UI_EmbattleControl uiEmbattle, List<int> array)
	{
		this.SetActiveEx(true);
	}

	private void GetHeroPos()
	{
		// The order of m_pos's children sets the order of _HeroPos.
		for(int i = 0;i<m_pos.childCount;i++)
		{
			_HeroPos.Add(m_pos.GetChild(i).position);
		}
	}

    /// <summary>
    /// 动作显示
    /// </summary>
    private void ShowAnim()
	{
		foreach(int key in _dicBattles.Keys)
		{
			_dicBattles[key].objRole.GetOrAddComponent<ShowSelfControl>();
		}
	}

    /// <summary>
    /// 加载队伍
    /// </summary>
    private void loadPlayer()
	{
		// Old models are destroyed before reloading, so a formation change does not leave extra
		// models on the island.
		foreach(KeyValuePair<int,LoadParams> pair in _dicBattles)
		{
			if(null != pair.Value.objRole)
			{
				Destroy(pair.Value.objRole);
			}
		}
		
		_dicBattles.Clear();
		
		SceneCommon.Instance.LoadBattlers(_dicBattles, PlayerData.Instance.EctypeRetinue(), PlayerData.Instance.GetMasterEctype());
		
		foreach(int key in _dicBattles.Keys)
		{
			// Scale and rotation are set after parenting, so they apply relative to the island.
			// Each model hides and shows with the island when the level detail form opens and
			// closes.
			_dicBattles[key].objRole.transform.parent = _Island.transform;
			_dicBattles[key].objRole.transform.localScale = GlobalValue.EmbatteIslandAvtarScale;
			_dicBattles[key].objRole.transform.localEulerAngles = GlobalValue.EmbatteIslandAvtarEuler;
			
		}
		
		// Positions are applied first, then ShowAnim runs on the freshly loaded roles.
		RefeshPlayer();
		
		ShowAnim();
	}

    /// <summary>
    /// 购买金币
    /// </summary>
    public void OnGoldBuy()
	{		
		SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
	}
	/// <summary>
    /// 购买体力
    /// </summary>
    public void OnBreadBuy()
	{		
		SceneCommon.Instance.OpenUI(UIFlag.UI_Bread);
	}
	
	/// <summary>
    /// 打开钻石充值界面
    /// </summary>
    public void OnBtnDiamond()
	{		
		SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
	}
	/// <summary>
    /// 联合阵容改变则重新加载并刷新人物
    /// </summary>
    private void OnUpdateArray()
	{		
		// A formation update reloads the whole party rather than moving the existing models.
		loadPlayer();
	}
	/// <summary>
    /// 选择阵容后刷新
    /// </summary>
    /// <param name="msg"></param>
    private void ChoseArrayRes(msgUserFormationUseRes msg)
	{
		// The formation-use response also rebuilds the whole party through loadPlayer.
		loadPlayer();
	}
	
	
}
