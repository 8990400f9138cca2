/*
 * Base class for one skill button in a challenge battle. It keeps the skill id, level, UI type and
 * owning role. It also gates clicks: a click is forwarded to DelegateClick only when the button is
 * enabled, the skill is learned and the role may use it. Subclasses supply the visuals through
 * SetState and the empty Aoyi hooks. They reuse SetIconGray and SetIconVeilsActive to build each
 * state.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_BattleChallengeSkill : PauseObject
{
    public enum enumStates
    {
        None = 0,
        UnLearned = 1,
        CD = 2,
        ShowGray = 3,
        ShowLight = 4,
        ShowLightEffect = 5,
    }
                                     
    public delegate void ClickHandler(UI_BattleChallengeSkill icon);
    public ClickHandler DelegateClick;

    [SerializeField]
    public UITexture _Textureicon;
    [SerializeField]
    public UITexture _TextureiconVeil;
    [SerializeField]
    private List<UIWidget> _listSpriteViels = new List<UIWidget>();

    public int SkillId;
    public int _level;
    protected bool _isDisable;
    protected SkillUIType _SkillType;
    protected PSBattleRole _role;

    /// <summary>
    /// The role is stored before the skill lookup. For an unknown skill id, _role is therefore
    /// replaced, while SkillId, _level, _SkillType and the icons keep their earlier values.
    /// </summary>
    public virtual void Init(PSBattleRole role, int skillId, int level, float SkillCd, bool IsCanUseInit = false)
    {
        this._role = role;

        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return;
        }

        this.SkillId = skillId;
        this._level = level;
        _SkillType = skill.uiFlag;
        NGUIExtensions.SetTextureEx(_Textureicon, CsharpSingleton<PSLoadPrefab>.Instance.GetIcon( skill.iconFile), true);
        NGUIExtensions.SetTextureEx(_TextureiconVeil, CsharpSingleton<PSLoadPrefab>.Instance.GetIcon( skill.iconFile), true);
    }

    protected void SetIconGray(bool value)
    {
        UIGrayController.ToGray(_Textureicon, value);
        UIGrayController.ToGray(_TextureiconVeil, value);
    }

    /// <summary>
    /// Every veil widget is toggled together, and the texture veil's fill is reset to 1 so that a
    /// cooldown sweep left part-way does not stay visible.
    /// </summary>
    protected void SetIconVeilsActive( bool value )
    {
        for (int i = 0; i < _listSpriteViels.Count; i++)
        {
            MTExtensions.SetActiveEx(_listSpriteViels[i], value);
        }

        if( null != _TextureiconVeil )
        {
            _TextureiconVeil.fillAmount = 1;
        }
    }

    protected  bool IsRoleRestricted()
    {
        // This needs Init to have run with a non-null role.
        return !_role.CanUseSkill(SkillId);
    }

    protected bool IsLearned()
    {
        // A skill counts as learned only when its data exists and its level is above zero.
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(SkillId);
        if (skill == null)
        {
            return false;
        }
        if (_level <= 0)
        {
            return false;
        }
        return true;
    }

    public virtual void DisableChallengeSkill()
    {
        _isDisable = true;
    }

    public virtual void EnableChallengeSkill()
    {
        _isDisable = false;
    }

    public virtual void EnableAoyi()
    {

    }

    public virtual void DisableAoyi()
    {
 
    }

    /// <summary>
    /// Checks run in a fixed order (disabled, learned, role) and any failure drops the click
    /// without feedback.
    /// </summary>
    public virtual void OnIconClick()
    {
        if (_isDisable)
        {
            return;
        }
        if (!IsLearned())
        {
            return;
        }
        if(IsRoleRestricted())
        {
            return;
        }

        if (DelegateClick != null)
        {
            DelegateClick(this);
        }
    }

    public virtual void Epilogue()
    {
        // The texture veil is activated here as well as the widget list, which covers the icon
        // fully.
        MTExtensions.SetActiveEx(_TextureiconVeil, true);
        SetIconVeilsActive(true);
    }

    public virtual void SetState(enumStates state)
    {

    }
}
