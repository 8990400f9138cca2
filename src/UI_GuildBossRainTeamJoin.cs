/*
 * Fills one member card of a guild boss raid team from a server fight-data record, and passes the
 * card's two button presses on to whoever owns the card. Init must run before BtnMember, because
 * BtnMember reads the record that Init stores. The local player is recognised by comparing the
 * record's character name with PlayerData's name, and that match decides the tint, the exit button
 * and whether a click is passed on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_GuildBossRainTeamJoin : MonoBehaviour {

    [SerializeField]
    UILabel _LabelName;
    [SerializeField]
    UILabel _LabelLevel;
    [SerializeField]
    UITexture _SpriteHead;
    [SerializeField]
    UITexture _HeadFrame;
    [SerializeField]
    UISprite m_SpriteLogo;
    [SerializeField]
    UILabel m_LabelPower;

    [SerializeField]
    GameObject m_BtnExit;
    [SerializeField]
    UISprite m_SpriteDI;

    public delegate void DelegateExit();
    public DelegateExit DelegateExitTeam;

    public delegate void BtnPlayer(clientmsg.toUserPVPFightData data);
    public BtnPlayer DelegateBtnPlayer;

    clientmsg.toUserPVPFightData Playerinfo;

    /// <summary>
    /// Maps each job location to the sprite name of its role logo. A job location outside these
    /// four keys makes the lookup in Init throw KeyNotFoundException.
    /// </summary>
    Dictionary<JobLocationType, string> m_DicLogoName = new Dictionary<JobLocationType, string> { 
        {JobLocationType.Cure , "nai"},{ JobLocationType.Magic , "mo"},{ JobLocationType.Physical , "gong"},{ JobLocationType.Defend , "dun"}                 
    };

    /// <summary>
    /// 初始化队员信息
    /// </summary>
    /// <param name="data"></param>
    public void Init(clientmsg.toUserPVPFightData data,int teamID)
    {
        m_SpriteDI.SetActiveEx(true);
        Playerinfo = data;
        _LabelName.SetTextEx(data.charinfo.name);
        _LabelLevel.SetTextEx(data.charinfo.level.ToString());
        m_LabelPower.SetTextEx(data.charinfo.mpvepower.ToString());
        // The head portrait comes from the job table entry for the record's profession, not from
        // the character record itself.
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)data.pro_info.pro);
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(job.Head), true);
        string strHeadFrame = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName((int)data.charinfo.headframe);
        if (data.charinfo.name.Equals(PlayerData.Instance.Name))
        {
            m_SpriteDI.SetColorEx(new Color(0.5725f, 0.7925f, 0f));
            // The exit button is shown only on the player's own card and hidden for other members.
            m_BtnExit.SetActiveEx(true);
        }
        else
        {
            m_SpriteDI.SetColorEx(Color.white);
            m_BtnExit.SetActiveEx(false);
        }

        // An empty or invalid frame name hides the frame texture instead of leaving whatever frame
        // it last showed.
        if (StringHelper.Valid(strHeadFrame))
        {
            _HeadFrame.SetActiveEx(true);
            _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(strHeadFrame), false);
        }
        else
            _HeadFrame.SetActiveEx(false);

        m_SpriteLogo.SetSpriteEx(m_DicLogoName[job.JobLoaction], false);
    }

    public void ExitTeam()
    {
        if (DelegateExitTeam != null)
            DelegateExitTeam();
    }
    /// <summary>
    /// Clicks on the player's own card are swallowed. For any other member, the stored record is
    /// handed to DelegateBtnPlayer if one is set.
    /// </summary>
    public void BtnMember()
    {
        if (Playerinfo.charinfo.name.Equals(PlayerData.Instance.Name))
            return;
        if (DelegateBtnPlayer != null)
            DelegateBtnPlayer (Playerinfo);
    }
}
