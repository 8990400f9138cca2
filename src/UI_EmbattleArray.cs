/*
 * Lists the heroes in PlayerData.RetinueList that are not already in the formation, sorted by
 * power from highest to lowest, with the current hero placed first. It passes their indices to a
 * hero grid. InitArray stores the formation's hero indices in m_Array and the current hero in
 * m_CurrHero. The filter handlers reuse both, so they exclude formation heroes only after
 * InitArray has run. Each filter handler rebuilds the list keeping one job location.
 * EmbattleOpenData is a read-only holder for a flag, a page number and an index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 上阵界面
/// </summary>
public class UI_EmbattleArray : MonoBehaviour {
	
    [SerializeField]
    private UI_HeroGrid m_Grid;

    public DelegateHead OnHeadClick;
    public ShowEffect DelegateClose;

    /// <summary>
    /// Hero indices of the formation from the last InitArray that got past its early return. Heroes
    /// listed here are left out of every list. It starts empty, so nothing is excluded before
    /// InitArray runs.
    /// </summary>
    List<int> m_Array = new List<int>();

    /// <summary>
    /// 0 means no current hero, and then nothing is put ahead of the sorted list.
    /// </summary>
    int m_CurrHero;//当前英雄

	public void InitArray(List<CFormation> array , CFormation curHero)
	{
		// A null or empty formation returns before m_Array and m_CurrHero are touched, so the
		// filter handlers keep using the previous values.
		if (array.IsNullOrEmpty())
		{
			return;
		}

        if (curHero != null)
        {
            m_CurrHero = curHero.HeroIndex;
        }
        else
        {
            m_CurrHero = 0;
        }

		m_Array = new List<int>(array.Count);
        for (int i = 0; i < array.Count; i++)
        {
            m_Array.Add(array[i].HeroIndex);
        }


        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            if (!m_Array.Contains(item.Key))
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();

        // The current hero goes ahead of the power-sorted list. For example, current hero 12 with
        // others 5 (power 900) and 8 (power 300) gives [12, 5, 8].
        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }

        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }
 
     

        m_Grid.Init(allIndexArray,OnItemInit);

    }

    /// <summary>
    /// Rebuilds the same list as InitArray from the stored m_Array and m_CurrHero. It acts only
    /// when value is true.
    /// </summary>
    public void OnBtnAll(bool value)
    {
        if (!value)
        {
            return;
        }

        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            if (!m_Array.Contains(item.Key))
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();

        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }

        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }

        m_Grid.Init(allIndexArray, OnItemInit);
    }

    public void OnBtnCure(bool value)
    {
        if (!value)
        {
            return;
        }

        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            // Heroes whose job can't be found in DataLoad are skipped by every filter, though
            // OnBtnAll still lists them.
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)item.Value.Profession);
            if (job == null)
            {
                continue;
            }
            // Keeps only Cure-location heroes that are not in the formation. OnBtnMagic,
            // OnBtnDefend and OnBtnPhysics differ only in the location they compare.
            if (!m_Array.Contains(item.Key)&&job.JobLoaction == JobLocationType.Cure)
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();
        // The current hero is put first even when its own job location doesn't match the filter.
        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }

        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }

        m_Grid.Init(allIndexArray, OnItemInit);
    }

    public void OnBtnMagic(bool value)
    {
        if (!value)
        {
            return;
        }

        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)item.Value.Profession);
            if (job == null)
            {
                continue;
            }
            if (!m_Array.Contains(item.Key) && job.JobLoaction == JobLocationType.Magic)
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();
        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }

        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }



        m_Grid.Init(allIndexArray, OnItemInit);
    }

    public void OnBtnDefend(bool value)
    {
        if (!value)
        {
            return;
        }

        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)item.Value.Profession);
            if (job == null)
            {
                continue;
            }
            if (!m_Array.Contains(item.Key) && job.JobLoaction == JobLocationType.Defend)
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();
        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }

        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }



        m_Grid.Init(allIndexArray, OnItemInit);
    }

    public void OnBtnPhysics(bool value)
    {
        if (!value)
        {
            return;
        }

        List<CHero> heroArray = new List<CHero>();

        foreach (KeyValuePair<int, CHero> item in PlayerData.Instance.RetinueList)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)item.Value.Profession);
            if (job == null)
            {
                continue;
            }
            if (!m_Array.Contains(item.Key) && job.JobLoaction == JobLocationType.Physical)
            {
                heroArray.Add(item.Value);
            }
        }

        heroArray.Sort((x, y) => (int)y.Power - (int)x.Power);//根据战斗力由高到低的次序进行排序

        List<int> allIndexArray = new List<int>();
        if (m_CurrHero != 0)
        {
            allIndexArray.Add(m_CurrHero);
        }
        for (int i = 0; i < heroArray.Count; i++)
        {
            allIndexArray.Add((int)(heroArray[i].Index));
        }



        m_Grid.Init(allIndexArray, OnItemInit);
    }

    public void OnBtnClose()
    {
        // The panel is hidden before DelegateClose runs.
        this.SetActiveEx(false);
        if (DelegateClose != null)
        {
            DelegateClose();
        }
    }

    void OnItemInit(HeroHeadIcon icon, int heroIndex)
    {
        CHero hero = PlayerData.Instance.GetRoleAttribute(heroIndex);
        if (hero == null)
        {
            return;
        }

        icon.Init(hero.Star, (int)hero.Level, (int)hero.Power, hero.Head, hero.JobLoaction, heroIndex, -1);
        icon.DelegateClick = OnBtnHead;

        // Highlights only the icon whose index equals m_CurrHero.
        icon.Select(m_CurrHero == heroIndex);



    }

    /// <summary>
    /// Unlike UI_ChangeHero, clicks on the current hero are not ignored here; every click is
    /// forwarded.
    /// </summary>
    void OnBtnHead(HeroHeadIcon icon)
    {
        if (OnHeadClick != null)
        {
            OnHeadClick(icon.Index);
        }
    }

    public delegate void DelegateHead(int heroIndex);
    public delegate void ShowEffect();
}

/// <summary>
/// 上阵界面数据传递
/// </summary>
public class EmbattleOpenData
{
    /// <summary>
    /// Holds the isPvpArray argument, which IsMainArray returns.
    /// </summary>
    bool _IsMainArray;
    int _EquipePage;
    /// <summary>
    /// Returned by ItemID; it is 0 when the constructor's index argument is omitted.
    /// </summary>
    int Index;
    public EmbattleOpenData(bool isPvpArray,int Page,int index=0)
    {
        _IsMainArray = isPvpArray;
        _EquipePage = Page;
        Index = index;
    }

    public bool IsMainArray
    {
        get { return _IsMainArray; }
    }
    public int EquipePage
    {
        get { return _EquipePage; }
    }
    public int ItemID
    {
        get { return Index; }
    }
}
