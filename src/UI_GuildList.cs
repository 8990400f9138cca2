/*
 * Scrolling list of guilds, rebuilt from GuildData.GuildBaseList each time it is enabled. Each
 * cell is told whether the player has already applied, by guild name in SelfApply.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_GuildList : UI_LoopGrid<Cell_GuildBase, clientmsg.GuildBase>
{
    [SerializeField] GameObject m_GuildCreate;
	

    void OnEnable()
    {
        // The list is a snapshot, so later changes show only on the next enable.
        List<clientmsg.GuildBase> list = new List<clientmsg.GuildBase>(CsharpSingleton<GuildData>.Instance.GuildBaseList.Values);
        Init(list, OnItemInit);
    }

    void OnItemInit(Cell_GuildBase cell, clientmsg.GuildBase data)
    {
        cell.Init(data, CsharpSingleton<GuildData>.Instance.SelfApply.ContainsKey(data.guild_name));
    }

    public void OnBtnCreate()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Create");
        m_GuildCreate.SetActiveEx(true);
    }
    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Guild);
    }
}
