/*
 * Drives an equipment-disposal panel: it lists the player's equips for one quality filter, lets
 * the player pick items by clicking or with per-quality "select all" toggles, and then sends the
 * picked item indices in a single request. The chosen indices live in _listSelect, and every icon
 * shown in the grid subscribes to DelegateUpdateSelect so it can mirror changes to that list.
 * After any change to the selection, UpdateCtrlAToggles recomputes the "select all" toggles. Once
 * the player confirms, _IsSending blocks all input until the server response arrives, which clears
 * the selection and is passed on through DelegateMsgDisposal.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class EquipsDisposalFilter : MonoBehaviour
{
	[SerializeField] BagGrid _EquipsGrid;
	[SerializeField] List<UIToggle> _ToggleFilters = new List<UIToggle>();
	[SerializeField] UIToggle _ToggleAll;
	[SerializeField] UIToggle _ToggleAllWhite;
	[SerializeField] UIToggle _ToggleAllGreen;
	[SerializeField] UIToggle _ToggleAllBlue;
	[SerializeField] UIToggle _ToggleAllPurple;
	[SerializeField] UIToggle _ToggleAllOrange;
	[SerializeField] UIToggle _ToggleAllRed;
	[SerializeField] UIToggle _ToggleAllGold;

	public delegate void SelectHandler(int index, bool value);
	public delegate void	MsgDisaposalHandler(msgFenJieItemRes msg);
	/// <summary>
	/// Multicast to the icons currently in the grid; FilterQuality resets it and OnItemInit adds
	/// one icon at a time, so only icons from the latest grid build receive (index, selected)
	/// updates.
	/// </summary>
	public SelectHandler DelegateUpdateSelect;
	public MsgDisaposalHandler DelegateMsgDisposal;

	/// <summary>
	/// Item indices the player has picked for disposal; the add paths skip indices already present,
	/// so each index appears at most once.
	/// </summary>
	List<int> _listSelect = new List<int>();
	/// <summary>
	/// Quality of the active filter; 0 is the default, and OnBtnAll uses it to choose which equips
	/// to add.
	/// </summary>
	int _Quality = 0;

	/// <summary>
	/// True from the moment the player accepts the confirm box until the response arrives; while
	/// set, clicks, toggles and confirm are ignored.
	/// </summary>
	bool _IsSending = false;
	#region Event
	void OnGainEquip(CItem item)
	{
		if (null == item)
		{
			return;
		}
		if (null == item.ItemData)
		{
			return;
		}
		if (item.ItemData.Kind == ItemType.Equip)
		{
			Debug.LogError("error Item");
			// A newly gained equip goes to the front of the grid, at position 0, rather than into
			// the sorted order.
			_EquipsGrid.InsertItem(0, (int)item.Index);
		}
	}

	void OnUpdateEquip(CItem item)
	{
		if (null == item)
		{
			return;
		}
		if (null == item.ItemData)
		{
			return;
		}
		if (item.ItemData.Kind != ItemType.Equip)
		{
			return;
		}

		// Refreshes the icon only if the grid currently shows this item; items outside the active
		// filter return no icon and are skipped.
		ItemIcon icon = _EquipsGrid.GetItem((int)item.Index);
		if (null != icon)
		{
			icon.Init(item, false, false);
		}
	}

	void OnLostEquip(int Index)
	{
		_EquipsGrid.RemoveItem(Index);
	}

	#endregion

	#region Logic
	bool RemoveWhite(int date)
	{
		return RemoveQuality(date, 1);
	}

	bool RemoveGreen(int date)
	{
		return RemoveQuality(date, 2);
	}

	bool RemoveBlue(int date)
	{
		return RemoveQuality(date, 3);
	}

	bool RemovePurple(int date)
	{
		return RemoveQuality(date, 4);
	}

	bool RemoveOrange(int date)
	{
		return RemoveQuality(date, 5);
	}

	bool RemoveRed(int date)
	{
		return RemoveQuality(date, 6);
	}

	bool RemoveGold(int date)
	{
		return RemoveQuality(date, 7);
	}
	
	bool RemoveAll(int date)
	{
		return RemoveQuality(date, 0);
	}

	/// <summary>
	/// Used as a RemoveAll predicate over _listSelect: it returns true when the item's quality
	/// matches, or for every resolvable item when Quality is 0, and it deselects the icon as a side
	/// effect. Indices whose item can't be resolved return false and stay in the list.
	/// </summary>
	bool RemoveQuality(int index, int Quality)
	{
		CItem item = PlayerData.Instance.GetItemFromIndex(index);
		if (null == item)
		{
			return false;
		}
		if (null == item.ItemData)
		{
			return false;
		}
		if (Quality == item.ItemData.Quality
			|| Quality == 0)
		{
			if (DelegateUpdateSelect != null)
			{
				DelegateUpdateSelect(index, false);
			}
			
			return true;
		}
		return false;
	}

	void FilterQuality(int Quality)
	{
		_Quality = Quality;
		// Builds the filtered list, then sorts it before the grid is rebuilt.
		List<int> equips = GetGetEquipsFromQualityIncludeArray(Quality);
		ItemHelper.SortEquipDisposal(ref equips, -1);
		// Dropping the old icon subscriptions before Init keeps icons from the previous grid from
		// receiving select updates; OnItemInit subscribes the new ones.
		DelegateUpdateSelect = null;
		_EquipsGrid.Init(equips, OnItemInit);
		UpdateCtrlAToggles();
	}

	List<int> GetGetEquipsFromQualityIncludeArray(int Quality)
	{
		List<int> equips = PlayerData.Instance.GetEquipsFromQuality(Quality, true);
		// Leaves out equips on the array that matches the current PvE array (1, or else 2), so
		// those items are never offered for disposal.
		if (PlayerData.Instance.PvEArray == 1)
		{
			equips.RemoveAll(IsOnOneArray);
		}
		else
		{
			equips.RemoveAll(IsOnSecondArray);
		}
		return equips;
	}

	bool IsOnOneArray(int itemIndex)
	{
		return PlayerData.Instance.IsPutOnArray(itemIndex, 1);
	}

	bool IsOnSecondArray(int itemIndex)
	{
		return PlayerData.Instance.IsPutOnArray(itemIndex, 2);
	}

	void OnItemInit(ItemIcon icon, int index)
	{
		if (null == icon)
		{
			return;
		}

		CItem item = PlayerData.Instance.GetItemFromIndex(index);
		if (null == item)
		{
			return;
		}
		icon.Init(item, false, false);
		icon.ToolTipSwitch = false;
		icon.DelegateClick = OnItemClick;
		// Restores the selected highlight, so items picked under another filter still show as
		// picked when the grid is rebuilt.
		icon.SetSelect(IsSelect(index));

		if (IsOnOneArray(index))
		{
			icon.SetItemArrayFlag(true, enumArray.MainArray);
		}
		else if (IsOnSecondArray(index))
		{
			icon.SetItemArrayFlag(true, enumArray.PVPFiveArray);
		}
		else
		{
			icon.SetItemArrayFlag(false, (enumArray)PlayerData.Instance.PvEArray);
		}

		DelegateUpdateSelect += icon.OnItemSelect;
	}

	void RefreshToggles()
	{
		for (int i = 0; i < _ToggleFilters.Count; i++)
		{
			if (null != _ToggleFilters[i])
			{
				_ToggleFilters[i].ExcuteSet(_ToggleFilters[i].value);
			}
		}
	}

	void UpdateCtrlAToggles()
	{
		// Called after every selection change. Each toggle shows "on" only when every equip of its
		// quality is selected.
		SetToggleAll(IsQualitySelect(0));

		SetToggleAllBlue(IsQualitySelect(3));
		SetToggleAllPurple(IsQualitySelect(4));
		SetToggleAllOrange(IsQualitySelect(5));
		SetToggleAllRed(IsQualitySelect(6));
		SetToggleAllGold(IsQualitySelect(7));

		SetToggleAllWhite(IsQualitySelect(1));
		SetToggleAllGreen(IsQualitySelect(2));
	}

	bool IsQualitySelect(int Quality)
	{
		List<int> equips = PlayerData.Instance.GetEquipsFromQuality(Quality, false);
		
		if (Quality == 0)
		{
			// For quality 0, the whole selection is compared by count with the equip list. An
			// empty selection never counts as "all selected", even when the list is also empty.
			return _listSelect.Count == equips.Count
				&& _listSelect.Count > 0;
		}
		else
		{
			int equipseSelect = 0;
			for (int i = 0; i < _listSelect.Count; i++)
			{
				CItem item = PlayerData.Instance.GetItemFromIndex(_listSelect[i]);
				if (null == item)
				{
					continue;
				}
				if (null == item.ItemData)
				{
					continue;
				}
				if (item.ItemData.Quality == Quality)
				{
					equipseSelect += 1;
				}
			}
			// Example: the player owns 3 quality-4 equips and 3 of the selected items are quality
			// 4, so the result is true. If the player owns none, the result is false, because 0
			// selected doesn't pass the > 0 check.
			return equips.Count == equipseSelect
				&& equipseSelect > 0;
		}
	}

	void SetToggleAll(bool state)
	{
		if (null == _ToggleAll)
		{
			return;
		}
		_ToggleAll.SetState(state);
	}

	void SetToggleAllBlue(bool state)
	{
		if (null == _ToggleAllBlue)
		{
			return;
		}
		_ToggleAllBlue.SetState(state);
	}

	void SetToggleAllPurple(bool state)
	{
		if (null == _ToggleAllPurple)
		{
			return;
		}
		_ToggleAllPurple.SetState(state);
	}

	void SetToggleAllOrange(bool state)
	{
		if (null == _ToggleAllOrange)
		{
			return;
		}
		_ToggleAllOrange.SetState(state);
	}

	void SetToggleAllRed(bool state)
	{
		if (null == _ToggleAllRed)
		{
			return;
		}
		_ToggleAllRed.SetState(state);
	}

	void SetToggleAllGold(bool state)
	{
		if (null == _ToggleAllGold)
		{
			return;
		}
		_ToggleAllGold.SetState(state);
	}

	void SetToggleAllWhite(bool state)
	{
		if (null == _ToggleAllWhite)
		{
			return;
		}
		_ToggleAllWhite.SetState(state);
	}

	void SetToggleAllGreen(bool state)
	{
		if (null == _ToggleAllGreen)
		{
			return;
		}
		_ToggleAllGreen.SetState(state);
	}

	void RemoveSelect(int index)
	{
		if (ListHelper.IsNullOrEmpty(_listSelect))
		{
			return;
		}
		if (!IsSelect(index))
		{
			return;
		}
		_listSelect.Remove(index);
		if (DelegateUpdateSelect != null)
		{
			DelegateUpdateSelect(index, false);
		}
		UpdateCtrlAToggles();
	}

	void RemoveSelects(Predicate<int> match)
	{
		// Here the predicate does the icon deselection itself, so this method only prunes the list
		// and refreshes the toggles.
		_listSelect.RemoveAll(match);
		UpdateCtrlAToggles();
	}

	void AddSelect(int index)
	{
		if (null == _listSelect)
		{
			return;
		}
		if (IsSelect(index))
		{
			return;
		}
		_listSelect.Add(index);
		if (null != DelegateUpdateSelect)
		{
			DelegateUpdateSelect(index, true);
		}
		UpdateCtrlAToggles();
	}

	void AddSelects(List<int> list)
	{
		if (ListHelper.IsNullOrEmpty(list))
		{
			return;
		}
		// Removes already-selected indices from the passed list itself, so nothing is added twice
		// and only newly added indices notify the icons.
		list.RemoveAll(IsSelect);
		_listSelect.AddRange(list);
		for (int i = 0; i < list.Count; i++)
		{
			if (null != DelegateUpdateSelect)
			{
				DelegateUpdateSelect(list[i], true);
			}
		}
		UpdateCtrlAToggles();
	}

	bool IsSelect(int index)
	{
		return _listSelect.Contains(index);
	}

	void ClearSelect()
	{
		_listSelect.Clear();
		UpdateCtrlAToggles();
	}

	#endregion

	#region Actor

	void OnEnable()
	{
		PlayerData.DelegateItemGain += OnGainEquip;
		PlayerData.DelegateItemUpdate += OnUpdateEquip;
		PlayerData.DelegateItemLost += OnLostEquip;

		MessageDispatcher.msgFenJieItemRes += OnMsgDisposal;

		RefreshToggles();
	}

	void OnDisable()
	{
		PlayerData.DelegateItemGain -= OnGainEquip;
		PlayerData.DelegateItemUpdate -= OnUpdateEquip;
		PlayerData.DelegateItemLost -= OnLostEquip;
		
		MessageDispatcher.msgFenJieItemRes -= OnMsgDisposal;

		ClearOprate();
	}

	void OnItemClick(ItemIcon icon)
	{
		if (_IsSending)
		{
			return;
		}
		if (null == icon)
		{
			return;
		}
		if (PlayerData.Instance.IsPutOnArray(icon.Index))
		{
			// Equips placed on any array can't be selected; a tip is shown instead.
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("EquipsDisposalFilter1"), true, TipsType.None);
			return;
		}

		if (IsSelect(icon.Index))
		{
			RemoveSelect(icon.Index);
		}
		else
		{
			AddSelect(icon.Index);
		}
	}

	public void OnBtnAll(bool value)
	{
		if (_IsSending)
		{
			return;
		}
		if (value)
		{
			AddSelects(PlayerData.Instance.GetEquipsFromQuality(_Quality, false));
		}
		else
		{
			switch (_Quality)
			{
				case 0:
					// In every case, all selected items are deselected, whatever filter is active.
					RemoveSelects(RemoveAll);
					break;
				case 1:
					RemoveSelects(RemoveAll);
					break;
				case 2:
					RemoveSelects(RemoveAll);
					break;
				case 3:
					RemoveSelects(RemoveAll);
					break;
				case 4:
					RemoveSelects(RemoveAll);
					break;
				case 5:
					RemoveSelects(RemoveAll);
					break;
				case 6:
					RemoveSelects(RemoveAll);
					break;
				case 7:
					RemoveSelects(RemoveAll);
					break;
			}
		}
	}

	public void OBtnAllWhite(bool value)
	{
		if (_IsSending)
		{
			return;
		}
		if (value)
		{
			AddSelects(PlayerData.Instance.GetEquipsFromQuality(1, false));
		}
		else
		{
			RemoveSelects(RemoveWhite);
		}
	}

	public void OBtnAllGreen(bool value)
	{
		if (_IsSending)
		{
			return;
		}
		if (value)
		{
			AddSelects(PlayerData.Instance.GetEquipsFromQuality(2, false));
		}
		else
		{
			RemoveSelects(RemoveGreen);
		}
	}

	public void OnToggle(bool value, int Quality)
	{
		if (_IsSending)
		{
			return;
		}
		if (value)
		{
			FilterQuality(Quality);
		}
	}

	public void OnBtnConfirm()
	{
		if (_IsSending)
		{
			return;
		}
		if (_listSelect.Count == 0)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("EquipsDisposalFilter2"), true, TipsType.None);
			return;
		}

		// An empty result means no selected quality needs a warning, so the plain confirm text is
		// shown instead.
		string strTips = CalculateTips();
		if (StringHelper.Valid(strTips))
		{
			SceneCommon.Instance.OpenMessageBoxYesNo(
				StringHelper.FormatEx(
					DataLoad.Instance.GetClientTips("EquipsDisposalFilter3"), strTips.TrimEnd(new char[0])),
				OnDisposalYesNo, null);
		}
		else
		{
			SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("EquipsDisposalFilter4"), OnDisposalYesNo, null);
		}
	}

	void ClearOprate()
	{
		// RemoveAll deselects the icons of resolvable items; ClearSelect then drops any indices
		// that RemoveAll left behind because their item could not be resolved.
		RemoveSelects(RemoveAll);
		ClearSelect();
		_IsSending = false;
	}

	/// <summary>
	/// Collects the distinct qualities of the selected items that the player's level lists in
	/// ListEquipsDisposalQ, then concatenates one tip per quality in the order first seen. For
	/// example, selected qualities 3, 4, 3 with 3 and 4 listed give the tips for 3 and then 4. If
	/// there is no level entry, an empty string is returned.
	/// </summary>
	string CalculateTips()
	{
		string tips = string.Empty;

		List<int> list = new List<int>();
		List<int> listQ = new List<int>();
		LevelupExp levelupExp = DataLoad.Instance.GetLevelupExp(PlayerData.Instance.Level);
		if (null == levelupExp)
		{
			return string.Empty;
		}
		listQ = levelupExp.ListEquipsDisposalQ;
		for (int i = 0; i < _listSelect.Count; i++)
		{
			CItem item = PlayerData.Instance.GetItemFromIndex(_listSelect[i]);
			if (null == item)
			{
				continue;
			}
			if (null == item.ItemData)
			{
				continue;
			}
			int quality = item.ItemData.Quality;
			if (listQ.Contains(quality) && !list.Contains(quality))
			{
				list.Add(item.ItemData.Quality);
			}
		}

		for (int i = 0; i < list.Count; i++)
		{
			switch(list[i])
			{
				case 0:
					tips += "";
					break;
				case 1:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter5");
					break;
				case 2:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter6");
					break;
				case 3:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter7");
					break;
				case 4:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter8");
					break;
				case 5:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter9");
					break;
				case 6:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter10");
					break;
				case 7:
					tips += DataLoad.Instance.GetClientTips("EquipsDisposalFilter11");
					break;
			}
		}
		return tips;
	}

	/// <summary>
	/// The whole current selection is sent. _IsSending follows the answer, so a "no" leaves the
	/// panel usable and the selection intact.
	/// </summary>
	void OnDisposalYesNo(bool value, object param)
	{
		if (value)
		{
			NetMsg.Instance.SendFenjieItem(_listSelect);
		}

		_IsSending = value;
	}

	void OnMsgDisposal(msgFenJieItemRes msg)
	{
		_IsSending = false;
		// The selection is cleared only after the response arrives; the grid itself updates
		// through the item lost and update events.
		ClearOprate();
		NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("zhuangbeifenjie"));
		if (null != DelegateMsgDisposal)
		{
			DelegateMsgDisposal(msg);
		}
	}

	#endregion
}
