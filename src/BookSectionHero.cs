/*
 * Sorts the hero items of one hero type into pages of up to nine, and resolves page contents and
 * item positions. The constructor builds the pages from DataLoad and sets ToTalPages from their
 * count. The HeroType setter only stores the value and does not rebuild the pages.
 */
using System.Collections.Generic;
using UnityEngine;

public class BookSectionHero : BookSection
{
    private const int PAGE_CAPACITY = 9;
    private enumHeroType heroType;

    public enumHeroType HeroType
    {
        get { return heroType; }
        set { heroType = value; }
    }
    private Dictionary<int, List<int>> DicHeroPage = new Dictionary<int, List<int>>();

    public BookSectionHero(){}
    public BookSectionHero(enumHeroType heroType, int PageIndex = 1)
        : base(PageIndex)
    {
        this.heroType = heroType;
        InitSectionData();
        ToTalPages = DicHeroPage.Count;
    }


    public override bool IsContainNextPage
    {
        get { return PageIndex + 1 <= ToTalPages; }
    }

    public override bool IsContainLastPage
    {
        get { return PageIndex - 1 >= 1; }
    }

    /// <summary>
    /// Fills DicHeroPage only, and the caller sets ToTalPages afterwards, as the constructor does.
    /// An empty or missing item list leaves no pages.
    /// </summary>
    public void InitSectionData()
    {
        DicHeroPage.Clear();
        Dictionary<int, List<int>> heroPageDic = new Dictionary<int, List<int>>();
        LinkedList<int> ItemList = CsharpSingleton<DataLoad>.Instance.GetItemHeroTypeGroup((int)heroType);

        if (LinkedListHelper.IsNullOrEmpty(ItemList))
        {
            return;
        }

        int Page = 1;
        for (LinkedListNode<int> ItemNode = ItemList.First; ItemNode != null; ItemNode = ItemNode.Next)
        {
            int ItemId = ItemNode.Value;
            // The ninth item on a page advances Page, so 20 items give pages of 9, 9 and 2.
            if (!heroPageDic.ContainsKey(Page))
            {
                heroPageDic[Page] = new List<int>() { ItemId };
            }
            else
            {
                heroPageDic[Page].Add(ItemId);
                if (heroPageDic[Page].Count >= 9)  //一页9个
                {
                    Page++;
                }
            }
        }
        Page = 1;
        foreach (var item in heroPageDic)
        {
            DicHeroPage.Add(Page++, item.Value);
        }
    }

    public List<int> GetPageContent(int page)
    {
        if (DicHeroPage.ContainsKey(page))
            return DicHeroPage[page];
        // A missing page yields ListHelper.IntEmpty instead of null, so callers can read it
        // without a null check.
        return ListHelper.IntEmpty;
    }

    public int GetPageFromItem(int ItemId)
    {
        foreach (var item in DicHeroPage)
        {
            if (ListHelper.IsNullOrEmpty(item.Value))
            {
                continue;
            }
            if (item.Value.Contains(ItemId))
            {
                return item.Key;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first item id on the current PageIndex, or 0 when that page is missing or empty.
    /// </summary>
    public int GetFirstHeroId()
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
