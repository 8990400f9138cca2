/*
 * Shows one guild in the guild list with its level, description, application level limit, member
 * count and apply status, and sends a join request when the player applies. Init fills the labels
 * from a GuildBase message. While the cell is enabled, it listens for the apply result and
 * apply-handled notices and updates m_HasApply and the status label when they name its own guild.
 * OnBtnApply checks, in order, an existing application, a full guild, the cooldown after leaving a
 * guild and the level limit before it sends.
 */
using System;
using UnityEngine;

public class Cell_GuildBase : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelName;

    [SerializeField]
    private UILabel m_LabelIntroduce;

    [SerializeField]
    private UILabel m_LabelLevel;

    [SerializeField]
    private UILabel m_LabelMember;

    [SerializeField]
    private UILabel m_LabelApply;

	[SerializeField]
	private UILabel m_LabelGuildApplyLvLimit;

    private clientmsg.GuildBase m_GuildBase;

    private bool m_HasApply;

	//军团入会等级限制
	private int GuildLvLimit; 

    /// <summary>
    /// The message handlers compare this name against incoming notices, so Init must have run
    /// before any notice arrives.
    /// </summary>
    public string GuildName { get { return m_GuildBase.guild_name; } }


    void OnEnable()
    {
        // These are static events, so OnDisable detaches them to stop disabled cells from still
        // reacting.
        MessageDispatcher.msgAddToGuildRes += OnMsgApplyAdd;
        MessageDispatcher.msgDealApplyNotify += OnMsgApplyRemove;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAddToGuildRes -= OnMsgApplyAdd;
        MessageDispatcher.msgDealApplyNotify -= OnMsgApplyRemove;
    }

    public void Init(clientmsg.GuildBase info, bool hasApply)
    {
        m_GuildBase = info;
        m_HasApply = hasApply;
		GuildLvLimit = (int)info.applylv;
        m_LabelName.SetTextEx(info.guild_name);
        m_LabelIntroduce.SetTextEx(info.describe);
        m_LabelLevel.SetTextEx(StringHelper.FormatEx("[ff0000]{0}[-]", info.guild_lv));
        // The limit line is hidden when applylv is zero, and the level label's parent moves to y 0
        // to fill the gap. Otherwise it sits 11.5 higher.
        m_LabelGuildApplyLvLimit.SetParentActiveEx(info.applylv != 0);
        if (info.applylv == 0)
        {
            m_LabelLevel.SetParentPostionEx(-155f, 0, 0);
        }
        else 
        {
            m_LabelLevel.SetParentPostionEx(-155f, 11.5f, 0);
        }
        m_LabelGuildApplyLvLimit.SetTextEx(StringHelper.FormatEx("[ff0000]{0}[-]", info.applylv));

        GuildLevelup data = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup((int)info.guild_lv);
        // With no level-up row for this guild level, the member and apply status labels keep
        // whatever text they had before.
        if(null == data)
        {
            return;
        }

        if ((long)info.guild_member_num < data.Member)
        {
            m_LabelMember.SetTextEx(StringHelper.FormatEx("[008735]{0}[-]/[ff0000]{1}[-]", info.guild_member_num, data.Member));
        }
        else
        {
            m_LabelMember.SetTextEx(StringHelper.FormatEx("[008735]{0}[-]/[ff0000]{1}[-]", info.guild_member_num,data.Member));
        }

        // The status label uses this priority: already applied, then open guild, then limited
        // guild.
        if (hasApply)
        {
            m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase1"));
        }
        else if (!info.limit)
        {
            m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase2"));
        }
        else
        {
            m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase3"));
        }
    }

    public void OnBtnApply()
    {
        // This stops a second request to a guild already applied to.
        if (m_HasApply)
        {
            return;
        }

        // 已满
        GuildLevelup data = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup((int)m_GuildBase.guild_lv);
        if (null == data)
        {
            return;
        }
        // The guild counts as full once the member count reaches the Member cap for its level.
        if ((long)m_GuildBase.guild_member_num >= data.Member)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase4"), true);
            return;
        }

        // 退出CD
        TimeSpan gap = DateTimeHelper.Now - CsharpSingleton<GuildData>.Instance.ExitTime;
        // The configured cooldown is multiplied by 60 and reduced by the minutes since leaving the
        // last guild. For example, a value of 2 and a departure 45 minutes ago leave 75 minutes,
        // which the tip shows.
        int minutes = CsharpSingleton<DataLoad>.Instance.enumValue("GuildApplyCD") * 60 - (int)gap.TotalMinutes;
        if(minutes <= 0)
        {
			// The level limit is checked only after the cooldown has run out.
			if (PlayerData.Instance.Level < GuildLvLimit)
				SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase5"), GuildLvLimit), true);
			else
	            NetMsg.Instance.SendGuildApply(m_GuildBase.guild_name);
        }
        else
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase6"), minutes), true);
        }
    }

    private void OnMsgApplyAdd(clientmsg.msgAddToGuildRes msg)
    {
        if(GuildName == msg.guild_name)
        {
            m_HasApply = true;
            m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase1"));
        }
    }

    private void OnMsgApplyRemove(clientmsg.msgDealApplyNotify msg)
    {
        // This restores the status text Init would show with no application, chosen by the guild's
        // limit flag.
        if(m_GuildBase.guild_name == msg.guild_name)
        {
            m_HasApply = false;
            if (!m_GuildBase.limit)
            {
                m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase2"));
            }
            else
            {
                m_LabelApply.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildBase3"));
            }
        }
    }


}
