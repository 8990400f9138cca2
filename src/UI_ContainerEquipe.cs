// ReSharper disable CheckNamespace

public class UI_ContainerEquipe : UnityEngine.MonoBehaviour {
#region BASE PROPERTIES
	/// <summary>
	/// Grid that shows the item keys. Every Init path gives it an ordered key list plus OnItemInit,
	/// which it calls to fill each icon.
	/// </summary>
	[UnityEngine.SerializeField]
	private BagGrid _ItemGrig;
	/// <summary>
	/// Items shown in the grid, keyed by item index. OnItemInit, UpdateItem and RemoveItem look
	/// entries up here, so an icon whose key is missing is left unfilled.
	/// </summary>
	private System.Collections.Generic.SortedList<int, CItem> _ItemList = new System.Collections.Generic.SortedList<int, CItem>();
	/// <summary>
	/// Item indexes drawn as selected. Init stores the caller's list by reference, so the caller's
	/// later changes show the next time an icon is filled.
	/// </summary>
	private System.Collections.Generic.List<int> _listSelect = new System.Collections.Generic.List<int>();
	/// <summary>
	/// Index of the focused icon. Clicks and AddItem set it; FocuseSelcet and OnItemInit read it so
	/// that only the icon with that index shows focus.
	/// </summary>
	private int _ItemIndex;
	public BagGrid ItemGrig {
		get {
			return _ItemGrig;
		}
	}
#endregion	
	public DelegateSelect OnSelect;
	public DelegateSelectPiece OnSelectPiece;
	public FastPutOn DelegateFastPutOn;
	public DelegateFastTakeOff FastTakeoff;

	#region Power Compare
	/// <summary>
	/// Only the formation overload of Init turns this on. While it is false, Power_Compare clears
	/// every power-up mark and Power_Refrash returns at once.
	/// </summary>
	private bool _IsComparePower;
	private int _level;
	private CFormation _formation;
	private int _FormationIndex;
	/// <summary>
	/// For each equipment part, the item keys that Power_SortMax judged best for the formation's
	/// hero. Items tied in power are all kept.
	/// </summary>
	System.Collections.Generic.Dictionary<clientmsg.enumPartsType, System.Collections.Generic.List<int>> _DicMaxPowerPart = new System.Collections.Generic.Dictionary<clientmsg.enumPartsType, System.Collections.Generic.List<int>>();
	/// <summary>
	/// Decompose order: the sorted equipment keys followed by the other set's keys. OnItemInit uses
	/// a key's position here, plus one, as its numbered slot.
	/// </summary>
	System.Collections.Generic.List<int> m_lstAllEquip = new System.Collections.Generic.List<int>();
	/// <summary>
	/// A value of -1 means the plain Init path. InitDecompose sets it to the count of sortable
	/// equipment, and any value of 0 or more makes OnItemInit use the numbered icon form.
	/// </summary>
	int AllEquipCount = -1;
	#endregion

	#region 1 key takeoff equip
	public System.Collections.Generic.List<int> m_EquiplstOther = new System.Collections.Generic.List<int>();
	private DoubleTakeOffEquipDelegate _doubleTakeOffEquipDelegate;
	#endregion

	/// <summary>
	/// Each time the panel is shown, icons are refocused and the eight slot take-off events are
	/// subscribed. OnDisable removes the same handlers, so a hidden panel does not react to them.
	/// </summary>
	void OnEnable() {
		FocuseSelcet();
		_doubleTakeOffEquipDelegate = DoubleTakeOffEquipDelegate.Instance;
		_doubleTakeOffEquipDelegate.DelegateDoubleAmulet += OnBtnAmuletTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleArmor += OnBtnArmorTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleHelmet += OnBtnHelmeTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleNecklace += OnBtnNecklaceTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleRing += OnBtnRingTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleShoes += OnBtnShoesTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleShoulder += OnBtShoulderTakeOff;
		_doubleTakeOffEquipDelegate.DelegateDoubleWeapon += OnBtnWeaponTakeOff;
	}

	/// <summary>
	/// The null check covers a disable that happens before any enable has stored the singleton.
	/// </summary>
	void OnDisable() {
		if (null != _doubleTakeOffEquipDelegate) {
			_doubleTakeOffEquipDelegate.DelegateDoubleAmulet -= OnBtnAmuletTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleArmor -= OnBtnArmorTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleHelmet -= OnBtnHelmeTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleNecklace -= OnBtnNecklaceTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleRing -= OnBtnRingTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleShoes -= OnBtnShoesTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleShoulder -= OnBtShoulderTakeOff;
			_doubleTakeOffEquipDelegate.DelegateDoubleWeapon -= OnBtnWeaponTakeOff;
		}
	}

	/// <summary>
	/// Item events stay subscribed for the component's whole lifetime, not just while it is
	/// visible, so the item list keeps up while the panel is hidden. OnDestroy undoes this.
	/// </summary>
	void Awake() {
		PlayerData.DelegateItemGain += OnGainItem;
		PlayerData.DelegateItemUpdate += OnUpdateItem;
		PlayerData.DelegateItemLost += OnRemoveItem;
	}

	void OnDestroy() {
		PlayerData.DelegateItemGain -= OnGainItem;
		PlayerData.DelegateItemUpdate -= OnUpdateItem;
		PlayerData.DelegateItemLost -= OnRemoveItem;
	}

	/// <summary>
	/// Copies the items into a key-sorted list, orders the keys and feeds them to the grid. A null
	/// selection list makes it return with nothing changed. For equipment, each item's IsRecommend
	/// flag is set first from _DicMaxPowerPart, which only Power_SortMax fills, so the formation
	/// overload runs that first.
	/// </summary>
	public void Init(System.Collections.Generic.Dictionary<int, CItem> itemList, System.Collections.Generic.List<int> list, int level = -1, SortType sortType = SortType.BagSort, bool piece = false, int equipType = 0) {
		if (null == list) {
			return;
		}

		_ItemList = new System.Collections.Generic.SortedList<int, CItem>(itemList);
		// The SortedList yields the keys in ascending order. The switch below reorders them, and
		// any other sortType leaves them ascending.
		System.Collections.Generic.List<int> keyList = new System.Collections.Generic.List<int>(_ItemList.Keys);
		_listSelect = list;
		
		switch (sortType) {
			case SortType.BagSort:
				if (piece) {
					ItemHelper.SortItemBag(ref keyList, level);
				} else {
					foreach (CItem item in itemList.Values) {
						if (null == item) {
							continue;
						}
						item.IsRecommend = Power_HasMaxFromIndex((int)item.Index);
					}
					ItemHelper.SortEquip(ref keyList, level, equipType, true);
		
				}
				break;
		
			case SortType.DecomposeSort:
				ItemHelper.SortEquipDisposal(ref keyList, -1);
				break;
			}
		_ItemGrig.Init(keyList, OnItemInit);
	}

	/// <summary>
	/// Only the lstEquip keys are sorted; the lstOtherArrayEquip keys are appended after them in
	/// their own order. Both sets go into _ItemList so that OnItemInit can find every key.
	/// </summary>
	public void InitDecompose(System.Collections.Generic.Dictionary<int, CItem> lstEquip, System.Collections.Generic.Dictionary<int, CItem> lstOtherArrayEquip, System.Collections.Generic.List<int> _list, int level = -1, SortType sortType = SortType.BagSort) {
		if (null == _list) {
			return;
		}
		// Grabs the keys of lstOtherArrayEquip. These become the trailing, non-clickable entries.
		m_EquiplstOther = new System.Collections.Generic.List<int>(lstOtherArrayEquip.Keys);
		_ItemList = new System.Collections.Generic.SortedList<int, CItem>(lstEquip);
		System.Collections.Generic.List<int> keyEquipList = new System.Collections.Generic.List<int>(_ItemList.Keys);

		// The merge happens after the key copy was taken, so the other set's keys stay out of the
		// sort.
		DictionaryHelper.AddRangEx(_ItemList, lstOtherArrayEquip);
		// Example: 5 equipment items and 3 others give AllEquipCount 5 and an eight-entry grid,
		// with the first other key at position 6.
		AllEquipCount = keyEquipList.Count;
		
		_listSelect = _list;

		switch (sortType) {
			case SortType.BagSort:
				ItemHelper.SortEquip(ref keyEquipList, level, 0, false);
				break;

			case SortType.DecomposeSort:
				ItemHelper.SortEquipDisposal(ref keyEquipList, -1);
				break;
		}
		
		m_lstAllEquip = new System.Collections.Generic.List<int>();
		m_lstAllEquip.AddRange(keyEquipList);
		m_lstAllEquip.AddRange(m_EquiplstOther);
		_ItemGrig.Init(m_lstAllEquip, OnItemInit);
	}


	/// <summary>
	/// Stores the level, formation and slot and turns on power comparison, then builds the
	/// best-power table and runs the plain Init. A null formation returns before anything is
	/// stored.
	/// </summary>
	public void Init(System.Collections.Generic.Dictionary<int, CItem> itemList, System.Collections.Generic.List<int> list, CFormation formation, int FormationIndex, int level = -1, SortType sortType = SortType.BagSort, bool piece = false, int equipType = 0) {
		if (null == formation) {
			return;
		}

		isPiece = piece;
		_level = level;
		_formation = formation;
		_FormationIndex = FormationIndex;
		_IsComparePower = true;
			
		// This must run before Init, which reads the table to set IsRecommend.
		Power_SortMax(itemList, formation, level);
		Init(itemList, list, level, sortType, piece, equipType);
	}

	/// <summary>
	/// Grid fill callback for one key. A key that is missing from _ItemList, or mapped to null,
	/// leaves the icon untouched.
	/// </summary>
	private void OnItemInit(ItemIcon icon, int data) {
		if (!_ItemList.ContainsKey(data)) {
			return;
		}

		CItem item = _ItemList[data];
		if (null == item) {
			return;
		}

		if (AllEquipCount >= 0) {
			// The numbered form receives the sortable count and the one-based position in
			// m_lstAllEquip; for example, the third key gets 3.
			icon.Init(item, false, false, AllEquipCount, m_lstAllEquip.IndexOf(data) + 1);
		} else {
			icon.Init(item);
		}
		icon.ToolTipSwitch = false;
		// Trailing other-set entries are for display only. Clearing both delegates stops clicks
		// and double clicks, and these entries never show as selected.
		if (m_EquiplstOther.Contains(data)) {
			icon.DelegateClick = null;
			icon.DelegateDoubleClick = null;
			icon.SetSelect(false);
		} else {
			icon.SetSelect(_listSelect.Contains((int)item.Index));
		
			if (icon.Index == _ItemIndex) {
				icon.SetForcus(true);
			} else {
				icon.SetForcus(false);
			}
		
			if (_formation != null) {
				// If the hero lookup fails, the unequip mark is left as it was; a missing equip
				// entry clears the mark.
				CHero formationEquip = PlayerData.Instance.GetRoleAttribute(_formation.HeroIndex);
				if (formationEquip != null) {
					EquipData data1 = DataLoad.Instance.GetEquipData((int)item.ItemID);
					if (data1 != null) {
						// 装备需要阵型等级
						icon.SetUneuipMark(formationEquip.Level < data1.LevelNeed);
					} else {
						icon.SetUneuipMark(false);
					}
				}
			}

			icon.DelegateClick = OnBagItemClick;
			icon.DelegateDoubleClick = BtnDoubel;
			icon.SetComposed(true);
		}
		Power_Compare(icon);
	}

	/// <summary>
	/// Clears the power-up mark first, then sets it only when comparison is on and the item's key
	/// is in the best list for its part. Every early return therefore leaves the mark off.
	/// </summary>
	private void Power_Compare(ItemIcon icon) {
		if (null == icon) {
			return;
		}

		icon.SetPowerUp(false);

		if (!_IsComparePower) {
			return;
		}

		CItem item = PlayerData.Instance.GetItemFromIndex(icon.Index);
		if (null == item) {
			return;
		}
		if (null == item.EquipData) {
			return;
		}

		// The part is the item's EquipType cast to the enum, which matches how Power_SortMax
		// groups keys.
		System.Collections.Generic.List<int> powerList = Power_GetMaxFromPart((clientmsg.enumPartsType)item.EquipData.EquipType);
		
		if (null == powerList) {
			return;
		}

		icon.SetPowerUp(powerList.Contains((int)item.Index));
	}

	/// <summary>
	/// Rebuilds _DicMaxPowerPart. Items with no equip data, or whose LevelNeed exceeds level, are
	/// skipped. A candidate must first strictly beat the item the formation already wears in that
	/// part, then compete with the part's current best. Both comparisons rank job fit before power:
	/// a ListProRecommend entry for the hero's job beats an entry of 0, which beats neither. Power
	/// decides only within the same rank; equal power joins the list and higher power replaces it.
	/// </summary>
	public void Power_SortMax(System.Collections.Generic.Dictionary<int, CItem> itemList, CFormation formation, int level) {
		_DicMaxPowerPart.Clear();

		if (null == formation || DictionaryHelper.IsNullOrEmpty(itemList)) {
			return;
		}

		CHero hero = PlayerData.Instance.GetRoleAttribute(formation.HeroIndex, _FormationIndex);
		if (null == hero) {
			return;
		}

		// The hero's job is what the ListProRecommend entries are matched against.
		int job = (int)hero.JobLoaction;
		foreach (System.Collections.Generic.KeyValuePair<int, CItem> pair in itemList) {
			if (pair.Value.EquipData == null || pair.Value.EquipData.LevelNeed > level) {
				continue;
			}

			clientmsg.enumPartsType partType = (clientmsg.enumPartsType)pair.Value.EquipData.EquipType;
			int equipIndex = formation.GetEquipFromPart(partType);

			// An empty part (0) lets any item that passed the level check go straight to the
			// best-list stage.
			if (equipIndex != 0) {
				CItem equip = PlayerData.Instance.GetItemFromIndex(equipIndex);
				if (null == equip) {
					return;
				}
				if (equip.EquipData.ListProRecommend.Contains(job)) {
					if (pair.Value.EquipData.ListProRecommend.Contains(job)) {
						// Example: the worn item has power 100 and matches the job. Candidates A
						// (120, job) and B (120, job) pass; C (150, no job) is skipped, and the
						// part's list ends as [A, B].
						if (pair.Value.Power() <= equip.Power()) {
							continue;
						}
					} else {
						continue;
					}
				} else if (!pair.Value.EquipData.ListProRecommend.Contains(job)) {
					if (equip.EquipData.ListProRecommend.Contains(0)) {
						if (pair.Value.EquipData.ListProRecommend.Contains(0)) {
							if (pair.Value.Power() <= equip.Power()) {
								continue;
							}
						} else {
							continue;
						}
					} else if (!pair.Value.EquipData.ListProRecommend.Contains(0)) {
						if (pair.Value.Power() <= equip.Power()) {
							continue;
						}
					}
				}
			}

			if (!_DicMaxPowerPart.ContainsKey(partType)) {
				System.Collections.Generic.List<int> powerList = new System.Collections.Generic.List<int>();
				powerList.Add(pair.Key);
				_DicMaxPowerPart[partType] = powerList;
			} else {
				// The first key stands for the whole list, because every key in it has the same
				// rank and power.
				CItem equip = PlayerData.Instance.GetItemFromIndex(_DicMaxPowerPart[partType][0]);
				if (null == equip) {
					continue;
				}
				if (equip.EquipData.ListProRecommend.Contains(job)) {
					if (pair.Value.EquipData.ListProRecommend.Contains(job)) {
						int minus = pair.Value.Power() - equip.Power();
						if (minus < 0) {
							continue;
						} else if (minus == 0) {
							_DicMaxPowerPart[partType].Add(pair.Key);
							continue;
						} else {
							_DicMaxPowerPart[partType].Clear();
							_DicMaxPowerPart[partType].Add(pair.Key);
							continue;
						}
						
					} else {
						continue;
					}
				} else if (pair.Value.EquipData.ListProRecommend.Contains(job)) {
					_DicMaxPowerPart[partType].Clear();
					_DicMaxPowerPart[partType].Add(pair.Key);
				} else if (equip.EquipData.ListProRecommend.Contains(0)) {
					if (pair.Value.EquipData.ListProRecommend.Contains(job)) {
						_DicMaxPowerPart[partType].Clear();
						_DicMaxPowerPart[partType].Add(pair.Key);
					} else if (pair.Value.EquipData.ListProRecommend.Contains(0)) {
						int minus = pair.Value.Power() - equip.Power();
						if (minus < 0) {
							continue;
						} else if (minus == 0) {
							_DicMaxPowerPart[partType].Add(pair.Key);
							continue;
						} else {
							_DicMaxPowerPart[partType].Clear();
							_DicMaxPowerPart[partType].Add(pair.Key);
							continue;
						}
					} else {
						continue;
					}
				} else if (pair.Value.EquipData.ListProRecommend.Contains(0)) {
					_DicMaxPowerPart[partType].Clear();
					_DicMaxPowerPart[partType].Add(pair.Key);
				} else {
					int minus = pair.Value.Power() - equip.Power();
					if (minus < 0) {
						continue;
					} else if (minus == 0) {
						_DicMaxPowerPart[partType].Add(pair.Key);
						continue;
					} else {
						_DicMaxPowerPart[partType].Clear();
						_DicMaxPowerPart[partType].Add(pair.Key);
						continue;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the table from the current _ItemList and repaints the power-up mark on each icon
	/// the grid holds, without refilling the icons. It runs after every add, update and remove.
	/// </summary>
	private void Power_Refrash() {
		if (!_IsComparePower) {
			return;
		}

		// The list is copied into a Dictionary because that is the type Power_SortMax takes.
		Power_SortMax(new System.Collections.Generic.Dictionary<int, CItem>(_ItemList), _formation, _level);

		foreach (UI_LoopGrid<ItemIcon, int>.Entry<ItemIcon> entry in _ItemGrig.itemList) {
			if (null != entry.Value) {
				Power_Compare(entry.Value);
			}
		}
	}

	/// <summary>
	/// Returns the stored list itself, not a copy. An unknown part or an empty table gives
	/// ListHelper.IntEmpty.
	/// </summary>
	public System.Collections.Generic.List<int> Power_GetMaxFromPart(clientmsg.enumPartsType part) {
		if (DictionaryHelper.IsNullOrEmpty(_DicMaxPowerPart)) {
			return ListHelper.IntEmpty;
		}
		if (_DicMaxPowerPart.ContainsKey(part)) {
			return _DicMaxPowerPart[part];
		}
		return ListHelper.IntEmpty;
	}

	/// <summary>
	/// Joins every part's keys into a new list.
	/// </summary>
	public System.Collections.Generic.List<int> Power_GetMax() {
		System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();
		foreach (System.Collections.Generic.KeyValuePair<clientmsg.enumPartsType, System.Collections.Generic.List<int>> pair in _DicMaxPowerPart) {
			result.AddRange(pair.Value);
		}
		return result;
	}

	/// <summary>
	/// True when the index appears in any part's best list.
	/// </summary>
	public bool Power_HasMaxFromIndex(int index) {
		foreach (System.Collections.Generic.KeyValuePair<clientmsg.enumPartsType, System.Collections.Generic.List<int>> pair in _DicMaxPowerPart) {
			for (int i = 0; i < pair.Value.Count; i++) {
				if (pair.Value.Contains(index)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Clicking one of the first four grid positions ends the matching Embattle guide step. The
	/// click then goes to OnSelectPiece in piece mode or to OnSelect otherwise, and focus moves to
	/// the clicked icon.
	/// </summary>
	private void OnBagItemClick(ItemIcon icon) {
		if (_ItemGrig.dataList.IndexOf(icon.Index) == 0) {
			GuideAgent.Instance.EndGuide("Embattle", "Equip1");
		}
		if (_ItemGrig.dataList.IndexOf(icon.Index) == 1) {
			GuideAgent.Instance.EndGuide("Embattle", "Equip2");
		}
		if (_ItemGrig.dataList.IndexOf(icon.Index) == 2) {
			GuideAgent.Instance.EndGuide("Embattle", "Equip3");
		}
		if (_ItemGrig.dataList.IndexOf(icon.Index) == 3) {
			GuideAgent.Instance.EndGuide("Embattle", "Equip4");
		}
		if (null == icon) {
			return;
		}
		
		if (!isPiece) {
			if (null != OnSelect) {
				OnSelect(icon);
			}
		} else {
			if (null != OnSelectPiece) {
				OnSelectPiece(icon);
			}
		}

		_ItemIndex = icon.Index;
		FocuseSelcet();
	}

	/// <summary>
	/// A double click passes the icon to DelegateFastPutOn when a listener is set.
	/// </summary>
	private void BtnDoubel(ItemIcon icon) {
		if (null != DelegateFastPutOn) {
			DelegateFastPutOn(icon);
		}
	}

	/// <summary>
	/// New equipment joins the grid only when the fragment page is not showing.
	/// </summary>
	public void OnGainItem(CItem item) {
		if (null == item) {
			return;
		}
		if (EmbattleData.Instance.ETogglePage != EmbattleData.EquipPage.Fragment && item.ItemData.Kind == ItemType.Equip) {
			AddItem(item);
		}
	}

	/// <summary>
	/// Updates to non-equipment items are ignored here; fragment updates come through
	/// UpdateFragment instead.
	/// </summary>
	public void OnUpdateItem(CItem citem) {
		if (null == citem) {
			return;
		}
		if (citem.ItemData.Kind != ItemType.Equip) {
			return;
		}

		UpdateItem(citem);
	}

	public void OnRemoveItem(int index) {
		RemoveItem(index);
	}

	/// <summary>
	/// Keys that are not in the list are ignored, so a repeated removal event changes nothing.
	/// </summary>
	private void RemoveItem(int ItemId) {
		if (!_ItemList.ContainsKey(ItemId)) {
			return;
		}

		_ItemList.Remove(ItemId);
		_ItemGrig.RemoveItem(ItemId);
		Power_Refrash();
	}

	public void UpdateFragment(CItem item) {
		if (item.Kind != ItemType.Fragment) {
			return;
		}
		UpdateItem(item);
	}

	/// <summary>
	/// Replaces the stored item, refills its icon when the grid currently has one, and then
	/// recomputes the power-up marks.
	/// </summary>
	private void UpdateItem(CItem item) {
		if (!_ItemList.ContainsKey((int)item.Index)) {
			return;
		}
		_ItemList[(int)item.Index] = item;
		ItemIcon icon = _ItemGrig.GetItem((int)item.Index);
		if (null != icon) {
			icon.Init(item);
		}
		Power_Refrash();
	}

	//从头插入
	private void AddItem(CItem item) {
		if (null == item) {
			return;
		}

		if (_ItemList.ContainsKey((int)item.Index)) {
			return;
		}
		
		_ItemIndex = (int)item.Index;
		_ItemList.Add((int)item.Index, item);
		_ItemGrig.InsertItem(0, (int)item.Index);
		FocuseSelcet();
		Power_Refrash();
	}

	/// <summary>
	/// Only icons the grid currently holds are touched; an icon filled later gets its focus from
	/// OnItemInit.
	/// </summary>
	private void FocuseSelcet() {
		foreach (UI_LoopGrid<ItemIcon, int>.Entry<ItemIcon> entry in _ItemGrig.itemList) {
			if (entry.Value.Index == _ItemIndex) {
				entry.Value.SetForcus(true);
			} else {
				entry.Value.SetForcus(false);
			}
		}
	}
	
	#region SingleBtnDown
	/// <summary>
	/// Each slot handler passes its own fixed number, 1 to 8, to FastTakeoff, and does nothing when
	/// no listener is set.
	/// </summary>
	public void OnBtnWeaponTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(1);
		}
	}

	public void OnBtnHelmeTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(2);
		}
	}

	public void OnBtShoulderTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(3);
		}
	}

	public void OnBtnArmorTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(4);
		}
	}

	public void OnBtnShoesTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(5);
		}
	}

	public void OnBtnNecklaceTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(6);
		}
	}

	public void OnBtnRingTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(7);
		}
	}

	public void OnBtnAmuletTakeOff() {
		if (null != FastTakeoff) {
			FastTakeoff(8);
		}
	}
	#endregion

	/// <summary>
	/// Only the formation overload of Init sets this. It decides which select delegate
	/// OnBagItemClick calls.
	/// </summary>
	private bool isPiece;

	public delegate void DelegateFastTakeOff(int index);
	public delegate void DelegateSelect(ItemIcon icon);
	public delegate void DelegateSelectPiece(ItemIcon icon);
	public delegate void FastPutOn(ItemIcon icon);
}
