/*
 * Status icon for one boss stage. Below the guild level given by RaidLevel, only the lock text is
 * shown. At or above that level, it shows a progress bar that hides when full, then either the
 * lock mark or the finish mark. For the stage that is the guild's current boss, it also shows a
 * label with the next start time.
 */
using UnityEngine;
using System;

public class UI_GuildNestBossIcon : MonoBehaviour 
{
	#region RoomName
    [SerializeField]
    private UISprite m_ProgressBar;
    [SerializeField]
    private UILabel m_LabelTime;
    [SerializeField]
    private GameObject m_Finish;
    [SerializeField]
    private GameObject m_Lock;
    [SerializeField]
    private UILabel m_LabelLock;
	#endregion

	#region Interface
    public void Init(int ectypeId, float progress, bool locked = false)
    {
        // The lock text is built on every call, whether or not it ends up visible.
        m_LabelLock.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon3") + 
            CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel") + 
            CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon1"));
        if (CsharpSingleton<GuildData>.Instance.GuildLevel < CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel"))
        {
            m_LabelLock.SetActiveEx(true);
            m_ProgressBar.SetParentActiveEx(false);
            m_Finish.SetActiveEx(false);
            m_Lock.SetActiveEx(false);
            m_LabelTime.SetActiveEx(false);
        }
        else
        {
            m_LabelLock.SetActiveEx(false);
            m_ProgressBar.fillAmount = progress;
            // The bar's parent is hidden once progress reaches 1, where the finish mark takes over
            // unless the stage is locked.
            m_ProgressBar.SetParentActiveEx(progress < 1f);
            if (locked)
            {


                m_Lock.SetActiveEx(true);
                m_Finish.SetActiveEx(false);
                m_LabelTime.SetActiveEx(false);

            }
            else
            {
                m_Lock.SetActiveEx(false);
                // Inside this branch locked is always false, so the finish mark depends only on
                // progress ≥ 1.
                m_Finish.SetActiveEx(progress >= 1 && locked != true);
                // Only the stage matching the guild's current boss stage shows a start time; every
                // other stage hides the label.
                if ((int)CsharpSingleton<GuildData>.Instance.Boss.ectype_id == ectypeId)
                {


                    // Before lunch start, the label shows lunch start; between lunch end and
                    // dinner start, dinner start; after dinner end, the next lunch start. Inside a
                    // window, or exactly on its end, the label is hidden. E.g. with windows
                    // 12:00–13:00 and 19:00–20:00, 15:00 shows 19:00, and D2 pads single digits,
                    // so 9 becomes 09.
                    TimeSpan time = DateTimeHelper.Now.TimeOfDay;
                    if (time < GlobalValue.LuanchGuildBossStart)
                    {
                        m_LabelTime.SetActiveEx(true);
                        m_LabelTime.SetTextEx
                            (StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") + "\n{0:D2}:{1:D2}",
                            GlobalValue.LuanchGuildBossStart.Hours, GlobalValue.LuanchGuildBossStart.Minutes));
                    }
                    else if (time > GlobalValue.LuanchGuildBossEnd && time < GlobalValue.DinnerGuildBossStart)
                    {
                        m_LabelTime.SetActiveEx(true);
                        m_LabelTime.SetTextEx
                            (StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") + "\n{0:D2}:{1:D2}",
                            GlobalValue.DinnerGuildBossStart.Hours, GlobalValue.DinnerGuildBossStart.Minutes));

                    }
                    else if (time > GlobalValue.DinnerGuildBossEnd)
                    {
                        m_LabelTime.SetActiveEx(true);
                        m_LabelTime.SetTextEx
                            (StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") + "\n{0:D2}:{1:D2}",
                            GlobalValue.LuanchGuildBossStart.Hours, GlobalValue.LuanchGuildBossStart.Minutes)); 
                    }
                    else
                    {
                        m_LabelTime.SetActiveEx(false);
                    }

                }
                else
                {
                    m_LabelTime.SetActiveEx(false);
                }

            }
        }

    }
	#endregion
}
