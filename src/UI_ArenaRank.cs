/*
 * Shows an arena ranking list and a summary row for the local player. Init fills the summary from
 * the ArenaData and PlayerData singletons, then hands the list to a looping grid. The grid's
 * per-item callback links each icon's detail button to OnBtnDetail. A detail click sends a
 * view-other-data request. While the component is enabled it listens for the reply and passes it
 * on as a LookupInfo through OnDelegateLookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ArenaRank : MonoBehaviour
{
    [SerializeField]
    private ArenaRankGrid _grad;

    [SerializeField]
    private UILabel _LableRankSelf;

    [SerializeField]
    private UILabel _LableNameSelf;

    [SerializeField]
    private UILabel _LableLevelSelf;

    [SerializeField]
    private UITexture _SpriteHeadSelf;

    [SerializeField]
    private UITexture _SpriteHeadFrame;

    [SerializeField]
    private UISprite _SpriteUpSelf;

    [SerializeField]
    private UISprite _SpriteDownSelf;

    [SerializeField]
    private Transform _transBackground;

    [SerializeField]
    private UI_VIPIcon _prefabVipIcon;

    private UI_VIPIcon _vipIcon;

    public delegate void DelegateLookup(LookupInfo info);

    public UI_ArenaRank.DelegateLookup OnDelegateLookup;

    private void Awake()
    {
        // Creates one VIP icon from the prefab and parents it under the background; InitSelf later
        // positions and fills this instance.
        this._vipIcon = (UnityEngine.Object.Instantiate(this._prefabVipIcon) as UI_VIPIcon);
        this._vipIcon.transform.InitParentAndTransform(this._transBackground);
        this._vipIcon.name = this._prefabVipIcon.name;
    }

    private void OnEnable()
    {
        // The reply handler is attached only while the component is enabled and removed in
        // OnDisable, so replies that arrive while the panel is hidden are not passed on.
        MessageDispatcher.msgViewOtherDataRes += new MessageHandler<clientmsg.msgViewOtherDataRes>.DelegateProcess(this.OnMsgLookup);
    }

    private void OnDisable()
    {
        MessageDispatcher.msgViewOtherDataRes -= new MessageHandler<clientmsg.msgViewOtherDataRes>.DelegateProcess(this.OnMsgLookup);
    }

    public void Init(List<clientmsg.PVPDBData> Ranking)
    {
        // A null list leaves the whole panel untouched, including the self row; an empty list
        // still goes on to refresh the self row and the grid.
        if (Ranking == null)
        {
            return;
        }
        this.InitSelf();
        this._grad.Init(Ranking, new UI_LoopGrid<ArenaRankIcon, clientmsg.PVPDBData>.DelegateHandler(this.OnItemInit));
    }

    /// <summary>
    /// The grid calls this for each item it fills. A null icon or null data is skipped; otherwise
    /// the icon is filled and its detail callback is assigned, not added, so a reused icon keeps a
    /// single handler.
    /// </summary>
    private void OnItemInit(ArenaRankIcon icon, clientmsg.PVPDBData data)
    {
        if (null == icon)
        {
            return;
        }
        if (data == null)
        {
            return;
        }
        icon.Init(data);
        icon.OnDetailClik = new ArenaRankIcon.DetailHandler(this.OnBtnDetail);
    }

    private void InitSelf()
    {
        // Both arrows are hidden first so that only the one matching m_RankFlag shows; any other
        // flag value leaves both hidden.
        this._SpriteDownSelf.SetActiveEx(false);
        this._SpriteUpSelf.SetActiveEx(false);
        this._LableRankSelf.SetTextEx(CsharpSingleton<ArenaData>.Instance.m_SelfRank.ToString());
        switch (CsharpSingleton<ArenaData>.Instance.m_RankFlag)
        {
            case clientmsg.PVPUpOrDown.enumPVPUpOrDown_DOWN:
                this._SpriteDownSelf.SetActiveEx(true);
                break;
            case clientmsg.PVPUpOrDown.enumPVPUpOrDown_UP:
                this._SpriteUpSelf.SetActiveEx(true);
                break;
        }
        this._LableNameSelf.SetTextEx(PlayerData.Instance.Name);
        this._LableLevelSelf.SetTextEx(PlayerData.Instance.Level.ToString());
        this._SpriteHeadSelf.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);
        string headFrameName = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame);
        // If the frame name looked up from HeadFrame fails StringHelper.Valid, the frame is hidden
        // rather than given a texture.
        if (StringHelper.Valid(headFrameName))
        {
            this._SpriteHeadFrame.SetActiveEx(true);
            this._SpriteHeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(headFrameName), false);
        }
        else
        {
            this._SpriteHeadFrame.SetActiveEx(false);
        }
        // The position is reset on every InitSelf call, before the VIP level is applied.
        this._vipIcon.transform.localPosition = new Vector3(196f, 212f, 0f);
        this._vipIcon.Init(PlayerData.Instance.Vip);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }

    public void OnBtnDetail(ArenaRankIcon icon)
    {
        // Only sends the request; the result arrives later through OnMsgLookup.
        NetMsg.Instance.RequestViewOtherData(icon.RoleName, icon.RoleId);
    }

    private void OnMsgLookup(clientmsg.msgViewOtherDataRes msg)
    {
        // With no subscriber the reply is dropped. Any view-other-data reply raised while the
        // component is enabled is forwarded, including replies to requests made elsewhere.
        if (this.OnDelegateLookup != null)
        {
            LookupInfo obj = new LookupInfo(msg);
            this.OnDelegateLookup(obj);
        }
    }
}
