/*
 * Drives the hero page of the handbook. Four type toggles pick a BookSectionHero, and its current
 * page of hero ids fills a grid, page buttons and a description panel. SetToggle finds a section
 * from an item id, falling back to the Cure section when nothing is shown, sets the toggles by
 * hand and calls SetSection, which redraws through PrimpSection. Icons are grayed only from
 * HandbookData.JudgeHero. The HandbookData.ShowHero flag lets one toggle event pass without a
 * redraw.
 */
using System.Collections.Generic;

using UnityEngine;
using System;

public class UI_BookHero : MonoBehaviour
{
	#region 字段

	[SerializeField]
	private BagGrid			_Grid;
	[SerializeField]
	private UIToggle	_ToggleCure;
	[SerializeField]
	private UIToggle	_ToggleMagic;
	[SerializeField]
	private UIToggle	_ToggleDefend;
	[SerializeField]
	private UIToggle	_TogglePhysical;
	[SerializeField]
	private UI_BookHeroDes		_HeroDes;
	[SerializeField]
	private GameObject		_LeftPageBtnGo;
	[SerializeField]
	private GameObject		_RightPageBtnGo;
	[SerializeField]
	private UILabel			_LablePage;		//页数
	
	private	BookSectionHero	_bookSection;
	/// <summary>
	/// Item chosen by InitSelect, used again when the page jump redraws.
	/// </summary>
	private int m_ItemID;
	private Color _itemiconColor = new Color(0.93f, 0.87f, 0.74f, 1.00f);

	#endregion 字段

	#region 属性

	public BookSectionHero BookSection
	{
		get
		{
			return _bookSection;
		}
	}

	#endregion 属性
	#region 方法

	public void InitDefault()
	{
		SetToggle();
	}

    /// <summary>
    /// SetToggle loads and draws the section first. If the item sits on a page after the first,
    /// PageIndex moves there and the page is redrawn with that item in focus. For example, an item
    /// on page 3 of 4 gives 3, which the clamp keeps; pages 0 and 1 skip the jump.
    /// </summary>
    public void InitSelect(int ItemId)
    {
		SetToggle(ItemId);
		m_ItemID = ItemId;

		int tempPageIndex=0;
		if (null != CsharpSingleton<HandbookData>.Instance.GetBookHeroSectionFromItemId(ItemId))
		{
			tempPageIndex = CsharpSingleton<HandbookData>.Instance
				.GetBookHeroSectionFromItemId(ItemId)
				.GetPageFromItem(ItemId);
		}
		if(tempPageIndex>1)
		{
			_bookSection.PageIndex = Mathf.Clamp(tempPageIndex, 1, _bookSection.ToTalPages);
			PrimpSection(m_ItemID);
		}
    }

    /// <summary>
    /// Same selection rule as the equipment view, but the fallback is the section's GetFirstHeroId.
    /// </summary>
    private void PrimpSection(int ItemId=0)
    {
        if (_bookSection == null)
        {
            return;
        }

        InitHeroIcon();
        InitPageButtons();

		ItemData tempItemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
		if(tempItemData == null)
		{
			ItemId = _bookSection.GetFirstHeroId();
		}

		SetSelectForcus(ItemId);
		if(0==ItemId)
		{
			_HeroDes.SetActiveEx(false);
		}
		else
		{
			_HeroDes.SetActiveEx(true);

			_HeroDes.Init(ItemId);
		}

    }

    private void InitPageButtons()
    {
        _LeftPageBtnGo.SetActiveEx(_bookSection.IsContainLastPage);
        _RightPageBtnGo.SetActiveEx(_bookSection.IsContainNextPage);
        _LablePage.SetTextEx("[000000]" + _bookSection.PageIndex.ToString() +"/"+_bookSection.ToTalPages.ToString() + "[-]");
    }
    
    private void SetSection(enumHeroType type, int jobId=0)
    {
		_bookSection = CsharpSingleton<HandbookData>.Instance.GetBookHeroSectionFromType(type);

		PrimpSection(jobId);
    }

	private void InitHeroIcon()
	{
		if(_bookSection==null)
		{
			return;
		}

		// Pages here are plain id lists. An empty page leaves the grid untouched.
		List<int> tempListHeroId = _bookSection.GetPageContent(_bookSection.PageIndex);
		if (ListHelper.IsNullOrEmpty(tempListHeroId))
		{
			return;
		}
		_Grid.Init(tempListHeroId, OnHeadInit);


	}

	private void OnHeadInit(ItemIcon Icon, int ItemId)
	{
		Icon.Init(ItemId, 0, 0);
		Icon.SetName(ItemId);
		Icon.ToolTipSwitch = false;
		Icon.DelegateClick = OnHeadClick;
        Icon.SetNameEffect(UILabel.Effect.Outline8,_itemiconColor);
		// The icon stays in color when JudgeHero returns true, the opposite sense to JudgeEquipe
		// in the equipment view. No set styling is applied here.
		bool isSpecialSet=CsharpSingleton<HandbookData>.Instance
			.JudgeHero(ItemId);

		Icon.SetIconToGray(!isSpecialSet);

	}

    /// <summary>
    /// While HandbookData.ShowHero is set, the first toggle turning on clears the flag and returns
    /// without loading a section.
    /// </summary>
    public void OnToggleHeroType(bool value, int Type)
    {
        if (value)
        {
			if(CsharpSingleton<HandbookData>.Instance.ShowHero)
			{
				CsharpSingleton<HandbookData>.Instance.ShowHero=false;
				return;
			}
			SetSection((enumHeroType)Type);
        }
    }

	public void SetToggle(int ItemId=0)
	{
		if(null==_ToggleCure
			||null==_ToggleMagic
			||null==_ToggleDefend
			||null==_TogglePhysical)
		{
			return;
		}

		BookSectionHero tempBookSection = CsharpSingleton<HandbookData>.Instance
			.GetBookHeroSectionFromItemId(ItemId);

		// The Cure section is the fallback only when no section is shown yet; if one is shown,
		// nothing changes.
		if(null==tempBookSection)
		{
			if(_bookSection != null)
			{
				return;
			}

			if(null==tempBookSection)
				tempBookSection=CsharpSingleton<HandbookData>.Instance
					.GetBookHeroSectionFromType(enumHeroType.Cure);
			if(null==tempBookSection)
			{
				return;
			}
		}

		switch(tempBookSection.HeroType)
		{
		case enumHeroType.Cure:
			ChangeToggleValue(1);
			break;
		case enumHeroType.Magic:
			ChangeToggleValue(2);
			break;
		case enumHeroType.Defend:
			ChangeToggleValue(3);
			break;
		case enumHeroType.Physical:
			ChangeToggleValue(4);
			break;
		}
		
		SetSection(tempBookSection.HeroType,ItemId);
	}

	/// <summary>
	/// Maps 1 to 4 onto Cure, Magic, Defend and Physical, and writes all four toggles so only the
	/// chosen one is on. Other values change nothing.
	/// </summary>
	private void ChangeToggleValue(int type)
	{
		switch(type)
		{
		case 1:
			_ToggleCure.value=true;
			_ToggleDefend.value=false;
			_ToggleMagic.value=false;
			_TogglePhysical.value=false;
			break;
		case 2:
			_ToggleCure.value=false;
			_ToggleDefend.value=false;
			_ToggleMagic.value=true;
			_TogglePhysical.value=false;
			break;
		case 3:
			_ToggleCure.value=false;
			_ToggleDefend.value=true;
			_ToggleMagic.value=false;
			_TogglePhysical.value=false;
			break;
		case 4:
			_ToggleCure.value=false;
			_ToggleDefend.value=false;
			_ToggleMagic.value=false;
			_TogglePhysical.value=true;
			break;
		}
	}

	public void OnHeadClick(ItemIcon Icon)
	{
		if (null == _HeroDes || null == Icon)
		{
			return;
		}

		_HeroDes.Init(Icon.ItemId);

		_HeroDes.SetActiveEx(true);

		SetSelectForcus(Icon.ItemId);
	}

	private void SetSelectForcus(int ItemId)
	{
		if (null == _Grid)
		{
			return;
		}
		
		foreach (UI_LoopGrid<ItemIcon, int>.Entry<ItemIcon> item in _Grid.itemList)
		{
			if (item.Value.ItemId == ItemId)
			{
				item.Value.SetForcus(true);
				continue;
			}
			item.Value.SetForcus(false);
		}
	}
    
	public void OnBtnLeftPage()
    {
        if (_bookSection == null)
        {
            return;
        }
		// Decrements, then clamps to 1..ToTalPages. The redraw focuses the first hero of the
		// section through GetFirstHeroId.
		_bookSection.PageIndex = Mathf.Clamp(--_bookSection.PageIndex,
            1, _bookSection.ToTalPages);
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

    #endregion 方法
}
