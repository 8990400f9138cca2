/*
 * Fills one battle record row for the local player. The LM-side widgets always show the player's
 * own camp and the BL-side widgets the enemy, so the record's lm and bl fields swap when the
 * player is in BL. The win/lose sprites and camp badges are chosen from that same point of view.
 * The fight time is shown as hours and minutes.
 */
using System;
using UnityEngine;
using clientmsg;

public class COCdotWarRecordIcon : MonoBehaviour
{
    [SerializeField] UILabel _LabelNameLM;
    [SerializeField] UILabel _LabelLevelLM;
    [SerializeField] UITexture _SpriteHeadLM;
    [SerializeField] UITexture _HeadFrameLM;

    [SerializeField] UILabel _LabelNameBL;
    [SerializeField] UILabel _LabelLevelBL;
    [SerializeField] UITexture _SpriteHeadBL;
    [SerializeField] UITexture _HeadFrameBL;

    [SerializeField] UISprite _SpriteWin;
    [SerializeField] UISprite _SpriteLost;

    [SerializeField] UISprite _SpriteDiLM;
    [SerializeField] UISprite _SpriteDiBL;

    [SerializeField] UISprite _SpriteHpLM;
    [SerializeField] UILabel _LabelHpLM;
    [SerializeField] UILabel _LabelHpDropLM;

    [SerializeField] UISprite _SpriteHpBL;
    [SerializeField] UILabel _LabelHpBL;
    [SerializeField] UILabel _LabelHpDropBL;

    [SerializeField] UILabel _LabelTime;

    /// <summary>
    /// A null record changes nothing. If the player's camp is neither LM nor BL, only the time
    /// label is updated.
    /// </summary>
    public void Init(CampFightRecord info)
    {
        if (null == info)
        {
            return;
        }

        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
        {
            _LabelNameLM.SetTextEx(info.lm_name);
            _LabelLevelLM.SetTextEx(info.lm_lv.ToString());
            SetFrame(_HeadFrameLM, (int)info.lm_headframe);
            _SpriteHeadLM.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.lm_head)), true);

            // The HP sprites are optional in the prefab, so they are null-checked; the labels are
            // not.
            if (null != _SpriteHpLM)
            {
                // The hp values are used directly as fill amounts and percent strings, so they are
                // fractions, e.g. 0.5 gives half a bar and "50.00%".
                _SpriteHpLM.fillAmount = info.lm_hp;
            }

            _LabelHpLM.SetTextEx(info.lm_hp.ToString("0.00%"));
            _LabelHpDropLM.SetTextEx(info.lm_drop_hp.ToString("0.00%"));

            _LabelNameBL.SetTextEx(info.bl_name);
            _LabelLevelBL.SetTextEx(info.bl_lv.ToString());
            SetFrame(_HeadFrameBL, (int)info.bl_headframe);
            _SpriteHeadBL.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.bl_head)), true);

            if (null != _SpriteHpBL)
            {
                _SpriteHpBL.fillAmount = info.bl_hp;
            }

            _LabelHpBL.SetTextEx(info.bl_hp.ToString("0.00%"));
            _LabelHpDropBL.SetTextEx(info.bl_drop_hp.ToString("0.00%"));

            // From the LM player's view, a BL win is shown as this row's loss.
            _SpriteLost.gameObject.SetActiveEx(info.bl_win);
            _SpriteWin.gameObject.SetActiveEx(!info.bl_win);

            _SpriteDiLM.gameObject.SetActiveEx(true);
            _SpriteDiBL.gameObject.SetActiveEx(false);
        }
        else if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {

             // For a BL player the BL data goes into the LM-side ("own") widgets and the LM data
             // into the enemy widgets.
             _LabelNameLM.SetTextEx(info.bl_name);
            _LabelLevelLM.SetTextEx(info.bl_lv.ToString());
            SetFrame(_HeadFrameLM, (int)info.bl_headframe);
            _SpriteHeadLM.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.bl_head)), true);

            if (null != _SpriteHpLM)
            {
                _SpriteHpLM.fillAmount = info.bl_hp;
            }

            _LabelHpLM.SetTextEx(info.bl_hp.ToString("0.00%"));
            _LabelHpDropLM.SetTextEx(info.bl_drop_hp.ToString("0.00%"));

            _LabelNameBL.SetTextEx(info.lm_name);
            _LabelLevelBL.SetTextEx(info.lm_lv.ToString());
            SetFrame(_HeadFrameBL, (int)info.lm_headframe);
            _SpriteHeadBL.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)info.lm_head)), true);

            if (null != _SpriteHpBL)
            {
                _SpriteHpBL.fillAmount = info.lm_hp;
            }

            _LabelHpBL.SetTextEx(info.lm_hp.ToString("0.00%"));
            _LabelHpDropBL.SetTextEx(info.lm_drop_hp.ToString("0.00%"));

            // From the BL player's view, a BL win is shown as a win.
            _SpriteLost.gameObject.SetActiveEx(!info.bl_win);
            _SpriteWin.gameObject.SetActiveEx(info.bl_win);

            _SpriteDiLM.gameObject.SetActiveEx(false);
            _SpriteDiBL.gameObject.SetActiveEx(true);
        }

        DateTime time = DateTimeHelper.FromTimestamp(info.fight_time);

        // D2 pads to two digits, so 9:05 shows as "09:05".
        _LabelTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}", time.Hour, time.Minute));
    }

    /// <summary>
    /// An unknown frame id leaves the frame untouched, and a frame without a valid icon hides it.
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
