/*
 * Defines the battle role's state enum, event delegate types, per-attacker hate records and
 * per-skill cooldown records, together with the role's revive, lifesteal, effect relay,
 * screen-shake, teleport and forced-action logic. Each positive hit goes through AddHate, which
 * numbers it with a counter shared by all attackers, so a HateInfo holds both an attacker's total
 * damage and the number of its latest hit. The effect, sound and voice methods only raise the
 * matching On_* event when something is subscribed. Screen shakes and teleports are scheduled with
 * GameInvoke, and their handlers are kept in lists so they can be cancelled later. EnterTeleport
 * relies on the current skill's selected targets to place the shape children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗角色
/// </summary>
public partial class PSBattleRole : PauseObject, System.IComparable
{
    /// <summary>
    /// 角色状态
    /// </summary>
    public enum State
    {
        None,
        Idle,
        Run,
        PreAttack,
        Attack,
        BeHit,
        Drawing,
        Death,
        Win,
        TeamRun,
        TryAttack,
        Floating,
        Charge,
        Wait,
        WaitRevive,
    }

    /// <summary>
    /// 显示战斗飘字代理
    /// </summary>
    public delegate void ShowTextHandler(int statusId, FightShowText fightShowText);

    #region 事件

    #region 创建角色
    /// <summary>
    /// 空代理
    /// </summary>
    public delegate void VoidHandler();

    /// <summary>
    /// 整形代理
    /// </summary>
    public delegate void IntHandler(int intValue);

    /// <summary>
    /// 字符串代理
    /// </summary>
    public delegate void StringHandler(string stringValue);

    /// <summary>
    /// 角色代理
    /// </summary>
    public delegate void RoleHandler(PSBattleRole role);

    /// <summary>
    /// 角色整形代理
    /// </summary>
    public delegate void RoleIntHandler(PSBattleRole role, int intValue);

    /// <summary>
    /// 声音代理
    /// </summary>
    public delegate void VoiceHandler(string modelName, VoiceType voiceType);

    /// <summary>
    /// 特效代理【动作名|动作速度】
    /// </summary>
    public delegate void EffectHandler(string effectName, float playSpeed = 1);

    /// <summary>
    /// 技能特效代理【技能对象|动作名|动作速度】
    /// </summary>
    public delegate void SkillEffectHandler(FightSkill fightSkill, string effectName, float playSpeed = 1);

    /// <summary>
    /// 状态特效代理【状态对象|动作名|动作速度】
    /// </summary>
    public delegate void StatusEffectHandler(FightBuff fightBuff, string effectName, float playSpeed = 1);

    /// <summary>
    /// 收到伤害代理【伤害值，是暴击，是强制飘字】
    /// </summary>
    public delegate void UIHpHandler(int damage, bool isCrit, bool isShowDamage);

    #endregion

    #endregion

    /// <summary>
    /// 仇恨信息
    /// </summary>
    public class HateInfo
    {
        /// <summary>
        /// Damage from one attacker to this role. hateValue is the running sum, and hateId is the
        /// number of this attacker's most recent hit. A higher hateId means a more recent attacker.
        /// </summary>
        private int _roleFightId;
        private int _allDamageValue;
        private int _lastDamageId;

        public HateInfo(int roleFightId)
        {
            _roleFightId = roleFightId;
            _allDamageValue = 0;
            _lastDamageId = 0;
        }

        /// <summary>
        /// 战斗ID
        /// </summary>
        public int roleFightId
        {
            get { return _roleFightId; }
        }

        /// <summary>
        /// 仇恨ID
        /// </summary>
        public int hateId
        {
            get { return _lastDamageId; }
        }

        /// <summary>
        /// 仇恨值
        /// </summary>
        public int hateValue
        {
            get { return _allDamageValue; }
        }

        /// <summary>
        /// 添加伤害
        /// </summary>
        public void AddDamage(int damageId, int damageValue)
        {
            // The hit number comes from the owner's shared counter, so it grows with every hit
            // from any attacker. For example, A hits for 100 (#1), B for 50 (#2), then A for 30
            // (#3): A ends with value 130 and id 3, and B with value 50 and id 2.
            _lastDamageId = damageId;
            _allDamageValue += damageValue;
        }
    }

    /// <summary>
    /// 技能信息
    /// </summary>
    public class SkillInfo
    {
        private PauseTimer _pauseTimer;

        /// <summary>
        /// 技能id
        /// </summary>
        private int _id;
        /// <summary>
        /// 技能等级
        /// </summary>
        private int _level;
        /// <summary>
        /// CD
        /// </summary>
        private float _cd;
        /// <summary>
        /// 使用时间点
        /// </summary>
        private float _usePointTime;
        /// <summary>
        /// 是否物攻技能
        /// </summary>
        private bool _isPhySkill;
        /// <summary>
        /// 属性
        /// </summary>
        private HeroAttribute _heroAttribute;
        /// <summary>
        /// cd计算公式
        /// </summary>
        private string _cdFormula;
        /// <summary>
        /// 次数
        /// </summary>
        private int _count = 0;

        /// <summary>
        /// The use time starts at the current fixedTime, so a new skill counts as not cooled until
        /// its first cooldown has passed, unless that cooldown is zero or less.
        /// </summary>
        public SkillInfo(PauseTimer pauseTimer, int id, int level, string cdFormula, HeroAttribute attr)
        {
            _pauseTimer = pauseTimer;

            _id = id;
            _level = level;
            _cdFormula = cdFormula;
            _heroAttribute = attr;
            _usePointTime = pauseTimer.fixedTime;

            // Worked out once here. It is false when no Skill data exists for the id.
            _isPhySkill = IsPhySkill(id, attr);

            _count = 0;
            // The formula result is scaled by 0.001, so a result of 1500 gives 1.5 in fixedTime
            // units. The use count is passed in, so the formula can give a different cooldown on
            // each use.
            _cd = 0.001f * FormulaHelper.ParseSkillCD(_cdFormula, _heroAttribute, _count);
        }

        /// <summary>
        /// 技能ID
        /// </summary>
        public int id
        {
            get { return _id; }
        }

        /// <summary>
        /// 技能等级
        /// </summary>
        public int level
        {
            get { return _level; }
        }

        /// <summary>
        /// 是否物攻技能
        /// </summary>
        public bool isPhySkill
        {
            get { return _isPhySkill; }
        }

        /// <summary>
        /// 冷却完成
        /// </summary>
        public bool isCooled
        {
            // Elapsed time since the last Use (or since construction) compared with the current
            // cooldown. For example, used at 10.0 with _cd 1.5, it is cooled again from 11.5 on.
            get { return _pauseTimer.fixedTime - _usePointTime >= _cd; }
        }

        /// <summary>
        /// 使用一次
        /// </summary>
        public void Use()
        {
            // Restarts the cooldown from now, then recomputes it with the raised count, so the
            // next wait reflects this use.
            _usePointTime = _pauseTimer.fixedTime;
            _count++;
            _cd = 0.001f * FormulaHelper.ParseSkillCD(_cdFormula, _heroAttribute, _count);
        }

        // 是否物攻技能
        private bool IsPhySkill(int skillId, HeroAttribute attr)
        {
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
            if (skill == null)
            {
                return false;
            }

            return FightSkill.IsPhy(skill, attr);
        }
    }

    // 添加仇恨
    private void AddHate(int roleFightId, int damageValue)
    {
        // Zero or negative damage, such as heals, adds no hate and does not advance the hit
        // counter.
        if (damageValue <= 0)
        {
            return;
        }

        _beDamageId++;

        // 创建
        if (!_dicHateInfo.ContainsKey(roleFightId))
        {
            // The first positive hit from an attacker creates its record, and later hits add to
            // it.
            _dicHateInfo[roleFightId] = new HateInfo(roleFightId);
        }

        // 累计
        _dicHateInfo[roleFightId].AddDamage(_beDamageId, damageValue);
    }

    // 清空仇恨
    private void ClearHate()
    {
        // Resets both the per-attacker records and the shared hit counter, so numbering restarts
        // at 1.
        _beDamageId = 0;
        _dicHateInfo.Clear();
    }

    /// <summary>
    /// 总共复活次数
    /// </summary>
    public int totalReviveNum
    {
        get { return _totalReviveNum; }
    }

    // 是否使用复活
    private bool UseRevive(out int reviveHp, out float reviveDelay)
    {
        // Both outputs stay zero whenever the method returns false.
        reviveHp = 0;
        reviveDelay = 0;

        if (IsWorkBuffType(BuffType.Revive))
        {
            // The buff list is copied before sorting, so the stored order in _dicFightBuff is left
            // as it is.
            List<FightBuff> listFightBuff = new List<FightBuff>(_dicFightBuff[BuffType.Revive]);
            listFightBuff.Sort(delegate(FightBuff a, FightBuff b)
            {
                // Ascending remaining time, so the revive buff closest to running out is tried
                // first.
                return a.surplusTime.CompareTo(b.surplusTime);
            }); // 排序(小到大)

            for (int i = 0; i < listFightBuff.Count; i++)
            {
                FightBuff fightBuff = listFightBuff[i];
                if (!fightBuff.isWork)
                {
                    continue;
                }

                // The heal amount comes from the base max HP, not the fight attributes. The first
                // working buff that yields more than zero wins.
                reviveHp = fightBuff.UseReviveHp((int)baseAttribute.GetClampValue(AttrType.MaxHp));
                if (reviveHp > 0)
                {
                    // The buff's delay is scaled by 0.0001, which differs from the 0.001 scale
                    // used for shake delays.
                    reviveDelay = 0.0001f * fightBuff.reviveDelay;

                    if (fightBuff.status.listSpecialStr.Count > 0)
                    {
                        // Only replaced when the buff's status has special strings. Otherwise the
                        // previous _reviveEffectName stays.
                        _reviveEffectName = fightBuff.status.listSpecialStr[0];
                    }

                    return true;
                }
            }
        }

        return false;
    }

    // 复活
    private void Revive()
    {
        _totalReviveNum++;
        // Heals by passing the negated _reviveHp field as the damage value, the same way the
        // lifesteal methods heal. The field, not UseRevive's out value, is used here.
        DealDamage(this, 0, -_reviveHp, 0, false, false, false, true);
        PlayLifeEffect(_reviveEffectName, 1);

        if (_isBattling)
        {
            // A revived role goes back to running if the battle is on, and to idle otherwise.
            ChangeState(State.Run);
        }
        else
        {
            ChangeState(State.Idle);
        }
    }

    /// <summary>
    /// 吸血
    /// </summary>
    public void HitAddHp(int damage)
    {
        if (damage <= 0)
        {
            return;
        }

        // The percent is in units of 1/10000 and the amount is negated when passed on so the result is a heal.
        // For example, 1000 damage at 500 (5%) with a flat 10 gives a 60 HP heal.
        int addHpValue = Mathf.CeilToInt(damage * 0.0001f * (int)fightAttribute.GetClampValue(AttrType.HitAddHpPercent))
            + (int)fightAttribute.GetClampValue(AttrType.HitAddHpValue);
        DealDamage(this, 0, -addHpValue, 0, false, false, false, true);
    }

    /// <summary>
    /// 被击吸
    /// </summary>
    public void BeHitAddHp(int damage)
    {
        if (damage <= 0)
        {
            return;
        }

        // Same scheme as HitAddHp but with the BeHit attributes. Only the percent part is rounded
        // up: 333 damage at 100 gives 3.33, which becomes 4, plus the flat value. If both
        // attributes are zero, a heal of 0 is still passed to DealDamage.
        int addHpValue = Mathf.CeilToInt(damage * 0.0001f * (int)fightAttribute.GetClampValue(AttrType.BeHitAddHpPercent))
            + (int)fightAttribute.GetClampValue(AttrType.BeHitAddHpValue);
        DealDamage(this, 0, -addHpValue, 0, false, false, false, true);
    }

    /// <summary>
    /// 创建特效
    /// </summary>
    void InitEffect()
    {
        // The cast effect depends on which side the role is on.
        _normalSkillAttachEffectName = _isLeftRole ? CASTSKILL_LEFT : CASTSKILL_RIGHT;

        ShadowBase.ShadowType shadowType = _mapInfo.shadowType;
        if (shadowType == ShadowBase.ShadowType.Quad)
        {
            // Quad shadows get the quad effect, and every other shadow type uses the projector
            // effect.
            _shadowEffectName = SHADOW_QUAD;
        }
        else
        {
            _shadowEffectName = SHADOW_PROJECTOR;
        }
    }

    /// <summary>
    /// 播放生命周期内的特效
    /// </summary>
    public void PlayLifeEffect(string effectName, float playSpeed = 1f)
    {
        // Each relay below does nothing when no handler is subscribed to its event.
        if (null != On_PlayLifeEffect)
        {
            On_PlayLifeEffect(effectName, playSpeed);
        }
    }

    /// <summary>
    /// 播放非生命周期内的特效
    /// </summary>
    public void PlayUnLifeEffect(string effectName, float playSpeed = 1f)
    {
        if (null != On_PlayUnLifeEffect)
        {
            On_PlayUnLifeEffect(effectName, playSpeed);
        }
    }

    /// <summary>
    /// 提前关闭非生命周期内的特效
    /// </summary>
    public void StopUnLifeEffect(string effectName)
    {
        if (null != On_StopUnLifeEffect)
        {
            On_StopUnLifeEffect(effectName);
        }
    }

    /// <summary>
    /// 播放受击特效[只支持一键，多条时需要自己设置间隔时间]
    /// </summary>
    public void PlayBeHitEffect(string effectName, float playSpeed)
    {
        if (null != On_PlayBeHitEffect)
        {
            On_PlayBeHitEffect(effectName, playSpeed);
        }
    }

    /// <summary>
    /// 提前关闭受击特效
    /// </summary>
    public void StopBeHitEffect(string effectName)
    {
        if (null != On_StopBeHitEffect)
        {
            On_StopBeHitEffect(effectName);
        }
    }

    /// <summary>
    /// 播放技能特效
    /// </summary>
    public void PlaySkillEffect(FightSkill fightSkill, string effectName, float playSpeed)
    {
        if (null != On_PlaySkillEffect)
        {
            On_PlaySkillEffect(fightSkill, effectName, playSpeed);
        }
    }

    /// <summary>
    /// 停止技能特效
    /// </summary>
    public void StopSkillEffect(FightSkill fightSkill, string effectName)
    {
        if (null != On_StopSkillEffect)
        {
            On_StopSkillEffect(fightSkill, effectName);
        }
    }

    /// <summary>
    /// 播放状态特效
    /// </summary>
    public void PlayStatusEffect(FightBuff fightBuff, string effectName, float playSpeed)
    {
        if (null != On_PlayStatusEffect)
        {
            On_PlayStatusEffect(fightBuff, effectName, playSpeed);
        }

        // Halo buffs, and statuses without isShowDamage, raise no buff text.
        if (!fightBuff.isHalo && fightBuff.status.isShowDamage)
        {
            BuffShowText(fightBuff.id);
        }
    }

    /// <summary>
    /// 停止状态特效
    /// </summary>
    public void StopStatusEffect(FightBuff fightBuff, string effectName)
    {
        if (null != On_StopStatusEffect)
        {
            On_StopStatusEffect(fightBuff, effectName);
        }

        // Exit text is raised for every non-halo buff, whether or not its status had isShowDamage.
        if (!fightBuff.isHalo)
        {
            if (null != On_ExitShowText)
            {
                On_ExitShowText(fightBuff.id); // 如果是Halo类型的状态导致特效停止，跳过
            }
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySound(string name)
    {
        if (null != On_PlaySound)
        {
            On_PlaySound(name);
        }
    }

    /// <summary>
    /// 播放语音
    /// </summary>
    public void PlayVoice(VoiceType voiceType)
    {
        if (null != On_PlayVoice)
        {
            // The voice handler gets the role's model name along with the voice type.
            On_PlayVoice(_modelName, voiceType);
        }
    }

    /// <summary>
    /// 打断攻击振屏
    /// </summary>
    public void BreakAttackShake()
    {
        // Cancels only the shakes that are still pending from the last AttackShake call, then
        // forgets them.
        for (int i = 0; i < _listAttackShakeMethod.Count; i++)
        {
            CancelGameInvoke(_listAttackShakeMethod[i]);
        }
        _listAttackShakeMethod.Clear();
    }

    // 进攻晃动
    void AttackShake(Skill skill)
    {
        if (skill == null)
        {
            return;
        }
        // The list is reset before scheduling, so it holds only this skill's invokes for
        // BreakAttackShake.
        _listAttackShakeMethod.Clear();

        ShakeType shakeType = skill.shakeType;
        if (shakeType == ShakeType.None)
        {
            return;
        }

        for (int i = 0; i < skill.listQuakeDelay.Count; i++)
        {
            InvokeHander invoke = delegate
            {
                ShakeCamera(shakeType);
            };
            // One invoke per quake delay. Each delay is scaled by 0.001 and runs under
            // UpdateType.All, and every closure shares the captured shakeType.
            GameInvoke(invoke, 0.001f * skill.listQuakeDelay[i], PauseObject.UpdateType.All);
            _listAttackShakeMethod.Add(invoke);
        }
    }

    // 被击晃动
    void BeHitShake(Skill skill)
    {
        // Expects a non-null skill. The shake is scheduled with the raw beHitShakeDelay and is not
        // tracked, so BreakAttackShake cannot cancel it.
        ShakeType shakeType = skill.beHitShakeType;
        if (shakeType == ShakeType.None)
        {
            return;
        }
        
        // 播放受击震屏
        GameInvoke(delegate
        {
            ShakeCamera(shakeType);
        }, skill.beHitShakeDelay, PauseObject.UpdateType.All);
    }

    /// <summary>
    /// 尝试进入闪身
    /// </summary>
    void TryEnterTeleport(string animName)
    {
        if (!_roleAnim.IsTeleportAnim(animName))
        {
            return;
        }
        _listEnterTeleportMethod.Clear();

        int num = _roleAnim.GetTeleprotNum(animName);
        for (int i = 0; i < num; i++)
        {
            // These locals are declared inside the loop, so each closure captures its own point's
            // offsets.
            float delay = _roleAnim.GetTeleportTime(animName, i);
            Vector3 relativeOffset = _roleAnim.GetTeleportRelativeOffset(animName, i);
            Vector3 absoluteOffset = _roleAnim.GetTeleportAbsoluteOffset(animName, i);

            InvokeHander invoke = delegate
            {
                EnterTeleport(relativeOffset, absoluteOffset);
            };
            // Scheduled with the role's own update type, and kept so ResetTeloprotPos can cancel
            // the pending jumps.
            GameInvoke(invoke, delay, _updateType);
            _listEnterTeleportMethod.Add(invoke);
        }
    }

    // 进入闪身状态
    void EnterTeleport(Vector3 relativeOffset, Vector3 absoluteOffset)
    {
        if (_curFightSkill == null)
        {
            return;
        }

        // 必须先确定目标，才能确定位置
        PSBattleRole[] arrRole = _curFightSkill.GetSelectRoles();
        if (ArrayHelper.IsNullOrEmpty(arrRole))
        {
            return;
        }

        // Only the first selected target is used as the anchor.
        PSBattleRole victim = arrRole[0];
        if (null == victim)
        {
            return;
        }

        Vector3 axisX = victim.transform.right;
        Vector3 axisY = victim.transform.up;
        Vector3 axisZ = victim.transform.forward;
        float scaleX = Mathf.Abs(victim.transform.localScale.x);
        float scaleY = Mathf.Abs(victim.transform.localScale.y);
        float scaleZ = Mathf.Abs(victim.transform.localScale.z);
        // The offset is built in the victim's local axes. The relative part is scaled by the
        // absolute local scale and the absolute part is added unscaled. For example, relative z 1,
        // scale z 2 and absolute z 0.5 give 2.5 along the victim's forward.
        Vector3 absoluteOffsetPosition = axisX * (scaleX * (relativeOffset.x) + absoluteOffset.x)
                                       + axisY * (scaleY * (relativeOffset.y) + absoluteOffset.y)
                                       + axisZ * (scaleZ * (relativeOffset.z) + absoluteOffset.z);

        for (int i = 0; i < _listShapeChild.Count; i++)
        {
            // 闪身需要设置位置
            _listShapeChild[i].position = victim.behavePos + absoluteOffsetPosition;
        }
    }

    // 结束闪身状态
    void ExitTeleport(string animName)
    {
        if (!_roleAnim.IsTeleportAnim(animName))
        {
            return;
        }

        ResetTeloprotPos();
    }

    // 闪身位置复原
    void ResetTeloprotPos()
    {
        for (int i = 0; i < _listShapeChild.Count; i++)
        {
            // Destroyed or null children are skipped.
            if (null == _listShapeChild[i])
            {
                continue;
            }
            // Puts children back on the role's own transform, then cancels any teleport jumps
            // still pending.
            _listShapeChild[i].localPosition = Vector3.zero;
            _listShapeChild[i].localRotation = Quaternion.identity;
        }

        for (int i = 0; i < _listEnterTeleportMethod.Count; i++)
        {
            CancelGameInvoke(_listEnterTeleportMethod[i]);
        }

        _listEnterTeleportMethod.Clear();
    }

    /// <summary>
    /// 强制死亡
    /// </summary>
    public float ForceDie()
    {
        ChangeState(State.Death);

        // The returned time gives callers the death animation length plus 2 to wait before going
        // on.
        return GetAnimLength("Death") + 2; // 延后2秒
    }

    /// <summary>
    /// 强制使用技能
    /// </summary>
    public void ForceUseSkill(int skillId)
    {
        this._isForceSkill = true;
        this._forceSkillId = skillId;
        ChangeState(State.TryAttack);
    }

    /// <summary>
    /// 强制使用技能
    /// </summary>
    public void ForceUseSkill(SkillActType actType)
    {
        // The force flags are cleared first, so a call that finds no matching skill leaves no
        // forced skill pending.
        _isForceSkill = false;
        _forceSkillId = 0;

        // 查找满足条件的技能
        List<int> listSkillId = new List<int>();
        Dictionary<int, SkillInfo>.KeyCollection keys = _dicAllSkillInfo.Keys;
        foreach (int key in keys)
        {
            Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(key);
            if (skillData == null)
            {
                continue;
            }

            // Candidates must have skill data, be usable in the current shape and match the
            // requested act type.
            if (!FightSkill.CanUseInShape(skillData, _shapeId))
            {
                continue;
            }
            if (skillData.skillActType == actType)
            {
                listSkillId.Add(skillData.id);
            }
        }

        if (0 == listSkillId.Count)
        {
            return;
        }
        // Integer Random.Range excludes the upper bound, so every candidate has an equal chance.
        int index = Random.Range(0, listSkillId.Count);

        // 强制使用技能
        _isForceSkill = true;
        _forceSkillId = listSkillId[index];
        ChangeState(State.TryAttack);
    }
}
