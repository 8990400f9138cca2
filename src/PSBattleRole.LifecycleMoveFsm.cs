/*
 * Handles a battle role's side lookup, Unity lifecycle, movement, facing and state machine. Awake
 * wires up transform, renderers, shaders, animation, camera and the FSM, and picks its way line,
 * map and curve from the arena or the ectype common data. Logic and presentation are split:
 * UpdateData advances the FSM, skills, AI and buffs from FixedUpdate or CustomUpdate (chosen by
 * _updateType) and moves _logicPos and _logicQua, while Update calls UpdateState, whose Behave
 * methods ease the transform toward those values each frame. All state changes go through
 * ChangeState, which stores _state before telling the FSM, so enter handlers can chain (None to
 * Idle, Idle to TryAttack).
 */
using UnityEngine;
using System.Collections.Generic;

// 战斗角色类
public partial class PSBattleRole : PauseObject, System.IComparable
{
    /// <summary>
    /// 获得己方列表
    /// </summary>
    /// <returns></returns>
    public List<PSBattleRole> GetMineList()
    {
        // Builds a new list on every call, so callers may change it freely. In PVP it is this
        // side's arena roles plus clone summons. Outside PVP, left roles get the ectype left
        // lists, while right roles get only right roles whose groupId equals the ectype's current
        // groupId, skipping null entries, plus every right clone summon with no group filter.
        List<PSBattleRole> listMine = new List<PSBattleRole>();
        if (_isPVP)
        {
            if (_isLeftRole)
            {
                listMine.AddRange(_arenaCommon.listLeftRole);
                listMine.AddRange(_arenaCommon.listLeftCloneSummon);
            }
            else
            {
                listMine.AddRange(_arenaCommon.listRightRole);
                listMine.AddRange(_arenaCommon.listRightCloneSummon);
            }
        }
        else
        {
            if (_isLeftRole)
            {
                listMine.AddRange(_ectypeCommon.listLeftRole);
                listMine.AddRange(_ectypeCommon.listLeftCloneSummon);
            }
            else
            {
                // Example: with ectype groupId 2 and right roles in groups 1, 2, 2, only the two
                // group-2 roles are added.
                int groupId = _ectypeCommon.groupId;
                for (int i = 0; i < _ectypeCommon.listRightRole.Count; i++)
                {
                    PSBattleRole role = _ectypeCommon.listRightRole[i];
                    if (null == role)
                    {
                        continue;
                    }

                    if (role.groupId == groupId)
                    {
                        listMine.Add(role);
                    }
                }

                listMine.AddRange(_ectypeCommon.listRightCloneSummon);
            }
        }
        return listMine;
    }

    /// <summary>
    /// 获得敌方列表
    /// </summary>
    /// <returns></returns>
    public List<PSBattleRole> GetEnemyList()
    {
        // Mirrors GetMineList. Outside PVP, a left role's enemies are only the right roles in the
        // ectype's current groupId (nulls skipped) plus all right clone summons, while a right
        // role's enemies are the whole left lists.
        List<PSBattleRole> listEnemy = new List<PSBattleRole>();
        if (_isPVP)
        {
            if (_isLeftRole)
            {
                listEnemy.AddRange(_arenaCommon.listRightRole);
                listEnemy.AddRange(_arenaCommon.listRightCloneSummon);
            }
            else
            {
                listEnemy.AddRange(_arenaCommon.listLeftRole);
                listEnemy.AddRange(_arenaCommon.listLeftCloneSummon);
            }
        }
        else
        {
            if (_isLeftRole)
            {
                int groupId = _ectypeCommon.groupId;
                for (int i = 0; i < _ectypeCommon.listRightRole.Count; i++)
                {
                    PSBattleRole role = _ectypeCommon.listRightRole[i];
                    if (null == role)
                    {
                        continue;
                    }

                    if (role.groupId == groupId)
                    {
                        listEnemy.Add(role);
                    }
                }

                listEnemy.AddRange(_ectypeCommon.listRightCloneSummon);
            }
            else
            {
                listEnemy.AddRange(_ectypeCommon.listLeftRole);
                listEnemy.AddRange(_ectypeCommon.listLeftCloneSummon);
            }
        }
        return listEnemy;
    }

    // ***** 状态 *****
    protected void ExitBattleState()
    {
        _isBattling = false;
    }

    protected void ShakeCamera(ShakeType shakeType)
    {
        // ShakeType.None does nothing, and a scene without a PSBattleCamera (Awake stores null)
        // skips the shake.
        if (ShakeType.None == shakeType)
        {
            return;
        }

        if (null != _battleCamera)
        {
            _battleCamera.ShakeCamere(shakeType);
        }
    }

    private void UpdateDisappear(float alpha)
    {
        // Below full opacity, each renderer's material is switched to the color shader and its
        // main color alpha is set. Renderer.material gives a per-renderer instance, so only this
        // role's renderers fade.
        if (alpha < 1.0f)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                Material mat = _renderers[i].material;
                if (mat.shader != _colorShader)
                {
                    mat.shader = _colorShader;
                }

                Color color = mat.GetMainColor();
                color.a = alpha;
                mat.SetMainColor(color);
            }
        }
        else
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                Material mat = _renderers[i].material;
                if (mat.shader != _colorShader)
                {
                    mat.shader = _initShader;
                }
            }
        }
    }

    // 设置层级（特效中的Full2dEffect层保持不变）
    private void SetLayer(GameObject go, string name)
    {
        // The root and every child take the named layer. Children under the effect control's
        // effectParent that are already on Full2dEffect keep that layer, so full-screen 2D effects
        // stay on their own camera layer.
        int layer = LayerMask.NameToLayer(name);
        int full2dEffectLayer = LayerMask.NameToLayer("Full2dEffect");
        go.layer = layer;
        foreach (GameObject child in go.GetAllChildren())
        {
            child.layer = layer;
        }

        PSRoleEffectControl effectControl = go.GetComponent<PSRoleEffectControl>();
        if (null != effectControl)
        {
            Transform effectParent = effectControl.effectParent;
            GameObject effectObject = effectParent.gameObject;
            effectObject.layer = layer;
            GameObject[] effectChildren = effectObject.GetAllChildren();
            for (int i = 0; i < effectChildren.Length; i++)
            {
                if (effectChildren[i].layer == full2dEffectLayer)
                {
                    continue;
                }

                effectChildren[i].layer = layer;
            }
        }
    }

    // ***** model 操作 *****
    protected void InitFootPoint()
    {
        // With no "BeHit Point" in the hierarchy, the method returns before anything is created,
        // leaving _bip01FootstepsPoint, _footPoint and _bottomPoint null.
        Transform beHitPoint = _mTrans.GetAllChild("BeHit Point");
        if (null == beHitPoint)
        {
            return;
        }

        _bip01FootstepsPoint = _mTrans.GetAllChild("Bip01 Footsteps");
        if (null != _bip01FootstepsPoint)
        {
            // Records the footsteps bone's offset from the role's origin at setup.
            // UpdateBottomPoint subtracts it later to follow the bone back to where the origin
            // would be.
            _footToCenterOffset = _bip01FootstepsPoint.position - behavePos;
        }

        // 脚底点是子节点
        _footPoint = new GameObject("Foot Point").transform;
        // _bip01FootstepsPoint is only assigned after the BeHit check passes, so whenever it is
        // non-null these two helpers exist too, which UpdateBottomPoint relies on.
        _footPoint.InitParentAndTransform(_mTrans);

        _bottomPoint = new GameObject("Bottom Point").transform;
        _bottomPoint.InitParentAndTransform(_mTrans);
    }

    protected void InitBeHitPoint()
    {
        // Recomputed from the current hierarchy, and the offset is reset first, so a role without
        // a BeHit point gets beHitPos equal to _logicPos.
        _beHitPoint = _mTrans.GetAllChild("BeHit Point");
        _beHitToCenterOffset = Vector3.zero;
        if (null != _beHitPoint)
        {
            // 地方受击点ROI自动前移
            if (!_isPVP && !_isLeftRole)
            {
                // 投影到路线上
                Vector3 projectPos = _wayLine.GetProjectPoint(_beHitPoint.position);
                // 平衡下受击点，防止太靠近敌人
                float ratio = _wayLine.wayLineRatio;
                float posY = _beHitPoint.position.y;
                // Blends the point toward its way-line projection by wayLineRatio and keeps its
                // height. Example: ratio 0.3, point x 10, projection x 8 gives x 9.4. This moves
                // the child transform itself, so the shift persists.
                _beHitPoint.position = (1.0f - ratio) * _beHitPoint.position + ratio * projectPos;
                _beHitPoint.SetWorldPosY(posY);
            }

            // Stored relative to the transform. beHitPos adds it to _logicPos, so hit targets
            // follow logic position rather than the eased model.
            _beHitToCenterOffset = _beHitPoint.position - behavePos;
        }
    }

    // ***** Bottom *****
    protected void UpdateBottomPoint()
    {
        if (null == _bip01FootstepsPoint)
        {
            return;
        }
        // Puts the bottom point where the origin would sit given the bone's current place, at the
        // foot point's height.
        _bottomPoint.position = _bip01FootstepsPoint.position - _footToCenterOffset;
        _bottomPoint.SetWorldPosY(_footPoint.GetWorldPosY());
    }

    protected virtual void Awake()
    {
        // 从PSBattleCommon获取updateType
        _updateType = PSBattleCommon.updateType;
        // _updateType is read once here, so it decides whether FixedUpdate or CustomUpdate drives
        // UpdateData for this role's whole life.
        _pauseTimer = new PauseTimer();

        _mTrans = transform;
        // Logic position starts at the spawned transform position, so the first BehaveUpdatePos
        // has no gap to ease over.
        _logicPos = behavePos;
        _renderers = GetComponentsInChildren<Renderer>();
        if (_renderers.Length > 0 && null != _renderers[0].sharedMaterial)
        {
            // The first renderer's shared shader is remembered as the shader to restore after
            // fading. The named fallback is used when there is no renderer or it has no shader.
            _initShader = _renderers[0].sharedMaterial.shader;
        }

        if (null == _initShader)
        {
            _initShader = Shader.Find("Velvovik/Unlit/Transparent Cutout");
        }
        _colorShader = Shader.Find("Velvovik/Unlit/Transparent(Color)");

        _roleAnim = GetComponentInChildren<PSRoleAnim>();
        // Slot 0 holds the base shape's animator, and is written even when no PSRoleAnim was
        // found.
        _dicShapeAnim[0] = _roleAnim;
        if (null != _roleAnim)
        {
            _model = _roleAnim.gameObject;
            _listShapeChild.Add(_roleAnim.transform);
        }

        // Scene-wide search, done once. A null result turns off ShakeCamera and Win-state turning.
        _battleCamera = FindObjectOfType(typeof(PSBattleCamera)) as PSBattleCamera;

        // InitFSM ends with ChangeState(State.None), so the FSM runs before the way line, map info
        // and curve below are assigned.
        InitFSM();

        // Arena and Wrestle use the arena common data here. GetMineList and GetEnemyList instead
        // branch on _isPVP.
        bool isArena = ((PSBattleCommon.ectypeType == EctypeType.Arena) ||
                        (PSBattleCommon.ectypeType == EctypeType.Wrestle));

        _wayLine = isArena ? _arenaCommon.wayLine : _ectypeCommon.wayLine;
        _mapInfo = isArena ? _arenaCommon.mapInfo : _ectypeCommon.mapInfo;
        _toolCurve = isArena ? _arenaCommon.toolCurve : _ectypeCommon.toolCurve;
        _isOpenForceAi = true;
    }

    protected virtual void Start()
    {
        // Snaps the role onto the map height once at start, unless the map ignores height.
        if (null != _mapInfo && !_mapInfo.ignoreHeight)
        {
            _mTrans.SetWorldPosY(_mapInfo.GetHeight(behavePos));
        }
    }

    protected virtual void OnDestroy()
    {
        DestroyFSM();
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
        // Stops any running coroutines on disable, so they do not resume when the object is
        // enabled again.
        StopAllCoroutines();
    }

    // ***** Update *****
    protected override void Update()
    {
        // Presentation only. base.Update runs before the pause check, and UpdateState is skipped
        // while paused.
        base.Update();
        if (_isPaused)
        {
            return;
        }
        UpdateState();
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (_isPaused)
        {
            return;
        }

        // Only one of FixedUpdate and CustomUpdate runs UpdateData, picked by _updateType. With
        // any other value, logic never advances.
        if (_updateType == UpdateType.FixedUpdate)
        {
            UpdateData();
        }
    }

    public override void CustomUpdate()
    {
        base.CustomUpdate();
        if (_isPaused)
        {
            return;
        }

        if (_updateType == UpdateType.CustomUpdate)
        {
            UpdateData();
        }
    }

    // ***** UpdateData *****
    protected virtual void UpdateData()
    {
        // A fleeing role skips all logic: no FSM step, skills, AI or buffs.
        if (_isFlee)
        {
            return;
        }

        if (_isEnterBattleScene)
        {
            UpdateBottomPoint();
        }

        // The FSM runs its current state's update here, before skills, AI and buffs, so those see
        // this tick's state. Non-floating roles then also get the un-floating logic step.
        _fsm.Update();
        if (_state != State.Floating)
        {
            LogicUnFloating();
        }

        UpdateSkill();
        // Time-triggered AI runs before HP-triggered AI within each tick.
        UpdateForceAI(AITriggerType.Time);
        UpdateForceAI(AITriggerType.Hp);
        UpdateBuff();
    }

    private void OnSummonDie(PSBattleRole role)
    {
        if (null != On_SummonDie)
        {
            On_SummonDie(role);
        }
        // Unsubscribes itself after forwarding, so each summon's death is reported only once.
        role.On_Die -= OnSummonDie;
    }

    // ********************
    // * 动画相关 *
    // ********************
    public void LockAnim()
    {
        _isLockAnim = true;
    }

    public void UnlockAnim()
    {
        _isLockAnim = false;
    }

    protected void PlayAnim(string animName, float speed = 1.0f)
    {
        // While locked, requests are dropped rather than queued, so nothing replays on unlock.
        // Speed is set before Play so the clip starts at that speed.
        if (_isLockAnim)
        {
            return;
        }

        if (null == _roleAnim)
        {
            return;
        }

        _roleAnim.SetSpeed(speed);
        _roleAnim.Play(animName);
    }

    // ********************
    // *** 事件挂接和取得 ***
    // ********************
    protected void On_PreAttackFinish()
    {
        // Finish events from animations are ignored unless the role is still in the matching
        // state, so a late callback after an interruption cannot force a transition.
        if (_state != State.PreAttack)
        {
            return;
        }
        _isFinishPreAttack = true;

        ChangeState(State.Attack);
    }

    protected void On_AttackFinish()
    {
        if (_state != State.Attack)
        {
            return;
        }

        EnterRunState();
    }

    protected void On_BeHitFinish()
    {
        if (_state != State.BeHit)
        {
            return;
        }

        EnterRunState();
    }

    /// <summary>
    /// Maps skill action types to pre-attack clip names. Unmatched values return the string "null",
    /// not a null reference.
    /// </summary>
    protected string GetPreAttackAnimName(SkillActType skillActType)
    {
        switch (skillActType)
        {
            case SkillActType.None:
                return "None";

            case SkillActType.Attack:
                return "PreAttack";

            case SkillActType.Skill1:
                return "PreSkill";

            case SkillActType.Skill2:
                return "PreSkill2";

            case SkillActType.Skill3:
                return "PreSkill3";

            case SkillActType.Ultra:
                return "PreUltraskill";

            case SkillActType.Skill4:
                return "PreSkill4";

            case SkillActType.Ultra2:
                return "PreUltraskill2";
        }
        return "null";
    }

    /// <summary>
    /// Same mapping as GetPreAttackAnimName without the "Pre" prefix.
    /// </summary>
    protected string GetAttackAnimName(SkillActType skillActType)
    {
        switch (skillActType)
        {
            case SkillActType.None:
                return "None";

            case SkillActType.Attack:
                return "Attack";

            case SkillActType.Skill1:
                return "Skill";

            case SkillActType.Skill2:
                return "Skill2";

            case SkillActType.Skill3:
                return "Skill3";

            case SkillActType.Ultra:
                return "Ultraskill";

            case SkillActType.Skill4:
                return "Skill4";

            case SkillActType.Ultra2:
                return "Ultraskill2";
        }
        return "null";
    }

    protected float GetAnimLength(string animName)
    {
        // Returns 0 for an invalid name or when no PSRoleAnim was found.
        if (!StringHelper.Valid(animName))
        {
            return 0.0f;
        }

        if (null == _roleAnim)
        {
            return 0.0f;
        }

        return _roleAnim.GetAnimLength(animName);
    }

    /// <summary>
    /// 取得循环次数
    /// </summary>
    /// <param name="animName">动作名称</param>
    /// <param name="loopActTime">锁定时间</param>
    /// <param name="loopSpeed">循环速度</param>
    /// <param name="animLoopDuration">动画循环锁定时间</param>
    /// <returns>循环次数</returns>
    protected int GetAttackAnimLoopNum(string animName, LoopActTime loopActTime,
                                       out float loopSpeed, out float animLoopDuration)
    {
        // 默认值
        loopSpeed = 1.0f;
        // A null loopActTime returns 0 loops with speed 1 and duration 1.
        animLoopDuration = 1.0f;

        if (null == loopActTime)
        {
            return 0;
        }

        int loopNum = 0;
        // 动作长
        float animLength = GetAnimLength(animName);
        // 最大动画时间
        animLoopDuration = animLength - loopActTime.beganDuration - loopActTime.endedDuration;
        // The loopable middle is the clip length minus its start and end parts. If that is zero or
        // negative, 0 loops are returned with speed 1, and animLoopDuration keeps the nonpositive
        // value.
        if (animLoopDuration > 0)
        {
            float normalLoopNum = loopActTime.loopDuration / animLoopDuration;
            // 四舍五入取整
            loopNum = (int)Mathf.Round(normalLoopNum);
            if (loopNum < 1)
            {
                loopNum = 1;
            }

            // Example: clip 2.0, began 0.3, ended 0.2 gives middle 1.5. A loopDuration of 4.0
            // gives 2.667, rounded to 3, so speed is 3/2.667 = 1.125 and three loops fill 4.0 s. A
            // loopDuration of 0.5 gives 0.333, rounded to 0 and raised to 1, so speed is 3.0.
            loopSpeed = loopNum / normalLoopNum;
        }
        return loopNum;
    }

    // ********************
    // * IState 相关 *
    // ********************
    public Vector3 behavePos
    {
        // The visible transform position, which may lag behind rolePos while BehaveUpdatePos eases
        // toward it.
        get
        {
            return _mTrans.position;
        }
        set
        {
            _mTrans.position = value;
        }
    }

    public Vector3 rolePos
    {
        get
        {
            return _logicPos;
        }
        set
        {
            // Setting rolePos moves both logic and transform, so there is no easing gap afterward.
            // Setting behavePos moves only the transform.
            _logicPos = value;
            _mTrans.position = value;
        }
    }

    public Vector3 beHitPos
    {
        get
        {
            return _logicPos + _beHitToCenterOffset;
        }
    }

    /// <summary>
    /// 获得队伍前进方向（单位向量）
    /// </summary>
    /// <returns>团队前进方向</returns>
    protected Vector3 GetTeamForward()
    {
        // Left roles face along the way line's direction at their logic position, right roles the
        // opposite way.
        return (_isLeftRole ? 1 : -1) * _wayLine.GetDirection(_logicPos);
    }

    /// <summary>
    /// 移动消耗的时间
    /// </summary>
    /// <returns>时间（单位：秒）</returns>
    protected float MoveTime(Vector3 desPos)
    {
        // Works on the 2D projections of both points.
        Vector2 logicPos2D = _logicPos.To2D();
        Vector2 desPos2D = desPos.To2D();

        Vector2 dirMove = desPos2D - logicPos2D;
        Vector2 forward = GetTeamForward().To2D();

        // 原有逻辑移动模型
        float angle = Vector2.Angle(forward, dirMove);
        // Forward moves, within 90 degrees of team forward, or any move while battling with
        // move-to-back enabled, take distance / 4 seconds, matching LogicMoveTo's speed of 4.
        // Example: 6 units gives 1.5 s. Short moves under SHOW_TEXT_INTERVAL times the base attack
        // distance take 0. Other backward moves also return 0, which EnterRun treats as immediate
        // arrival.
        if ((_isBattling && _enableMoveToBack) || angle < 90)
        {
            float dist = Vector2.Distance(logicPos2D, desPos2D);
            if (dist < SHOW_TEXT_INTERVAL * _baseAttackDist)
            {
                return 0;
            }

            return dist / 4.0f;
        }

        return 0.0f;
    }

    /// <summary>
    /// 逻辑移动到某个点
    /// </summary>
    /// <param name="desPos">目标位置</param>
    protected void LogicMoveTo(Vector3 desPos)
    {
        // Steps at a fixed 4 units per logic tick-second toward the target and never clamps at it.
        // Stopping depends on the Arrive call EnterRun schedules from MoveTime.
        Vector3 dirMove = MTFunction.ToY0(desPos - _logicPos).normalized;
        Vector3 moveSpeed = 4.0f * dirMove;
        _logicPos += moveSpeed * _pauseTimer.fixedDeltaTime;
    }

    /// <summary>
    /// 表现更新位置
    /// </summary>
    protected void BehaveUpdatePos()
    {
        // Eases by 5 * deltaTime of the remaining gap each frame. Example: at 0.02 s a frame, it
        // closes 10% of the gap.
        _mTrans.position = Vector3.Lerp(_mTrans.position, _logicPos, 5.0f * _pauseTimer.deltaTime);

        if (null != _mapInfo && !_mapInfo.ignoreHeight)
        {
            _mTrans.SetWorldPosY(_mapInfo.GetHeight(behavePos));
        }
    }

    // ****************
    // *** 冲刺逻辑 ***
    // ****************
    // 表现使用冲刺
    protected void BehaveCharge()
    {
        if (null == _chargeTargetRole)
        {
            return;
        }

        // Uses frame time, while LogicCharge uses fixed time with its own start point, so the two
        // clocks run independently.
        float leftChargeDuration = _chargeDuration - (_pauseTimer.time - _chargeStartTimePoint);
        if (leftChargeDuration <= 0)
        {
            return;
        }

        Vector3 dest = _chargeTargetRole.beHitPos;
        Vector3 result = MTFunction.ToY0(dest - behavePos);
        // Speed is the remaining offset divided by the remaining time, so the role reaches a
        // moving target's hit point as the charge ends. Example: 3 units left with 0.5 s left
        // gives 6 units/s. After the charge time runs out, it does nothing.
        Vector3 move = result/ leftChargeDuration;
        behavePos += move * _pauseTimer.deltaTime;
    }

    // 逻辑使用冲刺
    protected void LogicCharge()
    {
        if (null == _chargeTargetRole)
        {
            return;
        }

        // Same rule as BehaveCharge, on _logicPos with fixedTime and fixedDeltaTime.
        float leftChargeDuration = _chargeDuration - (_pauseTimer.fixedTime - _chargeStartFixedTimePoint);
        if (leftChargeDuration <= 0)
        {
            return;
        }

        Vector3 dest = _chargeTargetRole.beHitPos;
        Vector3 result = MTFunction.ToY0(dest - _logicPos);
        Vector3 move = result / leftChargeDuration;
        _logicPos += move * _pauseTimer.fixedDeltaTime;
    }

    // ***************
    // *** 方向逻辑 ***
    // ***************
    protected void LogicLookAt(Vector3 desPos)
    {
        // Turning is unrestricted only while battling with move-to-back enabled. Otherwise the
        // angle is damped.
        if (_isBattling && _enableMoveToBack)
        {
            LogicClampAngleLookAt(desPos, false);
        }
        else
        {
            LogicClampAngleLookAt(desPos, true);
        }
    }

    protected void LogicClampAngleLookAt(Vector3 desPos, bool isClamp)
    {
        Vector3 moveDirection = MTFunction.ToY0(desPos - _logicPos);
        Vector3 forward = (_isLeftRole ? 1 : -1) * _wayLine.GetDirection(_logicPos);

        // Signed angle from team forward to the move direction. Its sign picks which side the
        // damping is mirrored on.
        float angle = MTFunction.Angle180(forward.To2D(), moveDirection.To2D());
        if (isClamp)
        {
            if (angle >= 0)
            {
                if (angle <= 90)
                {
                    // For 0..90 degrees the angle becomes k*(1 - a/180)*a, with k the friction
                    // coefficient. Example: a=60 gives 40k.
                    angle = FRICTION_COEFFICIENT * (1.0f - angle / 180.0f) * angle;
                }
                else
                {
                    // Beyond 90 degrees the result is measured back from 180, so a=180 still turns
                    // fully around. Negative angles use the mirrored formulas below.
                    angle = 180.0f - FRICTION_COEFFICIENT * (1.0f - angle / 180.0f) * angle;
                }
            }
            else
            {
                if (angle >= -90)
                {
                    angle = FRICTION_COEFFICIENT * (1.0f + angle / 180.0f) * angle;
                }
                else
                {
                    angle = -180.0f - FRICTION_COEFFICIENT * (1.0f + angle / 180.0f) * angle;
                }
            }
        }

        Quaternion faceQua = Quaternion.LookRotation(forward);
        Vector3 eulerAngles = faceQua.eulerAngles;
        // The final yaw is team forward's yaw minus the angle. Only _logicQua is set, and
        // BehaveUpdateQua turns the model.
        eulerAngles.y -= angle;
        _logicQua.eulerAngles = eulerAngles;
    }

    // 表现旋转
    protected void BehaveUpdateQua()
    {
        // Slerps the model toward _logicQua by 5 * deltaTime each frame.
        _mTrans.rotation = Quaternion.Slerp(_mTrans.rotation,
                                            _logicQua, 5.0f * _pauseTimer.deltaTime);
    }

    // ***************
    // *** 状态机 ***
    // ***************
    public RoleStateType roleState
    {
        get
        {
            // Collapses internal states for outside callers: TryAttack is reported as Idle,
            // TeamRun as Run, and every unlisted state as None.
            switch (_state)
            {
            case State.Idle:
            case State.TryAttack:
                return RoleStateType.Idle;

            case State.Run:
            case State.TeamRun:
                return RoleStateType.Run;

            case State.BeHit:
                return RoleStateType.BeHit;

            case State.PreAttack:
                return RoleStateType.PreAttack;

            case State.Attack:
                return RoleStateType.Attack;

            default:
                return RoleStateType.None;
            }
        }
    }

    public void LockState()
    {
        _isLockState = true;
    }

    public void UnLockState()
    {
        _isLockState = false;
    }

    public State state
    {
        get
        {
            return _state;
        }
    }

    protected void ChangeState(State newState)
    {
        // While locked, every transition is refused, including those from finish events and enter
        // handlers.
        if (_isLockState)
        {
            return;
        }

        // Death and Win are final. Wait can only move on to Win.
        if (_state == State.Death)
        {
            return;
        }

        if (_state == State.Win)
        {
            return;
        }

        if (_state == State.Wait && newState != State.Win)
        {
            return;
        }

        // _state is written before the FSM switches, so an enter handler that calls ChangeState
        // again sees the new state and can chain.
        _state = newState;
        _fsm.ChangeState(newState);
    }

    // 所有状态的Update
    protected virtual void UpdateState()
    {
        // Idle, TryAttack and PreAttack only turn the model, and only when there is a role to look
        // at.
        if (_state == State.Idle || _state == State.TryAttack || _state == State.PreAttack)
        {
            if (null != _lookAtRole)
            {
                BehaveUpdateQua();
            }
        }
        else if (_state == State.Run)
        {
            BehaveUpdatePos();
            // Monsters and bosses keep their rotation while running, matching EnterRun, which
            // skips LogicLookAt for them.
            if ((fightInfo.roleType != RoleType.Monster)
            && (fightInfo.roleType != RoleType.BossNormal)
            && (fightInfo.roleType != RoleType.BossSilver)
            && (fightInfo.roleType != RoleType.BossGold))
            {
                BehaveUpdateQua();
            }
        }
        else if (_state == State.Death)
        {
            // Time since the death animation ended. Within 0..3 s, alpha is 1 - 0.7t, e.g. 0.3 at
            // t=1; it reaches 0 near 1.43 s, after which HideRole is called. The model sinks 0.2
            // units/s for the whole window, and after 3 s the object is deactivated once.
            float alpha = _pauseTimer.time - _dieStartTime - _dieDuration;
            if (alpha > 0.0f && alpha < 3.0f)
            {
                float tempAlpha = 1.0f - 0.7f * alpha;
                if (tempAlpha > 0.0f)
                {
                    UpdateDisappear(tempAlpha);
                }
                else
                {
                    HideRole();
                }

                _mTrans.AddWorldPosY(-0.2f * _pauseTimer.deltaTime);
            }
            else if (alpha >= 3.0f && !_isAllDisappear)
            {
                _isAllDisappear = true;
                gameObject.SetActive(false);
            }
        }
        else if (_state == State.Win)
        {
            // 转镜头面向
            if (null != _battleCamera)
            {
                // Turns the model at 2 * deltaTime toward the camera's right (left roles) or its
                // opposite (right roles).
                Vector3 forward = (_isLeftRole ? 1 : -1) * _battleCamera.transform.right;
                Quaternion targetQua = Quaternion.LookRotation(forward, Vector3.up);
                _mTrans.rotation = Quaternion.Lerp(_mTrans.rotation, targetQua, 2.0f *
                                                   _pauseTimer.deltaTime);
            }
        }
        else if (_state == State.Floating)
        {
            // While floating, the flying motion takes priority over the knock-back motion.
            if (_isFlew)
            {
                BehaveFloating();
            }
            else if (_isBacked)
            {
                BehaveBacking();
            }
        }
        else if (_state == State.Charge)
        {
            BehaveCharge();
        }

        if (_state != State.Floating)
        {
            // Every non-floating state also runs the presentation un-floating step, each frame.
            BehaveUnFloating();
        }
    }

    // 初始化状态机
    protected virtual void InitFSM()
    {
        // Each State value gets an enter, update and exit callback set. ChangeState(State.None) at
        // the end lets EnterNone move the role to Idle.
        _fsm = new FSM<State>();
        _fsmNone = new FSM<State>.FSMState(EnterNone, UpdateNone, ExitNone);
        _fsmIdle = new FSM<State>.FSMState(EnterIdle, UpdateIdle, ExitIdle);
        _fsmRun = new FSM<State>.FSMState(EnterRun, UpdateRun, ExitRun);
        _fsmTryAttack = new FSM<State>.FSMState(EnterTryAttack, UpdateTryAttack, ExitTryAttack);
        _fsmPreAttack = new FSM<State>.FSMState(EnterPreAttack, UpdatePreAttack, ExitPreAttack);
        _fsmAttack = new FSM<State>.FSMState(EnterAttack, UpdateAttack, ExitAttack);
        _fsmDrawing = new FSM<State>.FSMState(EnterDrawing, UpdateDrawing, ExitDrawing);
        _fsmCharge = new FSM<State>.FSMState(EnterCharge, UpdateCharge, ExitCharge);
        _fsmFloating = new FSM<State>.FSMState(EnterFloating, UpdateFloating, ExitFloating);
        _fsmBeHit = new FSM<State>.FSMState(EnterBeHit, UpdateBeHit, ExitBeHit);
        _fsmDeath = new FSM<State>.FSMState(EnterDeath, UpdateDeath, ExitDeath);
        _fsmWin = new FSM<State>.FSMState(EnterWin, UpdateWin, ExitWin);
        _fsmWait = new FSM<State>.FSMState(EnterWait, UpdateWait, ExitWait);
        _fsmTeamRun = new FSM<State>.FSMState(EnterTeamRun, UpdateTeamRun, ExitTeamRun);
        _fsmWaitRevive = new FSM<State>.FSMState(EnterWaitRevive, UpdateWaitRevive,
                                                 ExitWaitRevive);
        _fsm.RegisterState(State.None, _fsmNone);
        _fsm.RegisterState(State.Idle, _fsmIdle);
        _fsm.RegisterState(State.Run, _fsmRun);
        _fsm.RegisterState(State.TryAttack, _fsmTryAttack);
        _fsm.RegisterState(State.PreAttack, _fsmPreAttack);
        _fsm.RegisterState(State.Attack, _fsmAttack);
        _fsm.RegisterState(State.Drawing, _fsmDrawing);
        _fsm.RegisterState(State.Charge, _fsmCharge);
        _fsm.RegisterState(State.Floating, _fsmFloating);
        _fsm.RegisterState(State.BeHit, _fsmBeHit);
        _fsm.RegisterState(State.Death, _fsmDeath);
        _fsm.RegisterState(State.Win, _fsmWin);
        _fsm.RegisterState(State.Wait, _fsmWait);
        _fsm.RegisterState(State.TeamRun, _fsmTeamRun);
        _fsm.RegisterState(State.WaitRevive, _fsmWaitRevive);
        ChangeState(State.None);
    }

    // 销毁状态机
    protected virtual void DestroyFSM()
    {
        // Unregisters every state registered in InitFSM and drops all references, including the
        // FSM itself. Called from OnDestroy.
        _fsm.UnregisterState(State.None);
        _fsm.UnregisterState(State.Idle);
        _fsm.UnregisterState(State.Run);
        _fsm.UnregisterState(State.TryAttack);
        _fsm.UnregisterState(State.PreAttack);
        _fsm.UnregisterState(State.Attack);
        _fsm.UnregisterState(State.Drawing);
        _fsm.UnregisterState(State.Charge);
        _fsm.UnregisterState(State.Floating);
        _fsm.UnregisterState(State.BeHit);
        _fsm.UnregisterState(State.Death);
        _fsm.UnregisterState(State.Win);
        _fsm.UnregisterState(State.Wait);
        _fsm.UnregisterState(State.TeamRun);
        _fsm.UnregisterState(State.WaitRevive);

        _fsmNone = null;
        _fsmIdle = null;
        _fsmRun = null;
        _fsmTryAttack = null;
        _fsmPreAttack = null;
        _fsmAttack = null;
        _fsmDrawing = null;
        _fsmCharge = null;
        _fsmFloating = null;
        _fsmBeHit = null;
        _fsmDeath = null;
        _fsmWin = null;
        _fsmWait = null;
        _fsmTeamRun = null;
        _fsmWaitRevive = null;
        _fsm = null;
    }

    // 进入无状态
    protected virtual void EnterNone()
    {
        // A dead role stays in None. Otherwise arrival is cleared before Idle, so Idle will not
        // try to attack until the role has run and arrived again.
        if (_isDie)
        {
            return;
        }

        _isArrive = false;
        ChangeState(State.Idle);
    }

    // 无状态实现
    protected virtual void UpdateNone()
    {
    }

    protected virtual void ExitNone()
    {
    }

    // ***** 待机 *****
    protected virtual void EnterIdle()
    {
        // On entering Idle, automatic ultra use is announced only if ultra is open, full and
        // currently allowed. EnterRun blocks it for the whole run.
        if (_isOpenUltra && _isFullUltra && _canUseUltra)
        {
            if (On_AutoUseUltra != null)
                On_AutoUseUltra(this);
        }

        // An arrived role that may attack goes straight to TryAttack without playing Idle.
        if (_isArrive && IsAttack())
        {
            ChangeState(State.TryAttack);
        }
        else
        {
            PlayAnim("Idle", 1.0f);
            if (null != _lookAtRole)
            {
                LogicLookAt(_lookAtRole.transform.position);
            }
        }
    }

    protected virtual void UpdateIdle()
    {
        // Polled every logic tick, so Idle leaves for TryAttack as soon as the role has arrived
        // and may attack.
        if (_isArrive && IsAttack())
        {
            ChangeState(State.TryAttack);
        }
    }

    protected virtual void ExitIdle()
    {
    }

    // ***** 跑动 *****
    protected virtual void EnterRun()
    {
        // 设置角色不能使用ultra，等待从Run中退出来才可以使用
        CanUseUltra(false);
        // A travel time under 0.1 s counts as arrived at once, with no run animation or run event.
        float time = MoveTime(_attackPos);
        if (time < 0.1f)
        {
            Arrive();
        }
        else
        {
            if (On_EnterRun != null)
                On_EnterRun();

            // Arrive is scheduled on the same update type as logic, so the timed arrival follows
            // the same clock as LogicMoveTo.
            GameInvoke("Arrive", time, _updateType);
            PlayAnim("Run", 1.0f);

            if (PSPerformanceSetting.roleRunEffect)
            {
                PlayUnLifeEffect(RUN_EFFECT);
            }

            // 非怪物才需要跑步是朝向攻击点
            if ((fightInfo.roleType != RoleType.Monster)
            && (fightInfo.roleType != RoleType.BossNormal)
            && (fightInfo.roleType != RoleType.BossSilver)
            && (fightInfo.roleType != RoleType.BossGold))
            {
                LogicLookAt(_attackPos);
            }
        }
    }

    protected virtual void UpdateRun()
    {
        // Steps toward the attack point each logic tick until the scheduled Arrive fires or the
        // state changes.
        LogicMoveTo(_attackPos);
    }

    protected virtual void ExitRun()
    {
        if (On_ExitRun != null)
            On_ExitRun();

        // Cancels any pending Arrive, so leaving Run early cannot trigger a late arrival in
        // another state.
        CancelGameInvoke("Arrive");

        if (PSPerformanceSetting.roleRunEffect)
        {
            StopUnLifeEffect(RUN_EFFECT);
        }
    }
}
