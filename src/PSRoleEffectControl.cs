/*
 * Plays and stops a battle role's effects in response to the role's events. ConnDelegate and
 * DisConnDelegate add and remove the same set of handlers, and every handler comes down to Play or
 * StopEffect, keyed by effect name. Play gets an effect for the fx path from the effect manager,
 * places it at its bind point and records it under its name, so that StopEffect can force-stop
 * every instance of that name at once. GetFxNameList and GetFxPathList gather the names and paths
 * used by the role's skills and statuses.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色特效：按角色事件在绑点上播放、停止特效（特效挂在单独的父节点下）
/// </summary>
public class PSRoleEffectControl : PSEffectControl
{
    private PSBattleRole _role;
    private Dictionary<string, List<PSEffect>> _dicEffect = new Dictionary<string, List<PSEffect>>();

    public Transform effectParent
    {
        get { return _effectParent; }
    }

    // 角色技能与状态所用的特效名
    public List<string> GetFxNameList()
    {
        List<string> listName = new List<string>();
        // Each skill adds its pre-attack, attack and target effect names. Skills or statuses with
        // no data are skipped.
        foreach (int skillId in _role.GetSkillIdList())
        {
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
            if (null != skill)
            {
                AddFxName(listName, skill.preAttackEffect);
                AddFxName(listName, skill.attackEffect);
                AddFxName(listName, skill.targetEffect);
            }
        }
        foreach (int statusId in _role.GetStatusIdList())
        {
            Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(statusId);
            if (null != status)
            {
                AddFxName(listName, status.effectName);
            }
        }
        return listName;
    }

    public List<string> GetFxPathList()
    {
        List<string> listPath = new List<string>();
        foreach (string name in GetFxNameList())
        {
            ListHelper.AddHash(listPath, DataLoad.Instance.GetSkillFx(name).path);
        }
        return listPath;
    }

    protected override void Awake()
    {
        _role = GetComponent<PSBattleRole>();
        // A new GameObject is created at the scene root, not under the role.
        _effectParent = new GameObject(name + "Effect").transform;
        base.Awake();
    }

    protected override void ConnDelegate()
    {
        // Act and hit effects reuse the life handler. Every stop event goes to StopEffect by name,
        // which ignores playSpeed.
        _role.On_PlayLifeEffect += PlayLifeEffect;
        _role.On_PlayUnLifeEffect += PlayUnLifeEffect;
        _role.On_StopUnLifeEffect += StopEffect;
        _role.On_PlayActEffect += PlayLifeEffect;
        _role.On_StopActEffect += StopEffect;
        _role.On_PlayBeHitEffect += PlayLifeEffect;
        _role.On_StopBeHitEffect += StopEffect;
        _role.On_PlaySkillEffect += PlaySkillEffect;
        _role.On_StopSkillEffect += StopSkillEffect;
        _role.On_PlayStatusEffect += PlayStatusEffect;
        _role.On_StopStatusEffect += StopStatusEffect;
    }

    protected override void DisConnDelegate()
    {
        // This must remove exactly the handlers added in ConnDelegate, or the role keeps calling
        // into this component.
        _role.On_PlayLifeEffect -= PlayLifeEffect;
        _role.On_PlayUnLifeEffect -= PlayUnLifeEffect;
        _role.On_StopUnLifeEffect -= StopEffect;
        _role.On_PlayActEffect -= PlayLifeEffect;
        _role.On_StopActEffect -= StopEffect;
        _role.On_PlayBeHitEffect -= PlayLifeEffect;
        _role.On_StopBeHitEffect -= StopEffect;
        _role.On_PlaySkillEffect -= PlaySkillEffect;
        _role.On_StopSkillEffect -= StopSkillEffect;
        _role.On_PlayStatusEffect -= PlayStatusEffect;
        _role.On_StopStatusEffect -= StopStatusEffect;
    }

    private void AddFxName(List<string> listName, string name)
    {
        if (ValidFxName(name))
        {
            ListHelper.AddHash(listName, name);
        }
    }

    private void PlayLifeEffect(string effectName, float playSpeed)
    {
        Play(effectName, playSpeed, false);
    }

    private void PlayUnLifeEffect(string effectName, float playSpeed)
    {
        Play(effectName, playSpeed, true);
    }

    /// <summary>
    /// The skill or buff argument is not used; only the name and speed matter.
    /// </summary>
    private void PlaySkillEffect(FightSkill fightSkill, string effectName, float playSpeed)
    {
        Play(effectName, playSpeed, false);
    }

    private void StopSkillEffect(FightSkill fightSkill, string effectName, float playSpeed)
    {
        StopEffect(effectName, playSpeed);
    }

    private void PlayStatusEffect(FightBuff fightBuff, string effectName, float playSpeed)
    {
        Play(effectName, playSpeed, true);
    }

    private void StopStatusEffect(FightBuff fightBuff, string effectName, float playSpeed)
    {
        StopEffect(effectName, playSpeed);
    }

    // 有寿命的特效按表中时长结束，无寿命的特效一直播放到被停止
    private void Play(string effectName, float playSpeed, bool isUnLife)
    {
        // ValidFxName comes from the base class. An invalid name plays nothing and records
        // nothing.
        if (!ValidFxName(effectName))
        {
            return;
        }
        SkillFx skillFx = DataLoad.Instance.GetSkillFx(effectName);
        Fx fx = DataLoad.Instance.GetFx(skillFx.path);
        // A null effect ends the call before anything is recorded, so StopEffect has nothing
        // stored for it.
        PSEffect effect = _effectManager.GetEffect(skillFx.path, _role.isLeftRole);
        if (null == effect)
        {
            return;
        }
        // Falls back to the role's own transform when the bind point is not found.
        Transform initPoint = GetBindPoint(_mTrans, skillFx.initBindPoint) ?? _mTrans;
        // Only Follow-type effects get a transform to track; the others get null.
        Transform follow = skillFx.fxType == FxType.Follow ? initPoint : null;
        // An effect played as unlife gets infinite life. Otherwise a positive skill-fx life wins,
        // else the fx table life applies: skillFx.life 0 and fx.life 1.5 give 1.5.
        float life = isUnLife ? float.PositiveInfinity : (skillFx.life > 0 ? skillFx.life : fx.life);
        effect.role = _role;
        effect.speed = playSpeed;
        effect.Play(_effectParent, follow, life, GetEffectDelay(skillFx, fx), initPoint);

        List<PSEffect> list;
        // Repeated plays of one name collect in the same list. An effect that ends by its own life
        // stays listed until StopEffect clears the name.
        if (!_dicEffect.TryGetValue(effectName, out list))
        {
            list = new List<PSEffect>();
            _dicEffect[effectName] = list;
        }
        list.Add(effect);
    }

    private void StopEffect(string effectName, float playSpeed)
    {
        List<PSEffect> list;
        // Null names and names never played return at once.
        if (null == effectName || !_dicEffect.TryGetValue(effectName, out list))
        {
            return;
        }
        foreach (PSEffect effect in list)
        {
            if (null != effect)
            {
                effect.ForceStop();
            }
        }
        // Removing the name drops every stored instance, so a second stop does nothing.
        _dicEffect.Remove(effectName);
    }
}
