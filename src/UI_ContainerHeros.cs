/*
 * Lists the player's heroes in a grid of seven per row. The list is filtered by job role through
 * toggles and only includes heroes that are not in the lineup chosen by _ArrayIndex. The player
 * can also select heroes here for batch decomposition. Init stores the lineup, updates the count
 * label and buttons, and re-applies the toggles. Each filter handler builds the sorted flat list
 * m_RetinueList, and the grid calls OnItemInit for each row to take its slice. In batch mode, icon
 * clicks fill _listSelect; confirming opens a dialog with a reward preview, a yes sends the
 * request, and the server reply removes the heroes, shows the rewards and re-runs Init.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_ContainerHeros : MonoBehaviour
{

    /// <summary>
    /// Signature of the handler that receives a clicked hero icon outside batch mode; the icon is
    /// forwarded without a null check.
    /// </summary>
    public delegate void DelegateIcon(HeroHeadIcon icon);

    [SerializeField]
    private Grid_HeroBar m_Grid;

    [SerializeField]
    private UILabel m_LabelNumber;

    [SerializeField]
    private UISprite m_SpriteBatchDecompose;

    [SerializeField]
    private UIButton _BtnConfirm;

    [SerializeField]
    private UIButton _BtnBatch;

    [SerializeField]
    private MessageDecomposeHerosYseNo _DisposalYesNo;

    [SerializeField]
    private UIToggle _ToggleAll;
    [SerializeField]
    private UIToggle _ToggleMagic;
    [SerializeField]
    private UIToggle _ToggleDefend;
    [SerializeField]
    private UIToggle _ToggleCure;
    [SerializeField]
    private UIToggle _TogglePhysic;

    [SerializeField]
    private UIButton _BtnReturn;
    [SerializeField]
    private UIButton _BtnClose;
    [SerializeField]
    private GameObject _EffectBatchSuc;

    private int _ArrayIndex;   //0 竞技场 1 副本
    /// <summary>
    /// True while batch decomposition mode is on; it decides whether icon clicks select heroes or
    /// go to DelegateClick, and which of the return and close buttons is shown.
    /// </summary>
    private bool _IsBatch = false;
    private bool _IsSending = false;     //发送服务器请求

	/// <summary>
	/// Set by the owner; called with the clicked icon only when not in batch mode and _IsSending is
	/// false.
	/// </summary>
	public DelegateIcon DelegateClick;

	/// <summary>
	/// Hero indices in display order for the current filter; OnItemInit reads them seven at a time,
	/// so row r holds entries 7r to 7r+6.
	/// </summary>
	List<int> m_RetinueList = new List<int>();
	/// <summary>
	/// Indices of heroes chosen for decomposition, in click order; this is the list sent to the
	/// server and the source of the reward preview and the warning checks.
	/// </summary>
	List<int> _listSelect = new List<int> ();

	/// <summary>
	/// Subscribes to the decomposition reply only while enabled; OnDisable removes the same
	/// handler, so a disabled panel does not react to replies.
	/// </summary>
	void OnEnable()
    {
        MessageDispatcher.msgAckDecomposeHero += OnMsgBatchDecompose;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckDecomposeHero -= OnMsgBatchDecompose;
    }


    /// <summary>
    /// Must run before use and again after hero data changes; the toggle states are re-applied
    /// last, after the count label and buttons are set.
    /// </summary>
    public void Init(int arrayIndex)
    {
        _ArrayIndex = arrayIndex;
        InitNum();
        SetBatchButtons();
        RefreshToggle();
    }

    /// <summary>
    /// Null toggles are skipped, so a panel without some filter toggles still works; the filter
    /// handlers return at once for a false value, so only a toggle that is on can rebuild the list.
    /// </summary>
    private void RefreshToggle()
    {
        if (null != _ToggleAll)
        {
            _ToggleAll.ExcuteSet(_ToggleAll.value);
        }
        if (null != _ToggleMagic)
        {
            _ToggleMagic.ExcuteSet(_ToggleMagic.value);
        }
        if (null != _ToggleDefend)
        {
            _ToggleDefend.ExcuteSet(_ToggleDefend.value);
        }
        if (null != _ToggleCure)
        {
            _ToggleCure.ExcuteSet(_ToggleCure.value);
        }
        if (null != _TogglePhysic)
        {
            _TogglePhysic.ExcuteSet(_TogglePhysic.value);
        }
    }

    //设置右下角按钮
    void SetBatchBtns(bool value)
    {
        _BtnReturn.SetActiveEx(value);
        _BtnClose.SetActiveEx(!value);
    }

    void InitNum()
    {
        int num = 0;
		// Any _ArrayIndex other than 1 takes the arena lineup count.
		int count = _ArrayIndex != 1 ? PlayerData.Instance.ArenaRetinuCount - 1 : PlayerData.Instance.EctypeRetinuCount - 1; //注 : 自己自身就包括在Retinue中
        // Example: RetinueCount 20 with an arena lineup count of 5 gives count 4 and num 16, shown
        // as 16/ followed by the CardLimit value.
        num = PlayerData.Instance.RetinueCount - count;
        m_LabelNumber.SetTextEx(num.ToString() + "/" + CsharpSingleton<DataLoad>.Instance.enumValue("CardLimit"));
    }

    void OnItemInit(Cell_HeroBar cell, int index)
    {
        List<int> list = new List<int>();
        // The row index selects a slice of seven: row 2 covers entries 14 to 20, and the bound on
        // Count shortens the last row, e.g. to 3 entries when the list holds 17.
        for (int i = index * 7; i < (index + 1) * 7 && i < m_RetinueList.Count; ++i)
        {
            list.Add(m_RetinueList[i]);
        }
        cell.SetActiveEx(true);
        cell.Init(list);
        cell.IsOnArray();
        // Selections are re-applied only in batch mode, so a freshly built row shows heroes
        // already in _listSelect as selected.
        if (_IsBatch)
        {
            cell.Select(_listSelect);
        }

        // Every row reports clicks back here, so selection logic stays in OnBtnIcon rather than in
        // the cells.
        cell.DelegateClick = OnBtnIcon;
    }

    /// <summary>
    /// 列表按钮
    /// </summary>
    /// <param name="icon"></param>
    void OnBtnIcon(HeroHeadIcon icon)
    {
        // Ends the named guide step on any icon click, even one that is then ignored.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "Hero1");
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        //单选设置, 选择英雄
        if (!_IsBatch)
        {
            // Outside batch mode the click goes only to the owner's handler; a null handler makes
            // the click do nothing.
            if (null != DelegateClick)
            {
                DelegateClick(icon);
            }
            return;
        }

        //批量分解单独处理, 选中批量分解英雄 (只有批量分解状态下才能点击头像)
        if (null == icon)
        {
            //对于 不可点击的界面, 只是切换显示组, 不参与批量分解
            return;
        }

        // A hero found by the one-argument IsOnArray check cannot be selected; the tip is shown
        // and _listSelect is left unchanged.
        if(PlayerData.Instance.IsOnArray(icon.Index))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerHeros1"), true, TipsType.None);
            return;
        }

        //切换选中状态
        if (IsSelect(icon.Index))
        {
            _listSelect.Remove(icon.Index);
            icon.Select(false);
        }
        else
        {
            _listSelect.Add(icon.Index);
            icon.Select(true);
        }

        // Refreshed after each change because the confirm and batch buttons depend on whether
        // anything is selected.
        SetBatchButtons();
    }

    /// <summary>
    /// Handler for the all filter; a false value is ignored, so only turning a toggle on rebuilds
    /// the list.
    /// </summary>
    public void OnBtnAll(bool value)
    {
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        if (!value)
        {
            return;                 //取消
        }

        // Heroes in the lineup for _ArrayIndex are left out, so only heroes outside it are listed.
        List<CHero> list = new List<CHero>();
        foreach (var item in PlayerData.Instance.RetinueList)
        {
            if (PlayerData.Instance.IsOnArray(item.Key, _ArrayIndex))
            {
                continue;
            }

            list.Add(item.Value);
        }

        // Order: heroes in the lineup before the others, then star high to low, level high to low,
        // power high to low, then Type, ProIndex and Profession low to high. Example: equal stars
        // with a at level 30 and b at level 25 give 25 - 30 = -5, so a comes first.
        list.Sort(delegate(CHero a, CHero b)
        {
			int aOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)a.Index, _ArrayIndex))
			{
				aOnArray = 0;
			}
			int bOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)b.Index, _ArrayIndex))
			{
				bOnArray = 0;
			}
			if(aOnArray != bOnArray)
			{
				return aOnArray - bOnArray;
			}
			else if (a.Star != b.Star)
            {
                return b.Star - a.Star;
            }
            else if (a.Level != b.Level)
            {
				return (int)b.Level - (int)a.Level;
            }
            else if (a.Power != b.Power)
            {
				return (int)b.Power - (int)a.Power;
            }
            else if (a.Type != b.Type)
            {
                return a.Type - b.Type;
            }
            else if (a.ProIndex != b.ProIndex)
            {
                return a.ProIndex - b.ProIndex;
            }
            return a.Profession - b.Profession;
        });
        // Rebuilt from scratch, so switching filters leaves nothing of the previous list.
        m_RetinueList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
			m_RetinueList.Add((int)list[i].Index);
        }

        // Rounds up to whole rows of seven: 15 heroes give (15 + 6) / 7 = 3 rows, and no heroes
        // give 0 rows.
        int count = (m_RetinueList.Count + 6) / 7;
        List<int> itemList = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            itemList.Add(i);
        }

        // The grid receives row numbers only; OnItemInit turns each one into its slice of
        // m_RetinueList.
        m_Grid.Init(itemList, OnItemInit);
    }

    /// <summary>
    /// Same as OnBtnAll, but keeps only heroes whose job has the cure location; heroes whose
    /// profession has no job entry are skipped.
    /// </summary>
    public void OnBtnCure(bool value)
    {
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        if (!value)
        {
            return;                 //取消
        }

        List<CHero> list = new List<CHero>();
        foreach (var item in PlayerData.Instance.RetinueList)
        {
            if (PlayerData.Instance.IsOnArray(item.Key, _ArrayIndex))
            {
                continue;
            }

            Job tmpJob = CsharpSingleton<DataLoad>.Instance.GetJob(item.Value.Profession);
            if (null == tmpJob)
            {
                continue;
            }
            if (JobLocationType.Cure == tmpJob.JobLoaction)
            {
                list.Add(item.Value);
            }
        }

        list.Sort(delegate(CHero a, CHero b)
        {
			int aOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)a.Index, _ArrayIndex))
			{
				aOnArray = 0;
			}
			int bOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)b.Index, _ArrayIndex))
			{
				bOnArray = 0;
			}
			if(aOnArray != bOnArray)
			{
				return aOnArray - bOnArray;
			}
			else if (a.Star != b.Star)
            {
                return b.Star - a.Star;
            }
            else if (a.Level != b.Level)
            {
				return (int)b.Level - (int)a.Level;
            }
            else if (a.Power != b.Power)
            {
				return (int)b.Power - (int)a.Power;
            }
            else if (a.Type != b.Type)
            {
                return a.Type - b.Type;
            }
            else if (a.ProIndex != b.ProIndex)
            {
                return a.ProIndex - b.ProIndex;
            }
            return a.Profession - b.Profession;
        });
        m_RetinueList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
			m_RetinueList.Add((int)list[i].Index);
        }

        int count = (m_RetinueList.Count + 6) / 7;
        List<int> itemList = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            itemList.Add(i);
        }

        m_Grid.Init(itemList, OnItemInit);
    }

    /// <summary>
    /// Same filtering as OnBtnCure, for the magic location.
    /// </summary>
    public void OnBtnMagic(bool value)
    {
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        if (!value)
        {
            return;                 //取消
        }

        List<CHero> list = new List<CHero>();
        foreach (var item in PlayerData.Instance.RetinueList)
        {
            if (PlayerData.Instance.IsOnArray(item.Key, _ArrayIndex))
            {
                continue;
            }

            Job tmpJob = CsharpSingleton<DataLoad>.Instance.GetJob(item.Value.Profession);
            if (null == tmpJob)
            {
                continue;
            }
            if (JobLocationType.Magic == tmpJob.JobLoaction)
            {
                list.Add(item.Value);
            }
        }

        list.Sort(delegate(CHero a, CHero b)
        {
			int aOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)a.Index, _ArrayIndex))
			{
				aOnArray = 0;
			}
			int bOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)b.Index, _ArrayIndex))
			{
				bOnArray = 0;
			}
			if(aOnArray != bOnArray)
			{
				return aOnArray - bOnArray;
			}
            else if (a.Star != b.Star)
            {
                return b.Star - a.Star;
            }
            else if (a.Level != b.Level)
            {
				return (int)b.Level - (int)a.Level;
            }
            else if (a.Power != b.Power)
            {
				return (int)b.Power - (int)a.Power;
            }
            else if (a.Type != b.Type)
            {
                return a.Type - b.Type;
            }
            else if (a.ProIndex != b.ProIndex)
            {
                return a.ProIndex - b.ProIndex;
            }
            return a.Profession - b.Profession;
        });
        m_RetinueList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
			m_RetinueList.Add((int)list[i].Index);
        }

        int count = (m_RetinueList.Count + 6) / 7;
        List<int> itemList = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            itemList.Add(i);
        }

        m_Grid.Init(itemList, OnItemInit);
    }

    /// <summary>
    /// Same filtering as OnBtnCure, for the defend location.
    /// </summary>
    public void OnBtnDefend(bool value)
    {
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        if (!value)
        {
            return;                 //取消
        }
        
        List<CHero> list = new List<CHero>();
        foreach (var item in PlayerData.Instance.RetinueList)
        {
            if (PlayerData.Instance.IsOnArray(item.Key, _ArrayIndex))
            {
                continue;
            }

            Job tmpJob = CsharpSingleton<DataLoad>.Instance.GetJob(item.Value.Profession);
            if (null == tmpJob)
            {
                continue;
            }
            if (JobLocationType.Defend == tmpJob.JobLoaction)
            {
                list.Add(item.Value);
            }
        }

        list.Sort(delegate(CHero a, CHero b)
        {
			int aOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)a.Index, _ArrayIndex))
			{
				aOnArray = 0;
			}
			int bOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)b.Index, _ArrayIndex))
			{
				bOnArray = 0;
			}
			if(aOnArray != bOnArray)
			{
				return aOnArray - bOnArray;
			}
            else if (a.Star != b.Star)
            {
                return b.Star - a.Star;
            }
            else if (a.Level != b.Level)
            {
				return (int)b.Level - (int)a.Level;
            }
            else if (a.Power != b.Power)
            {
				return (int)b.Power - (int)a.Power;
            }
            else if (a.Type != b.Type)
            {
                return a.Type - b.Type;
            }
            else if (a.ProIndex != b.ProIndex)
            {
                return a.ProIndex - b.ProIndex;
            }
            return a.Profession - b.Profession;
        });
        m_RetinueList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
			m_RetinueList.Add((int)list[i].Index);
        }

        int count = (m_RetinueList.Count + 6) / 7;
        List<int> itemList = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            itemList.Add(i);
        }

        m_Grid.Init(itemList, OnItemInit);
    }

    /// <summary>
    /// Same filtering as OnBtnCure, for the physical location.
    /// </summary>
    public void OnBtnAttack(bool value)
    {
        if (_IsSending)
        {
            return;                     //等待发送请求中
        }

        if (!value)
        {
            return;                 //取消
        }

        List<CHero> list = new List<CHero>();
        foreach (var item in PlayerData.Instance.RetinueList)
        {
            if (PlayerData.Instance.IsOnArray(item.Key, _ArrayIndex))
            {
                continue;
            }

            Job tmpJob = CsharpSingleton<DataLoad>.Instance.GetJob(item.Value.Profession);
            if (null == tmpJob)
            {
                continue;
            }
            if (JobLocationType.Physical == tmpJob.JobLoaction)
            {
                list.Add(item.Value);
            }
        }

        list.Sort(delegate(CHero a, CHero b)
        {
			int aOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)a.Index, _ArrayIndex))
			{
				aOnArray = 0;
			}
			int bOnArray = 1;
			if(PlayerData.Instance.IsOnArray((int)b.Index, _ArrayIndex))
			{
				bOnArray = 0;
			}
			if(aOnArray != bOnArray)
			{
				return aOnArray - bOnArray;
			}
            else if (a.Star != b.Star)
            {
                return b.Star - a.Star;
            }
            else if (a.Level != b.Level)
            {
				return (int)b.Level - (int)a.Level;
            }
            else if (a.Power != b.Power)
            {
				return (int)b.Power - (int)a.Power;
            }
            else if (a.Type != b.Type)
            {
                return a.Type - b.Type;
            }
            else if (a.ProIndex != b.ProIndex)
            {
                return a.ProIndex - b.ProIndex;
            }
            return a.Profession - b.Profession;
        });
        m_RetinueList.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
			m_RetinueList.Add((int)list[i].Index);
        }

        int count = (m_RetinueList.Count + 6) / 7;
        List<int> itemList = new List<int>(count);
        for (int i = 0; i < count; ++i)
        {
            itemList.Add(i);
        }

        m_Grid.Init(itemList, OnItemInit);
    }

    /// <summary>
    /// Confirm shows only with at least one selection and the batch button only with none, so
    /// exactly one of the two is visible; return and close follow _IsBatch in the same way.
    /// </summary>
    void SetBatchButtons()
    {
        _BtnConfirm.SetActiveEx(_listSelect.Count > 0);
        _BtnBatch.SetActiveEx(_listSelect.Count == 0);
        _BtnReturn.SetActiveEx(_IsBatch);
        _BtnClose.SetActiveEx(!_IsBatch);
    }

    bool IsSelect(int index)
    {
        return _listSelect.Contains(index);
    }

    /// <summary>
    /// Each call flips batch mode; leaving it clears every selection and highlight through
    /// ClearBatch.
    /// </summary>
    public void OnBtnBatchDecompose()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Embattle", "HeroResolve");
        if (_IsSending)
        {
            return;     //等待发送请求中
        }

        _IsBatch = !_IsBatch;               //批量分解
        m_SpriteBatchDecompose.SetActiveEx(_IsBatch);

        SetBatchButtons();

        if (!_IsBatch)                      //退出批量分解, 清理批量分解选中状态
        {
            ClearBatch();
        }
    }

    /// <summary>
    /// Leaves batch mode and clears the selections without any server request.
    /// </summary>
    public void OnCancleBatch()
    {
        ClearBatch();
    }

    public void OnBtnDecomposeConfirm()
    {
        if (_IsSending)
        {
            return;     //等待发送请求中
        }

        // With nothing selected, the dialog is not opened.
        if (_listSelect.Count > 0)
        {
            _DisposalYesNo.SetActiveEx(true);
            // The stronger warning text is used when CalculateTips reports a selected hero at
            // level 2 or above or at 3 stars or above; both texts come with the same reward
            // preview and the same DisposalFenJie callback.
            if (CalculateTips())
            {
                _DisposalYesNo.SetText(CsharpSingleton<DataLoad>.Instance.enumText("ResolveTips4"), BudgetDisaposal(), true, DisposalFenJie);
            }
            else
            {
                _DisposalYesNo.SetText(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerHeros2"), BudgetDisaposal(), true, DisposalFenJie);
            }
        }
    }

    //计算"等级大于等于2, 星级大于等于3", 返回值 是否提示
    bool CalculateTips()
    {
		// The result depends on whether the joined tip text passes StringHelper.Valid; the flags
		// only decide which tips are joined, and indices that no longer resolve to a hero are
		// skipped.
		string tips = string.Empty;
		
		bool level = false;
		bool star = false;


		// One hero meeting a condition is enough to set that flag for the whole selection.
		for(int i = 0; i < _listSelect.Count; ++i)
		{
			CHero hero = PlayerData.Instance.GetRoleAttribute(_listSelect[i]);
			if(null == hero)
			{
				continue;
			}

			if(hero.Level >= 2)
			{
				level = true;
			}
			if(hero.Star >= 3)
			{
				star = true;
			}
		}

		if (level)
		{
			tips += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerHeros3");
		}
		if (star)
		{
			tips += CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerHeros4");
		}

		return StringHelper.Valid(tips);
    }

    /// <summary>
    /// Dialog callback: a yes sends _listSelect as it stands, while a no sends nothing and keeps
    /// the selection.
    /// </summary>
    void DisposalFenJie(bool value, object param)
    {
        if (value)
        {
            NetMsg.Instance.SendReqDecomposeHero(_listSelect);
        }
    }

    /// <summary>
    /// Previews the decomposition yield by summing DecomposeNum per DecomposeID over the selected
    /// heroes. Example: two heroes with the same DecomposeID and amounts 5 and 3 give one pair with
    /// amount 8.
    /// </summary>
    List<KeyValuePair<int, int>> BudgetDisaposal()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < _listSelect.Count; ++i)
        {
            //根据宠物ID查询CRole
			CHero hero = PlayerData.Instance.GetRoleAttribute (_listSelect [i]);
            // Selected indices that no longer resolve to a hero add nothing to the preview.
            if (null == hero)
            {
                continue;
            }

            if (dic.ContainsKey(hero.DecomposeID))
            {
                dic[hero.DecomposeID] += hero.DecomposeNum;
            }
            else
            {
                dic[hero.DecomposeID] = hero.DecomposeNum;
            }
        }

        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        foreach (var item in dic)
        {
            list.Add(new KeyValuePair<int, int>(item.Key, item.Value));
        }
        return list;
    }

    //回复批量分解结果
    public void OnMsgBatchDecompose(msgAckDecomposeHero msg)
    {
        // A null message changes nothing: the selection, batch mode and the grid stay as they are.
        if (null == msg)
        {
            return;
        }

        //除掉分解的英雄
        PlayerData.Instance.RemoveRetinues(msg);

        // Removal comes before ClearBatch and Init so that the rebuilt count and grid no longer
        // include the decomposed heroes.
        ClearBatch();
        // Reset before Init, because the filter handlers that rebuild the grid return early while
        // _IsSending is true.
        _IsSending = false;

        //显示服务器返回的物品数量
        ShowDecomposeRewards(msg);

	    //刷新英雄信息
        Init(_ArrayIndex);
    }

    /// <summary>
    /// A null drop list shows no reward and no effect; drops sharing an id are merged, so entries
    /// (7, 2) and (7, 3) become one (7, 5).
    /// </summary>
    void ShowDecomposeRewards(msgAckDecomposeHero msg)
    {
        if (null == msg.drop)
        {
            return;
        }

        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < msg.drop.Count; ++i)
        {
            int id = (int)msg.drop[i].id;
            if (dic.ContainsKey(id))
            {
                dic[id] += (int)msg.drop[i].num;
            }
            else
            {
                dic[id] = (int)msg.drop[i].num;
            }
        }

        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        foreach (var item in dic)
        {
            list.Add(new KeyValuePair<int, int>(item.Key, item.Value));
        }
        SceneCommon.Instance.ShowReward(list);

        // Turning the effect off and then on lets it start again even if it is still active from
        // an earlier reply.
        _EffectBatchSuc.SetActiveEx(false);
        _EffectBatchSuc.SetActiveEx(true);
    }

    /// <summary>
    /// Runs on cancel, when leaving batch mode and after each server reply; every built cell gets
    /// an empty selection, and null cells are skipped.
    /// </summary>
    public void ClearBatch()
    {
        _IsBatch = false;
        _listSelect.Clear();
        foreach (var item in m_Grid.itemList)
        {
            if (null != item.Value)
            {
                item.Value.Select(new List<int>());
            }
        }

        m_SpriteBatchDecompose.SetActiveEx(false);
        _EffectBatchSuc.SetActiveEx(false);

        // Called last so the buttons match the cleared state: batch shown, confirm hidden, close
        // shown.
        SetBatchButtons();
    }
}
