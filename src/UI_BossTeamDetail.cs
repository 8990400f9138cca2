/*
 * Shows a team's members as hero head icons. One icon per member is filled with the job's head and
 * stars plus the member's level, power and name, and the remaining icons stay hidden. Close hides
 * the panel.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;

public class UI_BossTeamDetail : MonoBehaviour {
    [SerializeField]
    private List<HeroHeadIcon> m_lstHero;
    public void Init(List<toUserPVPFightData> lst)
    {
        int teamcount = 0;
        for (int i = 0; i < m_lstHero.Count; i++)
        {
            m_lstHero[i].SetActiveEx(false);
        }
        // Icons fill in list order, so the icon list needs at least as many entries as there are
        // members.
        foreach(var v in lst)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)v.pro_info.pro);
            m_lstHero[teamcount].SetActiveEx(true);
            m_lstHero[teamcount].SetHeadImageValue(job.Head);
            m_lstHero[teamcount].SetStarsValue(job.Star);
            m_lstHero[teamcount].SetLevelValue(v.charinfo.level.ToString());
            m_lstHero[teamcount].SetPowerValue((int)v.charinfo.mpvepower);
            m_lstHero[teamcount].SetNameValue(v.charinfo.name);
            m_lstHero[teamcount].ShowTag(true, true, true);
            teamcount++;
        }

    }
    public void Close()
    {
        gameObject.SetActiveEx(false);
    }
}
