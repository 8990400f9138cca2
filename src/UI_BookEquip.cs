/*
 * Drives the equipment page of the handbook. Quality toggles pick a BookSectionEquipe from
 * HandbookData, and the current page's items fill a grid, a set banner, page buttons and a
 * description panel. SetToggle is the entry point: it switches the toggle for the section's
 * quality, then SetSection stores the section and PrimpSection redraws. Paging buttons clamp
 * PageIndex and redraw. When HandBookOpenData marks an opening from a path, its item list replaces
 * the page's set parts and decides which icons count as acquired, and the listed objects are
 * hidden.
 */
using System.Collections.Generic;

using UnityEngine;

public class UI_BookEquip : MonoBehaviour
{
	#region 字段

	[SerializeField]
	private BagGrid _Grid;
	[SerializeField]
	private UI_BookEquipDes _BookItemDes;
	[SerializeField]
	private UILabel _LableSetName;			// 套装名字;
	[SerializeField]
	private UILabel _LablePage;
	[SerializeField]
	private GameObject _SetGo;
	[SerializeField]
	private GameObject _LeftPageBtnGo;
	[SerializeField]
	private GameObject _RightPageBtnGo;

	[SerializeField]
	private UIToggle _ToggleWhite;
	[SerializeField]
	private UIToggle _ToggleGreen;
	[SerializeField]
	private UIToggle _ToggleBlue;
	[SerializeField]
	private UIToggle _TogglePurple;
	[SerializeField]
	private UIToggle _ToggleOrange;

	/// <summary>
	/// Section now on screen. It stays null until SetToggle or a quality toggle loads one, and
	/// every redraw reads the current page from it.
	/// </summary>
	private BookSectionEquipe _bookSection;
	private HandBookOpenData _HandBookOpenData;

	[SerializeField]
	private List<GameObject> _HideObjectList = new List<GameObject>();

	/// <summary>
	/// Outline color given to every item name in OnItemInit.
	/// </summary>
	private Color _itemiconColor = new Color(0.93f, 0.87f, 0.74f, 1.00f);

	#endregion 字段

	#region 属性

	
	public HandBookOpenData HandBookOpenData
	{
		get
		{
			return _HandBookOpenData;
		}
		set
		{
			_HandBookOpenData=value;
		}
	}

	public BookSectionEquipe BookSection
	{
		get
		{
			return _bookSection;
		}
	}

	#endregion 属性

	#region 方法


	/// <summary>
	/// If no section is found for item 0, SetToggle falls back to the white quality section, but
	/// only when no section is shown yet.
	/// </summary>
	public void InitDefault()
	{
		SetToggle(0);
	}

    public void InitSelect(int ItemID)
    {
        SetToggle(ItemID);
    }

    /// <summary>
    /// Redraws everything for the current page, then picks the focus. ItemId is kept if DataLoad
    /// knows it; otherwise the page's FirstItemId is used, and 0 hides the description panel. The
    /// icons are drawn first because SetSelectForcus walks the grid's current entries.
    /// </summary>
    private void PrimpSection(int ItemId=0)
    {
		if (_bookSection == null)
		{
			return;
		}

        InitEquipIcons();
        InitSetIcons();
        InitPageButtons();

		ItemData tempItemData = CsharpSingleton<DataLoad>.Instance.
			GetItemData(ItemId);
		if (tempItemData == null)
		{
			BookEquipePage tempPageContent = _bookSection.GetPageContent(_bookSection.PageIndex);
			if (tempPageContent == null)
			{
				return;
			}
			ItemId = tempPageContent.FirstItemId;
		}

		SetSelectForcus(ItemId);
		if (0 == ItemId)
		{
			_BookItemDes.SetActiveEx(false);
		}
		else
		{
			_BookItemDes.Init(ItemId);

			_BookItemDes.SetActiveEx(true);
		}

    }

    private void InitEquipIcons()
    {
        
        if (_bookSection == null)
        {
            return;
        }

        BookEquipePage pageContent = _bookSection.GetPageContent(_bookSection.PageIndex);
        if (pageContent == null)
        {
            return;
        }

		// Runs before the grid is filled, so OnItemInit reads the path's set parts through
		// SetActiveNum.
		ChangePageDateFromPath(pageContent);

        List<int> list = pageContent.ListEquips;
        // An empty page does not reinitialise the grid, so the previous icons stay.
        if (ListHelper.IsNullOrEmpty(list))
        {
            return;
        }
        _Grid.Init(list, OnItemInit);

    }

    private void InitSetIcons()
    {
        
        if (_bookSection == null)
        {
            return;
        }

        BookEquipePage pageContent = _bookSection.GetPageContent(_bookSection.PageIndex);
        if (pageContent == null)
        {
            return;
        }

        // The set banner shows only on pages tied to a set. If the set data is missing, the banner
        // stays visible with its old name.
        _SetGo.SetActiveEx(pageContent.IsContainSetId);
        if (pageContent.IsContainSetId)
        {
            EquipSetData equipSetData = CsharpSingleton<DataLoad>.Instance
                .GetEquipSetData(pageContent.SetId);
            if (equipSetData == null)
            {
                return;
            }

            _LableSetName.SetTextEx(equipSetData.SetName);
        }
    }

	private void ChangePageDateFromPath(BookEquipePage pageContent)
	{
		if(_HandBookOpenData!=null)
		{
			if(_HandBookOpenData.IsFromPath)
			{
				// Overwrites the page's SetEquipes with the path's list, which then feeds
				// SetActiveNum for set effects and the list passed in OnBtnSetIcon.
				pageContent.SetSetEquipes(_HandBookOpenData.ListItemId,_HandBookOpenData.SetAttrActiveNum);

				for (int i = 0; i < _HideObjectList.Count; i++)
				{
					if(null != _HideObjectList[i])
					{
						_HideObjectList[i].SetActiveEx(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// When opened from a path, an item is acquired if it is in the path's list. Otherwise the
	/// result is the negation of HandbookData.JudgeEquipe, so JudgeEquipe returning true means not
	/// acquired.
	/// </summary>
	private bool IsAcquredEquipe(int itemid)
	{
		if(_HandBookOpenData!=null)
		{
			if(_HandBookOpenData.IsFromPath)
			{
				return _HandBookOpenData.IsEquiped(itemid);
			}
		}


		return !CsharpSingleton<HandbookData>.Instance.JudgeEquipe(itemid);
	}

    private void InitPageButtons()
    {
        _LeftPageBtnGo.SetActiveEx(_bookSection.IsContainLastPage);
        _RightPageBtnGo.SetActiveEx(_bookSection.IsContainNextPage);
        // NGUI color markup: page 2 of 5 is written as [000000]2/5[-], which draws the text black.
        _LablePage.SetTextEx("[000000]" + _bookSection.PageIndex.ToString()
            + "/" + _bookSection.ToTalPages.ToString() + "[-]");
    }

    /// <summary>
    /// Grid callback for each item id. It wires the click handler and then styles the icon by
    /// state: acquired items on a set page get the set effect with the page's SetActiveNum, and
    /// items not acquired are grayed.
    /// </summary>
    private void OnItemInit(ItemIcon icon, int data)
    {
        icon.Init(data, 0, 0);
        icon.SetName(data);
        icon.ToolTipSwitch = false;
        icon.DelegateClick = OnItemClick;

        BookEquipePage pageContent = _bookSection.GetPageContent(_bookSection.PageIndex);
        if (pageContent == null)
        {
            return;
        }

		bool isAquired=IsAcquredEquipe(data);

		bool isSetPage = pageContent.IsContainSetId;

		ItemIcon.ClearSetStyle();
		icon.SetNameEffect(UILabel.Effect.Outline8, _itemiconColor);

		if (isAquired)
        {
            if (isSetPage)
            {
				icon.ShowSetEffect(pageContent.SetId, pageContent.SetActiveNum);
            }
        }

		icon.SetIconToGray(!isAquired);

        icon.SetActiveEx(true);

    }

   
    /// <summary>
    /// A nonzero itemId picks the section that contains that item and keeps the item as the focus
    /// target. With 0, the section is picked by quality and the page's first item gets the focus.
    /// </summary>
    private void SetSection(enumEquipQuality equipeQuality, int itemId=0)
    {
		if(itemId==0)
		{
			_bookSection = CsharpSingleton<HandbookData>.Instance
			.GetBookEquipeSectionFromQuality(equipeQuality);
		}
		else
		{
			_bookSection = CsharpSingleton<HandbookData>.Instance
			.GetBookEquipeSectionFromItemId(itemId);
		}


		PrimpSection(itemId);
    }

	private void SetSelectForcus(int itemId)
	{
		if (null == _Grid)
		{
			return;
		}

		// Every entry whose id matches gets the focus and all others lose it, so an id not on this
		// page clears the focus everywhere.
		foreach (UI_LoopGrid<ItemIcon, int>.Entry<ItemIcon> item in _Grid.itemList)
		{
			if (item.Value.ItemId == itemId)
			{
				item.Value.SetForcus(true);
				continue;
			}

			item.Value.SetForcus(false);
		}
		
	}

	public void SetToggle(int ItemId=0)
	{
		if(null==_ToggleWhite
			||null == _ToggleGreen
			||null == _ToggleBlue
			||null == _TogglePurple
			||null == _ToggleOrange)
		{
			return;
		}

		BookSectionEquipe tempBookSection = CsharpSingleton<HandbookData>.Instance
			.GetBookEquipeSectionFromItemId(ItemId);
		// If no section is found and one is already shown, nothing changes. If none is shown yet,
		// the white quality section is used.
		if(null==tempBookSection)
		{
			if(_bookSection !=null)
			{
				return;
			}

			if(null==tempBookSection)
			{
				tempBookSection = CsharpSingleton<HandbookData>.Instance
					.GetBookEquipeSectionFromQuality(enumEquipQuality.QualityWhite);
			}

			if(null==tempBookSection)
			{
				return;
			}
		}

		// A quality outside these five cases switches no toggle but still loads the section.
		switch(tempBookSection.Quality)
		{
		case enumEquipQuality.QualityWhite:
			_ToggleWhite.Set(true);
			break;
		case enumEquipQuality.QualityGreen:
			_ToggleGreen.Set(true);
			break;
		case enumEquipQuality.QualityBlue:
			_ToggleBlue.Set(true);
			break;
		case enumEquipQuality.QualityPurple:
			_TogglePurple.Set(true);
			break;
		case enumEquipQuality.QualityOrange:
			_ToggleOrange.Set(true);
			break;
		}

		SetSection(tempBookSection.Quality,ItemId);
	}

    /// <summary>
    /// Only a toggle turning on redraws. The int is cast straight to enumEquipQuality, and the new
    /// page's first item gets the focus.
    /// </summary>
    public void OnToggleEquipeQuality(bool value, int Quality)
    {
        if (value)
        {
            SetSection((enumEquipQuality)Quality);
        }
    }

    public void OnItemClick(ItemIcon Icon)
    {
        // The guide step ends before the null checks, so it ends even when the click does nothing
        // else.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Manual", "List3");

        if (null == _BookItemDes || null == Icon)
        {
            return;
        }

		_BookItemDes.Init(Icon.ItemId);

		_BookItemDes.SetActiveEx(true);

		SetSelectForcus(Icon.ItemId);
    }

    public void OnBtnLeftPage()
    {
        if (_bookSection == null)
        {
            return;
        }
        // The prefix decrement already writes PageIndex; Clamp then keeps it within 1..ToTalPages,
        // so on page 1 it drops to 0 and is set back to 1.
        _bookSection.PageIndex = Mathf.Clamp(--_bookSection.PageIndex,
            1, _bookSection.ToTalPages);
        // No item id is passed, so the first item of the new page gets the focus.
        PrimpSection();
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tujianfanye"));
    }

    public void OnBtnRightPage()
    {
        if (_bookSection == null)
        {
            return;
        }

        _bookSection.PageIndex = Mathf.Clamp(++_bookSection.PageIndex,
            1, _bookSection.ToTalPages);
        PrimpSection();

        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tujianfanye"));
    }

    public void OnBtnSetIcon()
    {
        if (_bookSection == null)
        {
            return;
        }

        BookEquipePage pageContent = _bookSection.GetPageContent(_bookSection.PageIndex);
        if (pageContent == null)
        {
            return;
        }

        // Passes the page's SetEquipes, which hold the path's list when the handbook was opened
        // from a path.
        SceneCommon.Instance.ShowEquipeSetTip(
            pageContent.SetId, pageContent.SetEquipes, false);
    }

    #endregion 方法
}
