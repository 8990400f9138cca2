/*
 * Cell_HeroBar drives a fixed set of hero head icons. Init fills them from hero IDs, Select and
 * IsOnArray set their flags, and each icon's click is forwarded through the cell's DelegateClick.
 * Grid_HeroBar lays out these cells in a loop grid with int data.
 */
using UnityEngine;
using System.Collections.Generic;


public class Cell_HeroBar : MonoBehaviour
{
    [SerializeField]
    private List<HeroHeadIcon> m_HeroList = new List<HeroHeadIcon>();

    public delegate void DelegateIcon(HeroHeadIcon icon);
    public DelegateIcon DelegateClick;

    private void Start()
    {
        for (int i = 0; i < m_HeroList.Count; ++i)
        {
            m_HeroList[i].DelegateClick = OnBtnIcon;
        }
    }

    public void Init(List<int> dataList)
    {
        // An empty or null list returns at once, leaving every slot as it was.
        if (dataList.IsNullOrEmpty())
        {
            return;
        }
        // Each slot is hidden first and only the first dataList.Count slots are filled. An ID with
        // no hero stops the loop, which leaves that slot and every slot after it hidden.
        for (int i = 0; i < m_HeroList.Count; ++i)
        {
            m_HeroList[i].SetActiveEx(false);
            if (i < dataList.Count)
            {
                CHero hero = PlayerData.Instance.GetRoleAttribute(dataList[i]);
                if (hero == null)
                {
                    return;
                }
                m_HeroList[i].SetActiveEx(true);
                m_HeroList[i].Select(false);
                m_HeroList[i].SetOnArray(false);
                m_HeroList[i].Init(hero.Star, (int)hero.Level, (int)hero.Power, hero.Head, hero.JobLoaction, (int)hero.Index);
            }
        }
    }


    public void Select(List<int> list)
    {
        for (int i = 0; i < m_HeroList.Count; ++i)
        {
            // An icon is selected when its hero Index appears in the list, so the list holds Index
            // values, not slot positions.
            m_HeroList[i].Select(list.Contains(m_HeroList[i].Index));
        }
    }


    public void IsOnArray()
    {
        for (int i = 0; i < m_HeroList.Count; ++i)
        {
            m_HeroList[i].SetOnArray(true);
        }
    }

    private void OnBtnIcon(HeroHeadIcon icon)
    {
        if (DelegateClick != null)
        {
            DelegateClick(icon);
        }
    }
}


public class Grid_HeroBar : UI_LoopGrid<Cell_HeroBar, int> { }
