/*
 * Drives one floor cell of a tower view. Init maps the floor to its ectype and stores the cell
 * index, monster camera and model root. It sets the floor label and the pass, current and
 * boss-type sprites, then spawns either the floor's monster model or a player model under the
 * root. The cell index chooses both the model's viewport position and the matching uvRect on the
 * monster texture. Clicks are passed out through OnTowerClik and OnTowerBoxClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UI_TowerFloor : MonoBehaviour
{
    public delegate void TowerHander(UI_TowerFloor floor);
    public delegate void TowerIntHander(int floor);
    [SerializeField]
    private UITexture _MosterTexture;
    [SerializeField]
    private UITexture _PlayerTexture;
    [SerializeField]
    private UISprite _SpriteFloorNormal;
    [SerializeField]
    private UISprite _SpriteFloorNormalFlag;
    [SerializeField]
    private UISprite _SpriteFloorBoss;
    [SerializeField]
    private UISprite _SpriteFloorBossFlag;
    [SerializeField]
    private UILabel _LabelFloor;
    [SerializeField]
    private GameObject _TowerFSBox;
    [SerializeField]
    private UILabel _LableName;
    [SerializeField]
    private GameObject _ReconmendGo;
    [SerializeField]
    private HeroHeadIcon _heroHeadIcon;
    [SerializeField]
    private UIGrid _GridReconmend;

    private Transform _BossRoot;
    private GameObject _Boss;
    private Camera _mosterCamera;
    private int _index;
    private int _EctypeId;
    private int _floor;

    public TowerHander OnTowerClik;
    public TowerIntHander OnTowerBoxClick;

    /// <summary>
    /// 层数
    /// </summary>
    public int Floor
    {
        get { return _floor; }
    }
    /// <summary>
    /// 层数对应的副本Id
    /// </summary>
    public int EctypeId
    {
        get { return _EctypeId; }
    }
    /// <summary>
    /// 当前在矩阵数组中的索引
    /// </summary>
    public int Index
    {
        get { return _index; }
        set { _index = value; }
    }

    /// <summary>
    ///  设置楼层信息
    /// </summary>
    /// <param name="index">在UI数组中的索引</param>
    /// <param name="mosterCamera"></param>
    /// <param name="BossRoot">模型父节点</param>
    /// <param name="floor">具体的楼层数</param>
    public void Init(int index, Camera mosterCamera, Transform BossRoot, int floor)
    {
        // An unmapped floor or a missing ectype returns before any field is set, so Floor and
        // EctypeId keep their earlier values.
        var ectypeid = CsharpSingleton<TowerData>.Instance.GetTowerEctypeIdFromFloor(floor);
        if (ectypeid == null)
        {
            return;
        }
        Ectype ect = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeid.Value);
        if (ect == null) { return; }
        _floor = floor;
        _BossRoot = BossRoot;
        _index = index;
        _EctypeId = ect.ectypeId;
        _mosterCamera = mosterCamera;

        bool IsPlayer = CsharpSingleton<TowerData>.Instance.IsPlayerFloorFromFloor(floor);
        // IsPass covers every floor up to the history maximum. IsCurrent holds only for the floor
        // right after TowerCurFloor; for example, TowerCurFloor 7 makes floor 8 current.
        bool IsPass = floor <= CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor;
        bool IsCurrent = CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1 == floor;
        _LabelFloor.SetTextEx(floor.ToString());
        _LabelFloor.SetActiveEx(true);
        _SpriteFloorNormalFlag.SetActiveEx(IsPass);
        // The boss flag shows for passed floors and for the current one; the normal flag shows
        // only for passed floors.
        _SpriteFloorBossFlag.SetActiveEx(IsPass ? true : IsCurrent);
        // IsPlayerFloorFromFloor picks the base sprite: the boss sprite for player floors, the
        // normal sprite otherwise.
        _SpriteFloorNormal.SetActiveEx(!IsPlayer);
        _SpriteFloorBoss.SetActiveEx(IsPlayer);

        // Monster floors hide the name label and load a model only when the ectype's tower-floor
        // monster has a non-blank model path.
        if (!IsPlayer)
        {
            var moster = GetEctypeBoss(ect);
            _LableName.SetActiveEx(false);
            if (!StringHelper.IsNullOrBlank(moster))
            {
                GetfloorModles(moster);
            }
        }
        else
        {
            var playerdata = CsharpSingleton<TowerData>.Instance.GetTowerPlayerFromFloor(floor);
            // When no tower player is stored for this floor, the local player's own master model
            // and name are shown instead.
            if (playerdata == null)
            {
                var ch = PlayerData.Instance.GetMasterEctype();
                // These early returns also skip the UV, recommended-hero and first-pass-box setup
                // below.
                if (ch == null) { return; }
                _LableName.SetTextEx(PlayerData.Instance.Name);
                _LableName.SetActiveEx(true);
                GetfloorModles(ch.Model);
            }
            else
            {
                var player = playerdata.Player;
                if (player == null) { return; }
                var ch = player.GetMasterArena();
                if (ch == null) { return; }
                _LableName.SetTextEx(player.Name);
                _LableName.SetActiveEx(true);
                GetfloorModles(ch.Model);
            }
        }

        SetMosterTextureRect();
        InitRecommendHeros();

        var record = PlayerData.Instance.m_HistoryRecord.GetLevelRecord(EctypeId);
        // The first-pass box shows only while the record has no pass and the ectype has a
        // FirstReward; a missing record counts as not passed.
        bool HasPassEctype = record != null ? record.PassCount >= 1 : false;
        bool IsFirstPass = !HasPassEctype && !(null == ect.FirstReward);
        _TowerFSBox.SetActiveEx(IsFirstPass);
    }


    public void OnBtnFirstThrough()
    {
        if (OnTowerBoxClick != null)
        {
            // Passes the floor number rather than this cell, unlike OnBtnFloor.
            OnTowerBoxClick(_floor);
        }
    }

    private void InitRecommendHeros()
    {
        // Looks the ectype up again from _EctypeId as set by Init. An empty recommendation list
        // hides the whole recommendation group.
        Ectype ect = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeId);
        if (ect == null) { return; }
        List<int> list = ect.ListProRecommend;
        if (ListHelper.IsNullOrEmpty(list))
        {
            _ReconmendGo.SetActive(false);
            return;
        }
        else { _ReconmendGo.SetActiveEx(true); }

        if (null == _heroHeadIcon)
        {
            Debug.LogError("Missing Mount Point HeroHeadIcon ");
            return;
        }
        // Old icons are detached as well as destroyed, because Destroy only takes effect at the
        // end of the frame; detaching keeps them out of the Reposition call below.
        List<Transform> childList = _GridReconmend.GetChildList();
        foreach (Transform child in childList)
        {
            _GridReconmend.RemoveChild(child);
            child.transform.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        for (int i = 0; i < list.Count; i++)
        {
            // Each recommended id gets a clone of the _heroHeadIcon template parented under the
            // grid. A failed clone returns before Reposition runs.
            HeroHeadIcon icon = UnityEngine.Object.Instantiate(_heroHeadIcon) as HeroHeadIcon;
            if (null == icon)
            {
                return;
            }
            icon.Init(list[i]);
            icon.SetNamePos(new Vector3(0, -68, 0));
            icon.SetActiveEx(true);
            icon.transform.InitParentAndTransform(_GridReconmend.transform);
        }
        _GridReconmend.Reposition();
    }
    /// <summary>
    /// 当前层数是否是玩家自身 
    /// </summary>
    /// <param name="value"></param>
    public void SetPlayer(bool value)
    {
        _PlayerTexture.SetActiveEx(value);
    }
    /// <summary>
    /// 使怪物消失
    /// </summary>
    public void CloseMoster()
    {
        if (null == _MosterTexture) { return; }
        // Collapses the texture's uvRect to zero size and hides the name; the loaded model itself
        // stays in place.
        Rect rect = new Rect(0, 0, 0, 0);
        _MosterTexture.uvRect = rect;
        _LableName.SetActiveEx(false);
    }

    public void Empty()
    {
        SetPlayer(false);
        _LabelFloor.SetTextEx(string.Empty);
        _LabelFloor.SetActiveEx(false);
        _LableName.SetTextEx(string.Empty);
        CloseMoster();
        _ReconmendGo.SetActive(false);
    }

    /// <summary>
    /// 设置怪物的贴图uv坐标
    /// </summary>
    private void SetMosterTextureRect()
    {
        if (null == _MosterTexture) { return; }
        // Four cells per row: column index % 4 steps x by 0.25, and row index / 4 steps y by one
        // third. For example, index 5 gives x = 0.29, y = 1/3.
        Rect rect = new Rect((float)(_index % 4) * 0.25f + 0.04f, (float)(_index / 4) * (1.0f / 3.0f), (1.0f / 6.0f), 0.1754386f);
        _MosterTexture.uvRect = rect;
    }

    public void OnBtnFloor()
    {
        if (OnTowerClik != null)
        {
            OnTowerClik(this);
        }
    }

    /// <summary>
    /// 设置模型在UV里面的对应的坐标
    /// </summary>
    /// <param name="mosterCamera"></param>
    private void SetMosterPos(Camera mosterCamera)
    {
        if (null != _Boss)
        {
            // Places the model in the camera viewport at the centre of its column, matching the uv
            // column; for example, index 5 gives viewport (0.375, 1/3).
            _Boss.transform.position = mosterCamera.ViewportToWorldPoint(new Vector3(((float)_index % 4.0f) * 0.25f + 0.125f, (float)(_index / 4) * (1.0f / 3.0f), 0));
        }
    }

    /// <summary>
    /// 获取当前副本楼层怪物的模型路径
    /// </summary>
    /// <param name="ectype"></param>
    /// <returns></returns>
    private string GetEctypeBoss(Ectype ectype)
    {
        // Returns an empty string when the ectype has no tower-floor monster, which Init treats as
        // no model.
        Monster info = ectype.GetTowerFloorModle();
        if (info == null)
        {
            return string.Empty;
        }
        return info.model;
    }
    /// <summary>
    /// 加载楼层模型
    /// </summary>
    private void GetfloorModles(string monsterPath)
    {
        if (StringHelper.IsNullOrBlank(monsterPath)) { return; }
        // The previous model is detached before its deferred Destroy, so only the new one sits
        // under _BossRoot.
        if (null != _Boss)
        {
            _Boss.transform.parent = null;
            UnityEngine.Object.Destroy(_Boss);
        }
        GameObject monster = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(monsterPath);
        if (null == monster)
        {
            return;
        }
        if (null != _BossRoot) { monster.transform.parent = _BossRoot; }
        // Models get a fixed 0.9 scale and a 130 degree yaw. SetMosterPos runs last and relies on
        // _index and _mosterCamera already being set by Init.
        monster.transform.localScale = Vector3.one * 0.9f;
        monster.transform.localRotation = Quaternion.Euler(new Vector3(0, 130, 0));
        _Boss = monster;
        SetMosterPos(_mosterCamera);
    }
}
