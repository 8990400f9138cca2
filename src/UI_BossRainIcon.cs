/*
 * Renders one boss raid team entry in a list. Init fills in the name, one role logo per member,
 * the leader's level, head and frame, and the member count from a GuildBossTeam. It keeps the team
 * id and member list so the Join and Detail buttons can pass them to whatever callbacks the owner
 * assigned.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;

public class UI_BossRainIcon : MonoBehaviour
{

    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelLevel;
    [SerializeField]
    private UILabel m_LabelMaxTeam;
    [SerializeField]
    private UITexture _SpriteHead;
    [SerializeField]
    private UITexture _HeadFrame;
    [SerializeField]
    private List<UISprite> m_SpriteLogo;
    /// <summary>
    /// Receives the member list stored by Init. When it is left unset, the Detail button does
    /// nothing.
    /// </summary>
    public delegate void DelegateDetail(List<toUserPVPFightData> lst);
    public DelegateDetail DelegateBtnDetail;

    /// <summary>
    /// Receives the team id stored by Init. When it is left unset, the Join button does nothing.
    /// </summary>
    public delegate void DelegateJoin(uint id);
    public DelegateJoin DelegateBtnJoin;

    private uint teamID;

    /// <summary>
    /// Replaced on every Init call, so a detail callback only gets the latest team's members.
    /// </summary>
    private List<toUserPVPFightData> m_lstTeamID = new List<toUserPVPFightData>();

    /// <summary>
    /// Init looks up each member's job role here, so every role a member can have needs an entry.
    /// </summary>
    private Dictionary<JobLocationType, string> m_DicLogoName = new Dictionary<JobLocationType, string>()
    {
        {JobLocationType.Cure, "nai"},
        {JobLocationType.Magic, "mo"},
        {JobLocationType.Physical, "gong"},
        {JobLocationType.Defend,"dun"}
    };

    public void Init(GuildBossTeam data)
    {
        // The list is reset before the null check. A null team therefore leaves an empty list for
        // Detail, while teamID and the labels keep their previous values.
        m_lstTeamID = new List<toUserPVPFightData>();
        if (data == null)
        {
            return;
        }
        teamID = data.team_id;
        int nMember = 0;
        // All logo slots are hidden first, then one slot per member is shown in order, so a team
        // of 3 lights slots 0 to 2. The slot list must hold at least as many entries as the team
        // has members.
        for (int i = 0; i < m_SpriteLogo.Count; i++)
        {
            m_SpriteLogo[i].SetActiveEx(false);
        }
        _LabelName.SetTextEx(data.team_name);

        foreach (var v in data.userdata)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)v.pro_info.pro);
            m_lstTeamID.Add(v);
            m_SpriteLogo[nMember].SetSpriteEx(m_DicLogoName[job.JobLoaction]);
            m_SpriteLogo[nMember].SetActiveEx(true);
            nMember++;
            // Only the leader's entry sets the level label and the head and frame textures.
            if (v.charinfo.charid == data.leader_id)
            {
                _LabelLevel.SetTextEx("[f7c411]Lv[-]" + v.charinfo.level.ToString());

                _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)v.charinfo.head)));
                string FrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName((int)v.charinfo.headframe);
                // Without a valid frame name, the frame is hidden so the previous team's frame is
                // not left showing.
                if (StringHelper.Valid(FrameName))
                {
                    _HeadFrame.SetActiveEx(true);
                    _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(FrameName), false);
                }
                else
                {
                    _HeadFrame.SetActiveEx(false);
                }
            }
        }
        // Shows the current member count over the RaidMember rule, for example 3/5.
        m_LabelMaxTeam.SetTextEx("[4eff00]" + data.userdata.Count.ToString() + "[-]/"
            + "[ff2400]" + CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidMember").ToString() + "[-]");
    }

    public void BtnJoin()
    {
        if (DelegateBtnJoin != null)
        {
            DelegateBtnJoin(teamID);
        }
    }

    public void BtnDetial()
    {
        if (DelegateBtnDetail != null)
        {
            DelegateBtnDetail(m_lstTeamID);
        }
    }
}
