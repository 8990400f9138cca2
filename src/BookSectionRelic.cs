/*
 * Groups all Amulet items from DataLoad into pages of up to nine for the relic section of the
 * book. The constructor builds the pages and stores their count in ToTalPages. GetPageContent and
 * GetFirstRelicId read the page at PageIndex.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookSectionRelic : BookSection
{
    private const int PAGE_CAPACITY = 9;
    private Dictionary<int, List<int>> DicRelicPage = new Dictionary<int, List<int>>();

    public BookSectionRelic() {}

    /// <summary>
    /// A call with no arguments picks the parameterless constructor, which builds no pages, so pass
    /// the page index to reach this one.
    /// </summary>
    public BookSectionRelic(int PageIndex = 1)
        : base(PageIndex)
    {
        InitSectionData();
        ToTalPages = DicRelicPage.Count;
    }

    public override bool IsContainNextPage
    {
        get { return PageIndex + 1 <= ToTalPages; }
    }

    public override bool IsContainLastPage
    {
        get { return PageIndex - 1 >= 1; }
    }

    public void InitSectionData()
    {
        DicRelicPage.Clear();
        Dictionary<int, List<int>> relicPageDic = new Dictionary<int, List<int>>();
        LinkedList<int> ItemList = CsharpSingleton<DataLoad>.Instance.GetItemDataByType(ItemType.Amulet);

        if (LinkedListHelper.IsNullOrEmpty(ItemList))
        {
            return;
        }

        int Page = 1;
        for (LinkedListNode<int> ItemNode = ItemList.First; ItemNode != null; ItemNode = ItemNode.Next)
        {
            int ItemId = ItemNode.Value;
            if (!relicPageDic.ContainsKey(Page))
            {
                relicPageDic[Page] = new List<int>() { ItemId };
            }
            else
            {
                relicPageDic[Page].Add(ItemId);
                if (relicPageDic[Page].Count >= 9)  //一页9个
                {
                    Page++;
                }
            }
        }
        // Page keys are rebuilt from 1 in the enumeration order of the temporary dictionary.
        Page = 1;
        foreach (var item in relicPageDic)
        {
            DicRelicPage.Add(Page++, item.Value);
        }
    }

    public List<int> GetPageContent(int page)
    {
        if (DicRelicPage.ContainsKey(page))
            return DicRelicPage[page];
        return ListHelper.IntEmpty;
    }

    /// <summary>
    /// Yields 0 instead of an item id when the current page is missing or empty.
    /// </summary>
    public int GetFirstRelicId()
    {

        List<int> currentPage = GetPageContent(PageIndex);
        if (ListHelper.IsNullOrEmpty<int>(currentPage))
        {
            return 0;
        }
        if (currentPage.Count > 0)
        {
            return currentPage[0];
        }
        return 0;
    }
}
