/*
 * Shows the challenge leaderboard for one ectype subtype. Init stores the subtype, sets the VIP
 * badge and requests the order info. The msgAckChallengeOrderInfo reply, received only while this
 * panel is enabled, is sorted by value, numbered from 1 and handed to the looping grid, whose item
 * callback fills each row. The self row always takes name, level, head and frame from PlayerData,
 * and is marked ranked only when the player's RoleID appears in the returned list.
 */
using System;
using System.Collections.Generic;
using clientmsg;
using UnityEngine;

public class UI_ChallengeRank : MonoBehaviour
{
    [SerializeField]
    private UI_ChallengeRankGrid _grad;

    [SerializeField]
    private UILabel _LableRankSelf;
    [SerializeField]
    private UILabel _LableValueSelf;
    [SerializeField]
    private UILabel _LableNameSelf;
    [SerializeField]
    private UILabel _LableLevelSelf;
    [SerializeField]
    private UILabel _LabelTypeSelf;
    [SerializeField]
    private UITexture _SpriteHeadSelf;

    [SerializeField]
    private UITexture _SpriteHeadFrame;// 新增需求，因为自己没有头像

    [SerializeField]
    private GameObject _GameObjectUnRank;
    [SerializeField]
    private GameObject _GameObjectRank;
    [SerializeField]
    private UILabel _LabelUnRankWords;

    [SerializeField]
    private Transform _transBackground;
    [SerializeField]
    private UI_VIPIcon _prefabVipIcon;
    /// <summary>
    /// A copy of the prefab made once in Awake under _transBackground, then reused by every Init.
    /// </summary>
    private UI_VIPIcon _vipIcon;

    /// <summary>
    /// Stored by Init and read by InitSelf when the reply arrives, so the self row's type label
    /// matches the request.
    /// </summary>
    private EctypeSubType _subtype;
    public delegate void DelegateLookup(LookupInfo info);
    public DelegateLookup OnDelegateLookup;
    void Awake()
    {
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
		_vipIcon.transform.InitParentAndTransform(_transBackground);
        _vipIcon.name = _prefabVipIcon.name;
    }

    void OnEnable()
    {
        MessageDispatcher.msgAckChallengeOrderInfo += OnMsgShowIcons;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckChallengeOrderInfo -= OnMsgShowIcons;
    }

    // 初始化排行榜
    public void Init(EctypeSubType subtype)
    {
        _subtype = subtype;
        // Reset on each Init, relative to _transBackground.
        _vipIcon.transform.localPosition = new Vector3(128,212, 0);
        _vipIcon.Init(PlayerData.Instance.Vip);
        // Row labels use the subtype returned in the reply, while the self label uses the stored
        // _subtype.
        NetMsg.Instance.SendMsgChallengeOrderInfo((int)subtype);
    }

    private void OnMsgShowIcons(msgAckChallengeOrderInfo msg)
    {
        // The self row is reset to unranked with value 0 before any null check, so a missing or
        // empty reply still clears the previous state.
        InitSelf(null, false);
        InitSelfRank(false);

        if (null == msg)
        {
            return;
        }

        if (null == msg.player_show)
        {
            return;
        }

        if (null == msg.player_show.rank_in)
        {
            return;
        }

        if (null == msg.player_show.rank_in.order_brief_info)
        {
            return;
        }

        List<ChallengeRankData> rank = new List<ChallengeRankData>();

        //按伤害排行
        msg.player_show.rank_in.order_brief_info.Sort((A, B) => { return (A.value != B.value) ? (int)(B.value - A.value) : (int)(A.char_id - B.char_id); });

        InitSelf(msg.player_show.self, false);
        InitSelfRank(false);
        for (int i = 0; i < msg.player_show.rank_in.order_brief_info.Count; i++)
        {
            // After sorting, index i means rank i+1, so a player at index 2 shows rank 3.
            if ((long)msg.player_show.rank_in.order_brief_info[i].char_id == PlayerData.Instance.RoleID)
            {
                InitSelfRank(true, i + 1);
            }

            rank.Add(new ChallengeRankData(msg.player_show.rank_in.order_brief_info[i], i + 1, (EctypeSubType)(int)msg.subtype));
        }

        // The grid calls OnItemInit for each row it fills.
        _grad.Init(rank, OnItemInit);
    }

    // 初始化排行榜
    private void OnItemInit(UI_ChallengeRankIcon icon, ChallengeRankData data)
    {
        if (null == icon)
        {
            return;
        }

        if (null == data)
        {
            return;
        }

        icon.Init(data);
    }

    /// <summary>
    /// Switches between the ranked and unranked objects. The rank defaults to 0, which is the text
    /// written when unranked.
    /// </summary>
    private void InitSelfRank(bool IsRank, int rank=0)
    {
        _GameObjectUnRank.SetActiveEx(!IsRank);
        _GameObjectRank.SetActiveEx(IsRank);
        _LabelUnRankWords.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeRank"));
        _LableRankSelf.SetTextEx(rank.ToString());
    }

    /// <summary>
    /// Name, level, head and frame come from PlayerData whatever msg holds. Only the value label
    /// depends on msg and falls back to "0" when it is null.
    /// </summary>
    private void InitSelf(clientmsg.SingleChallengeOrderInfo msg, bool IsRank, int rank = 0)
    {
        _LableNameSelf.SetTextEx(PlayerData.Instance.Name);
        _LableLevelSelf.SetTextEx(PlayerData.Instance.Level.ToString());
        _SpriteHeadSelf.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)));

        string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame);
        // When StringHelper.Valid rejects the frame name, the frame texture is hidden.
        if (StringHelper.Valid(headFrameName) == true)
        {
            _SpriteHeadFrame.SetActiveEx(true);
            _SpriteHeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
        }
        else
        {
            _SpriteHeadFrame.SetActiveEx(false);
        }

        SetRankName(_subtype);

        if (null != msg)
        {
            _LableValueSelf.SetTextEx(msg.value.ToString());
        }
        else
        {
            _LableValueSelf.SetTextEx("0");
        }
        
    }

    /// <summary>
    /// A subtype not listed here leaves the label's previous text in place.
    /// </summary>
    public void SetRankName(EctypeSubType subType)
    {
        if (subType == EctypeSubType.None)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeAll"));
        }

        if (subType == EctypeSubType.SoloCure)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloCure"));
        }

        if (subType == EctypeSubType.SoloDamage)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloDamage"));
        }

        if (subType == EctypeSubType.SoloDefend)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeSoloDefend"));
        }

        if (subType == EctypeSubType.TeamCure)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeTeamCure"));
        }

        if (subType == EctypeSubType.TeamKill)
        {
            _LabelTypeSelf.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChallengeTeamKill"));
        }
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
