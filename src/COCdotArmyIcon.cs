/*
 * Fills one army entry with name, level, head frame, portrait, camp badge, HP bar and power from a
 * CampFightPlayInfo.
 */
using UnityEngine;
using clientmsg;

public class COCdotArmyIcon : MonoBehaviour
{
    [SerializeField] UILabel _LabelName;
    [SerializeField] UILabel _LabelLevel;
    [SerializeField] UITexture _SpriteHead;
    [SerializeField] UITexture _HeadFrame;
    [SerializeField] UISprite _SpriteLMdi;
    [SerializeField] UISprite _SpriteBLdi;
    [SerializeField] UISprite _SpriteHp;
    [SerializeField] UILabel _LabelHp;
    [SerializeField] UILabel _LabelFightValue;

    /// <summary>
    /// If the info or its fight attributes are missing, the method returns at once and the widgets
    /// keep whatever they showed before.
    /// </summary>
    public void Init(CampFightPlayInfo info)
    {
        if (null == info)
        {
            return;
        }

        if(null == info.fight_attribute)
        {
            return;
        }
        _LabelName.SetTextEx(info.name);
        _LabelLevel.SetTextEx(info.level.ToString());
        SetFrame(_HeadFrame, (int)info.headframe);
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.head)), true);

        // Camp 1 shows the LM badge and camp 2 the BL badge. Any other value hides both.
        _SpriteLMdi.gameObject.SetActiveEx(1 == info.camp);
        _SpriteBLdi.gameObject.SetActiveEx(2 == info.camp);

        // The HP ratio is current over max; for example, 750 of 1000 gives a 0.75 fill and the
        // label "75.00%". Only the fill is clamped, so the label can show values outside 0–100%.
        float nCurHp = (float)info.fight_attribute.cur_hp * 1.0f / (float)info.fight_attribute.max_hp;
        _SpriteHp.fillAmount = Mathf.Clamp01(nCurHp);
        _LabelHp.SetTextEx(nCurHp.ToString("0.00%"));
        _LabelFightValue.SetTextEx(info.fight_attribute.power.ToString());
    }

    /// <summary>
    /// An unknown frame id leaves the frame widget unchanged, and a frame without a valid icon
    /// hides it.
    /// </summary>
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
