/*
 * Shows one row of the world-boss damage ranking: name, head icon and frame, level, damage dealt,
 * VIP badge and rank marker. Awake creates the row's own VIP badge from a prefab and parents it
 * under the row. Init must therefore run after Awake so it can position and fill that badge. Ranks
 * 1 to 3 get medal sprites, and every other rank gets a numeric label.
 */
using UnityEngine;
using clientmsg;

public class SiegeRankIcon : MonoBehaviour
{
    #region UnityEditor Property
    [SerializeField] UILabel _LabelName;
    [SerializeField] UILabel _LabelHurtvalue;
    [SerializeField] UILabel _LabelLv;
    [SerializeField] UITexture _SpriteHead;
    [SerializeField]
    private UITexture _HeadFrame;
    [SerializeField] UILabel _labelRank;
    [SerializeField] UISprite _SpriteRank1;
    [SerializeField] UISprite _SpriteRank2;
    [SerializeField] UISprite _SpriteRank3;
    [SerializeField]
    private UI_VIPIcon _prefabVipIcon;
    
    private UI_VIPIcon _vipIcon;
    #endregion


    private void Awake()
    {
        // One badge is created per row and reused on every later Init call.
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
        _vipIcon.transform.InitParentAndTransform(transform);
        _vipIcon.name = _prefabVipIcon.name;
    }
    public void Init(BossRank rankData)
    {
        _LabelName.SetTextEx(rankData.char_name);
        _SpriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon((int)rankData.char_head)), false);
        _HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName((int)rankData.headframe)), false);
        SetRankFlag((int)rankData.rank);
        _LabelLv.SetTextEx(rankData.char_lv.ToString());

        _LabelHurtvalue.SetTextEx(rankData.world_boss_damage.ToString());

        _vipIcon.transform.localPosition = new Vector3(277, -33, 0);
        _vipIcon.Init((int)rankData.vip);
    }

    private void SetRankFlag(int rankNum)
    {
        // All markers are hidden first so a refilled row shows only one; rank 0 or any value above
        // 3 falls to the numeric label, e.g. 7 shows "7".
        _labelRank.SetActiveEx(false);
        _SpriteRank1.SetActiveEx(false);
        _SpriteRank2.SetActiveEx(false);
        _SpriteRank3.SetActiveEx(false);

        if (rankNum == 1)//金
        {
            _SpriteRank1.SetActiveEx(true);
        }
        else if (rankNum == 2)//银
        {
            _SpriteRank2.SetActiveEx(true);
        }
        else if (rankNum == 3)//铜
        {
            _SpriteRank3.SetActiveEx(true);
        }
        else  //名次
        {
            _labelRank.SetActiveEx(true);
            _labelRank.SetTextEx(rankNum.ToString());
        }
    }
}
