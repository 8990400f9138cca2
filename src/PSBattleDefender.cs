/*
 * Builds an enemy role from its Monster data record. It sets the role type, boss type, attributes,
 * HP, MP, attack range, effects, model and skills. HP comes from guild, raid or siege state when
 * the battle's ectype calls for it. The born effect plays on entering the battle scene and gives
 * way to the die effect on death.
 */
using System.Collections.Generic;
using UnityEngine;

public class PSBattleDefender : PSBattleRole
{
    private string _bornEffect;
    private string _dieEffect;
    private BossType _bossType;

    public BossType bossType
    {
        get { return _bossType; }
    }

    public void SetLevel(int level)
    {
        _fightInfo.level = level;
    }

    protected override void InitJobProperty(CPlayer cPlayer)
    {
        base.InitJobProperty(cPlayer);
        // With no Monster record the method returns after the base setup, so HP, MP, attack range,
        // effects and skills are not set from monster data.
        Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(_fightInfo.id);
        if (null == monster)
        {
            return;
        }
        if (monster.bossType == BossType.Glod)
        {
            _fightInfo.roleType = RoleType.BossGold;
        }
        else if (monster.bossType == BossType.Silver)
        {
            _fightInfo.roleType = RoleType.BossSilver;
        }
        else
        {
            _fightInfo.roleType = RoleType.Monster;
        }
        _bossType = monster.bossType;
        baseAttribute = HeroAttribute.CreateFromMonster(monster, _fightInfo.level);
        fightAttribute = baseAttribute.Clone() as HeroAttribute;
        // Both HP values start at the clamped MaxHp; the ectype branches below may replace them
        // before InitHp.
        int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
        int leftHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
        int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
        if (PSBattleCommon.ectypeType == EctypeType.Guild)
        {
            List<GuildNestMonster> bossList = CsharpSingleton<GuildData>.Instance.Ectype.MonsterList;
            for (int i = 0; i < bossList.Count; i++)
            {
                GuildNestMonster nestMonster = bossList[i];
                // In guild battles the remaining HP comes from the first nest monster matching
                // this role's position and group; maxHp keeps the monster's value.
                if (nestMonster.MonsterPos == _posId && nestMonster.MonsterSession == _groupId)
                {
                    leftHp = (int)nestMonster.MonsterHP;
                    break;
                }
            }
        }
        else if (PSBattleCommon.ectypeType == EctypeType.Raid)
        {
            // Raid roles use ROLE_MAX_HP as both maximum and remaining HP.
            maxHp = ROLE_MAX_HP;
            leftHp = ROLE_MAX_HP;
        }
        else if (PSBattleCommon.ectypeType == EctypeType.Siege)
        {
            // Siege bosses start from the shared current boss HP held in SiegeData.
            if (_fightInfo.roleType == RoleType.BossNormal ||
                _fightInfo.roleType == RoleType.BossSilver ||
                _fightInfo.roleType == RoleType.BossGold)
            {
                leftHp = (int)CsharpSingleton<SiegeData>.Instance.BossCurHp;
                if(CsharpSingleton<SiegeData>.Instance.IsCrayModel)
                {
                    // The percent is read in units of 0.0001, so a value of 2500 gives a final
                    // damage ratio of 1.25.
                    _finalDamageRatio = 1 + 0.0001f * (int)CsharpSingleton<SiegeData>.Instance.crazyBossAddDamagePercent;
                }
            }
        }
        InitHp(maxHp, leftHp);
        InitMp(initMp);
        // With monster.attackDist 6, the base and fight attack distances both start at 5.
        _baseAttackDist = monster.attackDist / 1.2f;
        _fightAttackDist = _baseAttackDist;
        _beHitRatio = monster.beHitRatio;
        _bornEffect = monster.bornEffect;
        _dieEffect = monster.dieEffect;
        _auraEffectName = monster.auraEffect;
        _jobLocationType = monster.jobLocationType;
        _modelName = monster.model;
        _mass = (int)monster.mass;
        _listStartSkillId.Add(monster.startSkillId);
        InitAllSkill(monster.dicSkill.ToInt());
    }

    public override void EnterBattleScene()
    {
        base.EnterBattleScene();
        if (_bornEffect.Valid())
        {
            PlayUnLifeEffect(_bornEffect, 1.0f);
        }
    }

    protected override void EnterDeath()
    {
        base.EnterDeath();
        // The born effect is stopped before the die effect plays, so the two are never shown
        // together.
        if (_bornEffect.Valid())
        {
            StopUnLifeEffect(_bornEffect);
        }
        if (_dieEffect.Valid())
        {
            PlayLifeEffect(_dieEffect, 1.0f);
        }
    }

    /// <summary>
    /// Draws a 0.2-unit cube at the hit point in the editor when that point is set.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (null != _beHitPoint)
        {
            Gizmos.color = new Color(33.0f / 255.0f, 30.0f / 255.0f, 85.0f / 255.0f);
            Gizmos.DrawCube(_beHitPoint.position, 0.2f * Vector3.one);
        }
    }
}
