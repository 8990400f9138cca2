/*
 * Ranking form with arena, tower and world-boss tabs. OnEnable subscribes to three server
 * responses and to RankData's refresh delegate, hooks the scroll bar to ShowArrow, rebuilds the
 * group cells from the rank config and places the unlocked toggles in the grid; OnDisable removes
 * the four subscriptions. Switching a toggle on sends its request, and each response handler
 * converts up to 50 entries into AllRankType rows. The rows go to the shared m_ArenaRank view
 * together with a rank type, a self rank and one extra value.
 */
using UnityEngine;
using System.Collections;
using clientmsg;
using System.Collections.Generic;

public class UI_Rank : UIForm
{
	#region field
	[SerializeField]
	private UIToggle m_ToogleArean;
	[SerializeField]
	private UIToggle m_ToogleTower;

    [SerializeField]
    private UIToggle m_ToogleWorldBoss;

	[SerializeField]
	private UI_RankData m_ArenaRank;

	[SerializeField]
	private UIGrid m_GridToogle;
    [SerializeField]
    private UI_RankGroup ToogleGroup;
    /// <summary>
    /// Holds the instantiated group cells so the next enable can destroy them before rebuilding.
    /// </summary>
    List<UI_RankGroup> _listRankGroup = new List<UI_RankGroup>();
    [SerializeField]
    private GameObject m_CellGroup;
    [SerializeField]
    private UIScrollBar m_ScrollBar;
    [SerializeField]
    private GameObject m_Top;
    [SerializeField]
    private GameObject m_Down;

    [SerializeField]
    private UI_RuleTip m_Rule;
	#endregion

	#region methods
	#region 初始化
	void OnEnable()
	{
		// Each subscription here is paired with a removal in OnDisable.
		MessageDispatcher.msgRequestRankingRes += AckArenaRankInfo;
		MessageDispatcher.msgTowerRankRes += AckTowerRankInfo;
	    MessageDispatcher.msgWorldBossRankRes += AckWorldBossRank;
        CsharpSingleton<RankData>.Instance.DelegateRefreshInfo += On_GroupRefresh;

        // NGUI resolves the target method by name, so ShowArrow must keep that name.
        EventDelegate scrollEvent = new EventDelegate();
        scrollEvent.target = this;
        scrollEvent.methodName = "ShowArrow";
        m_ScrollBar.onChange.Add(scrollEvent);

        InintToogleGroup();
        initArenaToggle();
	}

    private void ShowArrow()
    {
        // Below 0.3 only the down arrow shows, and at 0.7 or above only the top arrow; values in
        // between leave both as they were.
        if (m_ScrollBar.value < 0.3)
        {
            m_Top.SetActiveEx(false);
            m_Down.SetActiveEx(true);
        }
        if (m_ScrollBar.value >= 0.7)
        {
            m_Top.SetActiveEx(true);
            m_Down.SetActiveEx(false);
        }
    }

	void OnDisable()
	{
		MessageDispatcher.msgRequestRankingRes -= AckArenaRankInfo;
		MessageDispatcher.msgTowerRankRes -= AckTowerRankInfo;
        MessageDispatcher.msgWorldBossRankRes -= AckWorldBossRank;
        CsharpSingleton<RankData>.Instance.DelegateRefreshInfo -= On_GroupRefresh;

	}

    public override void OnShowForm(object exData)
    {
        base.OnShowForm(exData);
        // Players below level 18 get the arena toggle switched on, the same threshold that hides
        // group entries 1 and 2.
        if (PlayerData.Instance.Level < 18)
        {
            m_ToogleArean.value = true;
        }
    }
	#endregion

	#region toggle响应
	public void OnToogleArena()
	{
		// Toggle handlers run on both on and off; only switching on sends a request.
		if (m_ToogleArean.value)
		{
			NetMsg.Instance.RequestArenaRanking();
		}
		
	}
	public void OnToogleTower()
	{
		if (m_ToogleTower.value)
		{
			NetMsg.Instance.SendTowerRank();
		}		
	}
	public void OnToogleWorldboss()
	{
		if (m_ToogleWorldBoss.value)
		{
			NetMsg.Instance.SendWorldBossRank();
		}
	}
	#endregion

	#region 显示
    //显示竞技场排行榜
	private void AckArenaRankInfo(msgRequestRankingRes msg)
    {
        // Rows come from ArenaData's ranking rather than the message, which supplies only the
        // praise and trample counts. They are capped at 50, so 73 entries give 50 rows. An empty
        // ranking hides the cell group and passes self rank 0, while a non-empty one passes -1. If
        // the ranking is null, only the cell group is shown.
        m_CellGroup.SetActiveEx(true);
        int num = 0;
        if (CsharpSingleton<ArenaData>.Instance.m_PVPRanking != null)
        {
            if (CsharpSingleton<ArenaData>.Instance.m_PVPRanking.Count >= 50)
            {
                num = 50;
            }
            else
            {
                num = CsharpSingleton<ArenaData>.Instance.m_PVPRanking.Count;
            }
            List<AllRankType> ListRank = new List<AllRankType>();
            for (int i = 0; i < num; i++)
            {
                AllRankType allRank = new AllRankType(CsharpSingleton<ArenaData>.Instance.m_PVPRanking[i], null,null,null,null);
                ListRank.Add(allRank);
            }
            if (CsharpSingleton<ArenaData>.Instance.m_PVPRanking.Count == 0)
            {
                m_CellGroup.SetActiveEx(false);
                m_ArenaRank.Init(ListRank, RankData.RankType.Arena,0,0);
                m_ArenaRank.InitClickPraise((int)msg.praiseNum, (int)msg.trampleNum);
                return;
            }
            m_ArenaRank.gameObject.SetActiveEx(true);
            m_ArenaRank.Init(ListRank, RankData.RankType.Arena,-1,0);
            m_ArenaRank.InitClickPraise((int)msg.praiseNum, (int)msg.trampleNum);
        }
    }

	//显示千重塔排行榜
	private void AckTowerRankInfo(msgTowerRankRes msg)
	{
		// Rows come from the message; a non-empty list passes the server's self rank and the tower
		// history max floor.
		m_CellGroup.SetActiveEx(true);
		int num = 0;
        IList<TowerRank> tList = msg.tower_rank;
		List<AllRankType> ListRank = new List<AllRankType>();
		if (tList.Count >= 50)
		{
			num = 50;
		}
		else
		{
            num = tList.Count;
		}
		for (int i = 0; i < num; i++)
		{
            AllRankType allRank = new AllRankType(null, tList[i],null,null,null);
            ListRank.Add(allRank);
		}

        // The empty case hides the cell group and initialises the view with zeros, without
        // activating m_ArenaRank.
        if (tList.Count == 0)
        {
			m_CellGroup.SetActiveEx(false);
			m_ArenaRank.Init(ListRank, RankData.RankType.Tower,0,0);
			return;
		}
        m_ArenaRank.gameObject.SetActiveEx(true);
        m_ArenaRank.Init(ListRank, RankData.RankType.Tower, (int)msg.self_rank, CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor);
	}
	#endregion

	#endregion

    #region 刷新左侧导航栏

    /// <summary>
    /// Adds one group cell for each rank config entry. Entry 3 is gated by GuildUnlock, and entries
    /// 1 and 2 are gated by level 18. This runs on every enable after earlier instances are
    /// destroyed and the list is cleared.
    /// </summary>
    void InintToogleGroup()
    {
        // Old cells are destroyed and the list is cleared first, so repeated enables do not stack
        // duplicates.
        foreach (var oldGroup in _listRankGroup)
        {
            if (null != oldGroup)
            {
                Destroy(oldGroup.gameObject);
            }
        }
        _listRankGroup.Clear();
        foreach (var kv in CsharpSingleton<DataLoad>.Instance.GetRankInfo())
        {
            if (kv.Value.index == 3 && PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"))
            {
                continue;
            }
            if ((kv.Value.index == 1 || kv.Value.index == 2) && PlayerData.Instance.Level < 18)
            {
                continue;
            }
            // Clones the ToogleGroup template and activates it; a failed cast skips the entry.
            UI_RankGroup rankGroup = GameObject.Instantiate(ToogleGroup) as UI_RankGroup;
            if (null == rankGroup)
            {
                continue;
            }
            rankGroup.gameObject.SetActive(true);
            rankGroup.transform.InitParentAndTransform(m_GridToogle.transform);
            rankGroup.Init(kv.Value.index);
            _listRankGroup.Add(rankGroup);
        }
    }

    void initArenaToggle()
    {
        // Each toggle is moved under the grid and shown only when the level reaches its unlock
        // value from config; otherwise it is left as is.
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
        {
            m_ToogleArean.gameObject.transform.InitParentAndTransform(m_GridToogle.gameObject.transform);
            m_ToogleArean.SetActiveEx(true);
        }
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
        {
            m_ToogleTower.gameObject.transform.InitParentAndTransform(m_GridToogle.gameObject.transform);
            m_ToogleTower.SetActiveEx(true);
        }
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock"))
        {
            m_ToogleWorldBoss.gameObject.transform.InitParentAndTransform(m_GridToogle.gameObject.transform);
            m_ToogleWorldBoss.SetActiveEx(true);
        }
    }

    void On_GroupRefresh(int index)
    {
        // Refreshes every group cell whose TypeIndex matches the index raised by RankData.
        foreach (var temp in _listRankGroup)
        {
            if (temp.TypeIndex == index)
            {
                temp.Refresh();
            }
        }
    }
    #endregion

	#region 显示世界BOSS
    void AckWorldBossRank(msgWorldBossRankRes msg)
    {
        // Same flow as the tower list; the extra value is SiegeSelfHurt cast to int.
        m_CellGroup.SetActiveEx(true);
        int num = 0;
        IList<BossRank> tList = msg.boss_rank;
        if (tList.Count >= 50)
        {
            num = 50;
        }
        else
        {
            num = tList.Count;
        }
        List<AllRankType> ListRank = new List<AllRankType>();
        for (int i = 0; i < num; i++)
        {
            AllRankType allRank = new AllRankType(null, null, tList[i],null,null);
            ListRank.Add(allRank);
        }
        if (tList.Count == 0)
        {
            m_CellGroup.SetActiveEx(false);
            m_ArenaRank.Init(ListRank, RankData.RankType.WorldBoss, 0,0);
            return;
        }
        m_ArenaRank.gameObject.SetActiveEx(true);
        m_ArenaRank.Init(ListRank, RankData.RankType.WorldBoss, (int)msg.self_rank, (int)CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt);
    }

    #endregion

    public void CloseButtonDown()
    {
        // Destroys the hero camera if one is assigned, then closes this form through UIManager by
        // its UIID.
        if (null != m_HeroCamera)
        {
            Destroy(m_HeroCamera);
        }
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    [SerializeField]
    private GameObject m_HeroCamera;

    public void BtnRule()
    {
        if (null != m_Rule)
        {
            // Literal backslash-n sequences in the config text become real line breaks before
            // being shown.
            m_Rule.Init(CsharpSingleton<DataLoad>.Instance.enumText("RankRule").Replace("\\n", "\n"));
            m_Rule.SetActiveEx(true);
        }
    }
}
