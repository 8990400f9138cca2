/*
 * Shows one talent entry for a profession type: a skill icon, a background taken from the type's
 * JobRes, and a label with the type name and either the first hero's level or a tip. Clicks go to
 * DelegateClick with the icon itself, and the owner marks the chosen entry with SetSelect.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ProfessionTalentIcon : MonoBehaviour
{
    [SerializeField]
    SkillIcon _IconSkill;
    [SerializeField]
    UISprite _SpriteBack;
    [SerializeField]
    UISprite _SpriteSelect;
    [SerializeField]
    GameObject _SpriteBlack;
    [SerializeField]
    UILabel _LabelCur;
    public delegate void IconHandler(UI_ProfessionTalentIcon icon);
    public IconHandler DelegateClick;
    int _ProType;
    int _skillId;
    int _JobId;
    bool _IsUnLock;

    public int SeriesIndex {
        get { return _ProType; }
    }

    public int SkillId {
        get { return _skillId; }
    }

    public int JobId {
        get { return _JobId; }
    }

    public bool IsUnLock {
        get { return _IsUnLock; }
    }

    /// <summary>
    /// The fields are stored before the JobRes lookup, so the getters still return the given values
    /// when the lookup fails and the display is left unchanged.
    /// </summary>
    public void Init(int type, int skillId, int SkillLevel, bool IsUnLock, int jobId)
    {
        _ProType = type;
        _skillId = skillId;
        _IsUnLock = IsUnLock;
        _JobId = jobId;
        JobRes jobRes = DataLoad.Instance.GetJobResFromType(type);
        if( jobRes == null)
            return;

        _SpriteBack.SetSpriteEx(jobRes.ProImage2, true);
        string strName = "[ffff00]" + jobRes.ProName + "[-]";
        _IconSkill.Init(skillId, SkillLevel, 1, 0);

        List<CHero> LisHero = PlayerData.Instance.GetMasterFromType(type);       
        if (null == LisHero)
            return;
        if ( LisHero.Count < 1)
            _LabelCur.SetTextEx(strName + " " + DataLoad.Instance.GetClientTips("UI_ProfessionTalentIcon1"));
        else {
            if (null == LisHero[0])
                return;
            _LabelCur.SetTextEx(strName + " [ff8c00]Lv.[-]" + LisHero[0].Level.ToString());
        }
    }
    
    public void OnIconClick()
    {
        if (DelegateClick != null)
            DelegateClick(this);
    }

    /// <summary>
    /// The select sprite and the black overlay are always set opposite to each other, so an entry
    /// that is not selected is dimmed.
    /// </summary>
    public void SetSelect(bool value)
    {
        _SpriteSelect.SetActiveEx(value);
        _SpriteBlack.SetActiveEx(!value);
    }
}
