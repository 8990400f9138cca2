/*
 * Fills one scoreboard entry with identity, head frame, kills, deaths, conquests and camp badge.
 * It also places a VIP icon, which is created from a prefab on the first Init and reused on later
 * calls.
 */
using UnityEngine;
using clientmsg;

public class COCsuituationIcon : MonoBehaviour
{
    [SerializeField] UILabel _LabelName;
    [SerializeField] UILabel _LabelLevel;
    [SerializeField] UITexture _SpriteHead;
    [SerializeField] UITexture _HeadFrame;
    [SerializeField] UILabel _LabelKill;
    [SerializeField] UILabel _LabelDeath;
    [SerializeField] UILabel _LabelConquer;
    [SerializeField] UISprite _SpriteLMdi;
    [SerializeField] UISprite _SpriteBLdi;

    [SerializeField] UI_VIPIcon _prefabVipIcon;
    [SerializeField]  bool _useVipIconPos;
    [SerializeField]  Vector3 _vipIconPos;

    UI_VIPIcon _vipIcon;

    /// <summary>
    /// The clone takes the prefab's name, so the instance is named like the prefab instead of with
    /// Unity's "(Clone)" suffix.
    /// </summary>
    private void InitVipIcon()
    {
        _vipIcon = Instantiate(_prefabVipIcon) as UI_VIPIcon;
        _vipIcon.transform.InitParentAndTransform(transform);
        _vipIcon.name = _prefabVipIcon.name;
    }

    /// <summary>
    /// A null info returns before the VIP icon is created or updated.
    /// </summary>
    public void Init(CampFightPlayInfo info)
    {
        if (null == info)
        {
            return;
        }

        _LabelName.SetTextEx(info.name);
        _LabelLevel.SetTextEx(info.level.ToString());
        SetFrame(_HeadFrame, (int)info.headframe);
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.head)), true);
        _LabelKill.SetTextEx(info.kill_num.ToString());
        _LabelDeath.SetTextEx(info.dead_num.ToString());
        _LabelConquer.SetTextEx(info.conquer.ToString());

        // Camp 1 shows the LM badge and camp 2 the BL badge; any other value hides both.
        _SpriteLMdi.gameObject.SetActiveEx(1 == info.camp);
        _SpriteBLdi.gameObject.SetActiveEx(2 == info.camp);

        if (null == _vipIcon)
        {
            InitVipIcon();
        }

        // The inspector position is used when enabled; otherwise a fixed local offset of (240,
        // -35, 0) is applied on every Init.
        if (_useVipIconPos)
        {
            _vipIcon.transform.localPosition = _vipIconPos;
        }
        else
        {
            _vipIcon.transform.localPosition = new Vector3(240, -35, 0);
        }

        _vipIcon.Init((int)info.vip);
    }

    private void SetFrame(UITexture TextureFrame, int frameId)
    {
        Frame f = CsharpSingleton<DataLoad>.Instance.GetHeadFrame(frameId);
        if (null == f)
            return;

        if (!f.Icon.Valid())
        {
            TextureFrame.gameObject.SetActiveEx(false);
        }
        else
        {
            TextureFrame.gameObject.SetActiveEx(true);
            TextureFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(f.Icon), false);
        }
    }

}
