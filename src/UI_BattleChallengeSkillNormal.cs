/*
 * Shows one active or passive skill as a button with a cooldown sweep and a seconds countdown.
 * Init picks the starting look from the skill type, whether it is learned and IsChangeJob. Every
 * appearance then goes through SetState, which sets the effect, button, veils, gray tint and label
 * together. Clicking an active skill starts EnterCD, and Update runs the sweep until ExitCD. While
 * the skill is ready, Update also switches each frame between the lit and the glowing state
 * depending on whether the role may use the skill. Epilogue sets IsDie, which stops all further
 * updates.
 */
using UnityEngine;

public class UI_BattleChallengeSkillNormal : UI_BattleChallengeSkill
{
    [SerializeField]
    private GameObject _GameObjectEffect;
    [SerializeField]
    private UIButton _BtnSkill;
    [SerializeField]
    private UILabel _LabelValue;
    [SerializeField]
    private GameObject _PassivityFlagGo;

    private bool _isCooling;
    private float _startCdTimePoint;
    private float _CD;
    private bool IsDie;

    public override void Init(PSBattleRole role, int skillId, int level, float SkillCd, bool IsChangeJob = false)
    {
        base.Init(role, skillId, level, SkillCd);

        // Cooldown length in seconds, used as the divisor in Update.
        _CD = SkillCd;

        //主动技能
        if (_SkillType == SkillUIType.Active)
        {
            //已学习
            if (IsLearned())
            {
                if (IsChangeJob)
                {
                    // On a job change a learned active skill starts out usable and glowing;
                    // otherwise it starts gray and disabled until EnableChallengeSkill.
                    _isDisable = false;
                    this.SetState(enumStates.ShowLightEffect);
                }
                else
                {
                    _isDisable = true;
                    this.SetState(enumStates.ShowGray);
                }
                
            }
            else
            {
                _isDisable = true;
                this.SetState(enumStates.UnLearned);
            }

            _isCooling = false;
            MTExtensions.SetActiveEx(_PassivityFlagGo, false);
        }
        //被动技能
        else if (_SkillType == SkillUIType.Passivity)
        {
            _isCooling = false;
            // Passive skills are always flagged disabled, so Update and OnIconClick never treat
            // them as usable.
            _isDisable = true;

            if (IsLearned())
            {
                if (!IsChangeJob)
                {
                    this.SetState(enumStates.ShowGray);
                }
                else
                {
                    this.SetState(enumStates.ShowLight);
                }
            }
            else
            {
                this.SetState(enumStates.UnLearned);
            }

            MTExtensions.SetActiveEx(_PassivityFlagGo, true);
        }
    }

    private void SetIconClickEnable(bool value)
    {
        _BtnSkill.isEnabled = value;
    }

    protected override void Update()
    {
        base.Update();

        // Passive or unlearned skills get no cooldown and no per-frame state changes.
        if ((_SkillType == SkillUIType.Passivity) || !IsLearned() )
        {
            return;
        }

        if (_isPaused)
        {
            return;
        }

        if (IsDie)
        {
            return;
        }

        // 主动技能CD
        if (_isCooling)
        {
            float deltatime = GameTime.time - _startCdTimePoint;
            // With _CD 8 and 2 seconds elapsed, the proportion is 0.25, the fill is 0.75 and the
            // label shows 6.00. With _CD of 0, any positive elapsed time gives an infinite
            // proportion, so the cooldown ends that frame.
            float timeproportion = deltatime / _CD;
            _TextureiconVeil.fillAmount = 1 - timeproportion;
            NGUIExtensions.SetTextEx(_LabelValue, (_CD - deltatime).ToString("0.00"));

            if (timeproportion >= 1)
            {
                this.ExitCD();
            }
        }

        // Past this point the skill is ready, and its state is set again on every frame.
        if(_isDisable || _isCooling)
        {
            return;
        }

        if (IsRoleRestricted())
        {
            // ShowLight keeps the icon lit but turns the button off, so a skill the role cannot
            // use is visible but not clickable.
            this.SetState(enumStates.ShowLight);
        }
        else
        {
            this.SetState(enumStates.ShowLightEffect);
        }
    }

    public void EnterCD()
    {
        this.SetState(enumStates.CD);
        _startCdTimePoint = GameTime.time;
        _isCooling = true;

        // The scale is reset to normal while cooling, and ExitCD enlarges it to 1.02 to mark the
        // skill as ready again.
        this.gameObject.transform.localScale = Vector3.one;
    }

    public void ExitCD()
    {
        // If the skill was disabled during the cooldown, it ends gray rather than glowing.
        if (!_isDisable)
        {
            this.SetState(enumStates.ShowLightEffect);
        }
        else
        {
            this.SetState(enumStates.ShowGray);
        }
        _isCooling = false;

        this.gameObject.transform.localScale = Vector3.one * 1.02f;
    }

    #region 分级引导相关
    /// <summary>
    /// Counts calls to EnableChallengeSkill, which changes what the first call does.
    /// </summary>
    private int i = 0;
    public override void DisableChallengeSkill()
    {
        base.DisableChallengeSkill();

        if (_SkillType == SkillUIType.Active)
        {
            //已学习
            if (IsLearned())
            {
                // A running cooldown keeps its CD look; ExitCD later sets it gray because
                // _isDisable is now set.
                if (!_isCooling)
                {
                    this.SetState(enumStates.ShowGray);
                }
            }
            else
            {
                this.SetState(enumStates.UnLearned);
            }
        }
        else if (_SkillType == SkillUIType.Passivity)
        {
            //已学习
            if (IsLearned())
            {
                this.SetState(enumStates.ShowGray);
            }
            else
            {
                this.SetState(enumStates.UnLearned);
            }
        }
    }

    public override void EnableChallengeSkill()
    {
        base.EnableChallengeSkill();
        if (_SkillType == SkillUIType.Active)
        {
            //已学习
            if (IsLearned())
            {
                // Only the very first call, when it finds a learned active skill, starts a
                // cooldown instead of lighting the skill. A first call on a passive or unlearned
                // skill still raises i, so no later call starts that cooldown.
                if (i == 0)
                {
                    // The return skips the increment below, so the call is counted here.
                    EnterCD();
                    i++;
                    return;
                }
                if (!_isCooling)
                {
                    this.SetState(enumStates.ShowLightEffect);
                }
            }
            else
            {
                this.SetState(enumStates.UnLearned);
            }
        }
        else if (_SkillType == SkillUIType.Passivity)
        {
            //已学习
            if (IsLearned())
            {
                this.SetState(enumStates.ShowLight);
            }
            else
            {
                this.SetState(enumStates.UnLearned);
            }
        }
        i++;
    }
    #endregion

    public override void OnIconClick()
    {
        if (_isCooling)
        {
            return;
        }

        // 被动技能无法点击
        if (_SkillType == SkillUIType.Passivity)
        {
            return;
        }

        base.OnIconClick();

        // This repeats only the learned and enabled tests, not the role test done in the base. It
        // starts the cooldown after the delegate has run.
        if (IsLearned() && !_isDisable)
        {
            this.EnterCD();
        }
    }

    public override void Epilogue()
    {
        base.Epilogue();
        this.SetState(enumStates.None);
        // With IsDie set, Update returns early, so a running cooldown freezes and no ready state
        // is set again.
        IsDie = true;
    }

    public override void SetState(enumStates state)
    {
        switch (state)
        {
            case enumStates.None:

                // None leaves the gray tint as it is and only hides the effect and label, covers
                // the icon and turns the button off.
                MTExtensions.SetActiveEx(_GameObjectEffect, false);
                MTExtensions.SetActiveEx(_LabelValue, false);
                SetIconClickEnable(false);
                SetIconVeilsActive(true);
                MTExtensions.SetActiveEx(_LabelValue, false);
                

                break;

            case enumStates.ShowGray:
                MTExtensions.SetActiveEx(_GameObjectEffect, false);
                SetIconClickEnable(false);
                SetIconVeilsActive(true);
                // ShowGray differs from UnLearned only in this flag: the icon is not tinted and is
                // dimmed by the veils alone.
                SetIconGray(false);
                MTExtensions.SetActiveEx(_LabelValue, false);
                break;

            case enumStates.UnLearned:
                MTExtensions.SetActiveEx(_GameObjectEffect, false);
                SetIconClickEnable(false);
                SetIconVeilsActive(true);
                SetIconGray(true);
                MTExtensions.SetActiveEx(_LabelValue, false);
                break;

            case enumStates.ShowLight:
                MTExtensions.SetActiveEx(_GameObjectEffect, false);
                SetIconClickEnable(false);
                SetIconVeilsActive(false);
                SetIconGray(false);
                MTExtensions.SetActiveEx(_LabelValue, false);
                break;

            case enumStates.ShowLightEffect:
                MTExtensions.SetActiveEx(_GameObjectEffect, true);
                SetIconClickEnable(true);
                SetIconVeilsActive(false);
                SetIconGray(false);
                MTExtensions.SetActiveEx(_LabelValue, false);
                break;

            case enumStates.CD:
                MTExtensions.SetActiveEx(_GameObjectEffect, false);
                SetIconClickEnable(false);
                SetIconVeilsActive(true);
                SetIconGray(false);
                // Only the CD state shows the countdown label that Update writes.
                MTExtensions.SetActiveEx(_LabelValue, true);
                break;

            default:
                break;
        }
    }
}
