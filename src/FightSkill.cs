/// <summary>
/// Runs one cast of a battle skill for its owner role: the wind-up, the choice of targets, damage
/// on a timer, and the follow-up skills and statuses the cast sets off. The owner calls
/// EnterPreAttack, then EnterAttack, then Update on each tick until isEnd turns true; Break and
/// Stop cut the cast short. EnterAttack records a start time on the owner's pause timer. Update
/// then compares elapsed time either with one delay or with a per-segment array of damage times.
/// Each segment's picks are kept in a dictionary that later picks, timings and origin lookups read
/// back. Triggered skills are new instances seeded from this instance's Random.
/// </summary>
public class FightSkill
{
    /// <summary>
    /// Per-target record for one segment: the chosen role, the segment it belongs to, and a damage
    /// multiplier that splitting and sharing scale. GenerateDamage stores the hit result in
    /// damageInfo, and the trigger checks then read it for hit, miss, block, crit, kill and damage
    /// value.
    /// </summary>
    private sealed class TargetInfo
    {
        private PSBattleRole _target;  // 作用目标
        private float _multiDelay;     // 多目标多段攻击时的目标延迟
        private int _multiId;          // 多目标多段攻击时的段数
        private float _damageRatio;    // 增减伤比率——技能基础伤害比率
        private DamageInfo _damageInfo; // 伤害数据
        
        /// <summary>
        /// The defaults give segment 0, no extra delay and a multiplier of 1. Chain targets get
        /// exactly these, since they are built from the role alone. A new DamageInfo is created so
        /// that checks run before any hit, such as Select triggers, read a freshly built result
        /// rather than null.
        /// </summary>
        public TargetInfo(PSBattleRole target, float multiDelay = 0, int multiId = 0, float multiRatio = 1)
        {
            _target = target;
            _multiDelay = multiDelay;
            _multiId = multiId;
            _damageRatio = multiRatio;
            _damageInfo = new DamageInfo();
        }

        public PSBattleRole target
        {
            get { return _target; }
        }
            
        public float multiDelay
        {
            get { return _multiDelay; }
        }

        public int multiId
        {
            get { return _multiId; }
        }

        /// <summary>
        /// Scaled in place during target selection: first by the split percentage for split
        /// targets, then by the share ratio for every target. When damage is dealt it is multiplied
        /// by the final-damage ratio.
        /// </summary>
        public float damageRatio
        {
            get { return _damageRatio; }
            set { _damageRatio = value; }
        }

        public DamageInfo damageInfo
        {
            get { return _damageInfo; }
            set { _damageInfo = value; }
        }
    }

    /// <summary>
    /// Carries what a parent cast hands to a skill it triggers: the roles to pick first on segment
    /// 0, and a precomputed value passed to BeSkillDamage on every hit of the child cast. A
    /// non-null instance also marks the child as triggered, which keeps it out of attack-type
    /// correlation in GetCorrelateSkillIdList.
    /// </summary>
    public class BeTriggerInfo
    {
        private PSBattleRole[] _preTargetRoles; // 伤害传递和伤害吸收 作用目标
        private int _preValue;                  // 伤害传递和伤害吸收 预先伤害
        
        public BeTriggerInfo(PSBattleRole[] preTargetRoles, int preValue = 0)
        {
            _preTargetRoles = preTargetRoles;
            _preValue = preValue;
        }

        public PSBattleRole[] preTargetRoles
        {
            get { return _preTargetRoles; }
        }
        
        public int preValue
        {
            get { return _preValue; }
        }
    }
    
    // 战场ID 释放者id
    private int _fightId;
    // 随机不重复数 避免多技能随机数由相同种子产生
    private System.Random _random;
    // 暂停计时器
    private PauseTimer _pauseTimer;
    // ID 主技能为技能ID 触发技能为触发技能的技能ID
    private int _id;
    // 等级
    private int _level;
    // 静态数据
    private Skill _skill;
    // 传递的预先伤害
    private int _preValue;
    // 释放者角色
    private PSBattleRole _ownerRole;
    // 需要传递的伤害预先作用角色列表
    private PSBattleRole[] _preTargetRoles;
    // 目标数据列表
    private System.Collections.Generic.List<TargetInfo> _listTargetInfo;
    // 多目标技能是ID和目标数据列表
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TargetInfo>> _dicMultiTargetInfo;
    // 结束
    private bool _isEnd;
    // 打断
    private bool _isBreak;
    // 更新
    private bool _isUpdate;
    // 进入攻击状态（是否可破坏）
    private bool _isEnterAttack;
    // 进入前摇状态
    private bool _isEnterPreAttack;
    // 选择目标次数
    private int _selectTargetsCount;
    #region 技能类型判定
    // 技能由触发而来
    private bool _beTrigger;
    // 大招行动技能
    private bool _isUltraAct;
    // 是飞行道具技能
    private bool _isFlySkill;
    // 是物理技能
    private bool _isPhySkill;
    // 是多次伤害技能
    private bool _isMultiSkill;
    // 是扣mp技能
    private bool _isSubMpSkill;
    // 是能量技能
    private bool _isUltraSkill;
    #endregion

    #region 技能攻击时间判定
    // 延迟
    private float _delay;
    // 攻击速度
    private float _attackSpeed;
    // 开始计时时间点
    private float _startTimePoint;
    #endregion
    
    #region 多目标技能判定与时间计算
    /// <summary>
    /// Segment count, fixed at construction from the skill data; it is only set for multi-segment
    /// skills.
    /// </summary>
    private int _multiNum;
    /// <summary>
    /// Index of the next segment to damage; for single-hit skills it also serves as the hit counter
    /// (0 before the hit, 1 after). While the Hit and Damage triggers run, it still equals the
    /// segment just damaged, because Update increments it only after GenerateDamage returns.
    /// </summary>
    private int _multiCount;
    // 伤害延迟时间：idx0 首次伤害时间触发段数计数++ 多次伤害结束视为技能结束
    private float[] _multiDamageTimes;
    #endregion
    
    #region 技能条件触发次数
    /// <summary>
    /// Number of skill-trigger checks that have passed so far in this cast. The Single trigger
    /// variants refuse once it reaches 1. The skill's own trigger and every correlated trigger
    /// share this counter.
    /// </summary>
    private int _triggerSkillCount;
    /// <summary>
    /// The same kind of count for status triggers. It is a separate counter, so skill triggers do
    /// not count toward the status Single limits.
    /// </summary>
    private int _triggerStatusCount;
    /// <summary>
    /// The same kind of count for the final-damage condition, which is tested once per target on
    /// every hit.
    /// </summary>
    private int _triggerFinalDamageCount;
    #endregion
    /// <summary>
    /// The caller supplies the random seed; a parent cast passes its own Random.Next(). The
    /// constructor reads the static skill flags once and derives attack speed and the base hit
    /// delay. Init then builds the multi-segment timing, which needs _delay and _isMultiSkill to be
    /// set already.
    /// </summary>
    public FightSkill(int randomSeed, PSBattleRole ownerRole, Skill skill, int level, BeTriggerInfo beTriggerInfo = null)
    {
        _pauseTimer = ownerRole.pauseTimer;
        _fightId = PSBattleCommon.fightId;
        _random = new System.Random(randomSeed);
		_id = skill.id;
        _level = level;
        _skill = skill;
        _ownerRole = ownerRole;
		if (null != beTriggerInfo)
		{
			_beTrigger = true;
			_preTargetRoles = beTriggerInfo.preTargetRoles;
			_preValue = beTriggerInfo.preValue;
		}
		
        _listTargetInfo = new System.Collections.Generic.List<TargetInfo>();
        _dicMultiTargetInfo = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TargetInfo>>();
        
        _isFlySkill = IsFly(skill);
        _isPhySkill = IsPhy(skill, ownerRole.fightAttribute);
        _isMultiSkill = IsMulti(skill);
        _isSubMpSkill = IsSubMp(skill);
        _isUltraSkill = IsUltra(skill);
        _isUltraAct = IsUltraAct(skill);
        // Attack speed is the owner's AtkSpeed attribute in ten-thousandths, truncated to int
        // first. A value of 12500 gives 1.25, so every delay divided by it shrinks to 80%. Ultra
        // and projectile skills ignore the attribute and use 1.
        _attackSpeed = (!_isUltraSkill && !_isFlySkill) ? 0.0001f * (int)(_ownerRole.fightAttribute.GetClampValue(AttrType.AtkSpeed)) : 1;
        // Base delay before the hit lands. For single-segment skills whose targets are resolved at
        // attack entry, EnterAttack replaces it with the shortest per-target arrival time; other
        // skills keep this value.
        _delay = (skill.beHitDelay / _attackSpeed);

        Init();
    }

    // src 战场id
    public int fightId
    {
        get { return _fightId; }
    }
    
	public int id
    {
        get { return _id; }
    }

    public int level
    {
        get { return _level; }
    }

    public bool isEnd
    {
        get { return _isEnd; }
    }

    public bool isMySelf
    {
        get { return _skill.isMyself; }
    }

    public bool isIgnoreMiss
    {
        get { return _skill.isIgnoreMiss; }
    }

    public bool isPhySkill
    {
        get { return _isPhySkill; }
    }

    public bool isMultiSkill
    {
        get { return _isMultiSkill; }
    }

    /// <summary>
    /// Settable so that a triggering cast can mark its child as an MP-draining cast even when the
    /// child's own trigger chain has no MP formula.
    /// </summary>
    public bool isSubMpSkill
    {
        get { return _isSubMpSkill; }
        set { _isSubMpSkill = value; }
    }

    /// <summary>
    /// Resets the run flags, the selection counter and both target collections, then rebuilds the
    /// segment timing array.
    /// </summary>
    private void Init()
    {
        _isEnd = false;
        _isBreak = false;
        _isEnterAttack = false;
        _isEnterPreAttack = false;
        _selectTargetsCount = 0;
        _listTargetInfo.Clear();
        _dicMultiTargetInfo.Clear();
        InitMultiInfo();
    }

    /// <summary>
    /// A second call returns at once. Before EnterAttack the cast simply ends: isEnd is set without
    /// calling ExitSkill, since EnterSkill is only called from EnterAttack, and EnterAttack will
    /// then refuse to start. After EnterAttack the cast keeps running. Only the break-sensitive
    /// select types (EnterAttack, EnterDamage, MultiAttack) have their effect stopped here, and
    /// GenerateDamage stops those casts at their next hit.
    /// </summary>
    public void Break()
    {
        if (_isBreak)
        {
            return;
        }
        
        _isBreak = true;
		if (!_isEnterAttack)
        {
            _isEnd = true;
            if (_isUltraAct == true)
                _ownerRole.StopSkillEffect(this, _skill.attackEffect);
        }
        else
        {
            // The remaining select types (UnBreakDamage, MultiDamage, UnBreakSkill) keep their
            // effect and keep dealing damage after a break.
            if (_skill.targetSelectTimeType == TargetSelectTimeType.EnterAttack || _skill.targetSelectTimeType == TargetSelectTimeType.EnterDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiAttack)
            {
                _ownerRole.StopSkillEffect(this, _skill.attackEffect);
            }
        }
    }

    /// <summary>
    /// Ends the cast once: it tells the owner the skill has exited and freezes Update. It is called
    /// from Update after the last hit, and from GenerateDamage on a break or when no target is
    /// left.
    /// </summary>
    public void Stop()
    {
        if (_isEnd)
        {
            return;
        }

        _isEnd = true;
        _isUpdate = false;
        _ownerRole.ExitSkill(_id);
    }

    /// <summary>
    /// Runs on each tick but does nothing until EnterAttack sets _isUpdate. Elapsed time is the
    /// owner's pauseTimer.fixedTime minus _startTimePoint. Stop runs on the tick after the last
    /// hit, not in the same tick.
    /// </summary>
    public void Update()
    {
        if (_isEnd || !_isUpdate)
        {
            return;
        }

        if (_isMultiSkill)
        {
            // 多次伤害
            if (_multiCount < _multiNum)
            {
                // Because the comparison is strict, a segment fires on the first tick after its
                // time has passed. Later segments start at Infinity (see InitMultiInfo), so they
                // cannot fire until GenerateTargets has scheduled them.
                if (_pauseTimer.fixedTime - _startTimePoint > _multiDamageTimes[_multiCount])
                {
                    GenerateDamage(_multiCount);
                    _multiCount++;
                    // Picks targets (for the MultiDamage type) and schedules the next segment
                    // right after the current hit, so each segment's time can build on the
                    // previous one. After the last segment this is called with an index equal to
                    // the segment count, which GenerateMultiDamageTime ignores.
                    GenerateTargets(_multiCount);
                }
            }
            else
            {
                Stop();
            }
        }
        else
        {
            // 一次伤害
            if (_multiCount < 1)
            {
                // Single-hit skills wait for _delay, which EnterAttack may have shortened to the
                // nearest target's arrival time; _multiCount then acts as a fired flag.
                if (_pauseTimer.fixedTime - _startTimePoint > _delay)
                {
                    GenerateDamage();
                    _multiCount++;
                }
            }
            else
            {
                Stop();
            }
        }
    }

    /// <summary>
    /// Acts only once. Ultra-act skills choose targets and start their effects here, during the
    /// wind-up, so EnterAttack skips selection for them; other skills do nothing until EnterAttack.
    /// </summary>
    public void EnterPreAttack()
    {
        if (_isEnterPreAttack)
        {
            return;
        }

        _isEnterPreAttack = true;

        // 大招行动部分需要在进入前摇时选择目标
        if (_isUltraAct)
        {
            FirstGenerateTargets();
        }
    }

    /// <summary>
    /// Starts the damage timeline; it is refused after Break or on a repeat call. The order
    /// matters: the start time must be recorded before any timing is computed, and targets must
    /// exist before the arrival delay and the Select triggers read them. Select triggers fire
    /// before Enter triggers.
    /// </summary>
    public void EnterAttack()
    {
        if (_isBreak)
        {
            return;
        }

        if (_isEnterAttack)
        {
            return;
        }

        _isEnterAttack = true;
        _isUpdate = true;
        _startTimePoint = _pauseTimer.fixedTime;
        
        _ownerRole.EnterSkill(_id);

        if (!_isUltraAct) // 大招行动部分已在进入前摇时选择过目标
        {
            FirstGenerateTargets();
        }
        
        // Only select types whose targets are already known at attack entry can compute real
        // arrival times and fire Select triggers here. EnterDamage and UnBreakSkill fire them in
        // GenerateDamage instead.
        if (_skill.targetSelectTimeType == TargetSelectTimeType.EnterAttack || _skill.targetSelectTimeType == TargetSelectTimeType.UnBreakDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiAttack)
        {
            if (_isMultiSkill)
            {
                // For multi-segment skills only segment 0 is scheduled now; later segments are
                // scheduled one at a time after each hit.
                GenerateMultiDamageTime(0);
            }
            else
            {
                // 取各目标中最短的攻击时间
                _delay = GetMinDelay(_listTargetInfo, _ownerRole, _skill.attackEffect);
            }
            
            // 选择结束时可触发技能
            SkillTriggerSkills(TriggerTimeType.Select);
            // 选择结束时可触发状态
            SkillTriggerStatuses(TriggerTimeType.Select);
        }
        
        // 进入技能时可触发技能
        SkillTriggerSkills(TriggerTimeType.Enter);
        // 进入技能时可触发状态
        SkillTriggerStatuses(TriggerTimeType.Enter);
        
        // 蓄长条技能
        if (_skill.skillType == SkillType.Charge)
        {
            // A charge skill gets the first selected target, or null when none was chosen, along
            // with the final delay. This is why it runs after the delay has been settled above.
            PSBattleRole mainRole = null;
            if (!ListHelper.IsNullOrEmpty(_listTargetInfo))
            {
                mainRole = _listTargetInfo[0].target;
            }
            _ownerRole.SkillCharge(_skill, mainRole, _delay);
        }
    }
    
    // 初始化选择目标
    private void FirstGenerateTargets()
    {
        // Initial target pass, run by EnterAttack or, for ultra-act skills, by EnterPreAttack.
        // EnterAttack, UnBreakDamage and MultiAttack pick targets for every segment now.
        // MultiDamage picks only segment 0. EnterDamage and UnBreakSkill pick nothing here and
        // wait for GenerateDamage. The attack effect plays in every case, and multi-segment skills
        // also play segment 0's own effect.
        if (_skill.targetSelectTimeType == TargetSelectTimeType.EnterAttack || _skill.targetSelectTimeType == TargetSelectTimeType.UnBreakDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiAttack)
        {
            if (_isMultiSkill)
            {
                // 多次攻击
                _listTargetInfo.Clear();
                // Each SelectTargets call tags its picks with the segment index and uses one unit
                // of the selection budget. Looping over all segments here therefore uses up the
                // whole budget, and later calls return empty lists.
                int num = GetSkillMultiNum();
                for (int i = 0; i < num; i++)
                {
                    _listTargetInfo.AddRange(SelectTargets(i));
                }
            }
            else
            {
                _listTargetInfo = SelectTargets();
            }
        }
        else if (_skill.targetSelectTimeType == TargetSelectTimeType.MultiDamage)
        {
            _listTargetInfo = SelectTargets();
        }

        _ownerRole.PlaySkillEffect(this, _skill.attackEffect, _attackSpeed);
        if (_isMultiSkill)
        {
            _ownerRole.PlaySkillEffect(this, GetSkillMultiEffect(0), _attackSpeed);
        }
    }
    
    // 产生伤害（第几段产生段伤害），多目标伤害重置目标
    private void GenerateDamage(int multiId = 0)
    {
        // Deals one segment's hits. Indexes beyond the segment count are ignored; single-segment
        // skills count as one segment, so only multiId 0 passes.
        if (multiId >= GetSkillMultiNum())
        {
            return;
        }
        
        // After a break, break-sensitive select types end the cast here instead of hitting; the
        // other types fall through and keep hitting.
        if (_isBreak)
        {
            if (_skill.targetSelectTimeType == TargetSelectTimeType.EnterAttack || _skill.targetSelectTimeType == TargetSelectTimeType.EnterDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiAttack)
            {
                Stop();
                return;
            }
        }
        
        // These types choose targets at the moment of the hit, so the Select triggers fire here,
        // just before damage. Each call uses one unit of the selection budget.
        if (_skill.targetSelectTimeType == TargetSelectTimeType.EnterDamage || _skill.targetSelectTimeType == TargetSelectTimeType.UnBreakSkill)
        {
            // 伤害即选目标
            _listTargetInfo = SelectTargets(multiId);
            // 选择结束时可触发技能
            SkillTriggerSkills(TriggerTimeType.Select);
            // 选择结束时可触发状态
            SkillTriggerStatuses(TriggerTimeType.Select);
        }

        bool isNoTarget = true;
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = _listTargetInfo[i];
            if (null == targetInfo)
            {
                continue;
            }

            if (!targetInfo.target.Valid())
            {
                continue;
            }

            // When targets are picked up front for every segment, they all share _listTargetInfo,
            // so only entries tagged with this segment are hit. Chain targets carry segment 0 and
            // are therefore hit only with the first segment.
            if (targetInfo.multiId != multiId)
            {
                continue;
            }
            
            isNoTarget = false;
            // Each hit multiplies the stored ratio (segment ratio with split and share scaling) by
            // the final-damage ratio and passes the inherited pre-damage value. The result
            // replaces the target's damageInfo for the trigger checks below. Example: a segment
            // ratio of 0.5, shared so that 2 of 4 targets are primaries, gives 0.25; a final ratio
            // of 1.2 then sends 0.3.
            float finalDamageRatio = GetFinalDamageRatio(targetInfo);
            targetInfo.damageInfo = targetInfo.target.BeSkillDamage
                (_ownerRole, this, multiId, targetInfo.damageRatio * finalDamageRatio, _preValue);
        }
        
        // Order after the hits: chain links, then the owner's special handling, then Hit triggers
        // before Damage triggers, with skills before statuses in each. All of them read the
        // damageInfo just written.
        DealChainSkill();
        _ownerRole.DealSpecialSkill(_skill);
        SkillTriggerSkills(TriggerTimeType.Hit);
        SkillTriggerStatuses(TriggerTimeType.Hit);
        SkillTriggerSkills(TriggerTimeType.Damage);
        SkillTriggerStatuses(TriggerTimeType.Damage);

        // 中断逻辑
        if (_skill.targetSelectTimeType == TargetSelectTimeType.MultiDamage || _skill.targetSelectTimeType == TargetSelectTimeType.MultiAttack)
        {
            // 无有效目标时终止后续选择流程
            if (isNoTarget)
            {
                // For per-segment select types, a segment that found no valid target ends the
                // whole cast. If this is still the owner's current skill, the owner also drops all
                // skills, cancels its attack shake and goes back to running.
                Break();
                Stop();
                if (_ownerRole.curSkillId == _id)
                {
                    _ownerRole.BreakAllSkill();
                    _ownerRole.BreakAttackShake();
                    _ownerRole.EnterRunState();
                }
            }
        }
    }
    
    // 生成目标（第几段产生段子伤害）
    private void GenerateTargets(int multiId)
    {
        // Prepares the next segment after a hit; it does nothing once the cast has ended or for
        // single-segment skills. The MultiDamage type picks that segment's targets now and fires
        // Select triggers on them. Every multi type then computes the segment's hit time and plays
        // its effect.
        if (_isEnd)
        {
            return;
        }

        if (!_isMultiSkill)
        {
            return;
        }

        if (_skill.targetSelectTimeType == TargetSelectTimeType.MultiDamage)
        {
            // 伤害即选目标
            _listTargetInfo = SelectTargets(multiId);
            // 选择结束时可触发技能
            SkillTriggerSkills(TriggerTimeType.Select);
            // 选择结束时可触发状态
            SkillTriggerStatuses(TriggerTimeType.Select);
        }

        // Must follow target selection, because the hit time is derived from the distance to the
        // targets just recorded for this segment.
        GenerateMultiDamageTime(multiId);
        _ownerRole.PlaySkillEffect(this, GetSkillMultiEffect(multiId), _attackSpeed);
    }
    
    // 选择目标（第几段产生段子伤害）
    private System.Collections.Generic.List<TargetInfo> SelectTargets(int multiId = 0)
    {
        System.Collections.Generic.List<TargetInfo> listTargetInfo = new System.Collections.Generic.List<TargetInfo>();
        // Caps total selections per cast at the segment count; the counter is incremented even on
        // a refused call. Example: a 3-segment MultiDamage skill selects segments 0, 1 and 2. The
        // call made after the last hit (index 3) finds the counter at 3 and returns an empty list.
        if (_selectTargetsCount++ >= GetSkillMultiNum())
        {
            return listTargetInfo;
        }
        
        listTargetInfo = GetSkillTargetInfoList(multiId);
        return listTargetInfo;
    }
    
    // 获得技能目标角色数据列表
    private System.Collections.Generic.List<TargetInfo> GetSkillTargetInfoList(int multiId = 0)
    {
        System.Collections.Generic.List<PSBattleRole> listMine = _ownerRole.GetMineList();
        System.Collections.Generic.List<PSBattleRole> listEnemy = _ownerRole.GetEnemyList();

        // Both side lists come from the owner. Under Glamour they are swapped, so skills aimed at
        // the owner's side hit the other side and vice versa.
        if (_ownerRole.IsWorkBuffType(BuffType.Glamour))
        {
            System.Collections.Generic.List<PSBattleRole> listTemp;
            listTemp = listMine;
            listMine = listEnemy;
            listEnemy = listTemp;
        }

        // Both sides are ordered by fightInfo.seq, so Front, Back and the in-order picks follow
        // formation order rather than list order.
        listMine = GetSortRoleList(listMine);
        listEnemy = GetSortRoleList(listEnemy);

        System.Collections.Generic.List<TargetInfo> listTargetInfo = new System.Collections.Generic.List<TargetInfo>();
        
        // 筛选目标
        System.Collections.Generic.List<PSBattleRole> listMatch = new System.Collections.Generic.List<PSBattleRole>();
        // Basic eligibility is the same for both sides: the role must be valid, not waiting to
        // revive, and without an active UnSelect or Invisible buff. Pre-target roles are only
        // checked for validity, and ForceSelf adds the owner regardless of this filter.
        if (_skill.isMyself)
        {
            for (int i = 0; i < listMine.Count; ++i)
            {
                PSBattleRole role = listMine[i];
                if (!role.Valid())
                {
                    continue;
                }
                
                if (role.state == PSBattleRole.State.WaitRevive)
                {
                    continue;
                }
                
                if (role.IsWorkBuffType(BuffType.UnSelect))
                {
                    continue;
                }
                
                if (role.IsWorkBuffType(BuffType.Invisible))
                {
                    continue;
                }
                
                listMatch.Add(role);
            }
        }
        else
        {
            for (int i = 0; i < listEnemy.Count; ++i)
            {
                PSBattleRole role = listEnemy[i];
                if (!role.Valid())
                {
                    continue;
                }
                
                if (role.state == PSBattleRole.State.WaitRevive)
                {
                    continue;
                }
                
                if (role.IsWorkBuffType(BuffType.UnSelect))
                {
                    continue;
                }
                
                if (role.IsWorkBuffType(BuffType.Invisible))
                {
                    continue;
                }
                
                listMatch.Add(role);
            }
        }
        
        // 延迟参数
        float initDelay = 0f;
        float multiDamageRatio = 1f;
        // Multi-segment targets record a delay: MultiDamage uses only this segment's own delay,
        // while other types use the delays summed up to this segment. Every target of the segment
        // gets the segment's damage ratio. Single-segment skills keep 0 and 1.
        if (_isMultiSkill)
        {
            if (_skill.targetSelectTimeType == TargetSelectTimeType.MultiDamage)
            {
                initDelay = GetSkillMultiCurDelay(multiId);
            }
            else
            {
                initDelay = GetSkillMultiAllDelay(multiId);
            }
            multiDamageRatio = GetSkillMultiDamageRatio(multiId);
        }

        // 依次选择生成筛选名单
        int maxSelectNum = _skill.targetNum;
            
        // 传递伤害的目标优先级最高
        if (multiId == 0 && !ArrayHelper.IsNullOrEmpty(_preTargetRoles))
        {
            // Inherited pre-targets come first, and only on segment 0. Each valid one uses one
            // slot of targetNum, so they can crowd out normal picks. Example: targetNum 3 with two
            // valid pre-targets leaves one slot for the location passes.
            for (int i = 0; i < _preTargetRoles.Length; i++)
            {
                if (maxSelectNum <= 0)
                {
                    break;
                }
                
                if (!_preTargetRoles[i].Valid())
                {
                    continue;
                }
                
                listTargetInfo.Add(new TargetInfo(_preTargetRoles[i], initDelay, multiId, multiDamageRatio));
                maxSelectNum--;
            }
        }

        System.Collections.Generic.List<PSBattleRole> listSelect = new System.Collections.Generic.List<PSBattleRole>();
        // Each location pass takes roles from this pool and removes what it took, so every role is
        // offered to at most one pass. Roles whose own location is All match every pass and are
        // taken by the first pass that runs. Roles offered to a pass but not picked by it are not
        // offered again.
        System.Collections.Generic.List<PSBattleRole> listWait = new System.Collections.Generic.List<PSBattleRole>(listMatch);
        for (int i = 0; i < _skill.listTargetJobLocationType.Count; i++)
        {
            if (maxSelectNum <= 0)
            {
                break;
            }

            JobLocationType locationType = _skill.listTargetJobLocationType[i];
            listSelect.Clear();
            // An All pass takes everything still waiting and ends the passes after its picks, even
            // if slots remain.
            if (locationType == JobLocationType.All)
            {
                listSelect.AddRange(listWait);
                listWait.Clear();
            }
            else
            {
                for (int k = 0; k < listWait.Count; k++)
                {
                    if (listWait[k].jobLocationType == JobLocationType.All || listWait[k].jobLocationType == locationType)
                    {
                        listSelect.Add(listWait[k]);
                    }
                }
                for (int g = 0; g < listSelect.Count; g++)
                {
                    listWait.Remove(listSelect[g]);
                }
            }

            // Picks within the pass follow the skill's select condition groups, capped by the
            // slots still open. The open slots then shrink by the number actually picked.
            System.Collections.Generic.List<PSBattleRole> listResult = GetAllSelectRoleList(listSelect, _skill.listListTargetSelectCondition, maxSelectNum, multiId);
            
            int count = listResult.Count;
            
            for (int j = 0; j < count; j++)
            {
                listTargetInfo.Add(new TargetInfo(listResult[j], initDelay, multiId, multiDamageRatio));
            }

            maxSelectNum -= count;

            // 和全部混合行都选择比较特殊，选了之后不再参加下一次选择
            if (locationType == JobLocationType.All)
            {
                break;
            }
        }

        // The segment's record holds only these primary picks; the split and chain targets added
        // below are left out. AllDifferent, LastDifferent, origin-role lookups, segment timing and
        // GetSelectRoles therefore see only the primary picks.
        if (_dicMultiTargetInfo.ContainsKey(multiId))
        {
            _dicMultiTargetInfo[multiId].AddRange(listTargetInfo);
        }
        else
        {
            _dicMultiTargetInfo.Add(multiId, new System.Collections.Generic.List<TargetInfo>(listTargetInfo));
        }
        
        // 伤害分摊
        if (_skill.targetSplitType != TargetSplitType.None)
        {
            // 添加分裂目标数据
            System.Collections.Generic.List<TargetInfo> listSplitTargetInfo = new System.Collections.Generic.List<TargetInfo>();
            
            // 允许分裂目标与主目标重复
            for (int i = 0; i < listTargetInfo.Count; i++)
            {
                // Split targets are eligible roles whose fightAttackDist lies within
                // targetSplitRange of a primary target's, excluding that primary itself. A role
                // near several primaries is added only once.
                TargetInfo tempInfo = listTargetInfo[i];
                float tempDist = tempInfo.target.fightAttackDist;
                for (int j = 0; j < listMatch.Count; j++)
                {
                    PSBattleRole tempRole = listMatch[j];
                    if (tempRole == tempInfo.target)
                    {
                        continue;
                    }
                    
                    if (UnityEngine.Mathf.Abs(tempRole.fightAttackDist - tempDist) <= _skill.targetSplitRange)
                    {
                        AddHashRole(listSplitTargetInfo, new TargetInfo(tempRole, initDelay, multiId, multiDamageRatio));
                    }
                }
            }

            // 分裂目标参数
            for (int i = 0; i < listSplitTargetInfo.Count; i++)
            {
                TargetInfo tempInfo = listSplitTargetInfo[i];
                // Split damage is (splitDamagePercent + level × splitDamagePercentAdd)
                // ten-thousandths of the segment ratio. Example: at level 2, 5000 + 2 × 500 = 6000
                // gives 0.6 of the normal multiplier.
                tempInfo.damageRatio *= 0.0001f * (_skill.splitDamagePercent + _level * _skill.splitDamagePercentAdd);
            }
            
            // 平摊伤害
            int count1 = listTargetInfo.Count;
            // Split candidates that are already primary targets are dropped here, so count2 −
            // count1 is the number of split targets actually added.
            AddRangeHashRole(listTargetInfo, listSplitTargetInfo);
            int count2 = listTargetInfo.Count;
            if (_skill.targetSplitType == TargetSplitType.Share)
            {
                float shareRatio = 1f;
                if (count2 != 0)
                {
                    // Share mode spreads damage over every hit role: each multiplier, primaries
                    // included, is scaled by primaries / total. Example: 2 primaries and 3 splits
                    // give 0.4, so a primary deals 0.4 and a split at 0.6 deals 0.24.
                    shareRatio = (float)count1 / (float)count2;
                }
                if (shareRatio < 1f)
                {
                    for (int i = 0; i < listTargetInfo.Count; i++)
                    {
                        TargetInfo tempInfo = listTargetInfo[i];
                        tempInfo.damageRatio *= shareRatio;
                    }
                }
            }
        }
        
        // 连携获取
        AddRangeHashRole(listTargetInfo, GetChainTargetInfoList(listMine, listEnemy));

        // Chain targets are merged without duplicates, with the default segment 0 and multiplier
        // 1. AddRangeHashRole adds nothing when no primary or split target was found.
        return listTargetInfo;
    }
    
    // 获得所有选择出的目标
    private System.Collections.Generic.List<PSBattleRole> GetAllSelectRoleList(System.Collections.Generic.List<PSBattleRole> listMatch, System.Collections.Generic.List<System.Collections.Generic.List<int>> listListTargetSelectCondition, int maxSelectNum, int multiId)
    {
        // Each condition group filters the same location pool on its own, and the results are
        // joined in group order. One role can therefore appear twice if two groups pick it. The
        // joined list is then cut to maxSelectNum from the front.
        System.Collections.Generic.List<PSBattleRole> listAllSelect = new System.Collections.Generic.List<PSBattleRole>();
        int count = listListTargetSelectCondition.Count;
        for (int i = 0; i < count; i++)
        {
            System.Collections.Generic.List<int> listSelectCondition = listListTargetSelectCondition[i];
            listAllSelect.AddRange(GetSelectRoleList(listMatch, listSelectCondition, multiId));
        }
        
        System.Collections.Generic.List<PSBattleRole> listSelect = new System.Collections.Generic.List<PSBattleRole>();
        int num = UnityEngine.Mathf.Min(listAllSelect.Count, maxSelectNum);
        for (int i = 0; i < num; i++)
        {
            listSelect.Add(listAllSelect[i]);
        }
        
        return listSelect;
    }

    // 获得选择目标列表
    private System.Collections.Generic.List<PSBattleRole> GetSelectRoleList(System.Collections.Generic.List<PSBattleRole> listOrigin, System.Collections.Generic.List<int> listSelectCondition, int multiId)
    {
        System.Collections.Generic.List<PSBattleRole> listRole = new System.Collections.Generic.List<PSBattleRole>(listOrigin);
        
        // A group is a flat list of (type, count) pairs applied one after another, each narrowing
        // the previous result; a trailing odd entry is ignored. Example: [MinHp, 3,
        // DifferentRandom, 1] keeps the three lowest-HP roles, then one of them at random.
        int filterNum = listSelectCondition.Count / 2;
        for (int i = 0; i < filterNum; i++)
        {
            TargetSelectType filterType = (TargetSelectType)listSelectCondition[2 * i];
            int filterRoleNum = listSelectCondition[2 * i + 1];
            listRole = GetFilterRoleList(listRole, filterType, filterRoleNum, multiId);
        }

        return listRole;
    }
    
    // 筛选当前角色列表
    private System.Collections.Generic.List<PSBattleRole> GetFilterRoleList(System.Collections.Generic.List<PSBattleRole> listOrigin, TargetSelectType filterType, int filterRoleNum, int multiId)
    {
        // Applies one (type, count) filter. A count of 0 or less yields an empty list, which
        // empties every later filter in the chain. Several cases remove entries from listOrigin.
        // That list is a copy or an earlier filter's result, not the pool passed in by
        // GetAllSelectRoleList.
        System.Collections.Generic.List<PSBattleRole> listFilter = new System.Collections.Generic.List<PSBattleRole>();

        int count = listOrigin.Count;
        if (filterRoleNum <= 0)
        {
            return listFilter;
        }

        int selectNum = 0;
        
        switch (filterType)
        {
            // Front and Back take roles from the two ends of the formation-sorted list.
            case TargetSelectType.Front:
            {
                for (int i = 0; i < count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[i]);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.Back:
            {
                for (int i = count - 1; i >= 0; i--)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[i]);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.Random:
            {
                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (listOrigin.Count == 0)
                    {
                        break;
                    }
                    // Picks with replacement, so the same role can be chosen more than once and
                    // the result can hold duplicates.
                    int index = _random.Next(0, count);
                    listFilter.Add(listOrigin[index]);
                    
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.DifferentRandom:
            {
                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (listOrigin.Count == 0)
                    {
                        break;
                    }

                    // Picks without replacement: each pick is removed, so at most min(count, list
                    // size) distinct roles are returned.
                    int index = _random.Next(0, listOrigin.Count);
                    listFilter.Add(listOrigin[index]);
                    listOrigin.RemoveAt(index);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.AllDifferentRandom:
            {
                System.Collections.Generic.List<TargetInfo> tempList;
                // Excludes every role already recorded for any segment of this cast, then picks at
                // random among the rest.
                var en = _dicMultiTargetInfo.Values.GetEnumerator();
                while (en.MoveNext())
                {
                    tempList = en.Current;
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        TargetInfo targetInfo = tempList[i];

                        if (null == targetInfo)
                        {
                            continue;
                        }

                        if (null == targetInfo.target)
                        {
                            continue;
                        }

                        if (listOrigin.Contains(targetInfo.target))
                        {
                            listOrigin.Remove(targetInfo.target);
                        }
                    }
                }
                en.Dispose();
                
                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (listOrigin.Count == 0)
                    {
                        break;
                    }
        
                    int index = _random.Next(0, listOrigin.Count);
                    listFilter.Add(listOrigin[index]);
                    listOrigin.RemoveAt(index);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.LastDifferentRandom:
            {
                // Excludes only the roles recorded for the previous segment; on segment 0 nothing
                // is excluded.
                if (multiId > 0)
                {
                    System.Collections.Generic.List<TargetInfo> listTargetInfo = null;
                    _dicMultiTargetInfo.TryGetValue(multiId - 1, out listTargetInfo);
                    if (listTargetInfo != null)
                    {
                        for (int i = 0; i < listTargetInfo.Count; i++)
                        {
                            TargetInfo targetInfo = listTargetInfo[i];

                            if (null == targetInfo)
                            {
                                continue;
                            }

                            if (null == targetInfo.target)
                            {
                                continue;
                            }

                            if (listOrigin.Contains(targetInfo.target))
                            {
                                listOrigin.Remove(targetInfo.target);
                            }
                        }
                    }
                }

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (listOrigin.Count == 0)
                    {
                        break;
                    }

                    int index = _random.Next(0, listOrigin.Count);
                    listFilter.Add(listOrigin[index]);
                    listOrigin.RemoveAt(index);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.MinHp:
            {
                // Sorted by HP ratio, scaled to an int in ten-thousandths. The Max variants negate
                // the key so that the same sort puts the largest value first.
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = (int)(listOrigin[i].curHpRatio * 10000);
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MaxHp:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = -(int)(listOrigin[i].curHpRatio * 10000);
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MinMp:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = listOrigin[i].curMp;
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MaxMp:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = -listOrigin[i].curMp;
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MinPower:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = listOrigin[i].power;
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MaxPower:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = -listOrigin[i].power;
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.NewHate:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    // Uses the negated hate id, so the role with the largest id comes first.
                    // MaxHate orders by hate value in the same way.
                    commonSort.conditions = -_ownerRole.GetHateId(listOrigin[i].fightId);
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.MaxHate:
            {
                System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
                for (int i = 0; i < count; i++)
                {
                    CommonSort commonSort = new CommonSort();
                    commonSort.index = i;
                    commonSort.conditions = -_ownerRole.GetHateValue(listOrigin[i].fightId);
                    listSort.Add(commonSort);
                }
                listSort.Sort();

                for (int i = 0; i < filterRoleNum; i++)
                {
                    if (i >= count)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[listSort[i].index]);
                    selectNum++;
                }

                break;
            }
            case TargetSelectType.Self:
            {
                for (int i = 0; i < count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }

                    // Self and UnSelf compare fightId with the owner's, so Self only finds the
                    // owner when the owner is in the pool.
                    if (listOrigin[i].fightId == _ownerRole.fightId)
                    {
                        listFilter.Add(listOrigin[i]);
                        selectNum++;
                    }
                }

                break;
            }
            case TargetSelectType.UnSelf:
            {
                for (int i = 0; i < count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }

                    if (listOrigin[i].fightId != _ownerRole.fightId)
                    {
                        listFilter.Add(listOrigin[i]);
                        selectNum++;
                    }
                }

                break;
            }
            case TargetSelectType.Leader:
            {
                for (int i = 0; i < count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }

                    // Leader and UnLeader filter by role type and keep formation order.
                    if (listOrigin[i].fightInfo.roleType == RoleType.Leader)
                    {
                        listFilter.Add(listOrigin[i]);
                        selectNum++;
                    }
                }

                break;
            }
            case TargetSelectType.UnLeader:
            {
                for (int i = 0; i < count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }

                    if (listOrigin[i].fightInfo.roleType != RoleType.Leader)
                    {
                        listFilter.Add(listOrigin[i]);
                        selectNum++;
                    }
                }

                break;
            }
            case TargetSelectType.AllDifferent:
            {
                System.Collections.Generic.List<TargetInfo> tempList;
                var en = _dicMultiTargetInfo.Values.GetEnumerator();
                while (en.MoveNext())
                {
                    tempList = en.Current;
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        TargetInfo targetInfo = tempList[i];

                        if (null == targetInfo)
                        {
                            continue;
                        }

                        if (null == targetInfo.target)
                        {
                            continue;
                        }

                        if (listOrigin.Contains(targetInfo.target))
                        {
                            listOrigin.Remove(targetInfo.target);
                        }
                    }
                }
                en.Dispose();
                
                // Works like AllDifferentRandom, but picks the remaining roles in formation order.
                for (int i = 0; i < listOrigin.Count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[i]);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.LastDifferent:
            {
                if (multiId > 0)
                {
                    System.Collections.Generic.List<TargetInfo> listTargetInfo = null;
                    _dicMultiTargetInfo.TryGetValue(multiId - 1, out listTargetInfo);
                    if (listTargetInfo != null)
                    {
                        for (int i = 0; i < listTargetInfo.Count; i++)
                        {
                            TargetInfo targetInfo = listTargetInfo[i];

                            if (null == targetInfo)
                            {
                                continue;
                            }

                            if (null == targetInfo.target)
                            {
                                continue;
                            }

                            if (listOrigin.Contains(targetInfo.target))
                            {
                                listOrigin.Remove(targetInfo.target);
                            }
                        }
                    }
                }

                // Works like LastDifferentRandom, but picks in formation order.
                for (int i = 0; i < listOrigin.Count; i++)
                {
                    if (selectNum >= filterRoleNum)
                    {
                        break;
                    }
                    listFilter.Add(listOrigin[i]);
                    selectNum++;
                }
                break;
            }
            case TargetSelectType.ForceSelf:
            {
                // Adds the owner whenever it is valid, whether or not it was in the pool and
                // whatever the count.
                if (_ownerRole.Valid())
                {
                    listFilter.Add(_ownerRole);
                    selectNum++;
                }
                break;
            }
            default:
            {
                break;
            }
        }

        return listFilter;
    }

    // 选择连携
    private System.Collections.Generic.List<TargetInfo> GetChainTargetInfoList(System.Collections.Generic.List<PSBattleRole> listMine, System.Collections.Generic.List<PSBattleRole> listEnemy)
    {
        // Chain skills add extra targets described by a Chain record whose id is the first entry
        // of listSpecial. Any other skill type, or a missing record, adds none.
        System.Collections.Generic.List<TargetInfo> listTargetInfo = new System.Collections.Generic.List<TargetInfo>();
        
        if (_skill.skillType != SkillType.Chain)
        {
            return listTargetInfo;
        }
        
        if (ListHelper.IsNullOrEmpty(_skill.listSpecial))
        {
            return listTargetInfo;
        }
        
        Chain chain = CsharpSingleton<DataLoad>.Instance.GetChain(_skill.listSpecial[0]);
        if (null == chain)
        {
            return listTargetInfo;
        }

        // Pool of every valid role on both sides; each rule's isMyself then decides which side a
        // match may be on.
        System.Collections.Generic.List<PSBattleRole> listAll = new System.Collections.Generic.List<PSBattleRole>();
        for (int i = 0; i < listMine.Count; i++)
        {
            PSBattleRole role = listMine[i];
            if (role.Valid())
            {
                listAll.Add(role);
            }
        }
        for (int i = 0; i < listEnemy.Count; i++)
        {
            PSBattleRole role = listEnemy[i];
            if (role.Valid())
            {
                listAll.Add(role);
            }
        }

        // 获取连携目标
        for (int i = 0; i < chain.listChainTargetInfo.Count; i++)
        {
            ChainTargetInfo targetInfo = chain.listChainTargetInfo[i];
            if (targetInfo.chainTargetType == ChainTargetType.Self)
            {
                if (_ownerRole.Valid())
                {
                    listTargetInfo.Add(new TargetInfo(_ownerRole));
                }
            }
            else if (targetInfo.chainTargetType == ChainTargetType.Owner)
            {
                // The Owner rule targets the role that summoned the owner, so it only applies when
                // the owner is a summon.
                if (!(_ownerRole is PSBattleSummonMonster))
                {
                    continue;
                }

                PSBattleSummonMonster summonRole = _ownerRole as PSBattleSummonMonster;
                PSBattleRole role = summonRole.roleOwner;
                
                if (role.Valid())
                {
                    listTargetInfo.Add(new TargetInfo(role));
                }
            }
            else if (targetInfo.chainTargetType == ChainTargetType.JobProIndex)
            {
                for (int j = 0; j < listAll.Count; j++)
                {
                    PSBattleRole role = listAll[j];
                    if (!(role is PSBattleBattler))
                    {
                        continue;
                    }
                    Job job = CsharpSingleton<DataLoad>.Instance.GetJob(role.fightInfo.jobId);
                    if (null == job)
                    {
                        continue;
                    }

                    if (job.ProIndex == targetInfo.chainTargetId)
                    {
                        // isMine compares side flags. With isMyself true, matches on the owner's
                        // side are kept; with false, matches on the other side are kept.
                        bool isMine = (_ownerRole.isLeftRole == role.isLeftRole);
                        if (targetInfo.isMyself == isMine)
                        {
                            listTargetInfo.Add(new TargetInfo(role));
                        }
                    }
                }
            }
            else if (targetInfo.chainTargetType == ChainTargetType.MonsterId)
            {
                for (int j = 0; j < listAll.Count; j++)
                {
                    PSBattleRole role = listAll[j];
                    if (!(role is PSBattleDefender))
                    {
                        continue;
                    }
                    if (role.fightInfo.id == targetInfo.chainTargetId)
                    {
                        bool isMine = (_ownerRole.isLeftRole == role.isLeftRole);
                        if (targetInfo.isMyself == isMine)
                        {
                            listTargetInfo.Add(new TargetInfo(role));
                        }
                    }
                }
            }
            else if (targetInfo.chainTargetType == ChainTargetType.SummonId)
            {
                for (int j = 0; j < listAll.Count; j++)
                {
                    PSBattleRole role = listAll[j];
                    if (!(role is PSBattleSummonMonster))
                    {
                        continue;
                    }
                    if (role.fightInfo.id == targetInfo.chainTargetId)
                    {
                        bool isMine = (_ownerRole.isLeftRole == role.isLeftRole);
                        if (targetInfo.isMyself == isMine)
                        {
                            listTargetInfo.Add(new TargetInfo(role));
                        }
                    }
                }
            }
        }

        return listTargetInfo;
    }
    
    // 技能能否触发技能（选择目标或者释放前摇结束）
    private void SkillTriggerSkills(TriggerTimeType triggerTimeType)
    {
        // Enter and Hit fire at most one instance per trigger, after one roll and a check that at
        // least one target qualifies. Select and Damage roll and check each target separately and
        // can spawn one instance per target. In both cases the skill's own trigger runs first.
        // Then every correlated skill whose triggerMeTimeType matches runs, each with its own rate
        // and conditions.
        if (triggerTimeType == TriggerTimeType.Enter || triggerTimeType == TriggerTimeType.Hit)
        {
            if (_skill.skillTriggerTimeType == triggerTimeType)
            {
                MultiTargetTriggerOneSkill(triggerTimeType, _skill.skillTirggerId, false);
            }

            System.Collections.Generic.List<int> skillIdList = GetCorrelateSkillIdList();
            for (int i = 0; i < skillIdList.Count; i++)
            {
                int skillId = skillIdList[i];
                Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
                if (null == skill)
                {
                    continue;
                }

                if (skill.triggerMeTimeType == triggerTimeType)
                {
                    MultiTargetTriggerOneSkill(triggerTimeType, skillId, true);
                }
            }
        }
        else if (triggerTimeType == TriggerTimeType.Select || triggerTimeType == TriggerTimeType.Damage)
        {
            if (_skill.skillTriggerTimeType == triggerTimeType)
            {
                MultiTargetTriggerMultiSkill(triggerTimeType, _skill.skillTirggerId, false);
            }
            
            System.Collections.Generic.List<int> skillIdList = GetCorrelateSkillIdList();
            for (int i = 0; i < skillIdList.Count; i++)
            {
                int skillId = skillIdList[i];
                Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
                if (null == skill)
                {
                    continue;
                }

                if (skill.triggerMeTimeType == triggerTimeType)
                {
                    MultiTargetTriggerMultiSkill(triggerTimeType, skillId, true);
                }
            }
        }
    }
    
    // 多目标触发一个技能
    private void MultiTargetTriggerOneSkill(TriggerTimeType triggerTimeType, int triggerSkillId, bool isCorrelate)
    {
        // Spawns one triggered skill. Checks run in this order: the skill data exists; the owner
        // is not in the state where IsExistSkill is true but IsStudySkill is false; the shape
        // allows it; the rate roll passes; SkillIsCooled is true; and some target meets the
        // condition. Only then is SkillUseCd called. Because the roll comes before the cooldown
        // check, a skill on cooldown still uses up a random draw.
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(triggerSkillId);
        if (null == skill)
        {
            return;
        }

        bool isExistSafe = _ownerRole.IsExistSkill(triggerSkillId);
        bool isStudySafe = _ownerRole.IsStudySkill(triggerSkillId);
        if (isExistSafe && !isStudySafe)
        {
            return;
        }
        
        TriggerType triggerType = !isCorrelate ? _skill.skillTriggerType : skill.triggerMeType;
        System.Collections.Generic.List<int> listCondition = !isCorrelate ? _skill.listSkillTriggerCondition : skill.listTriggerMeCondition;
        int triggerRate = !isCorrelate ? _skill.skillTriggerRate : skill.triggerMeRate;

        if (!CanUseInShape(skill, _ownerRole.shapeId))
        {
            return;
        }
        
        if (!MTRandom.IsSelect(triggerRate, _random))
        {
            return;
        }

        if (!_ownerRole.SkillIsCooled(skill.id))
        {
            return;
        }

        if (!MultiTargetIsTriggerOneSkill(triggerTimeType, triggerType, listCondition))
        {
            return;
        }

        _ownerRole.SkillUseCd(skill.id);
        
        // A studied skill uses the owner's level for that skill; otherwise the child inherits this
        // cast's level.
        int skillLv = !isStudySafe ? _level : _ownerRole.GetSkillLv(triggerSkillId);

        PSBattleRole[] preTargetRoles = GetInheritRoles(skill.sharePreTargetNum, triggerTimeType);
        // The inherited value is sharePreValuePercent ten-thousandths of the absolute total damage
        // of the current segment, rounded. Example: 3000 with a total of 1200 gives 360.
        int preValue = UnityEngine.Mathf.RoundToInt(0.0001f * skill.sharePreValuePercent * GetSkillGenerateValue());
        BeTriggerInfo beTriggerInfo = new BeTriggerInfo(preTargetRoles, preValue);
        // The child is seeded from this cast's Random, starts its wind-up and attack at once, and
        // is added to the owner's listFightSkill.
        FightSkill fightSkill = new FightSkill(_random.Next(), _ownerRole, skill, skillLv, beTriggerInfo);
        if (_isSubMpSkill)
        {
            fightSkill.isSubMpSkill = true;
        }
        fightSkill.EnterPreAttack();
        fightSkill.EnterAttack();
        _ownerRole.listFightSkill.Add(fightSkill);
    }
    
    // 多目标触发多个技能
    private void MultiTargetTriggerMultiSkill(TriggerTimeType triggerTimeType, int triggerSkillId, bool isCorrelate)
    {
        // Per-target version: shape and cooldown are checked once, then each target gets its own
        // roll, its own condition check and its own child cast. SkillUseCd runs only after the
        // loop, and only if at least one child was spawned. Every qualifying target at this moment
        // therefore gets a cast.
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(triggerSkillId);
        if (null == skill)
        {
            return;
        }

        bool isExistSafe = _ownerRole.IsExistSkill(triggerSkillId);
        bool isStudySafe = _ownerRole.IsStudySkill(triggerSkillId);
        if (isExistSafe && !isStudySafe)
        {
            return;
        }
        
        TriggerType triggerType = !isCorrelate ? _skill.skillTriggerType : skill.triggerMeType;
        System.Collections.Generic.List<int> listCondition = !isCorrelate ? _skill.listSkillTriggerCondition : skill.listTriggerMeCondition;
        int triggerRate = !isCorrelate ? _skill.skillTriggerRate : skill.triggerMeRate;
        
        if (!CanUseInShape(skill, _ownerRole.shapeId))
        {
            return;
        }

        if (!_ownerRole.SkillIsCooled(skill.id))
        {
            return;
        }

        int skillLv = !isStudySafe ? _level : _ownerRole.GetSkillLv(triggerSkillId);
        
        int count = 0;
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = _listTargetInfo[i];

            // For Hit and Damage only the targets of the segment just damaged count; Select sees
            // every entry.
            if (triggerTimeType == TriggerTimeType.Hit || triggerTimeType == TriggerTimeType.Damage)
            {
                if (targetInfo.multiId != _multiCount)
                {
                    continue;
                }
            }

            if (!MTRandom.IsSelect(triggerRate, _random))
            {
                continue;
            }
            
            if (!SingleTargetIsTriggerOneSkill(targetInfo, triggerType, listCondition))
            {
                continue;
            }

            PSBattleRole[] preTargetRoles = null;
            // Each child inherits only its own target as pre-target, and only when the skill
            // shares pre-targets at all. It also inherits a share of that one target's damage.
            if (skill.sharePreTargetNum > 0)
            {
                preTargetRoles = new PSBattleRole[] { targetInfo.target };
            }
            int preValue = UnityEngine.Mathf.RoundToInt(0.0001f * skill.sharePreValuePercent * targetInfo.damageInfo.damageValue);
            BeTriggerInfo beTriggerInfo = new BeTriggerInfo(preTargetRoles, preValue);
            FightSkill fightSkill = new FightSkill(_random.Next(), _ownerRole, skill, skillLv, beTriggerInfo);
            if (_isSubMpSkill)
            {
                fightSkill.isSubMpSkill = true;
            }
            fightSkill.EnterPreAttack();
            fightSkill.EnterAttack();
            _ownerRole.listFightSkill.Add(fightSkill);
            
            count++;
        }
        
        if (count > 0)
        {
            _ownerRole.SkillUseCd(skill.id);
        }
    }
    
    // 是否能触发某个技能（一个角色或者多个角色）
    private bool MultiTargetIsTriggerOneSkill(TriggerTimeType triggerTimeType, TriggerType triggerType, System.Collections.Generic.List<int> listCondition)
    {
        // With no targets, the condition is judged with a null target, so only None and
        // owner-based conditions can pass. Otherwise the first qualifying target ends the search,
        // so the counter rises by at most one per call.
        if (ListHelper.IsNullOrEmpty(_listTargetInfo))
        {
            return IsTrigger(null, triggerType, listCondition, ref _triggerSkillCount);
        }
        
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = _listTargetInfo[i];
            if (null == targetInfo)
            {
                continue;
            }

            if (triggerTimeType == TriggerTimeType.Hit || triggerTimeType == TriggerTimeType.Damage)
            {
                if (targetInfo.multiId != _multiCount)
                {
                    continue;
                }
            }
            
            if (SingleTargetIsTriggerOneSkill(targetInfo, triggerType, listCondition))
            {
                return true;
            }
        }

        return false;
    }

    // 单目标是否能触发技能
    private bool SingleTargetIsTriggerOneSkill(TargetInfo targetInfo, TriggerType triggerType, System.Collections.Generic.List<int> listCondition)
    {
        if (null == targetInfo)
        {
            return false;
        }

        // A target qualifies only when the last hit connected: it hit, was not missed and was not
        // blocked. At Select time the damageInfo is still the one created with the record.
        if (!targetInfo.damageInfo.isHit)
        {
            return false;
        }

        if (targetInfo.damageInfo.isMiss)
        {
            return false;
        }

        if (targetInfo.damageInfo.isBlock)
        {
            return false;
        }

        return IsTrigger(targetInfo, triggerType, listCondition, ref _triggerSkillCount);
    }
    
    // 技能能否触发状态（选择目标或者释放前摇结束）
    private void SkillTriggerStatuses(TriggerTimeType triggerTimeType)
    {
        // Statuses use only the skill's own status trigger; correlated skills are not consulted.
        // The trigger moment must match before anything is rolled.
        if (_skill.statusTriggerTimeType != triggerTimeType)
        {
            return;
        }

        if (triggerTimeType == TriggerTimeType.Enter || triggerTimeType == TriggerTimeType.Hit)
        {
            MultiTargetTriggerOneStatus(triggerTimeType, _skill.statusTriggerId);
        }
        else if (triggerTimeType == TriggerTimeType.Select || triggerTimeType == TriggerTimeType.Damage)
        {
            MultiTargetTriggerMultiStatus(triggerTimeType, _skill.statusTriggerId);
        }
    }
    
    // 多目标触发一个状态
    private void MultiTargetTriggerOneStatus(TriggerTimeType triggerTimeType, int triggerStatusId)
    {
        Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(triggerStatusId);
        if(null == status)
        {
            return;
        }
        
        if (!MTRandom.IsSelect(_skill.statusTriggerRate, _random))
        {
            return;
        }
        
        if (!MultiTargetIsTriggerOneStatus(triggerTimeType, _skill.statusTriggerType, _skill.listStatusTriggerCondition))
        {
            return;
        }
        
        // Enter and Hit status triggers apply the buff to the owner; the per-target version below
        // applies it to each qualifying target.
        _ownerRole.TriggerBuff(status, _level, _id, _fightId, _ownerRole);
    }
    
    // 多目标触发多个状态
    private void MultiTargetTriggerMultiStatus(TriggerTimeType triggerTimeType, int triggerStatusId)
    {
        Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(triggerStatusId);
        if(null == status)
        {
            return;
        }
        
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = _listTargetInfo[i];
            if (null == targetInfo)
            {
                continue;
            }
            
            if (triggerTimeType == TriggerTimeType.Hit || triggerTimeType == TriggerTimeType.Damage)
            {
                if (targetInfo.multiId != _multiCount)
                {
                    continue;
                }
            }

            // There is one roll per target, so each of several targets gets its own chance.
            if (!MTRandom.IsSelect(_skill.statusTriggerRate, _random))
            {
                continue;
            }
            
            if (!SingleTargetIsTriggerOneStatus(targetInfo, _skill.statusTriggerType, _skill.listStatusTriggerCondition))
            {
                continue;
            }

            _ownerRole.TriggerBuff(status, _level, _id, _fightId, targetInfo.target);
        }
    }
    
    // 是否能触发一个状态（一个角色或者多个角色）
    private bool MultiTargetIsTriggerOneStatus(TriggerTimeType triggerTimeType, TriggerType triggerType, System.Collections.Generic.List<int> listCondition)
    {
        // Mirror of MultiTargetIsTriggerOneSkill for statuses, counting on the status counter.
        if (ListHelper.IsNullOrEmpty(_listTargetInfo))
        {
            return IsTrigger(null, triggerType, listCondition, ref _triggerStatusCount);
        }
        
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = _listTargetInfo[i];
            if (null == targetInfo)
            {
                continue;
            }
            
            if (triggerTimeType == TriggerTimeType.Hit || triggerTimeType == TriggerTimeType.Damage)
            {
                if (targetInfo.multiId != _multiCount)
                {
                    continue;
                }
            }
            
            if (SingleTargetIsTriggerOneStatus(targetInfo, triggerType, listCondition))
            {
                return true;
            }
        }

        return false;
    }

    // 单目标是否能触发状态
    private bool SingleTargetIsTriggerOneStatus(TargetInfo targetInfo, TriggerType triggerType, System.Collections.Generic.List<int> listCondition)
    {
        if (null == targetInfo)
        {
            return false;
        }

        if (!targetInfo.damageInfo.isHit)
        {
            return false;
        }

        if (targetInfo.damageInfo.isMiss)
        {
            return false;
        }

        if (targetInfo.damageInfo.isBlock)
        {
            return false;
        }

        return IsTrigger(targetInfo, triggerType, listCondition, ref _triggerStatusCount);
    }
    #region 多目标与连携技能
    // 多段技能每段的特殊参数长度
    private int multiSingleParamsLength
    {
        get
        {
            // Number of listSpecial ints per segment for each multi type. listSpecialStr is read
            // two strings per segment (origin segment, effect name) in every case.
            if (_skill.skillType == SkillType.Multi)
            {
                return 2;
            }
            if (_skill.skillType == SkillType.MultiFlew)
            {
                return 4;
            }
            if (_skill.skillType == SkillType.MultiBacked)
            {
                return 4;
            }
            return 0;
        }
    }
    
    // 初始化多目标延迟数据
    private void InitMultiInfo()
    {
        // Builds the timing array at construction. Segment 0 is due after the base delay plus its
        // own segment delay; later segments sit at Infinity until GenerateMultiDamageTime replaces
        // them. EnterAttack overwrites segment 0 for types that know their targets at entry.
        if (!_isMultiSkill)
        {
            return;
        }

        _multiNum = GetSkillMultiNum();
        _multiDamageTimes = new float[_multiNum];
        
        // 记录延迟时间
        _multiDamageTimes[0] = _delay + GetSkillMultiCurDelay(0);
        for (int i = 1; i < _multiNum; i++)
        {
            _multiDamageTimes[i] = UnityEngine.Mathf.Infinity;
        }
    }

    // 产生多目标的攻击时间
    private void GenerateMultiDamageTime(int count)
    {
        if (!_isMultiSkill)
        {
            return;
        }
        
        if (count < 0 || count >= _multiNum)
        {
            return;
        }
        
        // Times are measured from _startTimePoint. Segment 0 gets its own delay plus the shortest
        // arrival time from the origin role to its targets. Each later segment starts from the
        // previous segment's time, adds its own delay and arrival time, and subtracts the base hit
        // delay, which that arrival time already includes, so the base delay is not counted twice.
        PSBattleRole initRole = GetMultiInitRole(count);

        if (count == 0)
        {
            _multiDamageTimes[count] = GetSkillMultiCurDelay(count);
            _multiDamageTimes[count] += GetMinDelay(GetMultiTargetInfoList(count), initRole, GetSkillMultiEffect(count));
        }
        else
        {
            // 多个段的话视上一段伤害为起始释放点
            _multiDamageTimes[count] = _multiDamageTimes[count - 1];
            _multiDamageTimes[count] += GetSkillMultiCurDelay(count);
            _multiDamageTimes[count] += GetMinDelay(GetMultiTargetInfoList(count), initRole, GetSkillMultiEffect(count));
            // Example at speed 1 with a base hit delay of 0.3: segment 0 with delay 0.2 and
            // arrival 0.5 is due at 0.7. Segment 1 with delay 0.3 and arrival 0.4 is due at 0.7 +
            // 0.3 + 0.4 − 0.3 = 1.1.
            _multiDamageTimes[count] -= (_skill.beHitDelay / _attackSpeed);
        }
    }

    // 获取多目标段释放起始角色
    private PSBattleRole GetMultiInitRole(int count)
    {
        // listSpecialStr[2 × count] holds the 1-based number of the segment whose first primary
        // target is the origin for this segment. Example: "2" makes segment 1's first target the
        // origin. Missing or empty data falls back to the owner.
        int idx = 2 * count;
        if (idx < 0 || idx >= _skill.listSpecialStr.Count)
        {
            return _ownerRole;
        }

        // 特殊数据[2*count]代表目标段起点
        int target = IntHelper.Parse(_skill.listSpecialStr[idx]) - 1;
        System.Collections.Generic.List<TargetInfo> listTargetInfo = null;
        _dicMultiTargetInfo.TryGetValue(target, out listTargetInfo);

        if (ListHelper.IsNullOrEmpty(listTargetInfo))
        {
            return _ownerRole;
        }
        return listTargetInfo[0].target;
    }

    // 获取多目标段目标列表
    private System.Collections.Generic.List<TargetInfo> GetMultiTargetInfoList(int count)
    {
        System.Collections.Generic.List<TargetInfo> listTargetInfo = null;
        _dicMultiTargetInfo.TryGetValue(count, out listTargetInfo);
        
        return listTargetInfo;
    }

    // 是否符合多段攻击数据
    private bool ValidSkillMulti()
    {
        if (!_isMultiSkill)
        {
            return false;
        }

        // A multi skill with fewer listSpecial entries than one segment needs is treated as
        // single-segment in every segment lookup.
        return _skill.listSpecial.Count >= multiSingleParamsLength;
    }
    
    // 多段攻击数
    private int GetSkillMultiNum()
    {
        if (!ValidSkillMulti())
        {
            return 1;
        }

        // Integer division drops a partial trailing segment. Example: 5 entries for a MultiFlew
        // skill (4 per segment) give 1 segment.
        return _skill.listSpecial.Count / multiSingleParamsLength;
    }
    
    // 多段特效名称
    private string GetSkillMultiEffect(int count)
    {
        if (!ValidSkillMulti())
        {
            return string.Empty;
        }

        // The effect name is the second string of each segment's pair; an empty string is returned
        // when it is absent.
        int idx = 2 * count + 1;
        if (idx < 0 || idx >= _skill.listSpecialStr.Count)
        {
            return string.Empty;
        }

        return _skill.listSpecialStr[idx];
    }
    
    // 获得延迟累计时间
    private float GetSkillMultiAllDelay(int count)
    {
        if (!ValidSkillMulti())
        {
            return 0;
        }

        if (count < 0 || count >= GetSkillMultiNum())
        {
            return 0;
        }

        float delay = 0f;
        // Sums the first listSpecial entry of segments 0 through count, in milliseconds. Example:
        // entries of 200 and 300 at speed 1 give 0.5 seconds for segment 1.
        for (int i = count; i >= 0; i--)
        {
            delay += 0.001f * _skill.listSpecial[multiSingleParamsLength * i];
        }
        
        return delay / _attackSpeed;
    }
    
    // 获得本段延迟时间
    private float GetSkillMultiCurDelay(int count)
    {
        if (!ValidSkillMulti())
        {
            return 0;
        }
        
        if (count < 0 || count >= GetSkillMultiNum())
        {
            return 0;
        }

        // This segment's delay alone: milliseconds converted to seconds and divided by attack
        // speed.
        float delay = 0.001f * _skill.listSpecial[multiSingleParamsLength * count];
        return delay / _attackSpeed;
    }
    
    // 多目标各段伤害比率
    private float GetSkillMultiDamageRatio(int count)
    {
        if (!ValidSkillMulti())
        {
            return 1;
        }
        
        if (count >= GetSkillMultiNum())
        {
            return 1;
        }

        // Second entry of the segment, in ten-thousandths; 7000 gives 0.7.
        return 0.0001f * _skill.listSpecial[multiSingleParamsLength * count + 1];
    }

    // 用于小动作的角色是否是主角（获取一个即可，多目标选择角色直接取多目标段起点）
    public PSBattleRole GetInitRole()
    {
        // Origin role for the current segment of a multi skill; the owner for other skills.
        if (!_isMultiSkill)
        {
            return _ownerRole;
        }
        
        return GetMultiInitRole(_multiCount);
    }

    // 获取当前多目标目前选择对象
    public PSBattleRole[] GetSelectRoles()
    {
        // Primary targets recorded for the current segment, returned as a new array; empty when
        // that segment has no record.
        System.Collections.Generic.List<TargetInfo> listTargetInfo = null;
        _dicMultiTargetInfo.TryGetValue(_multiCount, out listTargetInfo);
        if (ListHelper.IsNullOrEmpty(listTargetInfo))
        {
            return new PSBattleRole[0];
        }

        int count = listTargetInfo.Count;
        PSBattleRole[] selectRoles = new PSBattleRole[count];
        for (int i = 0; i < count; i++)
        {
            selectRoles[i] = listTargetInfo[i].target;
        }

        return selectRoles;
    }
    #endregion

    #region 传递伤害数据
    // 获取传递伤害继承角色列表
    private PSBattleRole[] GetInheritRoles(int maxNum, TriggerTimeType triggerTimeType)
    {
        // Up to maxNum targets, handed to a triggered skill as its pre-targets; null when the
        // skill shares none.
        if (maxNum <= 0)
        {
            return null;
        }

        System.Collections.Generic.List<TargetInfo> listTargetInfo = GetTargetInfoList(triggerTimeType);
        int count = UnityEngine.Mathf.Min(listTargetInfo.Count, maxNum);

        PSBattleRole[] inheritRoles = new PSBattleRole[count];
        for (int i = 0; i < count; i++)
        {
            inheritRoles[i] = listTargetInfo[i].target;
        }

        return inheritRoles;
    }
    
    private System.Collections.Generic.List<TargetInfo> GetTargetInfoList(TriggerTimeType triggerTimeType)
    {
        System.Collections.Generic.List<TargetInfo> listTargetInfo;
        
        // Hit and Damage copy only the current segment's entries; other moments copy the whole
        // list.
        if (triggerTimeType == TriggerTimeType.Hit || triggerTimeType == TriggerTimeType.Damage)
        {
            listTargetInfo = new System.Collections.Generic.List<TargetInfo>();
            for (int i = 0; i < _listTargetInfo.Count; i++)
            {
                if (null == _listTargetInfo)
                {
                    continue;
                }
                if (_listTargetInfo[i].multiId != _multiCount)
                {
                    continue;
                }
                listTargetInfo.Add(_listTargetInfo[i]);
            }
        }
        else
        {
            listTargetInfo = new System.Collections.Generic.List<TargetInfo>(_listTargetInfo);
        }

        return listTargetInfo;
    }
    #endregion
    
    #region 计算时间
    // 获得目标角色列表最急速攻击时间
    private float GetMinDelay(System.Collections.Generic.List<TargetInfo> listTargetInfo, PSBattleRole initRole, string effectName)
    {
        // With no targets the arrival time is the base hit delay. Otherwise it is the smallest
        // per-target arrival time, so every target of the segment is hit together when the nearest
        // one would be reached.
        if (ListHelper.IsNullOrEmpty(listTargetInfo))
        {
            return (_skill.beHitDelay / _attackSpeed);
        }

        float minDelay = UnityEngine.Mathf.Infinity;
        for (int i = 0; i < listTargetInfo.Count; i++)
        {
            TargetInfo targetInfo = listTargetInfo[i];
            float delay = GetAttackDelay(initRole, targetInfo.target, effectName);
            if (delay < minDelay)
            {
                minDelay = delay;
            }
        }

        return minDelay;
    }
    
    // 获得角色的攻击时间（从释放者开始作用起没有动画未计算进行，目前假设移动速度不影响结算）
    private float GetAttackDelay(PSBattleRole initRole, PSBattleRole beHitRole, string effectName)
    {
        // Arrival time is the base hit delay plus flight time. When the attack effect itself
        // flies, flight time is distance / flySpeed. When it ends by spawning a flying effect, the
        // first effect's life divided by attack speed is added as well. Example: base 0.3,
        // distance 6 and flySpeed 12 give 0.8 for a flying effect. A flySpeed of 0 adds nothing.
        float delay = (_skill.beHitDelay / _attackSpeed);
        
        // 结算伤害为特效之前时间
        SkillFx skillFx = CsharpSingleton<DataLoad>.Instance.GetSkillFx(effectName);
        if (null != skillFx)
        {
            if (skillFx.fxType == FxType.Trace)
            {
                // 飞行特效直接单体飞行时间
                if (skillFx.flySpeed > 0)
                {
                    delay += (GetSkillAttackDistance(initRole, beHitRole) / skillFx.flySpeed);
                }
            }
            else
            {
                SkillFx nextSkillFx = CsharpSingleton<DataLoad>.Instance.GetSkillFx(skillFx.endTriggerFxName);
                if (null != nextSkillFx)
                {
                    if (nextSkillFx.fxType == FxType.Trace)
                    {
                        // 飞行的特效应加上飞行前的延迟
                        if (nextSkillFx.flySpeed > 0)
                        {
                            delay += (skillFx.life / _attackSpeed + GetSkillAttackDistance(initRole, beHitRole) / nextSkillFx.flySpeed);
                        }
                    }
				}
            }
        }
        
        return delay;
    }

    // 获取攻击距离（不考虑移动速度）
    private float GetSkillAttackDistance(PSBattleRole initRole, PSBattleRole beHitRole)
    {
        // 非范围目标飞行指向自己直接返回
        if (_skill.isMyself)
        {
            // Self-targeting skills count as zero distance.
            return 0f;
        }
        
        // Distance is measured between the 2D projections (To2D) of the two role positions.
        UnityEngine.Vector2 initPos = initRole.rolePos.To2D();
        UnityEngine.Vector2 beHitPos = beHitRole.rolePos.To2D();
        return UnityEngine.Vector2.Distance(initPos, beHitPos);
    }
    #endregion

    #region 最终伤害修正
    // 获得最终伤害系数
    private float GetFinalDamageRatio(TargetInfo targetInfo)
    {
        // The ratio is in ten-thousandths: finalDamagePercent when the final-damage condition
        // passes, else 10000. Each formula then takes the previous ratio together with owner and
        // target attributes and returns the next one. Example: 15000 with no formulas gives 1.5.
        float ratio = IsTriggerFinalDamage(targetInfo) ? _skill.finalDamagePercent : 1.0f * 10000;
        
        // 修正算法
        for (int i = 0; i < _skill.listFinalDamageFormula.Count; i++)
        {
            string formula = _skill.listFinalDamageFormula[i];
            ratio = FormulaHelper.ParseFloatExpression(formula, ratio, _ownerRole.fightAttribute, targetInfo.target.fightAttribute);
        }
        
        return 0.0001f * ratio;
    }

    // 是否满足特定条件修正
    private bool IsTriggerFinalDamage(TargetInfo targetInfo)
    {
        // Counts on its own counter, so a Single-type final-damage condition applies to only one
        // target hit per cast.
        return IsTrigger(targetInfo, _skill.finalDamageTriggerType, _skill.listFinalDamageTriggerCondition, ref _triggerFinalDamageCount);
    }
    #endregion

    #region 关联技能与触发条件
    // 获取被当前技能关联触发的技能ID列表
    private System.Collections.Generic.List<int> GetCorrelateSkillIdList()
    {
        // Lists the owner's correlated skills (attack type Correlate, level above 0) that fire
        // after this skill. A skill matches by naming this skill's id, or, for casts not spawned
        // by a trigger, by naming this skill's attack type. A skill that matches both ways is
        // listed once.
        System.Collections.Generic.List<int> listSkillId = new System.Collections.Generic.List<int>();
        var en = _ownerRole.dicAllSkillInfo.GetEnumerator();
        while (en.MoveNext())
        {
            System.Collections.Generic.KeyValuePair<int, PSBattleRole.SkillInfo> pair = en.Current;
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
            if (null == skill)
            {
                continue;
            }

            if (skill.attackType != AttackType.Correlate)
            {
                continue;
            }

            if (_ownerRole.GetSkillLv(pair.Key) <= 0)
            {
                continue;
            }

            // 指定技能ID关联
            bool isAdded = false;
            for (int i = 0; i < skill.listTriggerMeSkillId.Count; i++)
            {
                if (skill.listTriggerMeSkillId[i] == _id)
                {
                    listSkillId.Add(skill.id);
                    isAdded = true;
                    break;
                }
            }

            // 指定攻击类型关联（触发而来的技能不参与）
            if (!isAdded && !_beTrigger)
            {
                for (int i = 0; i < skill.listTriggerMeAttackType.Count; i++)
                {
                    if (skill.listTriggerMeAttackType[i] == _skill.attackType)
                    {
                        listSkillId.Add(skill.id);
                        break;
                    }
                }
            }
        }
        en.Dispose();

        return listSkillId;
    }

    // 处理连携技能
    private void DealChainSkill()
    {
        // Links every distinct target of the cast into the chain given by listSpecial[0], and runs
        // on every hit after damage. With isAllOwn every chained role is an owner of the link;
        // otherwise the caster alone is.
        if (_skill.skillType != SkillType.Chain)
        {
            return;
        }

        if (ListHelper.IsNullOrEmpty(_skill.listSpecial))
        {
            return;
        }

        Chain chain = CsharpSingleton<DataLoad>.Instance.GetChain(_skill.listSpecial[0]);
        if (null == chain)
        {
            return;
        }

        System.Collections.Generic.List<PSBattleRole> listChainRole = new System.Collections.Generic.List<PSBattleRole>();
        System.Collections.Generic.List<PSBattleRole> listOwnRole = new System.Collections.Generic.List<PSBattleRole>();
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            // Duplicates are merged with AddHash, so a role present in several segments is linked
            // once.
            ListHelper.AddHash(listChainRole, _listTargetInfo[i].target);
        }

        if (listChainRole.Count == 0)
        {
            return;
        }

        if (chain.isAllOwn)
        {
            listOwnRole.AddRange(listChainRole);
        }
        else
        {
            listOwnRole.Add(_ownerRole);
        }

        for (int i = 0; i < listChainRole.Count; i++)
        {
            listChainRole[i].AddChain(_fightId, chain.chainType, listOwnRole, listChainRole);
        }

        // 生命连携：平均生命
        if (chain.chainType == ChainType.Life)
        {
            int count = listChainRole.Count;
            int totalMaxHp = 0;
            int totalCurHp = 0;
            for (int i = 0; i < listChainRole.Count; i++)
            {
                totalMaxHp += listChainRole[i].maxHp;
                totalCurHp += listChainRole[i].curHp;
            }

            // Life chains even out HP using integer division. Example: 1000/600 and 2000/900
            // become 1500/750 on both roles. count cannot be 0 here because of the empty check
            // above.
            int averageMaxHp = totalMaxHp / count;
            int averageCurHp = totalCurHp / count;
            for (int i = 0; i < listChainRole.Count; i++)
            {
                listChainRole[i].InitHp(averageMaxHp, averageCurHp);
            }
        }
    }

    // 当前段产生的伤害总值
    private int GetSkillGenerateValue()
    {
        // Total damage of the current segment, taken as the absolute value of the sum. Example:
        // −300 and 100 give 200.
        int value = 0;
        for (int i = 0; i < _listTargetInfo.Count; i++)
        {
            if (_listTargetInfo[i].multiId != _multiCount)
            {
                continue;
            }
            value += _listTargetInfo[i].damageInfo.damageValue;
        }

        return UnityEngine.Mathf.Abs(value);
    }

    // 按站位顺序排序角色列表
    private System.Collections.Generic.List<PSBattleRole> GetSortRoleList(System.Collections.Generic.List<PSBattleRole> listRole)
    {
        // Null entries are dropped, and the rest are ordered by fightInfo.seq as CommonSort's
        // comparison defines.
        int count = listRole.Count;
        System.Collections.Generic.List<CommonSort> listSort = new System.Collections.Generic.List<CommonSort>();
        for (int i = 0; i < count; i++)
        {
            if (null == listRole[i])
            {
                continue;
            }
            listSort.Add(new CommonSort(i, listRole[i].fightInfo.seq));
        }
        listSort.Sort();

        System.Collections.Generic.List<PSBattleRole> listResult = new System.Collections.Generic.List<PSBattleRole>();
        for (int i = 0; i < listSort.Count; i++)
        {
            listResult.Add(listRole[listSort[i].index]);
        }

        return listResult;
    }

    // 添加不重复角色的目标数据
    private void AddHashRole(System.Collections.Generic.List<TargetInfo> listOrigin, TargetInfo addInfo)
    {
        if (null == listOrigin)
        {
            return;
        }

        if (null == addInfo)
        {
            return;
        }

        if (null == addInfo.target)
        {
            return;
        }

        // Adds the record only when no existing entry holds the same role reference. A null list,
        // record or role is ignored.
        bool isExist = false;
        for (int i = 0; i < listOrigin.Count; i++)
        {
            TargetInfo info = listOrigin[i];
            if (null == info)
            {
                continue;
            }

            if (null == info.target)
            {
                continue;
            }

            if (info.target == addInfo.target)
            {
                isExist = true;
                break;
            }
        }

        if (!isExist)
        {
            listOrigin.Add(addInfo);
        }
    }

    // 批量添加不重复角色的目标数据
    private void AddRangeHashRole(System.Collections.Generic.List<TargetInfo> listOrigin, System.Collections.Generic.List<TargetInfo> listAdd)
    {
        if (null == listOrigin)
        {
            return;
        }

        // Does nothing when the target list is empty, so extra targets are only added next to at
        // least one existing target. Duplicates are checked against the list as it grows, so
        // duplicates inside listAdd collapse as well.
        if (ListHelper.IsNullOrEmpty(listOrigin))
        {
            return;
        }

        for (int i = 0; i < listAdd.Count; i++)
        {
            TargetInfo addInfo = listAdd[i];
            if (null == addInfo)
            {
                continue;
            }

            if (null == addInfo.target)
            {
                continue;
            }

            bool isExist = false;
            for (int j = 0; j < listOrigin.Count; j++)
            {
                TargetInfo info = listOrigin[j];
                if (null == info)
                {
                    continue;
                }

                if (null == info.target)
                {
                    continue;
                }

                if (info.target == addInfo.target)
                {
                    isExist = true;
                    break;
                }
            }

            if (!isExist)
            {
                listOrigin.Add(addInfo);
            }
        }
    }

    // 是否满足触发条件，满足时累计触发次数
    private bool IsTrigger(TargetInfo targetInfo, TriggerType triggerType, System.Collections.Generic.List<int> listCondition, ref int triggerCount)
    {
        // Checks one trigger condition for one target, or for none. Each success increments the
        // given counter, and the Single variants refuse once that counter is at least 1.
        // Conditions that need a target fail on a null one.
        bool isTrigger = false;
        if (triggerType == TriggerType.None)
        {
            isTrigger = true;
        }
        else if (triggerType == TriggerType.StatusId || triggerType == TriggerType.StatusIdSingle)
        {
            // 单次类型只触发一次
            if (triggerType == TriggerType.StatusIdSingle && triggerCount >= 1)
            {
                return false;
            }

            if (listCondition.Count < 3)
            {
                return false;
            }

            // StatusId layout: [who (> 0 means owner, else target), needed count, buff ids...].
            // The running-buff counts of all listed ids are summed. Example: [1, 2, 101, 102]
            // passes when the owner has one of each.
            bool isSelf = listCondition[0] > 0;
            if (!isSelf && null == targetInfo)
            {
                return false;
            }

            PSBattleRole role = isSelf ? _ownerRole : targetInfo.target;
            int needNum = listCondition[1];
            int num = 0;
            for (int i = 2; i < listCondition.Count; i++)
            {
                num += role.GetRunBuffIdNum(listCondition[i]);
            }

            if (num >= needNum)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.StatusType || triggerType == TriggerType.StatusTypeSingle)
        {
            // Same layout as StatusId, except the trailing entries are buff types.
            if (triggerType == TriggerType.StatusTypeSingle && triggerCount >= 1)
            {
                return false;
            }

            if (listCondition.Count < 3)
            {
                return false;
            }

            bool isSelf = listCondition[0] > 0;
            if (!isSelf && null == targetInfo)
            {
                return false;
            }

            PSBattleRole role = isSelf ? _ownerRole : targetInfo.target;
            int needNum = listCondition[1];
            int num = 0;
            for (int i = 2; i < listCondition.Count; i++)
            {
                num += role.GetRunBuffTypeNum((BuffType)listCondition[i]);
            }

            if (num >= needNum)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.Attribute)
        {
            if (listCondition.Count != 4)
            {
                return false;
            }

            // Attribute needs exactly 4 entries: [who, attribute id, 1 for greater, value]. Here 0
            // selects the owner, unlike the other layouts. With greater set it passes when the
            // attribute is strictly above the value; otherwise when it is at most the value.
            // Example: [0, id, 1, 500] passes for an owner value of 600.
            bool isSelf = listCondition[0] == 0;
            if (!isSelf && null == targetInfo)
            {
                return false;
            }

            bool isGreater = listCondition[2] == 1;
            int attrId = listCondition[1];
            int compareValue = listCondition[3];
            PSBattleRole role = isSelf ? _ownerRole : targetInfo.target;
            int attrValue = GetRoleAttribute(role, attrId);
            if (isGreater == (attrValue > compareValue))
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.Kill)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.isKill)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.Crit)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.isCrit)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.StatusAttribute || triggerType == TriggerType.StatusAttributeSingle)
        {
            if (triggerType == TriggerType.StatusAttributeSingle && triggerCount >= 1)
            {
                return false;
            }

            if (listCondition.Count < 3)
            {
                return false;
            }

            bool isSelf = listCondition[0] > 0;
            if (!isSelf && null == targetInfo)
            {
                return false;
            }

            PSBattleRole role = isSelf ? _ownerRole : targetInfo.target;
            int needNum = listCondition[1];
            int num = 0;
            // StatusAttribute: after the two header entries come (attribute, flag > 0) pairs, each
            // counted by GetRunBuffAttributeNum; a trailing odd entry is ignored.
            int pairNum = (listCondition.Count - 2) / 2;
            for (int i = 0; i < pairNum; i++)
            {
                num += role.GetRunBuffAttributeNum(listCondition[2 + 2 * i], listCondition[2 + 2 * i + 1] > 0);
            }

            if (num >= needNum)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.HasDamage)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.hasDamage)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.HasPhyDamage)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.hasPhyDamage)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.HasMagDamage)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.hasMagDamage)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.RoleState)
        {
            if (listCondition.Count < 2)
            {
                return false;
            }

            bool isSelf = listCondition[0] > 0;
            if (!isSelf && null == targetInfo)
            {
                return false;
            }

            PSBattleRole role = isSelf ? _ownerRole : targetInfo.target;
            RoleStateType roleState = role.roleState;
            // RoleState: the condition passes if the role's state equals any state listed after
            // the who entry.
            for (int i = 1; i < listCondition.Count; i++)
            {
                if (listCondition[i] == (int)roleState)
                {
                    isTrigger = true;
                    break;
                }
            }
        }
        else if (triggerType == TriggerType.PhyCrit)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.isCrit && targetInfo.damageInfo.hasPhyDamage)
            {
                isTrigger = true;
            }
        }
        else if (triggerType == TriggerType.MagCrit)
        {
            if (null == targetInfo)
            {
                return false;
            }

            if (targetInfo.damageInfo.isCrit && targetInfo.damageInfo.hasMagDamage)
            {
                isTrigger = true;
            }
        }

        // Trigger types not handled above leave isTrigger false and do not count.
        if (isTrigger)
        {
            triggerCount++;
        }

        return isTrigger;
    }

    // 获取角色属性值
    private int GetRoleAttribute(PSBattleRole role, int attrId)
    {
        // Logs and returns 0 for a null role or an invalid id, so an Attribute condition then
        // compares against 0.
        if (null == role)
        {
            UnityEngine.Debug.LogError("role is null!");
            return 0;
        }

        if (!HeroAttribute.ValidAttrId(attrId))
        {
            UnityEngine.Debug.LogError("Can't find this id. id is " + attrId.ToString());
            return 0;
        }

        return (int)role.fightAttribute.GetClampValue((AttrType)attrId);
    }
    #endregion

    #region 触发与被触发技能ID
    // 获取是否触发大部分技能
    public static bool HasDamage(Skill skill)
    {
        // True for damage-dealing skill types with any formula other than None.
        if (skill.skillType == SkillType.Normal || skill.skillType == SkillType.Multi || skill.skillType == SkillType.Flew ||
            skill.skillType == SkillType.Backed || skill.skillType == SkillType.Charge || skill.skillType == SkillType.MultiFlew
            || skill.skillType == SkillType.MultiBacked)
        {
            if (skill.formulaType != FormulaType.None)
            {
                return true;
            }
        }

        return false;
    }

    // 造成负面效果的技能只有直接伤害技能
    public static bool IsNegative(Skill skill)
    {
        // Covers the same skill types as HasDamage, limited to the listed damage and MP-drain
        // formulas; cure formulas do not count as negative.
        SkillType skillType = skill.skillType;
        FormulaType formulaType = skill.formulaType;
        if (skillType == SkillType.Normal || skillType == SkillType.Multi || skillType == SkillType.Flew ||
            skillType == SkillType.Backed || skillType == SkillType.Charge || skillType == SkillType.MultiFlew
            || skillType == SkillType.MultiBacked)
        {
            if (formulaType == FormulaType.Phy || formulaType == FormulaType.Mag || formulaType == FormulaType.PhyUnDef 
                || formulaType == FormulaType.MagUnDef || formulaType == FormulaType.PhyMaxHp || formulaType == FormulaType.MagMaxHp 
                || formulaType == FormulaType.PhyCurHp || formulaType == FormulaType.MagCurHp || formulaType == FormulaType.MaxPhyMag
                || formulaType == FormulaType.MpSub)
            {
                return true;
            }
        }

        return false;
    }

    // 是否是大招行动技能
    public static bool IsUltraAct(Skill skill)
    {
        if (skill.skillActType == SkillActType.Ultra || skill.skillActType == SkillActType.Ultra2)
        {
            return true;
        }

        return false;
    }
    
    // 是否是能量技能
    public static bool IsUltra(Skill skill)
    {
        return skill.attackType == AttackType.Ultra;
    }
    
    // 是否多目标技能
    public static bool IsMulti(Skill skill)
    {
        return skill.skillType == SkillType.Multi ||
               skill.skillType == SkillType.MultiFlew ||
               skill.skillType == SkillType.MultiBacked;
    }

    // 是否消耗mp技能
    public static bool IsSubMp(Skill skill)
    {
        // 单次触发技能最多判定16个
        System.Collections.Generic.List<int> listCheckSkillId = new System.Collections.Generic.List<int>();
        // Walks the skill's own trigger chain through a growing list; each skill names at most one
        // next skill via skillTirggerId. The walk is capped at 16 visited skills with an error
        // log, so a chain that loops back ends at the cap. The skill counts as MP-draining if any
        // visited skill uses the MpSub formula.
        listCheckSkillId.Add(skill.id);
        int ptr = 0;
        int count = 1;
        while (ptr < count)
        {
            int id = listCheckSkillId[ptr];
            Skill temp = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
            if (temp.skillTirggerId > 0)
            {
                Skill nextSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(temp.skillTirggerId);
                if (null != nextSkill)
                {
                    listCheckSkillId.Add(nextSkill.id);
                    count++;
                }
            }
            ptr++;
            if (ptr > 15)
            {
                UnityEngine.Debug.LogError(skill.id.ToString() + " single skill trigger number more than 16!");
                break;
            }
        }

        // 检查当前触发的列表中是否带有吸蓝属性
        for (int i = 0; i < listCheckSkillId.Count; i++)
        {
            int id = listCheckSkillId[i];
            Skill temp = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
            if (temp.formulaType == FormulaType.MpSub)
            {
                return true;
            }
        }

        return false;
    }
    
    // 是否治疗技能
    public static bool IsCure(Skill skill)
    {
        // Covers the same damage skill types, with a cure formula.
        if (skill.skillType == SkillType.Normal || skill.skillType == SkillType.Multi || skill.skillType == SkillType.Flew ||
            skill.skillType == SkillType.Backed || skill.skillType == SkillType.Charge || skill.skillType == SkillType.MultiFlew
            || skill.skillType == SkillType.MultiBacked)
        {
            if (skill.formulaType == FormulaType.Cure || skill.formulaType == FormulaType.CureMaxHp || skill.formulaType == FormulaType.CureSubHp)
            {
                return true;
            }
        }

        return false;
    }

    // 是否飞行道具技能
    public static bool IsFly(Skill skill)
    {
        // 是否有发射物
        if (!skill.attackEffect.Valid())
        {
            return false;
        }
        
        // 判断首个特效是否飞行
        SkillFx attack = CsharpSingleton<DataLoad>.Instance.GetSkillFx(skill.attackEffect);
        // Projectile check: either the attack effect flies itself, or it ends by spawning a flying
        // effect. Only that one follow-up step is examined.
        if (null == attack)
        {
            return false;
        }
        
        if (attack.fxType == FxType.Trace)
        {
            return true;
        }
        SkillFx bullet = CsharpSingleton<DataLoad>.Instance.GetSkillFx(attack.endTriggerFxName);
        if (null == bullet)
        {
            return false;
        }
        
        if (bullet.fxType == FxType.Trace)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Follows only certain trigger links (rate at least 10000 and no condition), with the same
    /// 16-skill cap as IsSubMp. The skill is immune when any visited skill is a self-targeted
    /// ClearDebuff, removes Dizzy buffs, or certainly applies an Invincible status.
    /// </summary>
    public static bool IsImmuneDizzy(Skill skill)
    {
        // 单次触发技能最多判定16个
        System.Collections.Generic.List<int> listCheckSkillId = new System.Collections.Generic.List<int>();
        listCheckSkillId.Add(skill.id);
        int ptr = 0;
        int count = 1;
        while (ptr < count)
        {
            int id = listCheckSkillId[ptr];
            Skill temp = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
            if (temp.skillTirggerId > 0 && temp.skillTriggerRate >= 10000 && temp.skillTriggerType == TriggerType.None)
            {
                Skill nextSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(temp.skillTirggerId);
                if (null != nextSkill)
                {
                    listCheckSkillId.Add(nextSkill.id);
                    count++;
                }
            }
            ptr++;
            if (ptr > 15)
            {
                UnityEngine.Debug.LogError(skill.id.ToString() + " single skill trigger number more than 16!");
                break;
            }
        }
        
        for (int i = 0; i < listCheckSkillId.Count; i++)
        {
            int id = listCheckSkillId[i];
            Skill temp = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
            if (temp.skillType == SkillType.ClearDebuff && temp.isMyself)
            {
                return true;
            }

            for (int j = 0; j < temp.listRemoveStatusBuffType.Count; j++)
            {
                BuffType type = temp.listRemoveStatusBuffType[j];
                if (type == BuffType.Dizzy)
                {
                    return true;
                }
            }

            if (temp.statusTriggerId == 0)
            {
                continue;
            }

            if (temp.statusTriggerRate < 10000)
            {
                continue;
            }

            if (temp.statusTriggerType != TriggerType.None)
            {
                continue;
            }

            Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(temp.statusTriggerId);
            if (null == status)
            {
                continue;
            }

            if (status.statusType == BuffType.Invincible)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsImmuneDisarm(Skill skill)
    {
        return skill.isImmuneDisarm;
    }

    public static bool IsImmuneSilence(Skill skill)
    {
        return skill.isImmuneSilence;
    }

    /// <summary>
    /// A skill is physical when its formula is a physical one. MaxPhyMag is physical only when
    /// PhyAtk is strictly greater than MagAtk, so a tie counts as magical.
    /// </summary>
    public static bool IsPhy(Skill skill, HeroAttribute attr)
    {
        if (skill.skillType == SkillType.Normal || skill.skillType == SkillType.Multi || skill.skillType == SkillType.Flew ||
            skill.skillType == SkillType.Backed || skill.skillType == SkillType.Charge
            || skill.skillType == SkillType.MultiFlew || skill.skillType == SkillType.MultiBacked)
        {
            if (skill.formulaType == FormulaType.Phy || skill.formulaType == FormulaType.PhyUnDef || skill.formulaType == FormulaType.PhyMaxHp || skill.formulaType == FormulaType.PhyCurHp)
            {
                return true;
            }
            else if (skill.formulaType == FormulaType.MaxPhyMag)
            {
                return (int)attr.GetClampValue(AttrType.PhyAtk) > (int)attr.GetClampValue(AttrType.MagAtk);
            }
        }

        return false;
    }

    // 能否在某种变换情况下使用
    public static bool CanUseInShape(Skill skill, int shapeId)
    {
        // An empty or missing shape list means the skill can be used in any shape.
        if (ListHelper.IsNullOrEmpty(skill.listShapeId))
        {
            return true;
        }

        for (int i = 0; i < skill.listShapeId.Count; i++)
        {
            if (skill.listShapeId[i] == shapeId)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// True for a positive id that has skill data.
    /// </summary>
    public static bool ValidSkillId(int skillId)
    {
        if (skillId <= 0)
        {
            return false;
        }

        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return false;
        }
        
        return true;
    }

    #endregion
    
    #region AI触发相关
    // 获得AI触发类型
    public static AITriggerType GetAITriggerType(AIType aiType)
    {
        // Maps each AI type onto its trigger family: time, HP, being damaged (crits included),
        // death or dodge. Any other type maps to None.
        switch (aiType)
        {
            case AIType.Interval:
                return AITriggerType.Time;
            case AIType.HpPercent:
                return AITriggerType.Hp;
            case AIType.Moment:
                return AITriggerType.Time;
            case AIType.HpInterval:
                return AITriggerType.Hp;
            case AIType.MultiTime:
                return AITriggerType.Time;
            case AIType.MultiHpPercent:
                return AITriggerType.Hp;
            case AIType.BeDamage:
                return AITriggerType.BeDamage;
            case AIType.DropHp:
                return AITriggerType.Hp;
            case AIType.MultiDropHp:
                return AITriggerType.Hp;
            case AIType.Death:
                return AITriggerType.Death;
            case AIType.BeCrit:
                return AITriggerType.BeDamage;
            case AIType.BePhyCrit:
                return AITriggerType.BeDamage;
            case AIType.BeMagCrit:
                return AITriggerType.BeDamage;
            case AIType.Dodge:
                return AITriggerType.Dodge;
            default:
                return AITriggerType.None;
        }
    }
    #endregion

    #region 特殊技能判定

    /// <summary>
    /// Scans the (type, count) pairs of every condition group, looking only at the type entries.
    /// </summary>
    public static bool IsExistTargetSelectType(Skill skill, TargetSelectType targetSelectType)
    {
        for (int i = 0; i < skill.listListTargetSelectCondition.Count; i++)
        {
            int selectNum = skill.listListTargetSelectCondition[i].Count / 2;
            for (int j = 0; j < selectNum; j++)
            {
                if (skill.listListTargetSelectCondition[i][2 * j] == (int)targetSelectType)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion
}
