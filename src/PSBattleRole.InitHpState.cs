/*
 * Holds a battle role's combat state: skill tables built at startup, hit and mana points mirrored
 * into attribute slots, an attack cooldown clock, and the state changes the battle flow drives.
 * InitAllSkill expands a skill-level map into per-skill info and splits it into random and AI
 * skill dictionaries, which Init's sort steps turn into priority-ordered id lists. HP setters and
 * change methods keep _fightInfo and fightAttribute in step. The attack cooldown is one timestamp
 * compared against the AtkCd attribute and shifted across pauses. Session methods such as
 * PreEndSessionBattle, EndSessionBattle, Wait and Lost chain cooldown, skill, buff and state
 * resets in a fixed order.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public partial class PSBattleRole : PauseObject, IComparable
{
	public List<PSBattleRole> listJustNowSummonRole
	{
		get { return _listJustNowSummonRole; }
	}

	public FightCommInfo fightInfo
	{
		get { return _fightInfo; }
	}

	public int curSkillId { get { return _curSkillId; } }

	public int bornSkillId { get { return _bornSkillId; } }

	public List<FightSkill> listFightSkill
	{
		get { return _listFightSkill; }
	}

	public Dictionary<int, SkillInfo> dicAllSkillInfo
	{
		get { return _dicAllSkillInfo; }
	}

	/// <summary>
	/// Write-only: one seed makes both generators deterministic, because _random1 is seeded from
	/// the first draw of _random.
	/// </summary>
	public int randomSeed
	{
		set
		{
			_random = new System.Random(value);
			_random1 = new System.Random(_random.Next());
		}
	}

	public Vector3 attackPos { get { return _attackPos; } }
	public float baseAttackDist { get { return _baseAttackDist; } }
	public float fightAttackDist { get { return _fightAttackDist; } set { _fightAttackDist = value; } }

	public bool isDie
	{
		get { return _isDie; }
	}

	public bool isBattling
	{
		get { return _isBattling; }
	}
	public bool isFlee
	{
		get { return _isFlee; }
	}

    public bool isPVP
    {
		get { return _isPVP; }
		set { _isPVP = value; }
	}
	
	public bool isLeftRole
	{
		get { return _isLeftRole; }
		set { _isLeftRole = value; }
	}

	public bool isOpenHalo
	{
		get { return _isOpenHalo; }
		set { _isOpenHalo = value; }
	}

	public ulong upTime
	{
		get { return _upTime; }
		set { _upTime = value; }
	}

	public bool isRandomUltra
	{
		get { return _isRandomUltra; }
		set { _isRandomUltra = value; }
	}
	public bool isOpenForceAi
	{
		get { return _isOpenForceAi; }
		set { _isOpenForceAi = value; }
	}

	/// <summary>
	/// The event fires before the base call, so listeners are notified even when the base pause
	/// reports failure.
	/// </summary>
	public override bool PauseUnUltra()
	{
		if (On_PauseUnUltra != null)
		{
			On_PauseUnUltra();
		}

		if (!base.PauseUnUltra())
		{
			return false;
		}

		return true;
	}

	public override bool ResumeUnUltra()
	{
		if (On_ResumeUnUltra != null)
		{
			On_ResumeUnUltra();
		}

		if (!base.ResumeUnUltra())
		{
			return false;
		}

		return true;
	}

	public int fightId
	{
		get { return _fightId; }
	}

	public int checkMaxBasePower
	{
		get { return _checkMaxBasePower; }
	}

    public int posId
	{
		get { return _posId; }
		set { _posId = value; }
	}
    public int roleId
	{
		get { return _roleId; }
		set { _roleId = value; }
	}
    public int groupId
	{
		get { return _groupId; }
		set { _groupId = value; }
	}
    public int shapeId
	{
		get { return _shapeId; }
		set { _shapeId = value; }
	}

	public JobLocationType jobLocationType
	{
		get { return _jobLocationType; }
	}
	
	public LoadRoleDataFromType loadRoleDataFromType
	{
		get { return _loadRoleDataFromType; }
		set { _loadRoleDataFromType = value; }
	}


	/// <summary>
	/// Orders roles by their job's Position, using 0 when the job is missing. On a tie, the role
	/// with the smaller upTime has its value lowered by one so it sorts first. Example: both
	/// Position 2, upTimes 10 and 20 give 1 - 2 = -1.
	/// </summary>
	public int CompareTo(object other)
	{
		PSBattleRole otherRole = other as PSBattleRole;

		Job job = CsharpSingleton<DataLoad>.Instance.GetJob(fightInfo.jobId);
		int positionSeq = (job != null ? job.Position:0);

		Job job2 = CsharpSingleton<DataLoad>.Instance.GetJob(otherRole.fightInfo.jobId);
		int positionSeq2 = (job2 != null ? job2.Position:0);

		if (positionSeq == positionSeq2)
		{
			if (upTime < otherRole.upTime)
			{
				positionSeq--;
			}
			else if (upTime > otherRole.upTime)
			{
				positionSeq2--;
			}
		}

		return positionSeq - positionSeq2;
	}

	/// <summary>
	/// Adds current HP, the larger attack times 30 and the larger defence times 60. Example: HP
	/// 1000, attack 50, defence 20 gives 1000 + 1500 + 1200 = 3700.
	/// </summary>
	public int power
	{
		get
		{
			int a = _fightInfo.curHp;
			int b = Mathf.Max((int)fightAttribute.GetClampValue(AttrType.PhyAtk), (int)fightAttribute.GetClampValue(AttrType.MagAtk)) * 30;
			int c = Mathf.Max((int)fightAttribute.GetClampValue(AttrType.PhyDef), (int)fightAttribute.GetClampValue(AttrType.MagDef)) * 60;

			return a + b + c;
		}
	}

	/// <summary>
	/// SortRandomSkill and SortNormalAiSkill read _dicRandomSkillInfo and _dicAiSkillInfo, so those
	/// must already be filled (InitAllSkill fills them) when this runs.
	/// </summary>
	public void Init(int id, CPlayer cPlayer)
	{
		_fightId = PSBattleCommon.fightId;
		_fightInfo.id = id;
		_beHitRatio = 0.75f;
		_finalDamageRatio = 1.0f;

		InitJobProperty(cPlayer);

		InitRoleType();

		SortRandomSkill();

		SortNormalAiSkill();

		InitEffect();

		OpenUltra(true);
		ForceOpenChangeJob(true);
	}

	protected virtual void InitJobProperty(CPlayer cPlayer)
	{
	}

	public virtual void CalculateCheckBasePower()
	{
	}

	/// <summary>
	/// Repeated calls do nothing until CloseHalo clears the flag. The role is registered with the
	/// arena common in PVP and with the ectype common otherwise. Every non-Talent Halo skill
	/// reachable from a skill with level above 0 is then pooled under this role's fightId.
	/// </summary>
	public void OpenHalo()
	{
		if (_isOpenHalo)
		{
			return;
		}
		_isOpenHalo = true;

		if (_isPVP)
		{
			_arenaCommon.AddHaloToRole(this);
		}
		else
		{
			_ectypeCommon.AddHaloToRole(this);
		}

		using (Dictionary<int, SkillInfo>.Enumerator it = _dicAllSkillInfo.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, SkillInfo> skillInfoPair = it.Current;

				if (GetSkillLv(skillInfoPair.Key) <= 0)
				{
					continue;
				}

				List<int> skillList = GetSkillList(skillInfoPair.Key);
				for (int i = 0; i < skillList.Count; i++)
				{
					int id = skillList[i];

					Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
					if (skillData == null)
					{
						continue;
					}

					if (skillData.attackType == AttackType.Talent)
					{
						continue;
					}

					if (skillData.skillType != SkillType.Halo)
					{
						continue;
					}

					if (_isPVP)
					{
						_arenaCommon.AddHaloToPool(_fightId, id, GetSkillLv(skillInfoPair.Key), _isLeftRole);
					}
					else
					{
						_ectypeCommon.AddHaloToPool(_fightId, id, GetSkillLv(skillInfoPair.Key), _isLeftRole);
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes every halo this role pooled, keyed by fightId, from the same common object OpenHalo
	/// used.
	/// </summary>
	public void CloseHalo()
	{
		if (!_isOpenHalo)
		{
			return;
		}
		_isOpenHalo = false;

		if (_isPVP)
		{
			_arenaCommon.RemoveHaloToPool(_fightId);
		}
		else
		{
			_ectypeCommon.RemoveHaloToPool(_fightId);
		}
	}

	/// <summary>
	/// A missing skill row is skipped, but a skill unusable in the current shape ends the loop, so
	/// later start skills are not cast. Each cast skill gets its own seed from _random and goes
	/// straight through pre-attack into attack.
	/// </summary>
	public void UseStartSkill()
	{
		for (int i = 0; i < _listStartSkillId.Count; i++)
		{
			Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(_listStartSkillId[i]);
			if (skillData == null)
			{
				continue;
			}

			if (!FightSkill.CanUseInShape(skillData, _shapeId))
			{
				return;
			}

			FightSkill fightSkill = new FightSkill(_random.Next(), this, skillData, GetSkillLv(skillData.id), null);
			fightSkill.EnterPreAttack();
			fightSkill.EnterAttack();

			_listFightSkill.Add(fightSkill);
		}
	}

	/// <summary>
	/// Talent, Passivity and Halo skills are dropped. The rest are sorted in CommonSort's order by
	/// skillPriority, then split so Ultra skills go to _listUltraSkillId and all others to
	/// _listRandomSkillId. Both lists are cleared first, so calling this again rebuilds them
	/// instead of appending duplicates.
	/// </summary>
	protected void SortRandomSkill()
	{
		_listUltraSkillId.Clear();
		_listRandomSkillId.Clear();

		List<CommonSort> listSort = new List<CommonSort>();

		using (Dictionary<int, int>.Enumerator it = _dicRandomSkillInfo.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, int> randomSkillInfoPair = it.Current;

				Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(randomSkillInfoPair.Key);
				if (skillData == null)
				{
					continue;
				}

				if (skillData.attackType == AttackType.Talent ||
				    skillData.skillType == SkillType.Passivity ||
				    skillData.skillType == SkillType.Halo)
				{
					continue;
				}

				CommonSort cs = new CommonSort(skillData.id, skillData.skillPriority);
				listSort.Add(cs);
			}
		}

		listSort.Sort();

		for (int i = 0; i < listSort.Count; i++)
		{
			CommonSort cs = listSort[i];

			Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(cs.index);
			if (skillData == null)
			{
				continue;
			}

			if (skillData.attackType == AttackType.Ultra)
			{
				_listUltraSkillId.Add(skillData.id);
			}
			else
			{
				_listRandomSkillId.Add(skillData.id);
			}
		}
	}

	/// <summary>
	/// Every AI skill with a data row is kept, sorted by skillPriority through CommonSort; the list
	/// is cleared first so a rebuild does not duplicate ids.
	/// </summary>
	protected void SortNormalAiSkill()
	{
		_listNormalAiSkillId.Clear();

		List<CommonSort> listSort = new List<CommonSort>();

		using (Dictionary<int, AiSkillInfo>.Enumerator it = _dicAiSkillInfo.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, AiSkillInfo> aiSkillInfoPair = it.Current;

				Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(aiSkillInfoPair.Key);
				if (skillData == null)
				{
					continue;
				}

				CommonSort cs = new CommonSort(skillData.id, skillData.skillPriority);
				listSort.Add(cs);
			}
		}

		listSort.Sort();

		for (int i = 0; i < listSort.Count; i++)
		{
			CommonSort cs = listSort[i];
			_listNormalAiSkillId.Add(cs.index);
		}
	}

	/// <summary>
	/// Correlate skills enter neither the random nor the AI table but still get a SkillInfo. Skills
	/// with aiType None become random skills; the rest get an AiSkillInfo, and ForceAI skills are
	/// also listed by id. Dictionary.Add throws on a key already present, so the tables must not
	/// already hold these ids.
	/// </summary>
	protected void InitAllSkill(Dictionary<int, int> dicSkill)
	{
		Dictionary<int, int> dicAllSkill = GetAllSkill(dicSkill);
		
		using (Dictionary<int, int>.Enumerator it = dicAllSkill.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, int> pair = it.Current;
				
				Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
				if (skillData == null)
				{
					continue;
				}

		        if (skillData.attackType == AttackType.Correlate)
		        {
		        }
		        else
		        {
		            if (skillData.aiType == AIType.None)
		            {
		                _dicRandomSkillInfo.Add(pair.Key, pair.Value);
		            }
		            else
		            {
		                AiSkillInfo aiSkillInfo = new AiSkillInfo();
		                aiSkillInfo.Init(_pauseTimer, skillData);
		                _dicAiSkillInfo.Add(pair.Key, aiSkillInfo);
		
		                if (skillData.attackType == AttackType.ForceAI)
		                {
		                    _listForceAiSkillId.Add(skillData.id);
		                }
		            }
		        }

				// In a solo Challenge ectype, Active-UI skills get int.MaxValue as their cooldown
				// formula instead of the data's formula.
				bool enableOpenHalo = false;
				if (PSBattleCommon.ectypeType == EctypeType.Challenge && 
				    CsharpSingleton<ChallengeData>.Instance.IsSoloType(CsharpSingleton<GlobalSet>.Instance.EctypeId) &&
				    skillData.uiFlag == SkillUIType.Active)
				{
					enableOpenHalo = true;
				}
				string cdValue = (enableOpenHalo ? int.MaxValue.ToString() : skillData.cdFormula);
				_dicAllSkillInfo.Add(pair.Key, new SkillInfo(_pauseTimer, skillData.id, pair.Value, cdValue, fightAttribute));
			}
		}
	}

	/// <summary>
	/// Works on a copy, so the caller's dictionary is left unchanged. Each skill with a data row
	/// keeps its own level, and its donated skills inherit that level unless already present. A
	/// directly listed level wins over a donated one in either enumeration order: an earlier entry
	/// blocks the donation, and a later one overwrites it through the indexer. Example: skill 10 at
	/// level 3 donates 11, and 11 listed at level 5 ends at 5.
	/// </summary>
	private Dictionary<int, int> GetAllSkill(Dictionary<int, int> dicSkill)
	{
		Dictionary<int, int> dicAllSkill = new Dictionary<int, int>();

		Dictionary<int, int> dicSkillClone = new Dictionary<int, int>(dicSkill);

		DictionaryHelper.AddRangEx(dicSkillClone, GetPraySkill());

		using (Dictionary<int, int>.Enumerator it = dicSkillClone.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, int> levelSkillPair = it.Current;

				Skill singleSkillData = CsharpSingleton<DataLoad>.Instance.GetSkill(levelSkillPair.Key);
				if (singleSkillData == null)
				{
					continue;
				}

				dicAllSkill[levelSkillPair.Key] = levelSkillPair.Value;

				List<int> tempSkillList = singleSkillData.listDonateSkillId;
				for (int i = 0; i < tempSkillList.Count; i++)
				{
					int id = tempSkillList[i];
					
					Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
					if (skillData == null)
					{
						continue;
					}

					if (!dicAllSkill.ContainsKey(id))
					{
						dicAllSkill.Add(id, levelSkillPair.Value);
					}
				}
			}
		}

		// The wound skill ids are parsed from attribute data and, when above 0, added at level 0,
		// replacing any level already set for them.
		_woundValueSkillId = IntHelper.Parse(CsharpSingleton<DataLoad>.Instance.GetAttrInfoData(AttrType.WoundValue).specialStr);
		_woundPercentSkillId = IntHelper.Parse(CsharpSingleton<DataLoad>.Instance.GetAttrInfoData(AttrType.WoundPercent).specialStr);
		if (_woundValueSkillId > 0)
		{
			dicAllSkill[_woundValueSkillId] = 0;
		}
		if (_woundPercentSkillId > 0)
		{
			dicAllSkill[_woundPercentSkillId] = 0;
		}

		return dicAllSkill;
	}

	/// <summary>
	/// Only left-side Leader, Retinue or Helper roles receive a copy of the equipped pray skills;
	/// every other role gets an empty dictionary.
	/// </summary>
	private Dictionary<int, int> GetPraySkill()
	{
		Dictionary<int, int> dicPraySkill = new Dictionary<int, int>();
		if (_isLeftRole)
		{
			if (_fightInfo.roleType == RoleType.Leader || _fightInfo.roleType == RoleType.Retinue || _fightInfo.roleType == RoleType.Helper)
			{
				dicPraySkill = new Dictionary<int, int>(CsharpSingleton<PSBattlePrayData>.Instance.dicEquipSkill);
			}
		}
		return dicPraySkill;
	}

	/// <summary>
	/// Stores the role type's enum value in slot 103 of both the base and fight attribute sets.
	/// </summary>
	private void InitRoleType()
	{
		int roleType = (int)_fightInfo.roleType;

		baseAttribute[103].actualValue = roleType;
		fightAttribute[103].actualValue = roleType;
	}
	
	/// <summary>
	/// The setter mirrors into fightAttribute slot 13 only; InitHp is the path that also writes
	/// baseAttribute.
	/// </summary>
	public int maxHp
    {
		set
        {
			_fightInfo.maxHp = value;
			fightAttribute[13].actualValue = (float)_fightInfo.maxHp;
		}
		get
        {
			return _fightInfo.maxHp;
		}
	}

	public int curHp
    {
		set
        {
			_fightInfo.curHp = value;
			fightAttribute[102].actualValue = (float)_fightInfo.curHp;
		}
		get
        {
			return _fightInfo.curHp;
		}
	}

	public int curMp
	{
		set
		{
			_fightInfo.curMp = value;
		}
		get
		{
			return _fightInfo.curMp;
		}
	}

	/// <summary>
	/// With maxHp at 0 the float division yields infinity or NaN instead of throwing.
	/// </summary>
	public float curHpRatio
	{
		get { return (float)_fightInfo.curHp / (float)_fightInfo.maxHp; }
	}

	public float curMpRatio
	{
		get { return (float)_fightInfo.curMp / (float)_fightInfo.MAX_MP; }
	}
	
	/// <summary>
	/// Writes both attribute sets and _fightInfo, unlike the setters, which only touch
	/// fightAttribute.
	/// </summary>
	public void InitHp(int maxHp, int curHp)
    {
		fightAttribute[13].actualValue = (float)maxHp;
		baseAttribute[13].actualValue = (float)maxHp;
		_fightInfo.maxHp = maxHp;

		fightAttribute[102].actualValue = (float)curHp;
		baseAttribute[102].actualValue = (float)curHp;
		_fightInfo.curHp = curHp;
	}

	public void InitMp(int curMp)
	{
		_fightInfo.curMp = curMp;
	}

	/// <summary>
	/// Current HP moves by the same amount as max HP, but a living role is held at 1 or more.
	/// Example: max 100, cur 30, addHp -50 gives diff -50; 30 - 50 &lt; 1, so atOnceDiff becomes
	/// -29 and cur ends at 1. A role already at 0 or below is not clamped.
	/// </summary>
	public void ChangeMaxHp(int addHp)
	{
		int oldMaxHp = _fightInfo.maxHp;
		int oldCurHp = _fightInfo.curHp;
		
		_fightInfo.maxHp += addHp;
		
		int diff = _fightInfo.maxHp - oldMaxHp;
		int atOnceDiff = diff;
		if (oldCurHp > 0 && oldCurHp + atOnceDiff < 1)
		{
			atOnceDiff = (-oldCurHp + 1);
		}
		_fightInfo.curHp = oldCurHp + atOnceDiff;
		
		fightAttribute[102].actualValue = (float)_fightInfo.curHp;
	}

	/// <summary>
	/// No clamping here: curHp may go below 0 or above maxHp.
	/// </summary>
	public void ChangeCurHp(int addHp)
    {
		_fightInfo.curHp += addHp;
		fightAttribute[102].actualValue = (float)_fightInfo.curHp;
	}

	/// <summary>
	/// A zero change returns before any event. FullUltra gets whether mana reached MAX_MP. In PVE,
	/// a valid Leader gaining mana passes half of the gain, by integer division, to each left
	/// leader. If that sharing reaches back to this role, it still stops, since repeated halving
	/// reaches 0: 8, 4, 2, 1, 0.
	/// </summary>
	public void ChangeMp(int addMp)
	{
		if (addMp == 0)
		{
			return;
		}

		_fightInfo.curMp += addMp;

		if (On_MpChange != null)
		{
			On_MpChange(this);
		}

		FullUltra(_fightInfo.curMp >= _fightInfo.MAX_MP);

		if (!_isPVP)
		{
			if (_fightInfo.roleType == RoleType.Leader)
			{
				if (PSBattleRoleExtensions.Valid(this))
				{
					if (addMp > 0)
					{
						for (int i = 0; i < _ectypeCommon.listLeftLeader.Count; i++)
						{
							if (null == _ectypeCommon.listLeftLeader[i])
							{
								continue;
							}
							_ectypeCommon.listLeftLeader[i].ChangeMp(addMp / 2);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Caps attribute slot 104 at the value of slot 49; the result depends only on those two slots.
	/// </summary>
	public void ChangeBeDamageMaxHp(int addValue)
    {
		if (fightAttribute[104].actualValue > fightAttribute[49].actualValue)
        {
			fightAttribute[104].actualValue = fightAttribute[49].actualValue;
		}
	}

	public void ChangeBeDamageCurHp(int addValue)
    {
		if (fightAttribute[104].actualValue > fightAttribute[49].actualValue)
        {
			fightAttribute[104].actualValue = fightAttribute[49].actualValue;
		}
	}

	/// <summary>
	/// Places the last-attack time half an interval back, plus jitter from _random in [-0.5, 0.5)
	/// seconds. Example: AtkCd 2000 gives a 2 second interval, so the first attack becomes ready
	/// after 1 + jitter seconds.
	/// </summary>
	public void RandomInitAttackCD()
	{
		float interval = 0.001f * (int)fightAttribute.GetClampValue(AttrType.AtkCd);

		_cdTimePoint = _pauseTimer.fixedTime - (0.5f * interval) + (0.0001f * _random.Next(-5000, 5000));
	}

	/// <summary>
	/// A time point of 0 makes the role ready as soon as fixedTime reaches the interval.
	/// </summary>
	public void InitAttackCD()
	{
		_isPauseCD = false;
		_cdTimePoint = 0.0f;
	}
	
	public void UseAttackCD()
	{
		_cdTimePoint = _pauseTimer.fixedTime;
	}

	/// <summary>
	/// ratio is the fraction of the interval still left to wait. Example: interval 2 and ratio 0.25
	/// put the point 1.5 seconds back, so the next attack is ready after 0.5 seconds.
	/// </summary>
	public void UseAttackCD(float ratio)
	{
		float interval = 0.001f * (int)fightAttribute.GetClampValue(AttrType.AtkCd);
		
		_cdTimePoint = _pauseTimer.fixedTime - ((1.0f - ratio) * interval);
	}

	public void PauseAttackCD()
	{
		_isPauseCD = true;
		
		_pauseCDTimePoint = _pauseTimer.fixedTime;
	}
	
	/// <summary>
	/// Moves the time point forward by the paused span, so time spent paused does not count toward
	/// the cooldown.
	/// </summary>
	public void ResumeAttackCD()
	{
		_isPauseCD = false;
		
		_cdTimePoint += _pauseTimer.fixedTime - _pauseCDTimePoint;
	}
	
	/// <summary>
	/// Ready once the time since _cdTimePoint reaches AtkCd scaled by 0.001. Not battling, a paused
	/// cooldown, Dizzy or Frozen each block it first.
	/// </summary>
	protected bool IsAttack()
    {
		if (!_isBattling || _isPauseCD)
        {
			return false;
		}

		if (IsWorkBuffType(BuffType.Dizzy))
		{
			return false;
		}
		if (IsWorkBuffType(BuffType.Frozen))
		{
			return false;
		}

		float interval = 0.001f * (int)fightAttribute.GetClampValue(AttrType.AtkCd);
		float passTime = _pauseTimer.fixedTime - _cdTimePoint;
		if (passTime >= interval)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Under Dizzy or Frozen, continues only if the ultra skill is immune to dizzy (Dizzy also
	/// forces Idle). Silence then blocks non-physical ultras and Disarm blocks physical ones unless
	/// the skill is immune. On the first arrival after birth, only the borning flag is cleared.
	/// Auto-ultra fires only when ultra is open, full and usable.
	/// </summary>
	public void Arrive()
    {
		CancelGameInvoke("Arrive");

		_isArrive = true;

		if (IsWorkBuffType(BuffType.Dizzy) || IsWorkBuffType(BuffType.Frozen))
		{
			if (IsWorkBuffType(BuffType.Dizzy))
			{
				ChangeState(State.Idle);
			}
			Skill ultraSkillData = CsharpSingleton<DataLoad>.Instance.GetSkill(GetUltraId());
			if (ultraSkillData == null)
			{
				return;
			}
			if (!FightSkill.IsImmuneDizzy(ultraSkillData))
			{
				return;
			}
		}
		else
		{
			ChangeState(State.Idle);
		}

		if (!_isBattling)
        {
			return;
		}

		if (GetUltraId() == 0)
        {
			return;
		}
		
		if (IsWorkBuffType(BuffType.Silence))
		{
			Skill ultraSkillData = CsharpSingleton<DataLoad>.Instance.GetSkill(GetUltraId());
			if (ultraSkillData == null)
			{
				return;
			}
			if(!FightSkill.IsPhy(ultraSkillData, fightAttribute) && !FightSkill.IsImmuneSilence(ultraSkillData))
			{
				return;
			}
		}
		if (IsWorkBuffType(BuffType.Disarm))
		{
			Skill ultraSkillData = CsharpSingleton<DataLoad>.Instance.GetSkill(GetUltraId());
			if(ultraSkillData == null)
			{
				return;
			}
			if(FightSkill.IsPhy(ultraSkillData, fightAttribute) && !FightSkill.IsImmuneDisarm(ultraSkillData) )
			{
				return;
			}
		}
		CanUseUltra(true);
		if (_isBorning)
        {
			_isBorning = false;
			CanUseUltra(true);
			return;
		}
		if (!_isOpenUltra)
		{
			return;
		}
		if (!_isFullUltra)
		{
			return;
		}
		if (!_canUseUltra)
		{
			return;
		}

		if (On_AutoUseUltra != null)
		{
			On_AutoUseUltra(this);
		}
	}

	public virtual void EnterBattleScene()
	{
		_isEnterBattleScene = true;

		InitFootPoint();

		InitBeHitPoint();

		NormalOpenChangeJob(false);

		// The shadow effect plays when boss shadows are enabled or when there is no aura name to
		// play instead.
		if (PSPerformanceSetting.bossShadowEffect || !_auraEffectName.Valid())
		{
			PlayUnLifeEffect(_shadowEffectName);
		}
		PlayUnLifeEffect(_auraEffectName);

		if (_showName.Valid() && On_EnterShowName != null)
		{
			On_EnterShowName(_showName);
		}
	}

	public void EnterBattleState()
    {
		_isBattling = true;

		NormalOpenChangeJob(true);
	}
	
	/// <summary>
	/// UseAttackCD followed by PauseAttackCD pins the pause point to now; EndSessionBattle's
	/// ResumeAttackCD then moves _cdTimePoint to the resume time, so a full interval starts over.
	/// </summary>
	public void PreEndSessionBattle()
    {
		_isArrive = false;
		_isBattling = false;
		_lookAtRole = null;

		ClearHate();

		UseAttackCD();
		PauseAttackCD();

		CanUseUltra(false);

		NormalOpenChangeJob(false);
	}

	public void EndSessionBattle()
    {
		StopAllSkill();

		RemoveAllBuff();

		ResumeAttackCD();
	}

	public void DeleteAllBattleState()
    {
		CloseHalo();
        BreakAllSkill();
		DeleteAllBuff();
		RemoveAllChain();

		BreakAttackShake();
	}

	/// <summary>
	/// Already being hit or floating is left alone, so repeated hits neither restart the state nor
	/// replay the break effect.
	/// </summary>
	public void EnterBeHitState()
    {
		if (_state == State.BeHit || _state == State.Floating)
        {
			return;
		}

		if (PSPerformanceSetting.roleCommmonEffect)
		{
			PlayLifeEffect(BREAK_EFFECT);
		}

		ChangeState(State.BeHit);
	}

	public void EnterNoneState()
	{
		ChangeState(State.None);
	}

	/// <summary>
	/// Does not interrupt pre-attack, attack, floating or an existing run.
	/// </summary>
	public void ResumeRunState()
	{
		if (_state == State.PreAttack || _state == State.Attack || _state == State.Run || _state == State.Floating)
        {
			return;
		}

		EnterRunState();
	}

	/// <summary>
	/// Frozen leaves the current state untouched; outside battle or while Dizzy the role idles
	/// instead of running.
	/// </summary>
	public void EnterRunState()
    {
		if (IsWorkBuffType(BuffType.Frozen))
		{
			return;
		}
		if (!_isBattling || IsWorkBuffType(BuffType.Dizzy))
		{
			ChangeState(State.Idle);
		}
		else
		{
			ChangeState(State.Run);
		}
	}

	public void EnterVanish()
	{
        if (On_Vanish != null)
        {
			On_Vanish(this);
		}

		ChangeState(State.Death);
		PlayAnim("Idle", 1f);
	}

	public void ResetAiSkill()
	{
		using (Dictionary<int, AiSkillInfo>.Enumerator it = _dicAiSkillInfo.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, AiSkillInfo> pair = it.Current;

				AiSkillInfo aiSkillInfo = pair.Value;
				aiSkillInfo.Reset();
			}
		}
	}

	/// <summary>
	/// The target is always stored, but the role only starts running from Wait, Idle or Run while
	/// neither Dizzy nor Frozen. A pending Arrive invoke is cancelled so an old arrival cannot fire
	/// for the new target.
	/// </summary>
	public void RunToAttackPoint(Vector3 pos, bool enableBack = false)
	{
		_attackPos = pos;
		_enableMoveToBack = enableBack;

		if (_state == State.Wait || _state == State.Idle || _state == State.Run)
        {
			if (!IsWorkBuffType(BuffType.Dizzy) && !IsWorkBuffType(BuffType.Frozen))
			{
				CancelGameInvoke("Arrive");
				_isArrive = false;

				ChangeState(State.Run);
			}
		}
	}

	public void SetLookAtRole(PSBattleRole role)
    {
		_lookAtRole = role;
	}

	/// <summary>
	/// After ending the session, the cooldown is paused again, so it stays frozen until the next
	/// ResumeAttackCD. All battle state, halos included, is removed before the Wait state is
	/// entered.
	/// </summary>
	public void Wait()
    {
		PreEndSessionBattle();
        EndSessionBattle();
		PauseAttackCD();
		DeleteAllBattleState();

		ChangeState(State.Wait);
	}

	public void Win()
	{
		ClearShape();

		ChangeState(State.Win);
	}

	public void Lost()
    {
		PreEndSessionBattle();
		EndSessionBattle();
		PauseAttackCD();

		ChangeState(State.Idle);
	}

	/// <summary>
	/// Guarded by _isHideModel so repeated calls do not re-run the effect; the shadow follows the
	/// same rule as in EnterBattleScene.
	/// </summary>
	public void ShowModel()
	{
		if (!_isHideModel)
		{
			return;
		}
		_isHideModel = false;

		if (null != _model)
		{
			_model.SetActive(true);
		}

		if (PSPerformanceSetting.bossShadowEffect || !_auraEffectName.Valid())
		{
			PlayUnLifeEffect(_shadowEffectName);
		}
	}

	public void HideModel()
	{
		if (_isHideModel)
		{
			return;
		}
		_isHideModel = true;
		
		if (null != _model)
		{
			_model.SetActive(false);
		}

		if (PSPerformanceSetting.bossShadowEffect || !_auraEffectName.Valid())
		{
			StopUnLifeEffect(_shadowEffectName);
		}
    }

	/// <summary>
	/// Does nothing when there are no renderers; otherwise re-enables all of them once.
	/// </summary>
	public void ShowRole()
	{
		if (ArrayHelper.IsNullOrEmpty(_renderers))
		{
			return;
		}
		if (!_isHideRole)
		{
			return;
		}
		_isHideRole = false;
		
		for (int i = 0; i < _renderers.Length; i++)
		{
			_renderers[i].enabled = true;
		}
	}

	public void HideRole()
	{
		if (ArrayHelper.IsNullOrEmpty(_renderers))
		{
			return;
		}
		if (_isHideRole)
		{
			return;
		}
		_isHideRole = true;
		
		for (int i = 0; i < _renderers.Length; i++)
		{
			_renderers[i].enabled = false;
		}
	}

	public void SetLayer(string name)
    {
		SetLayer(gameObject, name);
	}

	public string modelName
	{
		get { return _modelName; }
	}

	public GameObject model
	{
		get { return _model; }
	}

	public PSRoleAnim roleAnim
	{
		get { return _roleAnim; }
	}

	public string showName
	{
		set { _showName = value; }
		get { return _showName; }
	}

	public string decharation
	{
		set { _decharation = value; }
	}

	/// <summary>
	/// Content that fails Valid() is dropped before the speak event.
	/// </summary>
	public void RoleSpeak(string content)
	{
		if (!content.Valid())
		{
			return;
		}

		if (On_RoleSpeak != null)
		{
			On_RoleSpeak(content);
		}
	}

	public void ShowDecharation()
	{
		RoleSpeak(_decharation);
	}

	/// <summary>
	/// The first pass collects each distinct skill with level above 0. The second pass walks the
	/// growing list, so trigger skills and status execute or end skills that it appends are
	/// themselves expanded in turn.
	/// </summary>
	public List<int> GetSkillIdList()
	{
		List<int> list = new List<int>();

		using (Dictionary<int, SkillInfo>.Enumerator it = _dicAllSkillInfo.GetEnumerator())
		{
			while (it.MoveNext())
			{
				KeyValuePair<int, SkillInfo> pair = it.Current;

				if (GetSkillLv(pair.Key) <= 0)
				{
					continue;
				}

				Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
				if (skillData == null)
				{
					continue;
				}

				if (list.Contains(skillData.id))
				{
					continue;
				}

				list.Add(skillData.id);
			}
		}

		for (int i = 0; i < list.Count; i++)
		{
			Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(list[i]);

			int skillTirggerId = skillData.skillTirggerId;
			if (skillTirggerId > 0)
			{
				Skill skillData1 = CsharpSingleton<DataLoad>.Instance.GetSkill(skillTirggerId);
				if (skillData1 != null)
				{
					if (!list.Contains(skillData1.id))
					{
						list.Add(skillData1.id);
					}
				}
			}

			int statusTriggerId = skillData.statusTriggerId;
			if (statusTriggerId > 0)
			{
				Status statusData = CsharpSingleton<DataLoad>.Instance.GetStatus(statusTriggerId);
				if (statusData != null)
				{
					int executeTriggerSkillId = statusData.executeTriggerSkillId;
					if (executeTriggerSkillId > 0)
					{
						Skill skillData1 = CsharpSingleton<DataLoad>.Instance.GetSkill(executeTriggerSkillId);
						if (skillData1 != null)
						{
							if (!list.Contains(skillData1.id))
							{
								list.Add(skillData1.id);
							}
						}
					}

					int endTriggerSkillId = statusData.endTriggerSkillId;
					if (endTriggerSkillId > 0)
					{
						Skill skillData1 = CsharpSingleton<DataLoad>.Instance.GetSkill(endTriggerSkillId);
						if (skillData1 != null)
						{
							if (!list.Contains(skillData1.id))
							{
								list.Add(skillData1.id);
							}
						}
					}
				}
			}

			// Expansion stops after the entry at index 127 and logs an error; entries already
			// appended stay in the returned list.
			if (i >= 127)
            {
				Debug.LogError(name + " role all skill number more than 128!");
				break;
			}
		}
		
		return list;
	}

	/// <summary>
	/// Collects the distinct statuses triggered by the expanded skill list from GetSkillIdList,
	/// skipping skills or statuses without data.
	/// </summary>
	public List<int> GetStatusIdList()
	{
		List<int> list = new List<int>();

		List<int> skillList = GetSkillIdList();
		for (int i = 0; i < skillList.Count; i++)
		{
			int id = skillList[i];
			
			Skill skillData = CsharpSingleton<DataLoad>.Instance.GetSkill(id);
			if (skillData == null)
			{
				continue;
			}

			Status statusData = CsharpSingleton<DataLoad>.Instance.GetStatus(skillData.statusTriggerId);
			if (statusData == null)
			{
				continue;
			}

			if (!list.Contains(statusData.id))
			{
				list.Add(statusData.id);
			}
		}

		return list;
	}
}
