/*
 * Holds the book sections for every equipment quality, every hero type and the relics, and finds
 * which section and page an item belongs to. The Configure_ methods must run before the lookups.
 * Until they do, the dictionaries are empty and the relic section is null, so the lookups return
 * null. The class also uses the player's history and level to decide whether an equipment or a
 * hero counts as acquired. It finds a job of a given star for a profession index as well.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandbookData : CsharpSingleton<HandbookData>
{
    public Dictionary<enumEquipQuality, BookSectionEquipe> _DicEquipeContent = new Dictionary<enumEquipQuality, BookSectionEquipe>();
    public Dictionary<enumHeroType, BookSectionHero> _DicHeroContent = new Dictionary<enumHeroType, BookSectionHero>();
    private BookSectionRelic bookSectionRelic = null;

    public void Configure_BookEquipDate()
    {
        // Clearing first lets this run again to rebuild every quality section without Add throwing
        // on duplicate keys.
        _DicEquipeContent.Clear();
        _DicEquipeContent.Add(enumEquipQuality.QualityWhite, new BookSectionEquipe(enumEquipQuality.QualityWhite, 1));
        _DicEquipeContent.Add(enumEquipQuality.QualityGreen, new BookSectionEquipe(enumEquipQuality.QualityGreen, 1));
        _DicEquipeContent.Add(enumEquipQuality.QualityBlue, new BookSectionEquipe(enumEquipQuality.QualityBlue, 1));
        _DicEquipeContent.Add(enumEquipQuality.QualityPurple, new BookSectionEquipe(enumEquipQuality.QualityPurple, 1));
        _DicEquipeContent.Add(enumEquipQuality.QualityOrange, new BookSectionEquipe(enumEquipQuality.QualityOrange, 1));
    }

    public void Configure_BookHeroDate()
    {
        _DicHeroContent.Clear();
        _DicHeroContent.Add(enumHeroType.Cure, new BookSectionHero(enumHeroType.Cure, 1));
        _DicHeroContent.Add(enumHeroType.Defend, new BookSectionHero(enumHeroType.Defend, 1));
        _DicHeroContent.Add(enumHeroType.Magic, new BookSectionHero(enumHeroType.Magic, 1));
        _DicHeroContent.Add(enumHeroType.Physical, new BookSectionHero(enumHeroType.Physical, 1));
    }

    public void Configure_BookRelicData()
    {
        bookSectionRelic = new BookSectionRelic(1);
    }

    public BookSectionEquipe GetBookEquipeSectionFromQuality(enumEquipQuality Quality)
    {
        if (_DicEquipeContent.ContainsKey(Quality))
            return _DicEquipeContent[Quality];

        return null;
    }

    /// <summary>
    /// Searches the qualities in enumeration order. On a hit it moves that section's PageIndex to
    /// the item's page before returning the section.
    /// </summary>
    public BookSectionEquipe GetBookEquipeSectionFromItemId(int ItemId)
    {
        foreach (var item in _DicEquipeContent)
        {
            int Page = item.Value.GetPageFromItem(ItemId);
            if (Page != -1)
            {
                item.Value.PageIndex = Page;
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike the equipment lookup, this leaves the found section's PageIndex unchanged.
    /// </summary>
    public BookSectionHero GetBookHeroSectionFromItemId(int ItemId)
    {
        foreach (var item in _DicHeroContent)
        {
            int Page = item.Value.GetPageFromItem(ItemId);
            if (Page != -1)
            {
                return item.Value;
            }
        }
        return null;
    }

    public BookSectionHero GetBookHeroSectionFromType(enumHeroType Type)
    {
        if (_DicHeroContent.ContainsKey(Type))
            return _DicHeroContent[Type];
        return null;
    }

    public BookSectionRelic BookSectionRelic
    {
        get { return bookSectionRelic; }
    }

    public bool ShowHero;


    /// <summary>
    /// Returns a new list and leaves the input unchanged. It drops each known equipment that the
    /// player has not acquired or whose LevelNeed exceeds the player level, and ids with no
    /// EquipData stay in.
    /// </summary>
    public List<int> FilterEquipSet(List<int> _list)
    {
        if (ListHelper.IsNullOrEmpty<int>(_list))
            return new List<int>();

        List<int> _tempList = new List<int>(_list);
        _tempList.RemoveAll(JudgeEquipe);
        return _tempList;
    }

    public bool IsAcquireItemEquipe(int ItemId)
    {
        if (PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(ItemId))
        {
            return true;
        }
        return false;
    }

    public bool JudgeEquipe(int itemId)
    {
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemId);

        // Returning false for an unknown id makes FilterEquipSet keep it.
        if (equipData == null)
        {
            return false;
        }

        bool Level = equipData.LevelNeed <= PlayerData.Instance.Level;

        bool Mb = IsAcquireItemEquipe(itemId);

        // For example, LevelNeed 30 at player level 25 gives true even when the item is acquired,
        // so the item is filtered out.
        if (Level && Mb)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Maps the item to its ComposeTarget job and checks that job's ProIndex in the hero history. A
    /// missing item or job gives false.
    /// </summary>
    public bool IsAcquireItemHero(int ItemId)
    {
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (itemData == null)
        {
            return false;
        }
        Job handbookJob = CsharpSingleton<DataLoad>.Instance.GetJob(itemData.ComposeTarget);
        if (handbookJob == null)
        {
            return false;
        }
        if (PlayerData.Instance.m_HistoryRecord.AcquireItemHeroData.Contains(handbookJob.ProIndex))

        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gives the same result as IsAcquireItemHero.
    /// </summary>
    public bool JudgeHero(int itemId)
    {
        bool Mb = IsAcquireItemHero(itemId);
        if (Mb)
        {
            return true;
        }
        return false;
    }

    //找到特定品质的英雄
    public Job GetSpecifyStarJob(int proindex,int star = 5)
    {
        // Returns the first job in the profession's list whose Star equals star, which is 5 by
        // default. Ids with no Job are skipped, and null is returned when nothing matches.
        LinkedList<int> jobList =  CsharpSingleton<DataLoad>.Instance.GetJobFromProIndex(proindex);
        if (LinkedListHelper.IsNullOrEmpty(jobList))
        {
            return null;
        }
        for (LinkedListNode<int> Node = jobList.First;Node!=null;Node = Node.Next)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(Node.Value);
            if (job == null)
            {
                continue;
            }
            if(job.Star == star)
            {
                return job;
            }
        }
        return null;
    }
}
