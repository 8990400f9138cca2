/*
 * Shows guild boss contribution rankings in three tabs: damage taken (hurt), damage dealt (harm)
 * and healing (cure). Init splits one incoming list into three tab lists, each sorted from highest
 * to lowest, and opens a default tab. Toggle clicks then swap which list is bound to the grid. The
 * field index records the bound tab and is read by OnItemInit, which passes it to each row so the
 * rank and value shown match the visible list. Init must run before any toggle click for the lists
 * to exist.
 */
using System.Collections.Generic;
using UnityEngine;
using clientmsg;
using System;
public class UI_Contribute : MonoBehaviour 
{
    [SerializeField] UI_ContributeGrid m_Grid;
    [SerializeField] UIToggle m_ToggleSuffer;
    [SerializeField] UIToggle m_ToggleDps;
    [SerializeField] UIToggle m_ToggleCure;
    [SerializeField] UIScrollView m_ScrollView;

    List<SingleGuildBossContributionForShow> m_lstCure;
    List<SingleGuildBossContributionForShow> m_lstSurffer;
    List<SingleGuildBossContributionForShow> m_lstDps;

    bool CanShowCure = false;
    bool CanShowSuffer = false;
    /// <summary>
    /// Tab code shared with UI_ContributeIcon: 1 selects hurt, 2 harm, 3 cure.
    /// </summary>
    int index = 1;
    
    public void Init(List<SingleGuildBossContributionForShow> lst)
    {
        index = 1;
        m_ScrollView.ResetPosition();

        m_lstSurffer = new List<SingleGuildBossContributionForShow>();
        m_lstCure = new List<SingleGuildBossContributionForShow>();
        m_lstDps = new List<SingleGuildBossContributionForShow>();

        // With an empty input the three lists stay empty, and the hurt tab is selected with
        // nothing bound to the grid.
        if (lst.Count == 0)
        {
            m_Grid.SetActiveEx(true);
            m_ToggleSuffer.value = true;
            Debug.LogError("All Contribute is Null!");
            return;
        }

        // An entry is added to every list whose stat is nonzero, so one player can appear in
        // several tabs.
        foreach(var info in lst)
        {
            if(info.hurt != 0)
            {
                m_lstSurffer.Add(info);
            }
            if(info.harm != 0)
            {
                m_lstDps.Add(info);
            }
            if(info.cure != 0)
            {
                m_lstCure.Add(info);
            }
            // Only the local player's own entry decides which tab opens by default.
            if(info.name.Equals(PlayerData.Instance.Name))
            {
                if(info.cure > 0)
                {
                    CanShowCure = true;
                }
                if (info.hurt > 0)
                {
                    CanShowSuffer = true;
                }
            }
        }

        if (m_lstCure.Count > 0)
        {
            // Comparing y against x sorts in descending order; for example, cure values 40, 90, 10
            // become 90, 40, 10.
            m_lstCure.Sort(delegate(SingleGuildBossContributionForShow x, SingleGuildBossContributionForShow y)
            {
                return (int)(y.cure - x.cure);
            });
        }
        if (m_lstDps.Count > 0)
        {
            m_lstDps.Sort(delegate(SingleGuildBossContributionForShow x, SingleGuildBossContributionForShow y)
            {
                return (int)(y.harm - x.harm);
            });
        }
        if (m_lstSurffer.Count > 0)
        {
            m_lstSurffer.Sort(delegate(SingleGuildBossContributionForShow x, SingleGuildBossContributionForShow y)
            {
                return (int)(y.hurt - x.hurt);
            });
        }

        // Default tab priority is hurt if the player took damage, otherwise cure if the player
        // healed, otherwise harm.
        if(CanShowSuffer)
        {
            m_ToggleSuffer.value = true;
            index = 1;
            m_Grid.SetActiveEx(true);
            m_Grid.Init(m_lstSurffer, OnItemInit);
        }
        else if(CanShowCure)
        {
            m_ToggleCure.value = true;
            index = 3;
            m_Grid.SetActiveEx(true);
            m_Grid.Init(m_lstCure, OnItemInit);
        }
        else
        {
            m_ToggleDps.value = true;
            index = 2;
            m_Grid.SetActiveEx(true);
            m_Grid.Init(m_lstDps, OnItemInit);
        }
        
    }

    public void OnContributeToggleClick(bool value)
    {
        // The grid is hidden first so that a selected tab whose list is empty shows nothing
        // instead of the previous tab's rows.
        m_Grid.SetActiveEx(false);
        if (m_ToggleSuffer.value)
        {
            if (m_lstSurffer == null || m_lstDps == null || m_lstCure == null)
            {
                return;
            }
            if (m_lstSurffer.Count > 0)
            {
                index = 1;
                m_Grid.SetActiveEx(true);
                m_Grid.Init(m_lstSurffer, OnItemInit);
            }
                
        }

        if (m_ToggleDps.value&&m_lstDps.Count>0 )
        {
            index = 2;
            m_Grid.SetActiveEx(true);
            m_Grid.Init(m_lstDps, OnItemInit);
        }

        if (m_ToggleCure.value&&m_lstCure.Count>0)
        {
            index = 3;
            m_Grid.SetActiveEx(true);
            m_Grid.Init(m_lstCure, OnItemInit);
        }
    }

    /// <summary>
    /// Rank is the row's position in the bound list plus one; with hurt sorted as 900, 500, 300,
    /// the entry with 300 gets rank 3. IndexOf returns the first match, so the list chosen by index
    /// must be the same list given to the grid.
    /// </summary>
    void OnItemInit(UI_ContributeIcon icon, SingleGuildBossContributionForShow info)
    {
        int rank = 0;
        if (index == 1)
            rank = m_lstSurffer.IndexOf(info)+1;
        if (index == 2)
            rank = m_lstDps.IndexOf(info)+1;
        if(index ==3)
            rank = m_lstCure.IndexOf(info)+1;
        icon.Init(info, index, rank);
    }

    public void Close()
    {
        this.SetActiveEx(false);
    }
}
