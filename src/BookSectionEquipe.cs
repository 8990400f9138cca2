/*
 * Sorts the equipment of one quality into numbered book pages and answers page lookups for it.
 * InitSectionData reads the quality's item list from DataLoad. Items without a set go onto pages
 * of up to nine, and each equipment set then gets its own page after those. The constructor and
 * the Quality setter both rebuild the pages and copy their count into ToTalPages, which the paging
 * flags compare with PageIndex.
 */
using System.Collections.Generic;

public class BookSectionEquipe : BookSection
{
    private enumEquipQuality quality;

    public enumEquipQuality Quality
    {
        get { return quality; }
        set
        {
            quality = value;
            // Setting Quality rebuilds pages and refreshes ToTalPages.
            InitSectionData();
            ToTalPages = DicEquipePage.Count;
        }
    }
    private Dictionary<int, BookEquipePage> DicEquipePage = new Dictionary<int, BookEquipePage>();

    /// <summary>
    /// Builds no pages; they stay empty until Quality is set.
    /// </summary>
    public BookSectionEquipe() { }
    public BookSectionEquipe(enumEquipQuality EquipeQuality, int PageIndex = 1)
        : base(PageIndex)
    {
        quality = EquipeQuality;
        InitSectionData();
        ToTalPages = DicEquipePage.Count;
    }

    public override bool IsContainNextPage
    {
        // True while a later page exists: PageIndex 2 with ToTalPages 3 gives true, and PageIndex
        // 3 gives false.
        get { return PageIndex + 1 <= ToTalPages; }
    }

    public override bool IsContainLastPage
    {
        get { return PageIndex - 1 >= 1; }
    }
    public void InitSectionData()
    {
        // Clearing first makes a rebuild replace the old pages rather than add to them; an empty
        // item list leaves the section with no pages.
        DicEquipePage.Clear();
        Dictionary<int, List<int>> NormalDic = new Dictionary<int, List<int>>();
        Dictionary<int, List<int>> SetAttrDic = new Dictionary<int, List<int>>();

        LinkedList<int> ItemList = CsharpSingleton<DataLoad>.Instance.GetItemEquipeQualityGroup((int)this.quality);

        if (LinkedListHelper.IsNullOrEmpty(ItemList))
        {
            return;
        }

        int Page = 1;
        for (LinkedListNode<int> ItemNode = ItemList.First; ItemNode != null; ItemNode = ItemNode.Next)
        {
            EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(ItemNode.Value);
            // Items with no EquipData and the item with id 9999 go on no page.
            if (equipData == null || equipData.ItemId ==9999)
            {
                continue;
            }
            if (equipData.SetAttr != null)
            {
                int SetId = equipData.SetAttr.SetID;

                if (!SetAttrDic.ContainsKey(SetId))
                {
                    SetAttrDic[SetId] = new List<int>(){equipData.ItemId};
                }
                else
                {
                    SetAttrDic[SetId].Add(equipData.ItemId);
                }
            }
            else
            {
                // The first item of a page creates its list, and later items are appended. The
                // ninth item moves Page on, so items 1 to 9 land on page 1 and item 10 opens page
                // 2.
                if (!NormalDic.ContainsKey(Page))
                {
                    NormalDic[Page] = new List<int>() { equipData.ItemId };
                }
                else
                {
                    NormalDic[Page].Add(equipData.ItemId);
                    if (NormalDic[Page].Count >= 9)
                    {
                        Page++;
                    }
                }
            }
        }

        // Keys are renumbered from 1 in enumeration order. Normal pages come first with -1 and
        // false, then set pages with their SetID and true.
        Page = 1;
        foreach (var item in NormalDic)
        {
            DicEquipePage.Add(Page++, new BookEquipePage(item.Value, -1, false));
        }

        foreach (var item in SetAttrDic)
        {
            DicEquipePage.Add(Page++, new BookEquipePage(item.Value, item.Key, true));
        }
    }

    public BookEquipePage GetPageContent(int page)
    {
        if (DicEquipePage.ContainsKey(page))
            return DicEquipePage[page];
        return null;
    }

    /// <summary>
    /// Scans the pages and returns the key of the first one listing ItemId, or -1 when none does.
    /// </summary>
    public int GetPageFromItem(int ItemId)
    {
        foreach (var item in DicEquipePage)
        {
            if (ListHelper.IsNullOrEmpty(item.Value.ListEquips))
            {
                continue;
            }
            if (item.Value.ListEquips.Contains(ItemId))
            {
                return item.Key;
            }
        }
        return -1;
    }
}
