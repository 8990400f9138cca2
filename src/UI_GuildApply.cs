/*
 * Lists pending join applications in the loop grid, oldest first, keyed by role name. Each row
 * looks up its application in GuildData.ApplyList. Accepting or rejecting removes both the row and
 * the entry, notifies the count listener and sends the decision to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildApply : UI_LoopGrid<Cell_GuildApply, String> 
{
    void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        List<GuildApply> dicSort = new List<GuildApply>(CsharpSingleton<GuildData>.Instance.ApplyList.Values);
        // Sorts ascending by ApplyTime. The difference is truncated to whole seconds, so
        // applications made within the same second compare as equal.
        dicSort.Sort(delegate(GuildApply x, GuildApply y)
        {
            return (int)(x.ApplyTime - y.ApplyTime).TotalSeconds;
        });

        List<string> applyList = new List<string>();
        foreach(GuildApply a in dicSort)
        {
            applyList.Add(a.RoleName);
        }
        Init(applyList, OnItemInit);
    }

    void OnItemInit(Cell_GuildApply cell, String data)
    {
        // A name removed from ApplyList after the grid was built leaves its cell uninitialised.
        if (!CsharpSingleton<GuildData>.Instance.ApplyList.ContainsKey(data))
        {
            return;
        }
        cell.Init(CsharpSingleton<GuildData>.Instance.ApplyList[data]);
        cell.DelegateApply = OnApply;
    }

    public void OnBtnReturn()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "ApplyClose");
        this.SetActiveEx(false);
    }

    /// <summary>
    /// Local state is updated before the server message is sent, so the row disappears at once
    /// whatever the reply.
    /// </summary>
    void OnApply(String roleName, bool agree)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Apply1");
        RemoveItem(roleName);
        CsharpSingleton<GuildData>.Instance.ApplyList.Remove(roleName);
        if(CsharpSingleton<GuildData>.Instance.DelegateApplyNum != null)
        {
            CsharpSingleton<GuildData>.Instance.DelegateApplyNum();
        }
        if (agree)
        {
            NetMsg.Instance.SendGuildApplyDeal(true, roleName); 
        }
        else
        {
            NetMsg.Instance.SendGuildApplyDeal(false, roleName);
        }
    }
}
