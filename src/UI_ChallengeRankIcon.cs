/*
 * Renders one leaderboard row from ChallengeRankData: name, level, value, head icon, head frame,
 * VIP badge and subtype label. Ranks 1 to 3 show a sprite instead of the number label. The VIP
 * badge is a prefab copy made once in Awake and repositioned on each Init. OnBtnDetail forwards a
 * tap to OnDetailClik with this row.
 */
using UnityEngine;
using clientmsg;
using ProtoBuf;

//竞技场排行榜
public class UI_ChallengeRankIcon : MonoBehaviour
{
    [SerializeField] // 玩家名字
    private UILabel _LabelName;

    [SerializeField] // 玩家等级
    private UILabel _LabelLevel;

    [SerializeField] // 排名
    private UILabel _LabelRank;

    [SerializeField] // 积分数
    private UILabel _LabelValue;

    [SerializeField] // 排名
    private UISprite _SpriteRankNum;

    [SerializeField] // 玩家头像
    private UITexture _SpriteHead;

    [SerializeField] // 玩家头像框
    private UITexture _HeadFrame;

    [SerializeField] // 排行榜类型
    private UILabel _LabelType;

    [SerializeField]
    private UI_VIPIcon _prefabVipIcon;
    private UI_VIPIcon _vipIcon;

    public delegate void DetailHandler(UI_ChallengeRankIcon icon);
    public DetailHandler OnDetailClik;

    /// <summary>
    /// Set from char_name in Init and exposed through RoleName.
    /// </summary>
    private string m_RoleName;
    
    public string RoleName
    {
        get { return m_RoleName; }
        set { m_RoleName = value; }
    }

    void Awake()
    {
       
        // Each row makes its own badge once under its own transform, so repeated Init calls reuse
        // it.
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
        _vipIcon.transform.InitParentAndTransform(this.transform);
        _vipIcon.name = _prefabVipIcon.name;
    }


    // 刷新竞技场列表小图标的数据
    public void Init(ChallengeRankData data)
    {
        // A null Msg leaves the row's previous contents in place.
        if (null == data.Msg)
        {
            return;
        }

        m_RoleName = data.Msg.char_name;

        _LabelName.SetTextEx(data.Msg.char_name);
        _LabelLevel.SetTextEx(data.Msg.level.ToString());
        _LabelValue.SetTextEx(data.Msg.value.ToString());
        SetRankNum(data.RankNum);

        // head is cast to int for the DataLoad lookup, and the result is loaded as a texture by
        // PSLoadPrefab.
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)data.Msg.head)));

        SetRankName(data.SubType);

        // head_frame is cast to int, and a name rejected by StringHelper.Valid hides the frame.
        string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName((int)data.Msg.head_frame);
        if (StringHelper.Valid(headFrameName) == true)
        {
            _HeadFrame.SetActiveEx(true);
            _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
        }
        else
        {
            _HeadFrame.SetActiveEx(false);
        }

        _vipIcon.transform.localPosition = new Vector3(525, -52, 0);
        _vipIcon.Init((int)data.Msg.vip);
    }

    // 排行
    public void SetRankNum(int rank)
    {
        // A row without a rank sprite skips the method, so its number label is not updated either.
        if (null == _SpriteRankNum)
        {
            return;
        }
        // The top three use the sprites jjc-1 to jjc-3 and hide the number label. Rank 4, for
        // example, shows the label "4" and hides the sprite.
        if (rank == 1)
        {
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-1");
            _LabelRank.SetActiveEx(false);
        }
        else if (rank == 2)
        {
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-2");
            _LabelRank.SetActiveEx(false);
        }
        else if (rank == 3)
        {
            _SpriteRankNum.SetActiveEx(true);
            _SpriteRankNum.SetSpriteEx("jjc-3");
            _LabelRank.SetActiveEx(false);
        }
        else
        {
            _LabelRank.SetActiveEx(true);
            _LabelRank.SetTextEx(rank.ToString());
            _SpriteRankNum.SetActiveEx(false);
        }
    }

    /// <summary>
    /// A subtype not listed here leaves the label's previous text in place.
    /// </summary>
    public void SetRankName(EctypeSubType subType)
    {
        if (subType == EctypeSubType.None)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeAll"));
        }

        if (subType == EctypeSubType.SoloCure)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloCure"));
        }

        if (subType == EctypeSubType.SoloDamage)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloDamage"));
        }

        if (subType == EctypeSubType.SoloDefend)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloDefend"));
        }

        if (subType == EctypeSubType.TeamCure)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeTeamCure"));
        }

        if (subType == EctypeSubType.TeamKill)
        {
            _LabelType.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeTeamKill"));
        }
    }

    public void OnBtnDetail()
    {
        // Does nothing when no handler is assigned.
        if (OnDetailClik != null)
        {
            OnDetailClik(this);
        }
    }
}
