/*
 * Shows the relic page of the handbook: a grid holding one page of relic icons, previous/next page
 * buttons, a page label and a description panel for the selected relic. PrimpSection does each
 * refresh. It reads the shared relic section from HandbookData, fills the grid for the section's
 * current PageIndex and updates the buttons and the label. It then picks the requested item if it
 * has item data, or else the section's first relic, and shows that item's description. The page
 * buttons change PageIndex on the shared section and call PrimpSection again with no id. A click
 * on an icon updates only the description and the focus.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_BookRelic : MonoBehaviour
{
    [SerializeField]
    private BagGrid _Grid;
    [SerializeField]
    private GameObject _LeftPageBtnGo;
    [SerializeField]
    private GameObject _RightPageBtnGo;
    [SerializeField]
    private UILabel _LablePage;
    [SerializeField]
    private UI_BookRelicDes _RelicDes;

    private BookSectionRelic _bookSection;

    /// <summary>
    /// Outline colour applied to each icon's name label.
    /// </summary>
    private Color _itemiconColor = new Color(0.93f, 0.87f, 0.74f, 1);

    public void InitDefault()
    {
        PrimpSection();
    }

    /// <summary>
    /// 从人物界面功能跳转过来
    /// </summary>
    /// <param name="ItemId"></param>
    public void InitSelect(int ItemId)
    {
        PrimpSection(ItemId);
    }


    /// <summary>
    /// A missing section returns before the grid or the panel is touched.
    /// </summary>
    private void PrimpSection(int ItemId = 0)
    {
        _bookSection = CsharpSingleton<HandbookData>.Instance.BookSectionRelic;

        if (_bookSection == null)
        {
            return;
        }
        InitRelicIcon();
        InitPageButtons();

        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (itemData == null)
        {
            //默认选中第一个
            ItemId = _bookSection.GetFirstRelicId();
        }
        
        // Runs after the grid is filled for the current page. An id that is not on this page
        // leaves every entry unfocused.
        SetSelectForcus(ItemId);
        _RelicDes.SetActiveEx(true);
        _RelicDes.Init(ItemId);
    }

    /// <summary>
    /// 初始化翻页键
    /// </summary>
    private void InitPageButtons()
    {
        //左键
        _LeftPageBtnGo.SetActiveEx(_bookSection.IsContainLastPage);
        //右键
        _RightPageBtnGo.SetActiveEx(_bookSection.IsContainNextPage);
        // Wrapped in NGUI colour tags, so page 2 of 5 shows as "[000000]2/5[-]" in black.
        _LablePage.SetTextEx("[000000]" + _bookSection.PageIndex.ToString() + "/" + _bookSection.ToTalPages.ToString() + "[-]");
    }

    /// <summary>
    /// 显示当前页
    /// </summary>
    private void InitRelicIcon()
    {
        if (_bookSection == null)
        {
            return;
        }
        List<int> ItemIdList = _bookSection.GetPageContent(_bookSection.PageIndex);
        // An empty page leaves the grid as it was.
        if (ItemIdList.IsNullOrEmpty())
        {
            return;
        }
        _Grid.Init(ItemIdList, OnRelicInit);
    }

    private void OnRelicInit(ItemIcon Icon, int ItemId)
    {
        if (null == Icon)
        {
            return;
        }
        Icon.Init(ItemId);
        Icon.SetName(ItemId);//独立为文本名字
        // The tooltip is switched off, and clicks go to OnRelicClick instead.
        Icon.ToolTipSwitch = false;
        Icon.DelegateClick = OnRelicClick;

        Icon.SetNameEffect(UILabel.Effect.Outline8,_itemiconColor);
    }

    public void OnRelicClick(ItemIcon Icon)
    {
        if (null == _RelicDes || null == Icon)
        {
            return;
        }
        _RelicDes.Init(Icon.ItemId);
        _RelicDes.SetActiveEx(true);
        SetSelectForcus(Icon.ItemId);
    }

    private void SetSelectForcus(int ItemId)
    {
        if (null == _Grid)
        {
            return;
        }
        // Exactly one entry is focused, the one whose ItemId matches; all others are cleared.
        foreach (UI_LoopGrid<ItemIcon, int>.Entry<ItemIcon> entry in _Grid.itemList)
        {
            if (entry.Value.ItemId == ItemId)
            {
                entry.Value.SetForcus(true);
            }
            else
            {
                entry.Value.SetForcus(false);
            }
        }
    }



    public void OnBtnLeftPage()
    {
        if (_bookSection == null)
        {
            return;
        }
        // PageIndex is decremented and then clamped. On page 1 it goes to 0 and is clamped back to
        // 1, so the page does not change.
        _bookSection.PageIndex = Mathf.Clamp(--_bookSection.PageIndex, 1, _bookSection.ToTalPages);
        // No id is passed, so the selection resets to the section's first relic.
        PrimpSection();
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tujianfanye"));
    }

    public void OnBtnRightPage()
    {
        if (_bookSection == null)
        {
            return;
        }
        // On the last page, for example 5 of 5, it goes to 6 and is clamped back to 5.
        _bookSection.PageIndex = Mathf.Clamp(++_bookSection.PageIndex, 1, _bookSection.ToTalPages);
        PrimpSection();
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tujianfanye"));
    }
}
