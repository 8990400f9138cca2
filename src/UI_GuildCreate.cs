/*
 * Collects a guild name, checks it against local rules and sends a create request, showing a tip
 * for the first rule it fails. The checks run in this order: the name is not empty, it has at most
 * nine characters, it contains no blocked word, the player has enough gold for GuildCreateCost,
 * and the guild apply cooldown since the last exit has passed. Failing the gold check opens the
 * gold purchase box instead of a tip.
 */
using System;
using UnityEngine;

public class UI_GuildCreate : MonoBehaviour
{
    [SerializeField]
    UIInput m_Input;

    [SerializeField]
    UILabel m_LabelCost;
    [SerializeField]
    UILabel m_LabelDesc;

    /// <summary>
    /// Cost, description and placeholder text are re-read from the tables each time the panel is
    /// shown.
    /// </summary>
    void OnEnable()
    {
        m_LabelCost.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumValue("GuildCreateCost").ToString());
        m_LabelDesc.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate1").FormatEx( CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock")));
        m_Input.defaultText = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate2");
    }

    public void OnCommit()
    {
        string strName = m_Input.value;
        if (string.IsNullOrEmpty(strName))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate3"));
            return;
        }

        if (strName.Length > 9)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate4"));
            return;
        }

        string wordBlock=CsharpSingleton<DataLoad>.Instance.MatchWordBlock(strName);
        if(!StringHelper.IsNullOrBlank(wordBlock))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate5") + "[" + wordBlock+ "]");
            return;
        }
        if ((int)PlayerData.Instance.Money < CsharpSingleton<DataLoad>.Instance.enumValue("GuildCreateCost"))
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold);        
            return;
        }
       
        TimeSpan span = DateTimeHelper.Now - CsharpSingleton<GuildData>.Instance.ExitTime;
        // Remaining wait in minutes is GuildApplyCD times 60, minus the whole minutes since
        // ExitTime. Example: GuildApplyCD 24 with 90 minutes elapsed gives 1440 - 90 = 1350, so
        // the tip shows 1350; a result of zero or less sends the request.
        int iTime = CsharpSingleton<DataLoad>.Instance.enumValue("GuildApplyCD") * 60 - (int)span.TotalMinutes;
        if (iTime <= 0)
        {
            NetMsg.Instance.SendGuildCreate(strName);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildCreate6").FormatEx(iTime));
        }
    }

    public void OnCancel()
    {
        this.SetActiveEx(false);
    }
}
