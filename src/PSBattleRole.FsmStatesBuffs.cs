/*
 * Runs the enter, update and exit handlers of a battle role's fight states, and answers or changes
 * queries over its buffs. An attack runs TryAttack, then PreAttack, then Attack. EnterTryAttack
 * picks a skill and, outside PVP, waits on a shared skill cooldown. EnterPreAttack builds a
 * FightSkill, works out the wind-up length from a speed curve and schedules On_PreAttackFinish.
 * EnterAttack schedules On_AttackFinish, and each exit handler cancels its scheduled call and
 * undoes effects and events. Buff queries read _dicFightBuff, keyed by BuffType and split by the
 * isRun and isWork flags, while TriggerBuff only adds to the target's _dicAddFightBuff.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PSBattleRole : PauseObject, System.IComparable
{
    /// <summary>
    /// Starts the attack cooldown, a SHOW_TEXT_INTERVAL cooldown while the role is still being
    /// born. It then picks a random skill. A skill id of 0 or a missing skill record ends the
    /// attempt through Arrive. Outside PVP the role idles and faces its target until UseSameSkillCD
    /// allows the cast.
    /// </summary>
    protected virtual void EnterTryAttack()
    {
        if (_isBorning)
        {
            UseAttackCD(SHOW_TEXT_INTERVAL);
        }
        else
        {
            UseAttackCD();
        }
        // Cleared first so a failed pick leaves no stale skill for EnterPreAttack or ExitPreAttack
        // to act on.
        _curSkill = null;
        _curSkillId = GetRandomSkillId();
        if (_curSkillId == 0)
        {
            Arrive();
            return;
        }
        _curSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(_curSkillId);
        if (_curSkill == null)
        {
            Arrive();
            return;
        }
        // In PVP the shared skill cooldown is skipped and the cast starts at once.
        if (!_isPVP)
        {
            if (_ectypeCommon.UseSameSkillCD(_isLeftRole, _curSkillId))
            {
                ChangeState(State.PreAttack);
            }
            else
            {
                PlayAnim("Idle", 1f);
                if (null != _lookAtRole)
                {
                    LogicLookAt(_lookAtRole.transform.position);
                }
            }
        }
        else
        {
            ChangeState(State.PreAttack);
        }
    }
    /// <summary>
    /// Polls the shared cooldown each update while the role waits in TryAttack. It does nothing in
    /// PVP, where EnterTryAttack has already moved on.
    /// </summary>
    protected virtual void UpdateTryAttack()
    {        
        if (!_isPVP)
        {
            if (_ectypeCommon.UseSameSkillCD(_isLeftRole, _curSkillId))
            {
                ChangeState(State.PreAttack);
            }
        }    
    }    
    protected virtual void ExitTryAttack()
    {
    }
    /// <summary>
    /// Resets the finish flag so ExitPreAttack can tell an interrupted wind-up from a finished one,
    /// then creates and registers the FightSkill that EnterAttack later continues.
    /// </summary>
    protected virtual void EnterPreAttack()
    {
        _isFinishPreAttack = false;
        if (_curSkill == null)
        {
            Arrive();
            return;
        }
        // The FightSkill is seeded from the role's own random source and stored both as the
        // current skill and in _listFightSkill.
        _curFightSkill = new FightSkill(_random.Next(), this, _curSkill, GetSkillLv(_curSkill.id), null);
        _curFightSkill.EnterPreAttack();
        _listFightSkill.Add(_curFightSkill);
        ////设置每次出招动作速度
        _animSpeed = _curSkill.attackType == AttackType.Ultra ? 1f : 0.0001f * (int)fightAttribute.GetClampValue(AttrType.AtkSpeed);
        if (PSPerformanceSetting.rolePreAttackEffectNum > 0)
        {
            if (null != On_PlayActEffect)
            {
                On_PlayActEffect(_curSkill.preAttackEffect, _animSpeed);
            }
        }
        // Skill, Ultra and Boss casts all raise On_EnterPreAttack. The ultra state effect and
        // On_EnterBossUltimate are raised only for Ultra and Boss. For Ultra, the boss event fires
        // only on the right-hand side while battling.
        if (_curSkill.attackType == AttackType.Skill)
        {
            #region 通知玩家释放技能
            if (null != On_EnterPreAttack)
            {
                On_EnterPreAttack(_curSkillId);
            }
            #endregion
            PlayUnLifeEffect(_normalSkillAttachEffectName, _animSpeed);
        }
        else if (_curSkill.attackType == AttackType.Ultra)
        {
            #region 通知玩家释放技能
            if (null != On_EnterPreAttack)
            {
                On_EnterPreAttack(_curSkillId);
            }
            #endregion
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                PlayUnLifeEffect(CASTSKILL_ULTRA_STATE, _animSpeed);
            }
            if (!_isLeftRole && _isBattling)
            {
                if (null != On_EnterBossUltimate)
                {
                    On_EnterBossUltimate(this);
                }
            }
            PlayVoice(VoiceType.Ultra);
        }
        else if (_curSkill.attackType == AttackType.Boss)
        {
            #region 通知玩家释放技能
            if (null != On_EnterPreAttack)
            {
                On_EnterPreAttack(_curSkillId);
            }
            #endregion
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                PlayUnLifeEffect(CASTSKILL_ULTRA_STATE, _animSpeed);
            }
            if (_isBattling)
            {
                if (null != On_EnterBossUltimate)
                {
                    On_EnterBossUltimate(this);
                }
            }
        }      
        PlaySound(_curSkill.skillSoundName);
        // Looks up the wind-up clip and speed curve for this skill; the clip length sets how
        // finely the curve is sampled, 20 samples per second of clip, so a 1.5 s clip gives 30
        // samples.
        _preAttackAnimName = GetPreAttackAnimName(_curSkill.skillActType);
        _preAttackCurve = _toolCurve.GetPreCurve(_curSkillId);
        _preAttackAnimLength = GetAnimLength(_preAttackAnimName);
        //预测平均速度应该取多少次比较好　
        int durationCout = (int)(20 * this._preAttackAnimLength);
        //计算动画平均速度　
        float ratio = MTFunction.GetCurveAverageValue(_preAttackCurve, durationCout, 0f, 1f);
        // The action speed is 1 for Ultra, otherwise AtkSpeed × 0.0001, so 15000 gives 1.5.
        // UpdatePreAttack multiplies that speed by the curve, so the average speed is _animSpeed ×
        // ratio. For a 1 s clip at 1.5 with ratio 0.8, the wind-up lasts 1 / 1.5 / 0.8 ≈ 0.83 s.
        this._preAttackDuration = (GetAnimLength(_preAttackAnimName) / _animSpeed) / ratio;
        // Start point on the fixed timer; UpdatePreAttack measures curve progress from here.
        _preAttackStartTimePoint = this._pauseTimer.fixedTime;
        PlayAnim(_preAttackAnimName, _animSpeed);
        // Fires On_PreAttackFinish when the wind-up ends; ExitPreAttack cancels it so leaving the
        // state early never triggers it.
        GameInvoke("On_PreAttackFinish", _preAttackDuration, this._updateType);
        if (null != _lookAtRole)
        {
            LogicLookAt(_lookAtRole.transform.position);
        }
    }
    protected virtual void UpdatePreAttack()
    {
        if (null != _preAttackCurve && _preAttackDuration > 0f)
        {
            // Progress t = elapsed / duration picks the curve value that scales the base speed.
            // With duration 0.8 and elapsed 0.4, t = 0.5; a curve value of 1.2 at speed 1.5 sets
            // the clip speed to 1.8.
            float timeRatio = _preAttackCurve.Evaluate((this._pauseTimer.fixedTime - this._preAttackStartTimePoint) / this._preAttackDuration);
            _roleAnim.SetSpeed(_animSpeed * timeRatio);
        }
    }
    protected virtual void ExitPreAttack()
    {
        // Cancelled before anything else so an interrupted wind-up cannot later call
        // On_PreAttackFinish.
        CancelGameInvoke("On_PreAttackFinish");
        if (_curSkill == null)
        {
            Arrive();
            return;
        }
        // An unfinished wind-up undoes what EnterPreAttack started for the same skill type. It
        // stops the ultra state effect and raises On_ExitBossUltimate under the same side and
        // battling rules used on entry, then raises On_BreakPreAttack.
        if (_isFinishPreAttack == false)
        {
            #region 技能施放失败，通知玩家技能退出吟唱状态
            if (_curSkill.attackType == AttackType.Skill)
            {
                if (null != On_BreakPreAttack)
                {
                    On_BreakPreAttack(_curSkillId);
                }
            }
            else if (_curSkill.attackType == AttackType.Ultra)
            {
                if (PSPerformanceSetting.roleCommmonEffect)
                {
                    StopUnLifeEffect(CASTSKILL_ULTRA_STATE);
                }
                if (!_isLeftRole && _isBattling)
                {
                    if (null != On_ExitBossUltimate)
                    {
                        On_ExitBossUltimate(this);
                    }
                }
                if (null != On_BreakPreAttack)
                {
                    On_BreakPreAttack(_curSkillId);
                }
            }
            else if (_curSkill.attackType == AttackType.Boss)
            {
                if (PSPerformanceSetting.roleCommmonEffect)
                {
                    StopUnLifeEffect(CASTSKILL_ULTRA_STATE);
                }
                if (_isBattling)
                {
                    if (null != On_ExitBossUltimate)
                    {
                        On_ExitBossUltimate(this);
                    }
                }
                if (null != On_BreakPreAttack)
                {
                    On_BreakPreAttack(_curSkillId);
                }
            }
            #endregion
        }
        // The wind-up effect and the normal-skill attach effect are stopped whether or not the
        // wind-up finished.
        if (PSPerformanceSetting.rolePreAttackEffectNum > 0)
        {
            if (null != On_StopActEffect)
            {
                On_StopActEffect(_curSkill.preAttackEffect, 1f);
            }
        }
        if (_curSkill.attackType == AttackType.Skill)
        {
            StopUnLifeEffect(_normalSkillAttachEffectName);
        }
    }
    /// <summary>
    /// Continues the FightSkill made in EnterPreAttack, so it relies on PreAttack having run for
    /// the same _curSkill.
    /// </summary>
    protected virtual void EnterAttack()
    {
        if (_curSkill == null)
        {
            return;
        }
        _curFightSkill.EnterAttack();
        if (_curSkill.attackType != AttackType.Ultra)
        {
            // Every non-Ultra attack restores 50 MP plus the AtkAddMp attribute, so AtkAddMp 20
            // gives 70; Ultra attacks restore none.
            ChangeMp(50 + (int)fightAttribute.GetClampValue(AttrType.AtkAddMp));
        }
        _attackAnimName = GetAttackAnimName(_curSkill.skillActType);
        _attackActTime = _toolCurve.GetLoopActTime(_curSkillId);
        // By default the attack lasts one clip at _animSpeed. Loop timing data for the skill
        // replaces this with its allDuration and yields the loop count, loop speed and loop length
        // that UpdateAttack uses.
        _attackDuration = GetAnimLength(_attackAnimName) / _animSpeed;
        _attackActLoopSpeed = 1.0f;
        _curAttackActLoopCount = 0;
        if (_attackActTime != null)
        {
            _attackDuration = _attackActTime.allDuration / _animSpeed; 
            _attackActLoopNum = GetAttackAnimLoopNum(_attackAnimName, _attackActTime, out _attackActLoopSpeed, out _attackAnimLoopDuration);
        }
        // TryEnterTeleport here is paired with ExitTeleport in ExitAttack.
        _attackStartTime = pauseTimer.time;
        PlayAnim(_attackAnimName, _animSpeed);    
        TryEnterTeleport(_attackAnimName);
        // On_AttackFinish ends the attack after _attackDuration; ExitAttack cancels it.
        GameInvoke("On_AttackFinish", _attackDuration, this._updateType);
        //如果带震动技能就执行之　
        AttackShake(_curSkill);
    }
    /// <summary>
    /// Only runs when the skill has loop timing. Elapsed time is scaled by _animSpeed so it is
    /// measured in clip time against the began, loop and ended finish points. Nothing changes in
    /// the begin phase, and the end phase restores the base speed.
    /// </summary>
    protected virtual void UpdateAttack()
    {
        if (_attackActTime != null && _attackDuration > 0f)
        {
            float pastTime = _animSpeed * (this._pauseTimer.fixedTime - this._attackStartTime);
            //前摇阶段必然是单独的一个动作
            //后摇阶段不一定是只一个动作，有可能是播放连续几次，而且播放速度与循环播放不一样
            if (pastTime < _attackActTime.beganTimeFinishPoint)
            { }
            else if (pastTime < _attackActTime.loopTimeFinishPoint)   //循环阶段
            {
                // Remembers the previous loop index so the clip is only touched once per new loop.
                int lastAttackActLoopCount = _curAttackActLoopCount;
                // Loop index = ceil((clip time − beganTimeFinishPoint) / loop length). With began
                // 0.3 and loop 0.2, clip time 0.45 gives index 1 and 0.55 gives index 2.
                float temp = (pastTime - _attackActTime.beganTimeFinishPoint) / _attackAnimLoopDuration;
                _curAttackActLoopCount = Mathf.CeilToInt(temp);
                // Acts only on a change of index and never past the loop count from
                // GetAttackAnimLoopNum.
                if (_curAttackActLoopCount != lastAttackActLoopCount && _curAttackActLoopCount <= _attackActLoopNum)
                {
                    // On the first loop the clip keeps playing at the loop speed. Each later loop
                    // restarts the clip at the end of the begin phase to repeat the looping part.
                    if (_curAttackActLoopCount == 1)
                    {
                        _roleAnim.SetSpeed(_attackActLoopSpeed * _animSpeed);
                    }
                    else
                    {
                        _roleAnim.Play(_attackAnimName, _attackActTime.beganTimeFinishPoint);
                    }
                }
            }
            else if (pastTime < _attackActTime.endednTimeFinishPoint)  //结束阶段 
            {
                _roleAnim.SetSpeed(_animSpeed);
            }
        }
    }
    /// <summary>
    /// Cancels the pending finish and, for Ultra and Boss skills, stops the ultra state effect and
    /// raises On_ExitBossUltimate under the same rules as on entry.
    /// </summary>
    protected virtual void ExitAttack()
    {
        CancelGameInvoke("On_AttackFinish");
        if (_curSkill == null)
        {
            return;
        }
        
        if (_curSkill.attackType == AttackType.Ultra)
        {
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                StopUnLifeEffect(CASTSKILL_ULTRA_STATE);
            }
            if (!_isLeftRole && _isBattling)
            {
                if (null != On_ExitBossUltimate)
                {
                    On_ExitBossUltimate(this);
                }
            }
        }
        else if (_curSkill.attackType == AttackType.Boss)
        {
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                StopUnLifeEffect(CASTSKILL_ULTRA_STATE);
            }
            if (_isBattling)
            {
                if (null != On_ExitBossUltimate)
                {
                    On_ExitBossUltimate(this);
                }
            }
        }
        ExitTeleport(_attackAnimName);
    }
    /// <summary>
    /// Stops every buff in every type list whose skillFightId matches, so all buffs from one skill
    /// use end together.
    /// </summary>
    private void DeleteBuffFromSkillfightId(int skillFightId)
    {
        foreach (KeyValuePair<BuffType, List<FightBuff>> buffSet in _dicFightBuff)
        {
            List<FightBuff> buffList = buffSet.Value;
            for (int i = 0; i < buffList.Count; i++)
            {
                FightBuff fightBuff = buffList[i];
                if (fightBuff.skillFightId == skillFightId)
                {
                    fightBuff.Stop();
                }
            }
        }
    }
    /// <summary>
    /// Moves the role to the "Aoyi" layer for the drawing phase; ExitDrawing puts it back on
    /// "Default".
    /// </summary>
    protected virtual void EnterDrawing()
    {
        PlayLifeEffect(CASTSKILL_ULTRA, 1f);
        SetLayer(gameObject, "Aoyi");
    }
    protected virtual void UpdateDrawing()
    {
    }
    protected virtual void ExitDrawing()
    {
        SetLayer(gameObject, "Default");
    }
    protected virtual void EnterCharge()
    {
        PlayAnim("Run", 1f);
    }
    /// <summary>
    /// Moves the role by LogicCharge on every update while in Charge.
    /// </summary>
    protected virtual void UpdateCharge()
    {
        LogicCharge();
    }
    protected virtual void ExitCharge()
    {
    }
    /// <summary>
    /// A knockback blends in the BeHit pose at _beHitRatio. Entering Floating breaks every running
    /// skill and any attack shake.
    /// </summary>
    protected virtual void EnterFloating()
    {
        PlayAnim("Idle", 1f);
        if (_isBacked)
        {
            _roleAnim.Blend("BeHit", _beHitRatio);
        }
        BreakAllSkill();
        BreakAttackShake();
    }
    /// <summary>
    /// Launch and knockback data are read in groups of three: delay in ms since the start point,
    /// impulse, and acceleration. A group applies once the elapsed time reaches its delay, with
    /// float.Epsilon as a small tolerance.
    /// </summary>
    protected virtual void UpdateFloating()
    {
        if (_isFlew)
        {
            float pastTime = this._pauseTimer.fixedTime - this._flewStartFixedTimePoint;
            if (_listFlewPara.Count >= 3)
            {
                if (pastTime >= 0.001f * _listFlewPara[0] -float.Epsilon)
                {
                    // Speed = impulse / mass, so an impulse of 600 on a mass of 2 starts at 300.
                    // The group's acceleration is added to GRAVITY_ACCELERATION, and height is
                    // taken from the current logic height.
                    _flewInitSpeed = (float)_listFlewPara[1] / this._mass;
                    _flewInitTimePoint = this._pauseTimer.fixedTime;
                    _flewInitHeight = _logicHeight;
                    _flewAcceleration = _listFlewPara[2] + GRAVITY_ACCELERATION;
                    // Removed from the highest index down so the lower indices stay valid during
                    // removal.
                    _listFlewPara.RemoveAt(2);
                    _listFlewPara.RemoveAt(1);
                    _listFlewPara.RemoveAt(0);
                }
            }
            else
            {
                // With no groups left, flight ends only once the role is on the ground and no
                // longer rising.
                if (_logicHeight <= 0f && _flewCurSpeed <= 0f)
                {
                    _isFlew = false;
                    _flewInitSpeed = 0f;
                    _flewAcceleration = 0f;
                }
            }
        }
        if (_isBacked)
        {
            float pastTime = this._pauseTimer.fixedTime - this._backedStartFixedTimePoint;
            if (_listBackedPara.Count >= 3)
            {
                if (pastTime >= 0.001f * _listBackedPara[0] - float.Epsilon)
                {
                    // Knockback impulses add to the current speed instead of replacing it. The
                    // acceleration is replaced.
                    _backedSpeed += (float)_listBackedPara[1] / this._mass;
                    _backedAcceleration = _listBackedPara[2];
                    _listBackedPara.RemoveAt(2);
                    _listBackedPara.RemoveAt(1);
                    _listBackedPara.RemoveAt(0);
                }
            }
            else
            {
                // With no groups left, knockback ends once speed falls under 2.
                if (_backedSpeed < 2f)
                {
                    _isBacked = false;
                    _backedSpeed = 0f;
                    _backedAcceleration = 0f;
                }
            }
        }
        // Flight takes priority over knockback motion; when both have ended the role returns to
        // running.
        if (_isFlew)
        {
            LogicFloating();
        }
        else if (_isBacked)
        {
            LogicBacking();
        }
        if (!_isFlew && !_isBacked)
        {
            //浮空结束，进入奔跑状态
            EnterRunState();
        }
    }
    protected virtual void ExitFloating()
    {
    }
    /// <summary>
    /// Schedules On_BeHitFinish after one BeHit clip; ExitBeHit cancels it if the state is left
    /// sooner.
    /// </summary>
    protected virtual void EnterBeHit()
    {
        PlayAnim("BeHit", 1f);
        GameInvoke("On_BeHitFinish", GetAnimLength("BeHit"), this._updateType);
        BreakAllSkill();
        BreakAttackShake();
    }
    protected virtual void UpdateBeHit()
    {
    }
    protected virtual void ExitBeHit()
    {
        CancelGameInvoke("On_BeHitFinish");
    }
    /// <summary>
    /// Marks the role dead with zero HP and unlocks animation. It resets the clip speed, because
    /// attack states may have left it scaled. It then fires the AI death trigger, clears battle
    /// states and hides the shown name if one is set. On_Die is raised before the death clip
    /// starts.
    /// </summary>
    protected virtual void EnterDeath()
    {
        _isDie = true;
        curHp = 0;
        UnlockAnim();
        _roleAnim.SetSpeed(1f);
        UpdateForceAI(AITriggerType.Death,null);
        DeleteAllBattleState();
        if (StringHelper.Valid(_showName) && null != On_ExitShowName)
        {
            On_ExitShowName();
        }
        if (null != On_Die)
        {
            On_Die(this);
        }
        _dieDuration = GetAnimLength("Death");
        PlayVoice(VoiceType.Death);
        PlayAnim("Death", 1f);
        // ExitDeath runs one second after the death clip ends and raises On_Died.
        GameInvoke(ExitDeath, _dieDuration + 1f, this._updateType);
        _dieStartTime = this._pauseTimer.time;
        StopUnLifeEffect(_auraEffectName);
    }
    protected virtual void UpdateDeath()
    {
    }
    protected virtual void ExitDeath()
    {
        // The shadow effect is stopped when the boss shadow setting is on or the role has no aura
        // name.
        if (PSPerformanceSetting.bossShadowEffect || !StringHelper.Valid(_auraEffectName))
        {
            StopUnLifeEffect(_shadowEffectName);
        }
        if (null != On_Died)
        {
            On_Died(this);
        }
    }
    protected virtual void EnterWin()
    {
    }
    protected virtual void UpdateWin()
    {                
    }
    protected virtual void ExitWin()
    {        
    }
    protected virtual void EnterWait()
    {
        PlayAnim("Idle", 1f);
    }
    protected virtual void UpdateWait()
    {
    }
    protected virtual void ExitWait()
    {
    }
    /// <summary>
    /// Disables the ultra skill and raises On_EnterRun. The run effect plays only when the
    /// performance setting allows it; ExitTeamRun reverses the event and the effect.
    /// </summary>
    protected virtual void EnterTeamRun()
    {
        CanUseUltra(false);
        if (null != On_EnterRun)
        {
            On_EnterRun();
        }
        if (PSPerformanceSetting.roleRunEffect)
        {
            PlayUnLifeEffect(RUN_EFFECT, 1f);
        }
    }
    protected virtual void UpdateTeamRun()
    {
    }
    protected virtual void ExitTeamRun()
    {
        if (null != On_ExitRun)
        {
            On_ExitRun();
        }
        if (PSPerformanceSetting.roleRunEffect)
        {
            StopUnLifeEffect(RUN_EFFECT);
        }
    }
    /// <summary>
    /// Zeroes HP and asks UseRevive for the revive HP and delay. Without a revive the role goes
    /// straight to Death. With one, its skills, removable buffs, chains and shake are cleared, and
    /// Revive is scheduled.
    /// </summary>
    protected virtual void EnterWaitRevive()
    {
        curHp = 0;
        int reviveHp;
        float reviveTime;
        var isCanRevive = UseRevive(out reviveHp, out reviveTime);
        if (isCanRevive == true)
        {
            UpdateForceAI(AITriggerType.Death, null);
            BreakAllSkill();
            RemoveAllBuff();
            RemoveAllChain();
            BreakAttackShake();
            _reviveHp = reviveHp;            		    
            // The delay includes the death clip, so a 3 s revive time with a 1.2 s clip revives
            // after 4.2 s. UpdateType.All is used here instead of the role's own update type.
            reviveTime += GetAnimLength("Death");
            GameInvoke(Revive, reviveTime, PauseObject.UpdateType.All);  
            PlayVoice(VoiceType.Death);
            PlayAnim("Death", 1f);
        }
        else
        {
            ChangeState(State.Death);
        }
    }
    protected virtual void UpdateWaitRevive()
    {
    }
    protected virtual void ExitWaitRevive()
    {
    }
    /// <summary>
    /// Searches every type list for a running buff with this id and stops at the first match in any
    /// list.
    /// </summary>
    public bool IsRunBuffId(int buffId)
    {
        bool isCondition = false;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == buffId && buff.isRun)
                {
                    isCondition = true;
                    break;
                }
            }
            if (isCondition)
            {
                break;
            }
        }
        return isCondition;
    }
    /// <summary>
    /// Same search as IsRunBuffId, using the isWork flag instead of isRun.
    /// </summary>
    public bool IsWorkBuffId(int buffId)
    {
        bool isCondition = false;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == buffId && buff.isWork)
                {
                    isCondition = true;
                    break;
                }
            }
            if (isCondition)
            {
                break;
            }
        }
        return isCondition;
    }
    /// <summary>
    /// ValidBuffList is checked before the dictionary is indexed; a type without a valid list
    /// counts as having no running buff.
    /// </summary>
    public bool IsRunBuffType(BuffType buffType)
    {
        if (!ValidBuffList(buffType))
        {
            return false;
        }
        var buffList = _dicFightBuff[buffType];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (buff.isRun)
            {
                return true;
            }
        }
        return false;
    }
    public bool IsWorkBuffType(BuffType buffType)
    {
        if (!ValidBuffList(buffType))
        {
            return false;
        }
        var buffList = _dicFightBuff[buffType];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (buff.isWork)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Looks only at running Attribute buffs. The first entry of a buff for this attribute that has
    /// attribute data decides whether the buff counts. A debuff is a positive change when the
    /// attribute's data says positive is a debuff, otherwise a negative change. The result is true
    /// when that matches isWeak.
    /// </summary>
    public bool IsRunBuffAttribute(int attrId, bool isWeak)
    {
        if (!ValidBuffList(BuffType.Attribute))
        {
            return false;
        }
        var buffList = _dicFightBuff[BuffType.Attribute];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (!buff.isRun)
            {
                continue;
            }
            var attributeList = buff.status.listAttributeInfo;
            for (int j = 0; j < attributeList.Count; j++)
            {
                var attribute = attributeList[j];
                if (attribute.index != attrId)
                {
                    continue;
                }                
                // Entries whose attribute has no data are skipped, so the next entry of the same
                // buff may still decide.
                var attrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData((AttrType)attrId);
                if (attrInfoData == null)
                {
                    continue;
                }
                bool isDebuff = false;
                if (attrInfoData.positiveIsDebuff)
                {
                    if (attribute.isPositive)
                    {
                        isDebuff = true;
                    }
                }
                else
                {
                    if (attribute.isNegative)
                    {
                        isDebuff = true;
                    }
                }
                if (isDebuff == isWeak)
                {
                    return true;
                }
                else
                {
                    // A mismatch ends the check of this buff only; later buffs are still examined.
                    break;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Same test as IsRunBuffAttribute over buffs with isWork set.
    /// </summary>
    public bool IsWorkBuffAttribute(int attrId, bool isWeak)
    {
        if (!ValidBuffList(BuffType.Attribute))
        {
            return false;
        }
        var buffList = _dicFightBuff[BuffType.Attribute];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (!buff.isWork)
            {
                continue;
            }
            var attributeList = buff.status.listAttributeInfo;
            for (int j = 0; j < attributeList.Count; j++)
            {
                var attribute = attributeList[j];
                if (attribute.index != attrId)
                {
                    continue;
                }
                var attrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData((AttrType)attrId);
                if (attrInfoData == null)
                {
                    continue;
                }
                bool isDebuff = false;
                if (attrInfoData.positiveIsDebuff)
                {
                    if (attribute.isPositive)
                    {
                        isDebuff = true;
                    }
                }
                else
                {
                    if (attribute.isNegative)
                    {
                        isDebuff = true;
                    }
                }
                if (isDebuff == isWeak)
                {
                    return true;
                }
                else
                {
                    break;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Counts running buffs with this id over all type lists, so overlapping stacks each count.
    /// </summary>
    public int GetRunBuffIdNum(int buffId)
    {
        int num = 0;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == buffId && buff.isRun)
                {
                    num++;
                }
            }
        }
        return num;
    }
    public int GetWorkBuffIdNum(int buffId)
    {
        int num = 0;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == buffId && buff.isWork)
                {
                    num++;
                }
            }
        }
        return num;
    }
    /// <summary>
    /// Counts running buffs of one type; a type without a valid list gives 0.
    /// </summary>
    public int GetRunBuffTypeNum(BuffType buffType)
    {
        if (!ValidBuffList(buffType))
        {
            return 0;
        }
        int num = 0;
        var buffList = _dicFightBuff[buffType];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (buff.isRun)
            {
                num++;
            }
        }
        return num;
    }
    public int GetWorkBuffTypeNum(BuffType buffType)
    {
        if (!ValidBuffList(buffType))
        {
            return 0;
        }
        int num = 0;
        var buffList = _dicFightBuff[buffType];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (buff.isWork)
            {
                num++;
            }
        }
        return num;
    }
    /// <summary>
    /// Counts running Attribute buffs whose first entry for this attribute with data matches
    /// isWeak. Because of the break, each buff adds at most 1 even if it lists the attribute twice.
    /// </summary>
    public int GetRunBuffAttributeNum(int attrId, bool isWeak)
    {
        if (!ValidBuffList(BuffType.Attribute))
        {
            return 0;
        }
        int num = 0;
        var buffList = _dicFightBuff[BuffType.Attribute];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (!buff.isRun)
            {
                continue;
            }
            var attributeList = buff.status.listAttributeInfo;
            for (int j = 0; j < attributeList.Count; j++)
            {
                var attribute = attributeList[j];
                if (attribute.index != attrId)
                {
                    continue;
                }
                var attrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData((AttrType)attrId);
                if (attrInfoData == null)
                {
                    continue;
                }
                bool isDebuff = false;
                if (attrInfoData.positiveIsDebuff)
                {
                    if (attribute.isPositive)
                    {
                        isDebuff = true;
                    }
                }
                else
                {
                    if (attribute.isNegative)
                    {
                        isDebuff = true;
                    }
                }
                if (isDebuff == isWeak)
                {
                    num++;
                }
                break;
            }
        }
        return num;
    }
    /// <summary>
    /// Same count as GetRunBuffAttributeNum over buffs with isWork set.
    /// </summary>
    public int GetWorkBuffAttributeNum(int attrId, bool isWeak)
    {
        if (!ValidBuffList(BuffType.Attribute))
        {
            return 0;
        }
        int num = 0;
        var buffList = _dicFightBuff[BuffType.Attribute];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (!buff.isWork)
            {
                continue;
            }
            var attributeList = buff.status.listAttributeInfo;
            for (int j = 0; j < attributeList.Count; j++)
            {
                var attribute = attributeList[j];
                if (attribute.index != attrId)
                {
                    continue;
                }
                var attrInfoData = CsharpSingleton<DataLoad>.Instance.GetAttrInfoData((AttrType)attrId);
                if (attrInfoData == null)
                {
                    continue;
                }
                bool isDebuff = false;
                if (attrInfoData.positiveIsDebuff)
                {
                    if (attribute.isPositive)
                    {
                        isDebuff = true;
                    }
                }
                else
                {
                    if (attribute.isNegative)
                    {
                        isDebuff = true;
                    }
                }
                if (isDebuff == isWeak)
                {
                    num++;
                }
                break;
            }
        }
        return num;
    }
    /// <summary>
    /// Sums maxShieldValue over running buffs of the general, physical and magic shield types,
    /// skipping types without a valid list.
    /// </summary>
    public int GetAllMaxShieldValue()
    {
        int value = 0;
        BuffType[] shieldBuffTypeArray = new BuffType[] { BuffType.ShieldValue, BuffType.PhyShieldValue, BuffType.MagShieldValue };
        for (int i = 0; i < shieldBuffTypeArray.Length; i++)
        {
            if (!ValidBuffList(shieldBuffTypeArray[i]))
            {
                continue;
            }
            var buffList = _dicFightBuff[shieldBuffTypeArray[i]];
            for (int j = 0; j < buffList.Count; j++)
            {
                var buff = buffList[j];
                if (buff.isRun)
                {
                    value += buff.maxShieldValue;
                }
            }
        }
        return value;
    }
    /// <summary>
    /// Same sum as GetAllMaxShieldValue using each running buff's current shield value.
    /// </summary>
    public int GetAllCurShieldValue()
    {
        int value = 0;
        BuffType[] shieldBuffTypeArray = new BuffType[] { BuffType.ShieldValue, BuffType.PhyShieldValue, BuffType.MagShieldValue };
        for (int i = 0; i < shieldBuffTypeArray.Length; i++)
        {
            if (!ValidBuffList(shieldBuffTypeArray[i]))
            {
                continue;
            }
            var buffList = _dicFightBuff[shieldBuffTypeArray[i]];
            for (int j = 0; j < buffList.Count; j++)
            {
                var buff = buffList[j];
                if (buff.isRun)
                {
                    value += buff.curShieldValue;
                }
            }
        }

        return value;
    }
    /// <summary>
    /// Gives userRole a buff cast by this role. The stack cap maxOverlayNum is checked against
    /// running buffs with the same id in the target's _dicFightBuff. The new buff is then checked
    /// by CanAdd and queued in the target's _dicAddFightBuff under its status type. The queries in
    /// this file do not read that dictionary.
    /// </summary>
    public void TriggerBuff(Status status, int level, int ownerSkillId, int skillfightId, PSBattleRole userRole)
    {
        int existNum = userRole.GetRunBuffIdNum(status.id);
        if (existNum >= status.maxOverlayNum)
        {
            return;
        }
        FightBuff fightBuff = new FightBuff(_random.Next(), status, level, ownerSkillId, skillfightId, this, userRole);
        if (!fightBuff.CanAdd())
        {
            return;
        }
        var buffType = status.statusType;
        var dicFightBuff = userRole._dicAddFightBuff;
        // Creates the list for this type on first use or when the stored list is null.
        if (!dicFightBuff.ContainsKey(buffType) || dicFightBuff[buffType] == null)
        {
            dicFightBuff[buffType] = new List<FightBuff>();
        }
        dicFightBuff[buffType].Add(fightBuff);
    }    
    /// <summary>
    /// Stops every buff flagged canDelete; RemoveAllBuff below uses canRemove instead, so the two
    /// can stop different sets.
    /// </summary>
    public void DeleteAllBuff()
    {
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.canDelete)
                {
                    buff.Stop();
                }
            }
        }
    }
    public void RemoveAllBuff()
    {
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.canRemove)
                {
                    buff.Stop();
                }
            }
        }
    }
    /// <summary>
    /// Stops clearable debuffs. The Clear text and clear effect are shown only when at least one
    /// buff was stopped.
    /// </summary>
    public void ClearDebuff()
    {
        bool isClearBuff = false;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.isDebuff && buff.canClear)
                {
                    isClearBuff = true;
                    buff.Stop();
                }
            }
        }
        if (isClearBuff)
        {
            ShowText(ShowTextType.Clear);
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                PlayLifeEffect(CLEARE_EFFECT, 1f);
            }
        }
    }
    /// <summary>
    /// Mirror of ClearDebuff for clearable buffs that are not debuffs.
    /// </summary>
    public void ClearBuff()
    {
        bool isClearBuff = false;
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (!buff.isDebuff && buff.canClear)
                {
                    isClearBuff = true;
                    buff.Stop();
                }
            }
        }
        if (isClearBuff)
        {
            ShowText(ShowTextType.Clear);
            if (PSPerformanceSetting.roleCommmonEffect)
            {
                PlayLifeEffect(CLEARE_EFFECT, 1f);
            }
        }
    }
    /// <summary>
    /// Stops the first buff with this id in each type list. It ignores canRemove, unlike
    /// RemoveBuff(int), which stops every removable match.
    /// </summary>
    public void DeleteBuff(int statusId)
    {
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == statusId)
                {
                    buff.Stop();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Null or empty lists do nothing; otherwise each status id goes to the private overload.
    /// </summary>
    public void RemoveBuff(List<int> listStatusId)
    {
        if (ListHelper.IsNullOrEmpty(listStatusId))
        {
            return;
        }
        for (int i = 0; i < listStatusId.Count; i++)
        {
            RemoveBuff(listStatusId[i]);
        }
    }
    /// <summary>
    /// Null or empty lists do nothing; otherwise each type goes to the private overload.
    /// </summary>
    public void RemoveBuff(List<BuffType> listBuffType)
    {
        if (ListHelper.IsNullOrEmpty(listBuffType))
        {
            return;
        }
        for (int i = 0; i < listBuffType.Count; i++)
        {
            RemoveBuff(listBuffType[i]);
        }
    }
    /// <summary>
    /// Stops every removable buff with this id across all type lists.
    /// </summary>
    private void RemoveBuff(int statusId)
    {
        foreach (var buffList in _dicFightBuff.Values)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buff = buffList[i];
                if (buff.id == statusId && buff.canRemove)
                {
                    buff.Stop();
                }
            }
        }
    }
    /// <summary>
    /// Stops every removable buff of one type; a type without a valid list is ignored.
    /// </summary>
    private void RemoveBuff(BuffType buffType)
    {
        if (!ValidBuffList(buffType))
        {
            return;
        }
        var buffList = _dicFightBuff[buffType];
        for (int i = 0; i < buffList.Count; i++)
        {
            var buff = buffList[i];
            if (buff.canRemove)
            {
                buff.Stop();
            }
        }
    }
}
