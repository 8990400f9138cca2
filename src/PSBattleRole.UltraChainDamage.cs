/*
 * Applies incoming damage, healing and mana changes to a battle role, and drives several systems
 * tied to it: whether the ultra can be used, chains that share damage between roles, model swaps
 * for shapes, job-change toggles, and knock-up or knock-back motion. A skill or buff hit enters
 * through BeSkillDamage or BeBuffDamage. DealSkillDamage or DealBuffDamage then works out the
 * formula result, shield absorption, mana gain and reflection, runs DealChain, and finally calls
 * DealDamage, which changes hp and mp, switches state and raises UI events. BeHitFloating fills
 * motion parameters and enters the Floating state. After that, the Logic* methods step the motion
 * on fixed time and the Behave* methods smooth the visible model every frame.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class PSBattleRole : PauseObject, IComparable
{
    /// <summary>
    /// Does nothing unless the role is still in the Charge state. Otherwise it allows moving back
    /// and switches to running.
    /// </summary>
    private void SkillChargeEnd()
    {
        if (_state != State.Charge)
        {
            return;
        }

        _enableMoveToBack = true;
        EnterRunState();
    }

    /// <summary>
    /// Walks _listUltraSkillId in order and returns the id of the first skill that has data and is
    /// usable in the current _shapeId. Ids with no skill data are skipped, and 0 means no ultra
    /// fits this shape.
    /// </summary>
    public int GetUltraId()
    {
        for (int i = 0; i < _listUltraSkillId.Count; i++)
        {
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(_listUltraSkillId[i]); 
            if (skill == null)
            {
                continue;
            }

            if (FightSkill.CanUseInShape(skill, _shapeId))
            {
                return skill.id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Stores the flag before any check, so it is kept even for invalid roles or roles that raise
    /// no events. The enable event needs all three ultra flags (_isOpenUltra, _canUseUltra,
    /// _isFullUltra) true and the role not being born. The disable event fires whenever this flag
    /// turns false. For example, opening while _canUseUltra is false fires nothing, and a later
    /// CanUseUltra(true) fires the enable event.
    /// </summary>
    public void OpenUltra(bool isOpen)
    {
        _isOpenUltra = isOpen;
        
        if (!this.Valid())
        {
            return;
        }

        // Only left-side leaders and retinues raise ultra UI events.
        if (!_isLeftRole || (_fightInfo.roleType != RoleType.Leader && _fightInfo.roleType != RoleType.Retinue))
        {
            return;
        }

        if (isOpen)
        {
            if (!_isBorning && _canUseUltra && _isFullUltra && On_EnableUseUltra != null)
            {
                On_EnableUseUltra(this);
            }
        }
        else if (On_DisableUseUltra != null)
        {
            On_DisableUseUltra(this);
        }
    }

    /// <summary>
    /// Same gating as OpenUltra, driven by the can-use flag instead.
    /// </summary>
    public void CanUseUltra(bool canUse)
    {
        _canUseUltra = canUse;

        if (!this.Valid())
        {
            return;
        }

        if (!_isLeftRole || (_fightInfo.roleType != RoleType.Leader && _fightInfo.roleType != RoleType.Retinue))
        {
            return;
        }

        if (canUse)
        {
            if (!_isBorning && _isOpenUltra && _isFullUltra && On_EnableUseUltra != null)
            {
                On_EnableUseUltra(this);
            }
        }
        else
        {
            // When the current ectype id equals 51002, the disable event is skipped, but
            // _canUseUltra has already been set to false above.
            if(CsharpSingleton<PSEctypeCommon>.Instance.ectypeId == 51002)
            {
                return;
            }
            if (On_DisableUseUltra != null)
            {
                On_DisableUseUltra(this);
            }
        }
    }

    /// <summary>
    /// Same gating as OpenUltra, driven by whether the ultra gauge is full.
    /// </summary>
    void FullUltra(bool full)
    {
        _isFullUltra = full;

        if (!this.Valid())
        {
            return;
        }

        if (!_isLeftRole || (_fightInfo.roleType != RoleType.Leader && _fightInfo.roleType != RoleType.Retinue))
        {
            return;
        }

        if (full)
        {
            if (!_isBorning && _isOpenUltra && _canUseUltra && On_EnableUseUltra != null)
            {
                On_EnableUseUltra(this);
            }
        }
        else if (On_DisableUseUltra != null)
        {
            On_DisableUseUltra(this);
        }
    }

    /// <summary>
    /// Keeps at most one chain per ChainType. RemoveChain first deletes the buffs tied to any older
    /// chain of this type and drops its entry, so Dictionary.Add does not throw on a duplicate key.
    /// </summary>
    public void AddChain(Int32 fightId, ChainType chainType, List<PSBattleRole> listOwner, List<PSBattleRole> listTarget)
    {
        RemoveChain(chainType);

        FightChain fightChain = new FightChain(fightId, chainType, listOwner, listTarget);

        _dicFightChain.Add(chainType, fightChain);
    }

    /// <summary>
    /// Removes only the first chain whose fightId matches, and deletes the buffs from that fightId.
    /// </summary>
    public void RemoveChain(Int32 fightId)
    {
        Boolean isChange = false;
        ChainType chainType = ChainType.None;
        foreach (var item in _dicFightChain)
        {
            if (item.Value.fightId == fightId)
            {
                isChange = true;
                chainType = item.Key;

                DeleteBuffFromSkillfightId(fightId);
                break;
            }
        }

        // The entry is removed after the loop because removing from a Dictionary while enumerating
        // it would throw an InvalidOperationException.
        if (isChange)
        {
            _dicFightChain.Remove(chainType);
        }
    }

    public void RemoveChain(ChainType chainType)
    {
        if (_dicFightChain.ContainsKey(chainType))
        {
            DeleteBuffFromSkillfightId(_dicFightChain[chainType].fightId);

            _dicFightChain.Remove(chainType);
        }
    }

    /// <summary>
    /// Calls Remove only on chains whose owners are all dead. The dictionary is then cleared either
    /// way, and unlike RemoveChain this does not call DeleteBuffFromSkillfightId.
    /// </summary>
    private void RemoveAllChain()
    {
        foreach (var item in _dicFightChain.Values)
        {
            if (item.OwnerAllDie())
            {
                item.Remove();
            }
        }

        _dicFightChain.Clear();
    }

    /// <summary>
    /// The damage chain runs first and may shrink normalDamage and attachDamage through ref. The
    /// life chain then receives those reduced values, and the caller applies them to this role
    /// afterwards.
    /// </summary>
    private void DealChain(ref Int32 normalDamage ,ref Int32 attachDamage, PSBattleRole atkRole, Boolean isNormalCrit, Boolean isAttachCrit, Boolean isBeHit, Boolean isShow)
    {
        DealDamageChain(ref normalDamage, ref attachDamage, atkRole, isNormalCrit, isAttachCrit, isBeHit, isShow);
        DealLifeChain(normalDamage, attachDamage, atkRole, isNormalCrit, isAttachCrit);
    }

    /// <summary>
    /// Splits the hit evenly across every valid target of the Damage chain, using integer division.
    /// This role counts in the divisor when it is in the list, but it is skipped in the loop
    /// because the caller applies this role's share through the ref values. For example, 100 damage
    /// with 3 valid targets including this role gives 33 each, and 1 point is lost to truncation.
    /// </summary>
    private void DealDamageChain(ref Int32 normalDamage, ref Int32 attachDamage, PSBattleRole atkRole, Boolean isNormalCrit, Boolean isAttachCrit, Boolean isBeHit, Boolean isShow)
    {
        if (!_dicFightChain.ContainsKey(ChainType.Damage))
        {
            return;
        }
        if (_dicFightChain[ChainType.Damage] == null)
        {
            return;
        }

        List<PSBattleRole> listRole = _dicFightChain[ChainType.Damage].listTarget;
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            return;
        }

        int validCount = 0;
        for (int i = 0; i < listRole.Count; i++)
        {
            if (listRole[i].Valid())
            {
                validCount++;
            }
        }

        if (validCount == 0)
        {
            return;
        }

        // validCount is at least 1 here, so the division cannot be by zero.
        normalDamage = normalDamage / validCount;
        attachDamage = attachDamage / validCount;

        for (int i = 0; i < listRole.Count; i++)
        {
            PSBattleRole role = listRole[i];
            if (!role.Valid())
            {
                continue;
            }

            if (role.fightId == _fightId)
            {
                continue;
            }

            // Shared damage carries no energy. DealDamage does not call DealChain, so damage
            // passed along a chain never chains again.
            role.DealDamage(atkRole, 0, normalDamage, attachDamage, isNormalCrit, isAttachCrit, isBeHit, isShow);
        }
    }

    /// <summary>
    /// Copies the full amount to each other valid target of the Life chain. Because the values are
    /// passed by value, this role's own amount is unchanged. The copies are applied with no hit
    /// reaction and no number shown.
    /// </summary>
    private void DealLifeChain(Int32 normalDamage ,Int32 attachDamage, PSBattleRole atkRole, Boolean isNormalCrit, Boolean isAttachCrit)
    {
        if (!_dicFightChain.ContainsKey(ChainType.Life))
        {
            return;
        }
        if (_dicFightChain[ChainType.Life] == null)
        {
            return;
        }

        List<PSBattleRole> listRole = _dicFightChain[ChainType.Life].listTarget;
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            return;
        }

        for (int i = 0; i < listRole.Count; i++)
        {
            PSBattleRole role = listRole[i];
            if (!role.Valid())
            {
                continue;
            }

            if (role.fightId == _fightId)
            {
                continue;
            }

            role.DealDamage(atkRole, 0, normalDamage, attachDamage, isNormalCrit, isAttachCrit, false, false);
        }
    }

    /// <summary>
    /// Loads each shape model at most once and caches its PSRoleAnim in _dicShapeAnim. If the model
    /// fails to load, the shape is mapped to the current _roleAnim and the method returns without
    /// switching. The new model is hidden, its BoxCollider is removed, and it is placed under the
    /// same parent as the current model. The method switches only when shapeId is higher than the
    /// current one, so the highest active shape wins.
    /// </summary>
    public void EnterShape(int shapeId, string modelName, float modelScale)
    {
        if (!_dicShapeAnim.ContainsKey(shapeId))
        {
            GameObject shapeModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(modelName);
            if (null == shapeModel)
            {
                _dicShapeAnim[shapeId] = _roleAnim;
                return;
            }

            BoxCollider boxC = shapeModel.GetComponent<BoxCollider>();
            if (null != boxC)
            {
                GameObject.Destroy(boxC);
            }

            shapeModel.name = modelName;
            shapeModel.SetActive(false);

            shapeModel.transform.InitParentAndTransform(_model.transform.parent);
            shapeModel.transform.SetLocalScale(modelScale);

            _dicShapeAnim[shapeId] = shapeModel.GetComponent<PSRoleAnim>();
            _listShapeChild.Add(shapeModel.transform);
        }

        if (shapeId > _shapeId)
        {
            ResetTeloprotPos();
            UseShape(shapeId);
        }
    }

    /// <summary>
    /// Falls back to the highest shape still granted by a working Shape buff, or 0 when there is
    /// none. If the role is attacking with a skill that the fallback shape cannot use, it is
    /// interrupted through EnterBeHitState before the model swap.
    /// </summary>
    public void ExitShape()
    {
        int maxShapeId = GetMaxShapeId();
        if (_state == State.TryAttack || _state == State.PreAttack || _state == State.Attack)
        {
            if (_curSkill != null && !FightSkill.CanUseInShape(_curSkill, maxShapeId))
            {
                EnterBeHitState();
            }
        }
        UseShape(maxShapeId);
    }

    /// <summary>
    /// Returns the largest shapeId among Shape buffs that are working, and 0 when there are none or
    /// none are working.
    /// </summary>
    int GetMaxShapeId()
    {
        if (!ValidBuffList(BuffType.Shape))
        {
            return 0;
        }

        int maxShapeId = 0;
        List<FightBuff> listBuff = _dicFightBuff[BuffType.Shape];
        for (int i = 0; i < listBuff.Count; i++)
        {
            FightBuff buff = listBuff[i];
            if (!buff.isWork)
            {
                continue;
            }

            if (buff.shapeId > maxShapeId)
            {
                maxShapeId = buff.shapeId;
            }
        }

        return maxShapeId;
    }

    private void ClearShape()
    {
        UseShape(0);
    }

    /// <summary>
    /// Expects _dicShapeAnim to hold an entry for shapeId, because the indexer throws otherwise.
    /// The old model is hidden and the new one takes over the old one's active state, so a hidden
    /// role stays hidden after the swap.
    /// </summary>
    private void UseShape(int shapeId)
    {
        if (shapeId == _shapeId)
        {
            return;
        }

        _shapeId = shapeId;

        bool active = _model.activeSelf;
        if (active)
        {
            _model.SetActive(false);
        }

        _roleAnim = _dicShapeAnim[shapeId];
        _model = _roleAnim.gameObject;
        _model.SetActive(active);
    }

    /// <summary>
    /// Valid leaders only. Sets the force flag and raises the event for job slots 0, 1 and 2.
    /// </summary>
    public void ForceOpenChangeJob(Boolean isOpen)
    {
        if (!ValidLeader())
        {
            return;
        }

        ForceOpenSingleChangeJob(isOpen, 0);
        ForceOpenSingleChangeJob(isOpen, 1);
        ForceOpenSingleChangeJob(isOpen, 2);
    }

    public void ForceOpenChangeJob(Boolean isOpen, int index)
    {
        if (!ValidLeader())
        {
            return;
        }

        ForceOpenSingleChangeJob(isOpen, index);
    }

    /// <summary>
    /// Valid leaders only. For each slot, raises the event only if that slot is force-opened.
    /// </summary>
    public void NormalOpenChangeJob(Boolean isOpen)
    {
        if (!ValidLeader())
        {
            return;
        }

        NormalOpenSingleChangeJob(isOpen, 0);
        NormalOpenSingleChangeJob(isOpen, 1);
        NormalOpenSingleChangeJob(isOpen, 2);
    }

    public void NormalOpenChangeJob(Boolean isOpen, int index)
    {
        if (!ValidLeader())
        {
            return;
        }

        NormalOpenSingleChangeJob(isOpen, index);
    }

    /// <summary>
    /// Indices outside 0..2 are ignored. Records the force flag that gates later normal opens, then
    /// raises the enable or disable event.
    /// </summary>
    void ForceOpenSingleChangeJob(Boolean isOpen, int index)
    {
        if (index < 0 || index > 2)
        {
            return;
        }

        _isForceOpens[index] = isOpen;
        if (isOpen)
        {
            if (On_EnableChangeJob != null)
            {
                On_EnableChangeJob(this, index);
            }
        }
        else if (On_DisableChangeJob != null)
        {
            On_DisableChangeJob(this, index);
        }
    }

    /// <summary>
    /// A slot whose force flag is false raises no event, even on a close request.
    /// </summary>
    void NormalOpenSingleChangeJob(Boolean isOpen, int index)
    {
        if (index < 0 || index > 2)
        {
            return;
        }

        if (!_isForceOpens[index])
        {
            return;
        }

        if (isOpen)
        {
            if (On_EnableChangeJob != null)
            {
                On_EnableChangeJob(this, index);
            }
        }
        else if (On_DisableChangeJob != null)
        {
            On_DisableChangeJob(this, index);
        }
    }

    /// <summary>
    /// True only for a valid role whose roleType is Leader.
    /// </summary>
    private Boolean ValidLeader()
    {
        if (!this.Valid())
        {
            return false;
        }

        if (_fightInfo.roleType != RoleType.Leader)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Unpacks the FightSkill into the values DealSkillDamage needs and returns its DamageInfo.
    /// </summary>
    public DamageInfo BeSkillDamage(PSBattleRole atkRole, FightSkill fightSkill, int multiId, float skillRatio, Int32 preValue)
    {
        return DealSkillDamage(atkRole, fightSkill.id, fightSkill.level, multiId, skillRatio, fightSkill.isIgnoreMiss, fightSkill.isSubMpSkill, preValue);
    }

    public void BeBuffDamage(PSBattleRole atkRole, FightBuff fightBuff)
    {
        DealBuffDamage(atkRole, fightBuff.id, fightBuff.level);
    }

    /// <summary>
    /// Runs on the original attacker. atkRole here is the role that reflected the hit. Invincible
    /// roles take nothing. The reflected amount goes through shields, gives mana, is shared by
    /// chains and is applied without crit or hit reaction. This path never reflects again, so
    /// reflection cannot bounce back and forth.
    /// </summary>
    public void DealRefelectDamage(PSBattleRole atkRole, Int32 normalDamage ,Int32 attachDamage,float refelectRatio, FormulaType formulaType, Boolean isShow)
    {
        if (!this.Valid())
        {
            return;
        }

        if (refelectRatio <= 0)
        {
            return;
        }

        if (IsWorkBuffType(BuffType.Invincible))
        {
            return;
        }

        // The float product is truncated toward zero. For example, a ratio of 0.25 on 10 damage
        // gives 2. Healing (a negative amount) reflects nothing.
        normalDamage = (Int32)(refelectRatio * Mathf.Max(normalDamage, 0));
        attachDamage = (Int32)(refelectRatio * Mathf.Max(attachDamage, 0));
        AllShieldAbsorbDamage(ref normalDamage, formulaType);
        AllShieldAbsorbDamage(ref attachDamage, formulaType);

        BeHitAddMp(normalDamage + attachDamage);

        DealChain(ref normalDamage, ref attachDamage, atkRole, false, false, false, isShow);
        DealDamage(atkRole, 0, normalDamage, attachDamage, false, false, false, isShow);
    }

    /// <summary>
    /// Returns a DamageInfo in which isValid is false if the role is invalid or the skill has no
    /// data. isHit stays false only when an invincible role blocks a negative skill. The other
    /// flags describe miss, crit, block, kill and the kind of damage done.
    /// </summary>
    DamageInfo DealSkillDamage(PSBattleRole atkRole, Int32 skillId, Int32 level, int multiId, float skillRatio, Boolean ignoreMiss, Boolean isSubMpSkill, Int32 preValue)
    {
        DamageInfo damageInfo = new DamageInfo();
        damageInfo.isValid = false;
        damageInfo.isHit = false;

        if (!this.Valid())
        {
            return damageInfo;
        }

        Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skillData == null)
        {
            return damageInfo;
        }

        damageInfo.isValid = true;

        // Statuses are stripped before the invincibility check, so even a blocked negative skill
        // removes the listed statuses.
        RemoveBuff(skillData.listRemoveStatusId);
        RemoveBuff(skillData.listRemoveStatusBuffType);

        // Invincibility blocks only negative skills. Positive skills continue as usual.
        if (IsWorkBuffType(BuffType.Invincible))
        {
            if (FightSkill.IsNegative(skillData))
            {
                return damageInfo;
            }
        }

        damageInfo.isHit = true;
        BeHitShake(skillData);

        if (skillData.skillType == SkillType.ClearBuff)
        {
            ClearBuff();
        }
        else if (skillData.skillType == SkillType.ClearDebuff)
        {
            ClearDebuff();
        }

        // Skills with no damage still apply knock-up or knock-back, and they return with isHit
        // true and hasDamage false.
        if (!FightSkill.HasDamage(skillData))
        {
            BeHitFloating(skillData, multiId);

            if (skillData.isPlayTargetEffectWhenUnDamage)
            {
                PlayBeHitEffect(skillData.targetEffect, 1);
                PlaySound(skillData.targetSoundName);
            }

            return damageInfo;
        }

        Int32 powerDamage = 0;
        Int32 normalDamage = 0;
        Int32 attachDamage = 0;

        Formula.FormulaInfo formulaInfo = Formula.SkillDamage(_random1, skillId, level, atkRole, this, skillRatio, ignoreMiss, _finalDamageRatio, preValue);
        if (formulaInfo.isMiss)
        {
            ShowText(ShowTextType.Miss);
            damageInfo.isMiss = true;

            if (skillData.isPlayTargetEffectWhenUnDamage)
            {
                PlayBeHitEffect(skillData.targetEffect, 1);
                PlaySound(skillData.targetSoundName);
            }

            UpdateForceAI(AITriggerType.Dodge, null);
            return damageInfo;
        }

        damageInfo.isCrit = formulaInfo.isNormalCrit;
        // Cure types become negative normalDamage, which DealDamage turns into healing through
        // ChangeCurHp(-normal). Mana types go to powerDamage and leave hp untouched.
        if (formulaInfo.formulaType == FormulaType.Cure || formulaInfo.formulaType == FormulaType.CureMaxHp || formulaInfo.formulaType == FormulaType.CureSubHp)
        {
            normalDamage = -formulaInfo.value;
        }
        else if (formulaInfo.formulaType == FormulaType.MpAdd)
        {
            powerDamage = formulaInfo.value;
        }
        else if (formulaInfo.formulaType == FormulaType.MpSub)
        {
            powerDamage = -formulaInfo.value;
        }
        else
        {
            normalDamage = formulaInfo.value;
        }

        // The PvP ratio scales only plain Cure, not CureMaxHp or CureSubHp.
        if (formulaInfo.formulaType == FormulaType.Cure && _isPVP)
        {
            normalDamage = (Int32)(normalDamage * PSBattleSetting.pvpCureRatio);
        }

        // isBlock and damageValue reflect the amount after shields. Attach damage is read only
        // when the main amount is nonzero, so a main hit that is fully absorbed also drops its
        // attach damage.
        damageInfo.isBlock = AllShieldAbsorbDamage(ref normalDamage, formulaInfo.formulaType);
        damageInfo.damageValue = normalDamage;

        if (normalDamage != 0)
        {
            attachDamage = formulaInfo.attach;
            AllShieldAbsorbDamage(ref attachDamage, formulaInfo.formulaType);
        }

        // Only positive damage sets hasDamage and triggers floating, hate and the BeDamage AI
        // trigger. Healing skips all of these.
        if (normalDamage > 0 || attachDamage > 0)
        {
            damageInfo.hasDamage = true;
            CritType critType = CritType.None;

            if (formulaInfo.formulaType == FormulaType.Phy
                || formulaInfo.formulaType == FormulaType.PhyUnDef
                || formulaInfo.formulaType == FormulaType.PhyCurHp
                || formulaInfo.formulaType == FormulaType.PhyMaxHp)
            {
                damageInfo.hasPhyDamage = true;
                critType = CritType.Phy;
            }
            else if (formulaInfo.formulaType == FormulaType.Mag
                || formulaInfo.formulaType == FormulaType.MagUnDef
                || formulaInfo.formulaType == FormulaType.MagCurHp
                || formulaInfo.formulaType == FormulaType.MagMaxHp)
            {
                damageInfo.hasMagDamage = true;
                critType = CritType.Mag;
            }

            BeHitFloating(skillData, multiId);
            AddHate(atkRole.fightId, normalDamage + attachDamage);
            UpdateForceAI(AITriggerType.BeDamage, critType);
        }

        if (skillData.isPlayTargetEffectWhenUnDamage || normalDamage != 0 || attachDamage != 0)
        {
            PlayBeHitEffect(skillData.targetEffect, 1);
            PlaySound(skillData.targetSoundName);
        }

        // Skills flagged isSubMpSkill give the target no mana on hit.
        if (!isSubMpSkill)
        {
            BeHitAddMp(normalDamage + attachDamage);
        }

        // The attribute is in units of one ten-thousandth, so 2500 gives a ratio of 0.25.
        // Reflection uses the values from before the chain split, so it is based on the whole hit.
        float refelectRatio = 0.0001f * (int)fightAttribute.GetClampValue(AttrType.Refelect);
        if (refelectRatio > 0 && atkRole.Valid())
        {
            atkRole.DealRefelectDamage(this, normalDamage, attachDamage, refelectRatio, formulaInfo.formulaType, true);
        }

        // The chain runs before DealDamage so that this role takes only its share. The lifesteal
        // and on-hit heal calls below also use the post-chain amounts.
        DealChain(ref normalDamage, ref attachDamage, atkRole, formulaInfo.isNormalCrit, formulaInfo.isAttachCrit, true, true);
        
        damageInfo.isKill = DealDamage(atkRole, powerDamage, normalDamage, attachDamage, formulaInfo.isNormalCrit, formulaInfo.isAttachCrit, true, true);
        atkRole.HitAddHp(normalDamage + attachDamage);
        BeHitAddHp(normalDamage + attachDamage);

        // Same ten-thousandths scale as Refelect. Part of the damage this role took is turned back
        // into healing.
        float damageAddHpRatio = 0.0001f * (int)fightAttribute.GetClampValue(AttrType.BeDamageAddHp);
        if (damageAddHpRatio > 0 && this.Valid())
        {
            DealBeDamageAddHp(normalDamage, attachDamage, damageAddHpRatio, true);
        }
        return damageInfo;
    }

    /// <summary>
    /// Like DealSkillDamage but simpler: there is no miss roll, no attach damage and no hit
    /// reaction, and whether numbers are shown comes from the status data.
    /// </summary>
    void DealBuffDamage(PSBattleRole atkRole, Int32 statusId, Int32 level)
    {
        if (!this.Valid())
        {
            return;
        }

        Status buffData = CsharpSingleton<DataLoad>.Instance.GetStatus(statusId);
        if (buffData == null)
        {
            return;
        }

        if (IsWorkBuffType(BuffType.Invincible))
        {
            if (FightBuff.IsDebuff(buffData))
            {
                return;
            }
        }

        if (!FightBuff.HasDamage(buffData))
        {
            return;
        }

        int powerDamage = 0;
        int normalDamage = 0;

        Formula.FormulaInfo formulaInfo = Formula.BuffDamage(_random1, statusId, level, atkRole, this, _finalDamageRatio);
        if (formulaInfo.formulaType == FormulaType.Cure || formulaInfo.formulaType == FormulaType.CureMaxHp || formulaInfo.formulaType == FormulaType.CureSubHp)
        {
            normalDamage = -formulaInfo.value;
        }
        else if (formulaInfo.formulaType == FormulaType.MpAdd)
        {
            powerDamage = formulaInfo.value;
        }
        else if (formulaInfo.formulaType == FormulaType.MpSub)
        {
            powerDamage = -formulaInfo.value;
        }
        else
        {
            normalDamage = formulaInfo.value;
        }

        if (formulaInfo.formulaType == FormulaType.Cure && _isPVP)
        {
            normalDamage = (Int32)(normalDamage * PSBattleSetting.pvpCureRatio);
        }

        AllShieldAbsorbDamage(ref normalDamage, formulaInfo.formulaType);

        if (normalDamage > 0)
        {
            AddHate(atkRole.fightId, normalDamage);
            UpdateForceAI(AITriggerType.BeDamage, null);
        }

        BeHitAddMp(normalDamage);

        // attachDamage stays 0, so reflection and chains see only the main amount.
        Int32 attachDamage = 0;

        float refelectRatio = 0.0001f * (int)fightAttribute.GetClampValue(AttrType.Refelect);
        if (refelectRatio > 0 && atkRole.Valid())
        {
            atkRole.DealRefelectDamage(this, normalDamage, attachDamage, refelectRatio, formulaInfo.formulaType, true);
        }

        DealChain(ref normalDamage, ref attachDamage, atkRole, formulaInfo.isNormalCrit, false, false, buffData.isShowDamage);
        DealDamage(atkRole, powerDamage, normalDamage, 0, formulaInfo.isNormalCrit, false, false, buffData.isShowDamage);

        float damageAddHpRatio = 0.0001f * (int)fightAttribute.GetClampValue(AttrType.BeDamageAddHp);
        if (damageAddHpRatio > 0 && this.Valid())
        {
            DealBeDamageAddHp(normalDamage, attachDamage, damageAddHpRatio, buffData.isShowDamage);
        }
    }

    /// <summary>
    /// Turns a share of the damage taken into healing, as negative amounts, then clamps the total
    /// to the remaining cap and applies it through chains and DealDamage with this role as the
    /// source. For example, a ratio of 0.2 on 150 normal and 40 attach damage gives -30 and -8
    /// before clamping.
    /// </summary>
    private void DealBeDamageAddHp(Int32 normalDamage, Int32 attachDamage, float beDamageAddHpRatio, Boolean isShow)
    {
        if (!this.Valid())
        {
            return;
        }

        if (beDamageAddHpRatio <= 0)
        {
            return;
        }

        if (normalDamage <= 0)
        {
            normalDamage = 0;
        }
        else
        {
            normalDamage = -(Int32)(beDamageAddHpRatio * normalDamage);
        }

        if (attachDamage <= 0)
        {
            attachDamage = 0;
        }
        else
        {
            attachDamage = -(Int32)(beDamageAddHpRatio * attachDamage);
        }

        ClampBeDamageAddHp(ref normalDamage, ref attachDamage);

        DealChain(ref normalDamage, ref attachDamage, this, false, false, false, isShow);
        // Both values are zero or less, so subtracting them adds the healed amount to BeDamageAddCurHp.
        fightAttribute[(int)AttrType.BeDamageAddCurHp].actualValue -= (normalDamage + attachDamage);

        if ((int)fightAttribute.GetFormulaValue(AttrType.BeDamageAddCurHp) >= (int)fightAttribute.GetFormulaValue(AttrType.BeDamageAddMaxHp))
        {
            // Once the running total reaches the cap, the buff that grants this healing is
            // removed.
            RemoveBuff(BuffType.BeDamageAddHpSink);
        }

        DealDamage(this, 0, normalDamage, attachDamage, false, false, false, isShow);
    }

    /// <summary>
    /// Limits the total healing to BeDamageAddMaxHp minus BeDamageAddCurHp, filling the normal part
    /// first. With 25 left, -30 and -8 become -25 and 0. With 25 left, -20 and -8 become -20 and
    /// -5. When nothing is left, both become 0.
    /// </summary>
    private void ClampBeDamageAddHp(ref Int32 normalDamage, ref Int32 attachDamage)
    {
        Int32 canAddHp = (int)fightAttribute.GetFormulaValue(AttrType.BeDamageAddMaxHp) - (int)fightAttribute.GetFormulaValue(AttrType.BeDamageAddCurHp);
        if (canAddHp <= 0)
        {
            normalDamage = 0;
            attachDamage = 0;
            return;
        }

        Int32 totalNormalDamage = -normalDamage;
        Int32 totalDamage = -(normalDamage + attachDamage);

        if (totalDamage > canAddHp)
        {
            if (totalNormalDamage > canAddHp)
            {
                normalDamage = -canAddHp;
                attachDamage = 0;
            }
            else
            {
                attachDamage = -(canAddHp - totalNormalDamage);
            }
        }
    }

    /// <summary>
    /// Applies the final amounts: positive values damage, negative values heal, and energy is added
    /// to mana. Statistic runs before the hp change so that the clamp uses hp from before the hit.
    /// Returns true only for the hit that moves the role into WaitRevive. On_WillDie fires whenever
    /// hp is at or below zero after this call.
    /// </summary>
    public Boolean DealDamage(PSBattleRole atkRole, Int32 energy, Int32 normalDamage, Int32 attachDamage, Boolean isNormalCrit, Boolean isAttachCrit, Boolean isBeHit, Boolean isShow)
    {
        Boolean isKill = false;

        ChangeMp(energy);
        Statistic(atkRole, normalDamage + attachDamage);
        ChangeCurHp(-normalDamage - attachDamage);

        // A hit reaction happens only for real hits with positive main damage that leave the role
        // alive.
        if (isBeHit && normalDamage > 0 && _fightInfo.curHp > 0)
        {
            if (IsBreak(atkRole, normalDamage))
            {
                EnterBeHitState();
            }
            else if (IsBlend())
            {
                _roleAnim.Blend("BeHit", _beHitRatio);
            }
        }

        if (_fightInfo.curHp <= 0 && On_WillDie != null)
        {
            On_WillDie(this);
        }

        if (_fightInfo.curHp <= 0 && _state != State.WaitRevive && _state != State.Death)
        {
            isKill = true;

            KillReward(atkRole);
            ChangeState(State.WaitRevive);
        }

        ShowEnergy(energy, isShow);
        ShowDamage(normalDamage, isNormalCrit, isShow);
        // The attach number is shown after SHOW_TEXT_INTERVAL, so it appears after the main number
        // rather than at the same moment.
        GameInvoke(() => 
        {
            ShowDamage(attachDamage, isAttachCrit, isShow);
        }, SHOW_TEXT_INTERVAL, PauseObject.UpdateType.All);

        return isKill;
    }

    /// <summary>
    /// Spends mana only when the gauge is full. The amount comes from the UltraUseMp attribute.
    /// </summary>
    public void UseUltraMp()
    {
        if (_fightInfo.curMp >= _fightInfo.MAX_MP)
        {
            ChangeMp(-(Int32)fightAttribute.GetClampValue(AttrType.UltraUseMp));
        }
    }

    /// <summary>
    /// Mana gained is 1000 × damage × (beHitPer / 10000) / maxHp. For example, 500 damage with
    /// beHitPer 10000 and maxHp 5000 gives 100.
    /// </summary>
    void BeHitAddMp(Int32 damage)
    {
        if (damage <= 0)
        {
            return;//自身受治疗不加魔法
        }

        if (_fightInfo.curHp <= 0)
        {
            return;//致命受击不加魔法
        }

        float beHitPer = 0.0001f * _fightInfo.beHitPer;
        ChangeMp((Int32)(1000 * damage * beHitPer / _fightInfo.maxHp));
    }

    void ShowShield(Int32 curSheild, Int32 allShiled)
    {
        if (allShiled == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Zero is never shown. Negative values are passed on as they are, for example the kill-reward
    /// heal.
    /// </summary>
    void ShowDamage(Int32 damage, Boolean isCrit, Boolean isShow = true)
    {
        if (damage == 0)
        {
            return;
        }

        if (On_UIShowHp != null)
        {
            On_UIShowHp(damage, isCrit, isShow);
        }
    }

    void ShowEnergy(Int32 energy, Boolean isShow = true)
    {
        if (energy == 0 || !isShow)
        {
            return;
        }

        if (On_UIShowMp != null)
        {
            On_UIShowMp(energy);
        }
    }

    /// <summary>
    /// The attacker reports the raw amount, while this role reports only the hp it actually lost or
    /// gained.
    /// </summary>
    void Statistic(PSBattleRole atkRole, Int32 damage)
    {
        if (damage == 0)
        {
            return;
        }

        atkRole.ExportDamage(damage);
        BeDamage(GetValidDamage(damage));
    }

    /// <summary>
    /// Damage is capped at the current hp and healing at the missing hp. With curHp 80 and maxHp
    /// 100, 120 damage gives 80 and -50 healing gives -20.
    /// </summary>
    Int32 GetValidDamage(Int32 damage)
    {
        if (damage > 0)
        {
            return Mathf.Min(damage, curHp);
        }
        else if (damage < 0)
        {
            return Mathf.Max(damage, curHp - maxHp);
        }
        else
        {
            return 0;
        }
    }

    public void ExportDamage(Int32 damage)
    {
        if (On_ExportDamage != null)
        {
            On_ExportDamage(damage);
        }
    }

    void BeDamage(Int32 damage)
    {
        if (On_BeDamage != null)
        {
            On_BeDamage(damage);
        }
    }

    /// <summary>
    /// Staggers only when the damage comes from another role, this role is not casting an ultra or
    /// boss skill, the damage is at least 8% of maxHp (80 for a maxHp of 1000), and
    /// MTRandom.IsSelect with the attacker's Stiffen value returns true.
    /// </summary>
    Boolean IsBreak(PSBattleRole atkRole, Int32 damage)
    {
        if (atkRole == this)
        {
            return false;
        }

        if (_state == State.PreAttack || _state == State.Attack)
        {
            // If the current skill has no data, the role is not staggered.
            Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(_curSkillId);
            if (skillData == null)
            {
                return false;
            }

            if (skillData.attackType == AttackType.Ultra || skillData.attackType == AttackType.Boss)
            {
                return false;
            }
        }

        if (damage < 0.08f * maxHp)
        {
            return false;
        }

        if (!MTRandom.IsSelect((int)atkRole.fightAttribute.GetClampValue(AttrType.Stiffen), _random))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The BeHit animation is blended in unless an ultra or boss skill is being cast, or the
    /// current skill has no data.
    /// </summary>
    Boolean IsBlend()
    {
        if (_state == State.PreAttack || _state == State.Attack)
        {
            Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(_curSkillId);
            if (skillData == null)
            {
                return false;
            }

            if (skillData.attackType == AttackType.Ultra || skillData.attackType == AttackType.Boss)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The hp reward comes from this killed role's KillAddHp attribute and goes to the attacker.
    /// PSBattleBattler attackers that kill anything other than a summon also gain a flat 300 mana
    /// plus this role's KillAddMp.
    /// </summary>
    void KillReward(PSBattleRole atkRole)
    {
        int ext_hp = (int)fightAttribute.GetClampValue(AttrType.KillAddHp);
        atkRole.ChangeCurHp(ext_hp);
        atkRole.ShowDamage(-ext_hp, false);

        if (atkRole is PSBattleBattler && !(this is PSBattleSummonMonster))
        {
            atkRole.ChangeMp(300);
            atkRole.ShowText(ShowTextType.KillAddMp);

            int ext_energy = (int)fightAttribute.GetClampValue(AttrType.KillAddMp);
            atkRole.ChangeMp(ext_energy);
            atkRole.ShowEnergy(ext_energy);
        }
    }

    void BeHitFloating(Skill skill, int multiId)
    {
        if (skill == null)
        {
            return;
        }

        // Roles at or above ROLE_MAX_MASS are never launched or knocked back.
        if (_mass >= ROLE_MAX_MASS)
        {
            return;
        }

        if (skill.skillType == SkillType.Flew)
        {
            _isBacked = false;

            _flewAcceleration = -10f;
            _flewStartFixedTimePoint = _pauseTimer.fixedTime;
            _flewInitSpeed = 0f;
            _flewInitTimePoint = _pauseTimer.fixedTime;
            _flewInitHeight = _logicHeight;
            _flewAcceleration = -10;

            // listSpecial holds triples in which the first value is an offset added to a running
            // start. For example, [10,a,b, 20,c,d] becomes [10,a,b, 30,c,d].
            int targetStart = 0;
            int targetSize = skill.listSpecial.Count / 3;

            _listFlewPara.Clear();
            for (int i = 0; i < targetSize; i++)
            {
                targetStart += skill.listSpecial[3 * i];

                _listFlewPara.Add(targetStart);
                _listFlewPara.Add(skill.listSpecial[3 * i + 1]);
                _listFlewPara.Add(skill.listSpecial[3 * i + 2]);
            }

            // A role that is already airborne gets a weaker relaunch: the second value is divided
            // by max(0.18h² + 0.7, 1.2). The divisor is 1.2 below about h = 1.67 and 1.42 at h =
            // 2.
            if (_isFlew && _listFlewPara.Count > 1)
            {
                _listFlewPara[1] = (int)(_listFlewPara[1] / Mathf.Max(0.18f * _logicHeight * _logicHeight + 0.7f, 1.2f));
            }

            _isFlew = true;

            ChangeState(State.Floating);
        }
        else if (skill.skillType == SkillType.MultiFlew)
        {
            _isBacked = false;

            _flewAcceleration = -10f;
            _flewStartFixedTimePoint = _pauseTimer.fixedTime;
            _flewInitSpeed = 0f;
            _flewInitTimePoint = _pauseTimer.fixedTime;
            _flewInitHeight = _logicHeight;
            _flewAcceleration = -10;

            // Groups of four per multiId, of which only the third and fourth values are used. If
            // the group is missing, the list stays empty and the Floating state is not entered,
            // although the flight timers above have already been reset.
            _listFlewPara.Clear();
            if (skill.listSpecial.Count / 4 <= multiId)
            {
                return;
            }

            _listFlewPara.Add(0);
            _listFlewPara.Add(skill.listSpecial[4 * multiId + 2]);
            _listFlewPara.Add(skill.listSpecial[4 * multiId + 3]);

            if (_isFlew && _listFlewPara.Count > 1)
            {
                _listFlewPara[1] = (int)(_listFlewPara[1] / Mathf.Max(0.18f * _logicHeight * _logicHeight + 0.7f, 1.2f));
            }

            _isFlew = true;

            ChangeState(State.Floating);
        }
        else if (skill.skillType == SkillType.Backed)
        {
            _isFlew = false;

            _backedSpeed = 0.0f;
            _backedAcceleration = 0.0f;

            _backedStartFixedTimePoint = _pauseTimer.fixedTime;

            // Uses the same cumulative-triple layout as the Flew case above.
            int targetStart = 0;
            int targetSize = skill.listSpecial.Count / 3;

            _listBackedPara.Clear();
            for (int i = 0; i < targetSize; i++)
            {
                targetStart += skill.listSpecial[3 * i];

                _listBackedPara.Add(targetStart);
                _listBackedPara.Add(skill.listSpecial[3 * i + 1]);
                _listBackedPara.Add(skill.listSpecial[3 * i + 2]);
            }

            _isBacked = true;

            ChangeState(State.Floating);
        }
        else if (skill.skillType == SkillType.MultiBacked)
        {
            _isFlew = false;

            _backedSpeed = 0.0f;
            _backedAcceleration = 0.0f;

            _backedStartFixedTimePoint = _pauseTimer.fixedTime;

            // Uses the same four-per-multiId layout as MultiFlew. A missing group leaves the list
            // empty and the state unchanged.
            _listBackedPara.Clear();
            if (skill.listSpecial.Count / 4 <= multiId)
            {
                return;
            }

            _listBackedPara.Add(0);
            _listBackedPara.Add(skill.listSpecial[4 * multiId + 2]);
            _listBackedPara.Add(skill.listSpecial[4 * multiId + 3]);

            _isBacked = true;

            ChangeState(State.Floating);
        }
    }

    /// <summary>
    /// Eases the visible height toward the logic height each frame. Mathf.Lerp clamps its factor,
    /// so a frame of 1/30 second or longer snaps straight to the target. Every shape model is
    /// moved, so hidden ones stay in step.
    /// </summary>
    protected void BehaveFloating()
    {
        _behaveHeight = Mathf.Lerp(_behaveHeight, _logicHeight, 30.0f * _pauseTimer.deltaTime);
        if (_behaveHeight < 0.0f)
        {
            _behaveHeight = 0.0f;
        }

        for (int i = 0; i < _listShapeChild.Count; i++)
        {
            _listShapeChild[i].position = behavePos + _behaveHeight * Vector3.up;
        }
    }

    /// <summary>
    /// h = h0 + v0·t + ½·a·t², measured from _flewInitTimePoint. With a = -10, v0 = 0, h0 = 2 and t
    /// = 0.5, this gives 0.75.
    /// </summary>
    protected void LogicFloating()
    {
        float dt = _pauseTimer.fixedTime - _flewInitTimePoint;

        _flewCurSpeed = _flewAcceleration * dt + _flewInitSpeed;
        _logicHeight = 0.5f * _flewAcceleration * dt * dt + _flewInitSpeed * dt;
        _logicHeight += _flewInitHeight;
        // A negative result clamps to 0. An exact 0 becomes 0.0001 instead, so only overshooting
        // past the ground yields 0.
        if (_logicHeight < 0.0f)
        {
            _logicHeight = 0.0f;
        }
        else if (_logicHeight == 0.0f)
        {
            _logicHeight = 0.0001f;
        }
    }

    /// <summary>
    /// Once the visible model is on the ground this does nothing. Otherwise it eases down the same
    /// way as BehaveFloating.
    /// </summary>
    protected void BehaveUnFloating()
    {
        if (_behaveHeight <= 0.0f)
        {
            return;
        }

        _behaveHeight = Mathf.Lerp(_behaveHeight, _logicHeight, 30.0f * _pauseTimer.deltaTime);
        if (_behaveHeight < 0.0f)
        {
            _behaveHeight = 0.0f;
        }

        for (int i = 0; i < _listShapeChild.Count; i++)
        {
            _listShapeChild[i].position = behavePos + _behaveHeight * Vector3.up;
        }
    }

    /// <summary>
    /// Descends at a constant 10 units per second, with no acceleration, until the ground at 0.
    /// </summary>
    protected void LogicUnFloating()
    {
        if (_logicHeight <= 0.0f)
        {
            return;
        }

        _logicHeight += (-10) * _pauseTimer.fixedDeltaTime;
        if (_logicHeight < 0.0f)
        {
            _logicHeight = 0.0f;
        }
    }

    /// <summary>
    /// Moves the visible position opposite to the team's forward direction at the current
    /// knock-back speed.
    /// </summary>
    protected void BehaveBacking()
    {
        behavePos += _backedSpeed * (-GetTeamForward()) * _pauseTimer.deltaTime;
    }

    /// <summary>
    /// Friction reduces the acceleration in proportion to speed every fixed step. Speed then
    /// integrates the acceleration, and the logic position moves opposite to the team's forward
    /// direction.
    /// </summary>
    protected void LogicBacking()
    {
        _backedAcceleration -= FRICTION_COEFFICIENT * _backedSpeed * _pauseTimer.fixedDeltaTime;
        _backedSpeed += _backedAcceleration * _pauseTimer.fixedDeltaTime;
        _logicPos += _backedSpeed * (-GetTeamForward()) * _pauseTimer.fixedDeltaTime;
    }

    /// <summary>
    /// Returns 0 for a role that has no hate entry.
    /// </summary>
    public int GetHateId(Int32 roleFightId)
    {
        if (_dicHateInfo.ContainsKey(roleFightId))
        {
            return _dicHateInfo[roleFightId].hateId;
        }

        return 0;
    }

    /// <summary>
    /// Returns 0 for a role that has no hate entry.
    /// </summary>
    public int GetHateValue(Int32 roleFightId)
    {
        if (_dicHateInfo.ContainsKey(roleFightId))
        {
            return _dicHateInfo[roleFightId].hateValue;
        }

        return 0;
    }
}
