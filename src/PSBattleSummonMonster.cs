/*
 * A summoned monster whose stats come from the Summon table entry for its id, and which dies on
 * its own after a set life span. InitJobProperty fills attributes, HP and MP, range, effects,
 * model and skills at the level in _level. SetLevel rebuilds only attributes and HP/MP for a new
 * level. EnterBattleScene plays the born effect and schedules SummonDie, and EnterDeath stops the
 * born effect and, when there is a die effect, hides the model behind it.
 */
using UnityEngine;

/// <summary>
/// 召唤怪物
/// </summary>
public class PSBattleSummonMonster : PSBattleSummoner
{
    /// <summary>
    /// 生命时间
    /// </summary>
    private float _lifeDuration;

    /// <summary>
    /// 出生特效
    /// </summary>
    private string _bornEffect;

    /// <summary>
    /// 死亡特效
    /// </summary>
    private string _dieEffect;

    /// <summary>
    /// 召唤怪物等级
    /// </summary>
    private int _level;

    /// <summary>
    /// 设置召唤怪物等级
    /// </summary>
    public void SetLevel(int level)
    {
        _level = level;

        Summon summonData = CsharpSingleton<DataLoad>.Instance.GetSummon(_fightInfo.id);
        if (summonData == null)
        {
            return;
        }
        // The level is written into the Summon data object before the attributes are built from
        // it, so the attributes reflect the new level.
        summonData.level = _level;

        _fightInfo.level = summonData.level;
        baseAttribute = HeroAttribute.CreateFromSummon(summonData);
        fightAttribute = baseAttribute.Clone() as HeroAttribute;

        int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
        int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
        if (_isPVP)
        {
            // In PVP, max HP is scaled and truncated. For example, a ratio of 0.5 turns 1001 into
            // 500.
            maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
        }
        InitHp(maxHp, maxHp);
        InitMp(initMp);
    }

    /// <summary>
    /// 设置攻击距离
    /// </summary>
    /// <param name="attackDist">攻击距离</param>
    public void SetAttackDist(float attackDist)
    {
        _baseAttackDist = attackDist;
        _fightAttackDist = attackDist;
    }

    /// <summary>
    /// 初始化职业属性
    /// </summary>
    protected override void InitJobProperty(CPlayer cPlayer)
    {
        _fightInfo.roleType = RoleType.SummonMonster;

        Summon summonData = CsharpSingleton<DataLoad>.Instance.GetSummon(_fightInfo.id);
        if (summonData == null)
        {
            return;
        }
        summonData.level = _level;

        _fightInfo.level = summonData.level;
        baseAttribute = HeroAttribute.CreateFromSummon(summonData);
        fightAttribute = baseAttribute.Clone() as HeroAttribute;

        int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
        int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
        if (_isPVP)
        {
            maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
        }
        InitHp(maxHp, maxHp);
        InitMp(initMp);

        // The table range is divided by 1.2, so a range of 6 gives 5.
        _baseAttackDist = summonData.attackRange / 1.2f;
        _fightAttackDist = _baseAttackDist;

        _bornEffect = summonData.bornEffect;
        _dieEffect = summonData.dieEffect;

        _jobLocationType = summonData.jobLocationType;
        _modelName = summonData.model;
        _mass = summonData.mass;

        _listStartSkillId.Add(summonData.startSkillId);
        InitAllSkill(summonData.dicSkill);

        _lifeDuration = summonData.duration;
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    public override void EnterBattleScene()
    {
        base.EnterBattleScene();

        if (StringHelper.Valid(_bornEffect))
        {
            PlayUnLifeEffect(_bornEffect, 1);
        }

        // The life span counts from entering battle, on the role's own update type.
        GameInvoke(SummonDie, _lifeDuration, _updateType);
    }

    // 召唤物死亡
    void SummonDie()
    {
        // Skips roles that are already dead or dying, so the timeout cannot re-enter death.
        if (_isDie)
        {
            return;
        }
        if (_state == State.Death)
        {
            return;
        }

        ChangeState(State.Death);
    }

    /// <summary>
    /// 进入死亡
    /// </summary>
    protected override void EnterDeath()
    {
        base.EnterDeath();

        if (StringHelper.Valid(_bornEffect))
        {
            StopUnLifeEffect(_bornEffect);
        }

        if (StringHelper.Valid(_dieEffect))
        {
            HideRole();
            PlayLifeEffect(_dieEffect, 1);

			// The shadow effect is stopped when the bossShadowEffect setting is on or the role has
			// no aura effect name.
			if (PSPerformanceSetting.bossShadowEffect || !StringHelper.Valid(_auraEffectName))
			{
				StopUnLifeEffect(_shadowEffectName);
			}
        }
    }
}
