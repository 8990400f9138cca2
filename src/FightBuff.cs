/*
 * Models one timed status effect on a battle role: the constructor reads a Status config and level
 * once to fix timing, shield, revive and classification values, and the per-frame Update then
 * drives the buff's life. Update calls Execute once the start time is reached; Execute enters the
 * work state through EnterWork, which applies attribute changes and dispatches to a per-type
 * handler. Stop leaves that state through ExitWork and then fires the end trigger skill. Buffs
 * with a work trigger also re-check their condition about once a second through HeartBeat and
 * switch work on or off. ShieldAbsorbDamage and UseReviveHp spend shield or revive charges and
 * call Stop once these run out.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightBuff
{
	private const float HEART_BEAT_INTERVAL = 1f;

	/// <summary>
	/// Seeded from the constructor argument, so the resistance rolls in CanAdd give the same
	/// sequence for the same seed.
	/// </summary>
	private System.Random _random;

	private int _id;

	private int _level;

	private bool _isRun;

	private bool _isEnd;

	private bool _isWork;

	/// <summary>
	/// Counts Execute calls. EnterWork treats 1 as the first run and 0 as a heartbeat re-entry.
	/// </summary>
	private int _runCount;

	private Status _status;

	private BuffType _buffType;

	private int _ownerSkillId;

	private int _skillFightId;

	private PSBattleRole _userRole;

	private PSBattleRole _ownerRole;

	/// <summary>
	/// Time of the next scheduled Execute. Update adds _interval after each run, so a buff with an
	/// infinite interval runs Execute only once.
	/// </summary>
	private float _startTimePoint;

	private float _endTimePoint;

	private float _duration;

	/// <summary>
	/// A finite tick period only for Dot buffs. Every other type gets positive infinity from
	/// GetInterval.
	/// </summary>
	private float _interval;

	private bool _isHalo;

	private bool _isWeak;

	private bool _isDebuff;

	private bool _canClear;

	private bool _canRemove;

	private bool _canDelete;

	private int _shapeId;

	private int _curShieldNum;

	private int _maxShieldNum;

	private int _curShieldValue;

	private int _maxShieldValue;

	private int _curReviveNum;

	private int _maxReviveNum;

	private int _reviveCd;

	private int _reviveDelay;

	private int _reviveHpValue;

	private int _reviveHpPercent;

	/// <summary>
	/// Time of the last revive. It starts far in the past so the first cooldown check in
	/// UseReviveHp passes.
	/// </summary>
	private float _useReviveTimePoint;

	private bool _hasHeartBeat;

	/// <summary>
	/// Time of the last Execute or heartbeat. Update measures the one-second heartbeat spacing from
	/// it.
	/// </summary>
	private float _lastHeartBestTimePoint;

	/// <summary>
	/// Times the execute trigger skill has fired, capped by _maxExecuteTriggerSkillCount: unlimited
	/// for Dot, once for every other type.
	/// </summary>
	private int _curExecuteTriggerSkillCount;

	private int _maxExecuteTriggerSkillCount;

	public int id
	{
		get
		{
			return _id;
		}
	}

	public int level
	{
		get
		{
			return _level;
		}
	}

	public bool isRun
	{
		get
		{
			return _isRun;
		}
	}

	public bool isEnd
	{
		get
		{
			return _isEnd;
		}
	}

	public bool isWork
	{
		get
		{
			return _isWork;
		}
	}

	public bool isHalo
	{
		get
		{
			return _isHalo;
		}
	}

	public bool isDebuff
	{
		get
		{
			return _isDebuff;
		}
	}

	public bool canClear
	{
		get
		{
			return _canClear;
		}
	}

	public bool canRemove
	{
		get
		{
			return _canRemove;
		}
	}

	public bool canDelete
	{
		get
		{
			return _canDelete;
		}
	}

	public BuffType buffType
	{
		get
		{
			return _buffType;
		}
	}

	public int ownerSkillId
	{
		get
		{
			return _ownerSkillId;
		}
	}

	public int skillFightId
	{
		get
		{
			return _skillFightId;
		}
	}

	/// <summary>
	/// Seconds left until _endTimePoint. Before the start delay has passed it still includes that
	/// delay, and after the end it goes negative.
	/// </summary>
	public float surplusTime
	{
		get
		{
			return _endTimePoint - UnUltraTime.time;
		}
	}

	public Status status
	{
		get
		{
			return _status;
		}
	}

	public PSBattleRole ownerRole
	{
		get
		{
			return _ownerRole;
		}
	}

	public int shapeId
	{
		get
		{
			return _shapeId;
		}
	}

	public int curShieldNum
	{
		get
		{
			return _curShieldNum;
		}
	}

	public int maxShieldNum
	{
		get
		{
			return _maxShieldNum;
		}
	}

	public int curShieldValue
	{
		get
		{
			return _curShieldValue;
		}
	}

	public int maxShieldValue
	{
		get
		{
			return _maxShieldValue;
		}
	}

	public int curReviveNum
	{
		get
		{
			return _curReviveNum;
		}
	}

	public int maxReviviNum
	{
		get
		{
			return _maxReviveNum;
		}
	}

	public int reviveCd
	{
		get
		{
			return _reviveCd;
		}
	}

	public int reviveDelay
	{
		get
		{
			return _reviveDelay;
		}
	}

	public int reviveHpValue
	{
		get
		{
			return _reviveHpValue;
		}
	}

	public int reviveHpPercent
	{
		get
		{
			return _reviveHpPercent;
		}
	}

	/// <summary>
	/// Example: duration 5, durationAdd 1, level 3 gives _duration 8. At time 10 with startDelay
	/// 0.5, the buff starts at 10.5 and ends at 18.5. The start delay counts inside the end time
	/// and is not added on top of the duration.
	/// </summary>
	public FightBuff(int randomSeed, Status status, int level, int ownerSkillId, int skillFightId, PSBattleRole ownerRole, PSBattleRole userRole)
	{
		_random = new System.Random(randomSeed);
		_status = status;
		_id = status.id;
		_level = level;
		_buffType = status.statusType;
		_ownerSkillId = ownerSkillId;
		_skillFightId = skillFightId;
		_ownerRole = ownerRole;
		_userRole = userRole;
		_startTimePoint = UnUltraTime.time + status.startDelay;
		_duration = (float)status.duration + (float)level * (float)status.durationAdd;
		_endTimePoint = _startTimePoint + _duration;
		_interval = GetInterval(status);
		_shapeId = GetShapeId(status);
		_maxShieldNum = GetShieldNum(status, level);
		_curShieldNum = GetShieldNum(status, level);
		_maxShieldValue = GetShieldValue(status, level);
		_curShieldValue = GetShieldValue(status, level);
		_maxReviveNum = GetReviveNum(status, level);
		_curReviveNum = GetReviveNum(status, level);
		_reviveCd = GetReviveCd(status, level);
		_reviveDelay = GetReviveDelay(status, level);
		_reviveHpValue = GetReviveHpValue(status, level);
		_reviveHpPercent = GetReviveHpPercent(status, level);
		_useReviveTimePoint = GetReviveInitUseTimePoint();
		_isHalo = IsHalo(ownerSkillId);
		_isWeak = IsWeak(status);
		_isDebuff = IsDebuff(status);
		_canClear = CanClear(status);
		_canRemove = CanRemove(status);
		_canDelete = CanDelete(status);
		_hasHeartBeat = HasHeartBeat(status);
		_maxExecuteTriggerSkillCount = GetExecuteTriggerSkillCount(status);
		_isEnd = false;
	}

	/// <summary>
	/// Only applies to statusType 0 with at least one attribute entry. For first-entry indices 25,
	/// 27 and 36 a positive level-1 value or percent counts as weak; for any other index a negative
	/// one does.
	/// </summary>
	public static bool IsWeak(Status status)
	{
		if (status.statusType != 0)
		{
			return false;
		}
		if (status.listAttributeInfo.Count == 0)
		{
			return false;
		}
		switch (status.listAttributeInfo[0].index)
		{
		case 25:
		case 27:
		case 36:
			return IsPositiveValue(status);
		default:
			return IsNegativeValue(status);
		}
	}

	/// <summary>
	/// Hard-control types always count as debuffs, and protective or immunity types never do.
	/// Attribute buffs follow IsWeak, and Dot buffs count unless their formula heals or restores
	/// MP.
	/// </summary>
	public static bool IsDebuff(Status status)
	{
		BuffType statusType = status.statusType;
		if (statusType == BuffType.Dizzy || statusType == BuffType.Silence || statusType == BuffType.Disarm || statusType == BuffType.Glamour || statusType == BuffType.Frozen)
		{
			return true;
		}
		if (statusType == BuffType.Invisible || statusType == BuffType.Invincible || statusType == BuffType.ShieldNum || statusType == BuffType.ShieldValue || statusType == BuffType.PhyShieldNum || statusType == BuffType.PhyShieldValue || statusType == BuffType.MagShieldNum || statusType == BuffType.MagShieldValue || statusType == BuffType.ImmuneDizzy || statusType == BuffType.ImmuneSilence || statusType == BuffType.UnSelect)
		{
			return false;
		}
		if (statusType == BuffType.Attribute)
		{
			return IsWeak(status);
		}
		if (statusType == BuffType.Dot)
		{
			if (status.formulaType == FormulaType.Cure || status.formulaType == FormulaType.CureMaxHp || status.formulaType == FormulaType.CureSubHp || status.formulaType == FormulaType.MpAdd)
			{
				return false;
			}
			return true;
		}
		// A Shape buff is a debuff when its first special entry is non-zero. GetShapeId reads the
		// shape id from the second entry.
		return statusType == BuffType.Shape && status.listSpecial.Count > 0 && status.listSpecial[0] != 0;
	}

	public static bool HasDamage(Status status)
	{
		if (status.statusType == BuffType.Dot)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads only the first attribute entry at level 1; either a positive flat value or a positive
	/// percent is enough.
	/// </summary>
	public static bool IsPositiveValue(Status status)
	{
		if (status.listAttributeInfo.Count == 0)
		{
			return false;
		}
		AttributeInfo attributeInfo = status.listAttributeInfo[0];
		if (attributeInfo.GetCurValue(1) > 0)
		{
			return true;
		}
		if (attributeInfo.GetCurPercent(1) > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mirror of IsPositiveValue: either field below zero on the first entry at level 1 makes it
	/// true.
	/// </summary>
	public static bool IsNegativeValue(Status status)
	{
		if (status.listAttributeInfo.Count == 0)
		{
			return false;
		}
		AttributeInfo attributeInfo = status.listAttributeInfo[0];
		if (attributeInfo.GetCurValue(1) < 0)
		{
			return true;
		}
		if (attributeInfo.GetCurPercent(1) < 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// _isEnd makes repeated calls do nothing, so the end trigger skill fires at most once.
	/// ExitWork runs before that skill, so the attribute changes are already removed when it is
	/// cast.
	/// </summary>
	public void Stop()
	{
		if (!_isEnd)
		{
			_isRun = false;
			_isEnd = true;
			ExitWork();
			TriggerSkill(_status.endTriggerSkillId);
		}
	}

	/// <summary>
	/// Checks the end time first, so a buff whose start and end both fall in the same frame stops
	/// without executing. For a Dot buff with interval 1 starting at 10 and ending at 13.5, Execute
	/// runs at 10, 11, 12 and 13 and Stop runs at 13.5. If a frame is late, the start point still
	/// advances by exactly one interval, so the missed ticks run on the following frames.
	/// </summary>
	public void Update()
	{
		if (UnUltraTime.time >= _endTimePoint)
		{
			Stop();
		}
		else if (UnUltraTime.time >= _startTimePoint)
		{
			Execute();
			_startTimePoint += _interval;
			_lastHeartBestTimePoint = UnUltraTime.time;
		}
		else if (_hasHeartBeat && _isRun && UnUltraTime.time - _lastHeartBestTimePoint >= 1f)
		{
			HeartBeat();
			if (float.IsPositiveInfinity(_interval))
			{
				_startTimePoint += _interval;
			}
			_lastHeartBestTimePoint = UnUltraTime.time;
		}
	}

	/// <summary>
	/// Restarts the full duration from the current time for a buff that has already run. It does
	/// nothing before the first Execute, and the tick schedule is left unchanged.
	/// </summary>
	public void RefreshDuration()
	{
		if (_isRun)
		{
			_endTimePoint = UnUltraTime.time + _duration;
		}
	}

	/// <summary>
	/// Buffs with a work trigger only enter work when the condition holds at this run; the rest
	/// enter unconditionally. Nothing happens if the user role is not Valid, though the run is
	/// still counted.
	/// </summary>
	private void Execute()
	{
		_runCount++;
		_isRun = true;
		if (PSBattleRoleExtensions.Valid(_userRole))
		{
			if (_hasHeartBeat)
			{
				bool value = IsTrigger(status.workTriggerType, status.listWorkTriggerCondition);
				if (value)
				{
					EnterWork(_runCount);
				}
			}
			else
			{
				EnterWork(_runCount);
			}
		}
	}

	/// <summary>
	/// Switches work on or off to follow the trigger condition. Re-entry passes 0, so attributes
	/// and the visual effect are applied again as they were on the first run.
	/// </summary>
	private void HeartBeat()
	{
		bool value = IsTrigger(status.workTriggerType, status.listWorkTriggerCondition);
		if (_isWork)
		{
			if (!value)
			{
				ExitWork();
			}
		}
		else if (value)
		{
			EnterWork(0);
		}
	}

	/// <summary>
	/// A heartbeat re-entry (0) is ignored while already working. Scheduled runs always pass
	/// through, so each Dot tick reaches its handler. Attributes and the effect are applied only on
	/// re-entry or the first run (1), so later Dot ticks do not stack them.
	/// </summary>
	private void EnterWork(int runCount)
	{
		if (_isWork && runCount == 0)
		{
			return;
		}
		_isWork = true;
		if (PSBattleRoleExtensions.Valid(_userRole))
		{
			if (runCount == 0 || runCount == 1)
			{
				UseAttribute();
				_userRole.PlayStatusEffect(this, _status.effectName, 1f);
			}
			if (_buffType == BuffType.Attribute)
			{
				EnterAttribute();
			}
			else if (_buffType == BuffType.Dizzy)
			{
				EnterDizzy();
			}
			else if (_buffType == BuffType.Silence)
			{
				EnterSilence();
			}
			else if (_buffType == BuffType.Disarm)
			{
				EnterDisarm();
			}
			else if (_buffType == BuffType.Invisible)
			{
				EnterInvisible();
			}
			else if (_buffType == BuffType.Invincible)
			{
				EnterInvincible();
			}
			else if (_buffType == BuffType.ShieldNum)
			{
				EnterShieldNum();
			}
			else if (_buffType == BuffType.ShieldValue)
			{
				EnterShieldValue();
			}
			else if (_buffType == BuffType.Dot)
			{
				EnterDot();
			}
			else if (_buffType == BuffType.Glamour)
			{
				EnterGlamour();
			}
			else if (_buffType == BuffType.PhyShieldNum)
			{
				EnterPhyShieldNum();
			}
			else if (_buffType == BuffType.PhyShieldValue)
			{
				EnterPhyShieldValue();
			}
			else if (_buffType == BuffType.MagShieldNum)
			{
				EnterMagShieldNum();
			}
			else if (_buffType == BuffType.MagShieldValue)
			{
				EnterMagShieldValue();
			}
			else if (_buffType == BuffType.ImmuneDizzy)
			{
				EnterImmuneDizzy();
			}
			else if (_buffType == BuffType.ImmuneSilence)
			{
				EnterImmuneSilence();
			}
			else if (_buffType == BuffType.Frozen)
			{
				EnterFrozen();
			}
			else if (_buffType == BuffType.UnSelect)
			{
				EnterUnSelect();
			}
			else if (_buffType == BuffType.Shape)
			{
				EnterShape();
			}
			else if (_buffType == BuffType.BeDamageAddHpSink)
			{
				EnterBeDamageAddHpSink();
			}
			// Because of the cap, a non-Dot buff that re-enters work through the heartbeat does
			// not fire its execute skill again.
			if (_curExecuteTriggerSkillCount < _maxExecuteTriggerSkillCount)
			{
				_curExecuteTriggerSkillCount++;
				TriggerSkill(_status.executeTriggerSkillId);
			}
		}
	}

	/// <summary>
	/// The _isWork guard keeps ClearAttribute from subtracting changes that were never applied or
	/// were already removed.
	/// </summary>
	private void ExitWork()
	{
		if (!_isWork)
		{
			return;
		}
		_isWork = false;
		ClearAttribute();
		_userRole.StopStatusEffect(this, _status.effectName);
		if (_buffType == BuffType.Attribute)
		{
			ExitAttribute();
		}
		else if (_buffType == BuffType.Dizzy)
		{
			ExitDizzy();
		}
		else if (_buffType == BuffType.Silence)
		{
			ExitSilence();
		}
		else if (_buffType == BuffType.Disarm)
		{
			ExitDisarm();
		}
		else if (_buffType == BuffType.Invisible)
		{
			ExitInvisible();
		}
		else if (_buffType == BuffType.Invincible)
		{
			ExitInvincible();
		}
		else if (_buffType == BuffType.ShieldNum)
		{
			ExitShieldNum();
		}
		else if (_buffType == BuffType.ShieldValue)
		{
			ExitShieldValue();
		}
		else if (_buffType == BuffType.Dot)
		{
			ExitDot();
		}
		else if (_buffType == BuffType.Glamour)
		{
			ExitGlamour();
		}
		else if (_buffType == BuffType.PhyShieldNum)
		{
			ExitPhyShieldNum();
		}
		else if (_buffType == BuffType.PhyShieldValue)
		{
			ExitPhyShieldValue();
		}
		else if (_buffType == BuffType.MagShieldNum)
		{
			ExitMagShieldNum();
		}
		else if (_buffType == BuffType.MagShieldValue)
		{
			ExitMagShieldValue();
		}
		else if (_buffType == BuffType.ImmuneDizzy)
		{
			ExitImmuneDizzy();
		}
		else if (_buffType == BuffType.ImmuneSilence)
		{
			ExitImmuneSilence();
		}
		else if (_buffType == BuffType.Frozen)
		{
			ExitFrozen();
		}
		else if (_buffType == BuffType.UnSelect)
		{
			ExitUnSelect();
		}
		else if (_buffType == BuffType.Shape)
		{
			ExitShape();
		}
		else if (_buffType == BuffType.BeDamageAddHpSink)
		{
			ExitBeDamageAddHpSink();
		}
	}

	/// <summary>
	/// Condition lists start with a role selector: a value above 0 picks the owner, otherwise the
	/// user. A trigger type not handled below yields false. For StatusId, the list [1, 2, 101, 102]
	/// passes when the owner has at least two running buffs counted over ids 101 and 102.
	/// </summary>
	private bool IsTrigger(TriggerType triggerType, List<int> listCondition)
	{
		bool result = false;
		if (triggerType == TriggerType.None)
		{
			result = true;
		}
		else if (triggerType == TriggerType.StatusId)
		{
			if (listCondition.Count < 3)
			{
				return false;
			}
			bool useOwner = listCondition[0] > 0;
			PSBattleRole role = useOwner ? _ownerRole : _userRole;
			if (null == role)
			{
				return false;
			}
			int needCount = listCondition[1];
			int count = 0;
			for (int i = 2; i < listCondition.Count; i++)
			{
				count += role.GetRunBuffIdNum(listCondition[i]);
			}
			if (count >= needCount)
			{
				result = true;
			}
		}
		else if (triggerType == TriggerType.StatusType)
		{
			if (listCondition.Count < 3)
			{
				return false;
			}
			bool useOwner = listCondition[0] > 0;
			PSBattleRole role = useOwner ? _ownerRole : _userRole;
			if (null == role)
			{
				return false;
			}
			int needCount = listCondition[1];
			int count = 0;
			for (int i = 2; i < listCondition.Count; i++)
			{
				count += role.GetRunBuffTypeNum((BuffType)listCondition[i]);
			}
			if (count >= needCount)
			{
				result = true;
			}
		}
		else if (triggerType == TriggerType.Attribute)
		{
			if (listCondition.Count != 4)
			{
				return false;
			}
			bool useOwner = listCondition[0] > 0;
			PSBattleRole role = useOwner ? _ownerRole : _userRole;
			if (null == role)
			{
				return false;
			}
			// The list is [role, attribute id, 1 for greater, threshold]. With any flag other than
			// 1 the test passes when the value is less than or equal to the threshold, because
			// equality fails the strict greater-than.
			bool isGreater = listCondition[2] == 1;
			int id = listCondition[1];
			int threshold = listCondition[3];
			int attribute = GetAttribute(role, id);
			if (isGreater == attribute > threshold)
			{
				result = true;
			}
		}
		else if (triggerType == TriggerType.StatusAttribute)
		{
			if (listCondition.Count < 3)
			{
				return false;
			}
			bool useOwner = listCondition[0] > 0;
			PSBattleRole role = useOwner ? _ownerRole : _userRole;
			if (null == role)
			{
				return false;
			}
			int needCount = listCondition[1];
			int count = 0;
			// The list after the first two elements is read as pairs of (attribute index, flag>0).
			// A trailing odd element is dropped by the integer division.
			int pairCount = (listCondition.Count - 2) / 2;
			for (int i = 0; i < pairCount; i++)
			{
				count += role.GetRunBuffAttributeNum(listCondition[2 + 2 * i], listCondition[2 + 2 * i + 1] > 0);
			}
			if (count >= needCount)
			{
				result = true;
			}
		}
		else if (triggerType == TriggerType.RoleState)
		{
			if (listCondition.Count < 2)
			{
				return false;
			}
			bool useOwner = listCondition[0] > 0;
			PSBattleRole role = useOwner ? _ownerRole : _userRole;
			if (null == role)
			{
				return false;
			}
			RoleStateType state = role.roleState;
			// Passes when any listed value equals the role's current state.
			for (int i = 1; i < listCondition.Count; i++)
			{
				if (listCondition[i] == (int)state)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Logs and returns 0 for a null role or an attribute id that HeroAttribute.ValidAttrId
	/// rejects. Otherwise it truncates the clamped fight value to int.
	/// </summary>
	private int GetAttribute(PSBattleRole role, int id)
	{
		if (null == role)
		{
			Debug.LogError("role is null!");
			return 0;
		}
		if (!HeroAttribute.ValidAttrId(id))
		{
			Debug.LogError("Can't find this id. id is " + id);
			return 0;
		}
		return (int)role.fightAttribute.GetClampValue((AttrType)id);
	}

	private float GetInterval(Status status)
	{
		if (status.statusType == BuffType.Dot)
		{
			return status.interval;
		}
		return float.PositiveInfinity;
	}

	private int GetShapeId(Status status)
	{
		int result = 0;
		if (status.statusType == BuffType.Shape && status.listSpecial.Count > 1)
		{
			result = status.listSpecial[1];
		}
		return result;
	}

	/// <summary>
	/// Sums the level percent field of every entry with index 30. Shield count types only; any
	/// other type gets 0.
	/// </summary>
	private int GetShieldNum(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.ShieldNum || status.statusType == BuffType.PhyShieldNum || status.statusType == BuffType.MagShieldNum)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 30)
				{
					result += attributeInfo.GetCurPercent(level);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Like GetShieldNum, but sums the flat value field and applies only to shield value types.
	/// </summary>
	private int GetShieldValue(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.ShieldValue || status.statusType == BuffType.PhyShieldValue || status.statusType == BuffType.MagShieldValue)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 30)
				{
					result += attributeInfo.GetCurValue(level);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// This and the following revive getters each sum the level value of entries with one index:
	/// 1001 for count, 1002 for cooldown, 1003 for delay, 1004 for HP value. GetReviveHpPercent
	/// reads the percent field of the same 1004 entries. Any non-Revive type gets 0.
	/// </summary>
	private int GetReviveNum(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.Revive)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 1001)
				{
					result += attributeInfo.GetCurValue(level);
				}
			}
		}
		return result;
	}

	private int GetReviveCd(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.Revive)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 1002)
				{
					result += attributeInfo.GetCurValue(level);
				}
			}
		}
		return result;
	}

	private int GetReviveDelay(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.Revive)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 1003)
				{
					result += attributeInfo.GetCurValue(level);
				}
			}
		}
		return result;
	}

	private int GetReviveHpValue(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.Revive)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 1004)
				{
					result += attributeInfo.GetCurValue(level);
				}
			}
		}
		return result;
	}

	private int GetReviveHpPercent(Status status, int level)
	{
		int result = 0;
		if (status.statusType == BuffType.Revive)
		{
			foreach (AttributeInfo attributeInfo in status.listAttributeInfo)
			{
				if (attributeInfo.index == 1004)
				{
					result += attributeInfo.GetCurPercent(level);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Any non-negative clock minus this exceeds 0.0001 times the largest int, so the first revive
	/// is never blocked by cooldown.
	/// </summary>
	private float GetReviveInitUseTimePoint()
	{
		return -120000000f;
	}

	/// <summary>
	/// A skill id that DataLoad cannot find makes the buff non-halo.
	/// </summary>
	private bool IsHalo(int skillId)
	{
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if (skill == null)
		{
			return false;
		}
		return skill.skillType == SkillType.Halo;
	}

	/// <summary>
	/// The clear flags form a ladder: ClearType.None passes all three, UnClear passes remove and
	/// delete, and UnRemove passes only delete. Any other clear type passes none.
	/// </summary>
	private bool CanClear(Status status)
	{
		if (status.clearType == ClearType.None)
		{
			return true;
		}
		return false;
	}

	private bool CanRemove(Status status)
	{
		if (status.clearType == ClearType.None)
		{
			return true;
		}
		if (status.clearType == ClearType.UnClear)
		{
			return true;
		}
		return false;
	}

	private bool CanDelete(Status status)
	{
		if (status.clearType == ClearType.None)
		{
			return true;
		}
		if (status.clearType == ClearType.UnClear)
		{
			return true;
		}
		if (status.clearType == ClearType.UnRemove)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A non-zero work trigger type turns on condition checks in Execute and the periodic
	/// HeartBeat.
	/// </summary>
	private bool HasHeartBeat(Status status)
	{
		if (status.workTriggerType != 0)
		{
			return true;
		}
		return false;
	}

	private int GetExecuteTriggerSkillCount(Status status)
	{
		if (status.statusType == BuffType.Dot)
		{
			return int.MaxValue;
		}
		return 1;
	}

	/// <summary>
	/// Halo buffs are always accepted and consume no random draws. Each applicable resistance roll
	/// draws from _random even after immunity is already set, so the number of draws depends on the
	/// buff type. Returns false when immune and shows the immune text.
	/// </summary>
	public bool CanAdd()
	{
		if (_isHalo)
		{
			return true;
		}
		bool immune = false;
		if (_isWeak && MTRandom.IsSelect((int)_userRole.fightAttribute.GetClampValue(AttrType.WeakResist), _random))
		{
			immune = true;
		}
		if (_buffType == BuffType.Silence)
		{
			if (_userRole.IsWorkBuffType(BuffType.ImmuneSilence))
			{
				immune = true;
			}
			if (MTRandom.IsSelect((int)_userRole.fightAttribute.GetClampValue(AttrType.SilenceResist), _random))
			{
				immune = true;
			}
		}
		if (_buffType == BuffType.Dizzy || _buffType == BuffType.Frozen)
		{
			if (_userRole.IsWorkBuffType(BuffType.ImmuneDizzy))
			{
				immune = true;
			}
			if (MTRandom.IsSelect((int)_userRole.fightAttribute.GetClampValue(AttrType.DizzyResist), _random))
			{
				immune = true;
			}
		}
		// isIgnoreImmune cancels every earlier resistance result. The Invincible check after it
		// still blocks debuffs.
		if (_status.isIgnoreImmune)
		{
			immune = false;
		}
		if (_isDebuff && _userRole.IsWorkBuffType(BuffType.Invincible))
		{
			immune = true;
		}
		if (immune)
		{
			_userRole.ShowText(ShowTextType.Immune);
		}
		return !immune;
	}

	/// <summary>
	/// A skill id of zero or less means no skill. When the skill shares preset targets, the buff's
	/// user is passed as the single target; otherwise targets stay null. The owner casts the skill
	/// at the buff's level.
	/// </summary>
	private void TriggerSkill(int skillId)
	{
		if (skillId <= 0)
		{
			return;
		}
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if (skill != null)
		{
			PSBattleRole[] targets = null;
			if (skill.sharePreTargetNum > 0)
			{
				targets = new PSBattleRole[1]
				{
					_userRole
				};
			}
			_ownerRole.TriggerSkill(skillId, _level, targets);
		}
	}

	/// <summary>
	/// Does nothing until Execute has set _isRun. The percent is in ten-thousandths: base 1000,
	/// percent 1500 and flat 20 give change = 1000 * 0.15 + 20 = 170, truncated toward zero. Ids
	/// that HeroAttribute.ValidAttrId rejects are skipped.
	/// </summary>
	private void UseAttribute()
	{
		if (!PSBattleRoleExtensions.Valid(_userRole) || !_isRun)
		{
			return;
		}
		int index = 0;
		int curValue = 0;
		int curPercent = 0;
		float rate = 0f;
		for (int i = 0; i < _status.listAttributeInfo.Count; i++)
		{
			index = _status.listAttributeInfo[i].index;
			curValue = _status.listAttributeInfo[i].GetCurValue(_level);
			curPercent = _status.listAttributeInfo[i].GetCurPercent(_level);
			rate = (float)curPercent / 10000f;
			if (!HeroAttribute.ValidAttrId(index))
			{
				continue;
			}
			AttrType attrType = (AttrType)index;
			int change = (int)((float)_userRole.baseAttribute[(int)attrType].actualValue * rate + (float)curValue);
			AttrInfo attrInfo = _userRole.fightAttribute[(int)attrType];
			attrInfo.actualValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)((float)attrInfo.actualValue + (float)change);
			// These attributes also need the role's own update methods beyond the fight attribute
			// value, so each gets the same change forwarded.
			if (attrType == AttrType.MaxHp)
			{
				_userRole.ChangeMaxHp(change);
			}
			else if (attrType == AttrType.CurHp)
			{
				_userRole.ChangeCurHp(change);
			}
			else if (attrType == AttrType.InitMp)
			{
				_userRole.ChangeMp(change);
			}
			else if (attrType == AttrType.BeDamageAddMaxHp)
			{
				_userRole.ChangeBeDamageMaxHp(change);
			}
			else if (attrType == AttrType.BeDamageAddCurHp)
			{
				_userRole.ChangeBeDamageCurHp(change);
			}
		}
	}

	/// <summary>
	/// Recomputes each change with the same formula as UseAttribute and subtracts it. The amount
	/// comes from the base attribute at exit time, and _isRun is not checked.
	/// </summary>
	private void ClearAttribute()
	{
		if (!PSBattleRoleExtensions.Valid(_userRole))
		{
			return;
		}
		int index = 0;
		int curValue = 0;
		int curPercent = 0;
		float rate = 0f;
		for (int i = 0; i < _status.listAttributeInfo.Count; i++)
		{
			index = _status.listAttributeInfo[i].index;
			curValue = _status.listAttributeInfo[i].GetCurValue(_level);
			curPercent = _status.listAttributeInfo[i].GetCurPercent(_level);
			rate = (float)curPercent / 10000f;
			if (!HeroAttribute.ValidAttrId(index))
			{
				continue;
			}
			AttrType attrType = (AttrType)index;
			int change = (int)((float)_userRole.baseAttribute[(int)attrType].actualValue * rate + (float)curValue);
			AttrInfo attrInfo = _userRole.fightAttribute[(int)attrType];
			attrInfo.actualValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)((float)attrInfo.actualValue - (float)change);
			if (attrType == AttrType.MaxHp)
			{
				_userRole.ChangeMaxHp(-change);
			}
			else if (attrType == AttrType.CurHp)
			{
				_userRole.ChangeCurHp(-change);
			}
			else if (attrType == AttrType.InitMp)
			{
				_userRole.ChangeMp(-change);
			}
			else if (attrType == AttrType.BeDamageAddMaxHp)
			{
				_userRole.ChangeBeDamageMaxHp(-change);
			}
			else if (attrType == AttrType.BeDamageAddCurHp)
			{
				_userRole.ChangeBeDamageCurHp(-change);
			}
		}
	}

	private void EnterAttribute()
	{
	}

	private void ExitAttribute()
	{
	}

	/// <summary>
	/// When more than one working Dizzy is counted on the role, this does nothing. Attack cooldown
	/// and the hit state are changed only if Frozen is not already holding the role.
	/// </summary>
	private void EnterDizzy()
	{
		if (!PSBattleRoleExtensions.Valid(_userRole) || _userRole.GetWorkBuffTypeNum(BuffType.Dizzy) > 1)
		{
			return;
		}
		_userRole.CanUseUltra(false);
		_userRole.BreakAllSkill();
		_userRole.BreakAttackShake();
		if (!_userRole.IsWorkBuffType(BuffType.Frozen))
		{
			_userRole.PauseAttackCD();
			_userRole.EnterBeHitState();
		}
		_userRole.ShowText(ShowTextType.Dizzy);
	}

	private void ExitDizzy()
	{
		// Resumes only when neither Dizzy nor Frozen is still working, so stacked or overlapping
		// control keeps the role stopped.
		if (PSBattleRoleExtensions.Valid(_userRole) && !_userRole.IsWorkBuffType(BuffType.Dizzy) && !_userRole.IsWorkBuffType(BuffType.Frozen))
		{
			_userRole.ResumeAttackCD();
			_userRole.ResumeRunState();
		}
	}

	/// <summary>
	/// Like EnterDizzy, but also locks the animation at speed 0 and enters the none state instead
	/// of the hit state.
	/// </summary>
	private void EnterFrozen()
	{
		if (!PSBattleRoleExtensions.Valid(_userRole) || _userRole.GetWorkBuffTypeNum(BuffType.Frozen) > 1)
		{
			return;
		}
		_userRole.CanUseUltra(false);
		_userRole.BreakAllSkill();
		_userRole.BreakAttackShake();
		_userRole.LockAnim();
		_userRole.roleAnim.SetSpeed(0f);
		if (!_userRole.IsWorkBuffType(BuffType.Dizzy))
		{
			_userRole.PauseAttackCD();
			_userRole.EnterNoneState();
		}
	}

	/// <summary>
	/// Returns while any Frozen is still working. The animation is unlocked even if Dizzy remains,
	/// but attack and movement resume only when it does not.
	/// </summary>
	private void ExitFrozen()
	{
		if (!PSBattleRoleExtensions.Valid(_userRole) || _userRole.IsWorkBuffType(BuffType.Frozen))
		{
			return;
		}
		_userRole.UnlockAnim();
		_userRole.roleAnim.SetSpeed(1f);
		if (!_userRole.IsWorkBuffType(BuffType.Dizzy))
		{
			_userRole.ResumeAttackCD();
			_userRole.ResumeRunState();
		}
	}

	/// <summary>
	/// Interrupts an attack in progress only if its current skill is not physical. The ultra is
	/// disabled when its skill is missing or is neither physical nor silence-immune. The text shows
	/// when at most one working Silence is counted.
	/// </summary>
	private void EnterSilence()
	{
		if (_userRole.state == PSBattleRole.State.PreAttack || _userRole.state == PSBattleRole.State.Attack)
		{
			int curSkillId = _userRole.curSkillId;
			bool isPhy = _userRole.IsPhySkill(curSkillId);
			if (!isPhy)
			{
				_userRole.EnterBeHitState();
			}
		}
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(_userRole.GetUltraId());
		if (skill == null || (!FightSkill.IsPhy(skill, _userRole.fightAttribute) && !FightSkill.IsImmuneSilence(skill)))
		{
			_userRole.CanUseUltra(false);
		}
		if (_userRole.GetWorkBuffTypeNum(BuffType.Silence) <= 1)
		{
			_userRole.ShowText(ShowTextType.Silence);
		}
	}

	private void ExitSilence()
	{
	}

	/// <summary>
	/// Mirror of EnterSilence for physical skills: interrupts a physical attack, and disables the
	/// ultra when it is missing or physical without disarm immunity.
	/// </summary>
	private void EnterDisarm()
	{
		if (_userRole.state == PSBattleRole.State.PreAttack || _userRole.state == PSBattleRole.State.Attack)
		{
			int curSkillId = _userRole.curSkillId;
			bool isPhy = _userRole.IsPhySkill(curSkillId);
			if (isPhy)
			{
				_userRole.EnterBeHitState();
			}
		}
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(_userRole.GetUltraId());
		if (skill == null || (FightSkill.IsPhy(skill, _userRole.fightAttribute) && !FightSkill.IsImmuneDisarm(skill)))
		{
			_userRole.CanUseUltra(false);
		}
	}

	private void ExitDisarm()
	{
	}

	/// <summary>
	/// Runs on every Dot tick, since each scheduled Execute reaches EnterWork with a run count
	/// above zero.
	/// </summary>
	private void EnterDot()
	{
		_userRole.BeBuffDamage(_ownerRole, this);
	}

	private void ExitDot()
	{
	}

	private void EnterInvisible()
	{
	}

	private void ExitInvisible()
	{
	}

	private void EnterInvincible()
	{
	}

	private void ExitInvincible()
	{
	}

	private void EnterShieldNum()
	{
	}

	private void ExitShieldNum()
	{
	}

	private void EnterShieldValue()
	{
	}

	private void ExitShieldValue()
	{
	}

	private void EnterPhyShieldNum()
	{
	}

	private void ExitPhyShieldNum()
	{
	}

	private void EnterPhyShieldValue()
	{
	}

	private void ExitPhyShieldValue()
	{
	}

	private void EnterMagShieldNum()
	{
	}

	private void ExitMagShieldNum()
	{
	}

	private void EnterMagShieldValue()
	{
	}

	private void ExitMagShieldValue()
	{
	}

	private void EnterGlamour()
	{
		_userRole.BreakAllSkill();
		_userRole.BreakAttackShake();
	}

	private void ExitGlamour()
	{
	}

	private void EnterImmuneDizzy()
	{
	}

	private void ExitImmuneDizzy()
	{
	}

	private void EnterImmuneSilence()
	{
	}

	private void ExitImmuneSilence()
	{
	}

	private void EnterUnSelect()
	{
	}

	private void ExitUnSelect()
	{
	}

	/// <summary>
	/// The name and scale come from the first two special strings; scale stays 1 when the second is
	/// missing. A present but unparsable scale becomes 0, because float.TryParse sets its out value
	/// to 0 on failure.
	/// </summary>
	private void EnterShape()
	{
		string name = string.Empty;
		float scale = 1f;
		if (_status.listSpecialStr.Count > 0)
		{
			name = _status.listSpecialStr[0];
		}
		if (_status.listSpecialStr.Count > 1)
		{
			float.TryParse(_status.listSpecialStr[1], out scale);
		}
		_userRole.EnterShape(_shapeId, name, scale);
		// The ultra is enabled again exactly when the role reports a non-zero ultra id after the
		// shape change.
		_userRole.CanUseUltra(_userRole.GetUltraId() != 0);
	}

	private void ExitShape()
	{
		_userRole.ExitShape();
		_userRole.CanUseUltra(_userRole.GetUltraId() != 0);
	}

	private void EnterBeDamageAddHpSink()
	{
	}

	private void ExitBeDamageAddHpSink()
	{
	}

	/// <summary>
	/// Damage at or below zero passes through. A count shield absorbs any single hit fully and
	/// spends one charge per hit. A value shield returns only the overflow: with 100 left, a 130
	/// hit returns 30 and stops the buff. A hit of exactly 100 leaves it active at 0, and the next
	/// hit then passes through fully and stops it. Other buff types return the damage unchanged.
	/// </summary>
	public int ShieldAbsorbDamage(int damage)
	{
		if (damage <= 0)
		{
			return damage;
		}
		if (_buffType == BuffType.ShieldNum || _buffType == BuffType.PhyShieldNum || _buffType == BuffType.MagShieldNum)
		{
			_curShieldNum--;
			damage = 0;
			if (_curShieldNum <= 0)
			{
				Stop();
			}
		}
		else if (_buffType == BuffType.ShieldValue || _buffType == BuffType.PhyShieldValue || _buffType == BuffType.MagShieldValue)
		{
			_curShieldValue -= damage;
			damage = 0;
			if (_curShieldValue < 0)
			{
				damage = -_curShieldValue;
				Stop();
			}
		}
		return damage;
	}

	/// <summary>
	/// Cooldown is in ten-thousandths of a second: 50000 means 5 seconds. Returns 0 for non-Revive
	/// buffs or during cooldown. Otherwise the revive HP is flat plus percent of max HP: value 100,
	/// percent 2000 and max HP 5000 give 100 + 1000 = 1100. The buff stops after its last charge.
	/// </summary>
	public int UseReviveHp(int roleMaxHp)
	{
		int result = 0;
		if (_buffType == BuffType.Revive && (_reviveCd <= 0 || UnUltraTime.time - _useReviveTimePoint >= 0.0001f * (float)_reviveCd))
		{
			_curReviveNum--;
			_useReviveTimePoint = UnUltraTime.time;
			result = _reviveHpValue + (int)(0.0001f * (float)_reviveHpPercent * (float)roleMaxHp);
			if (_curReviveNum <= 0)
			{
				Stop();
			}
		}
		return result;
	}
}
