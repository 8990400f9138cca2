/*
 * Runs a battle role's buffs and skills and the skill effects that spawn, hide or move units.
 * UpdateBuff merges buffs queued in _dicAddFightBuff into _dicFightBuff and ticks them, and the
 * shield methods read those same lists to soak damage. UpdateSkill ticks the FightSkill objects
 * that TriggerSkill and UpdateForceAI append to _listFightSkill. Skill choice goes through
 * GetRandomSkillId and IsTriggerAiSkill, which check cooldown in _dicAllSkillInfo, a random roll,
 * shape and Silence/Disarm buffs; SkillUseCd consumes the cooldown once a skill is picked.
 * DealSpecialSkill sends summon, guard, switch, flee and charge skills to handlers that place
 * clones or raise the role's events, and floating text is queued in _listFightShowText and
 * released by delayed coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PSBattleRole : PauseObject, System.IComparable
{
	/// <summary>
	/// 动态buff管理
	/// </summary>
	void UpdateBuff()
	{
		// Phase one drops ended buffs, so a buff that ended during the last tick stays in its list
		// until the next call.
		IEnumerator<List<FightBuff>> enumerator = 
			_dicFightBuff.Values.GetEnumerator();
		while(enumerator.MoveNext())
		{
			List<FightBuff> listFightBuff = enumerator.Current;
			listFightBuff.RemoveAll(fightBuff => fightBuff.isEnd);
		}
		enumerator.Dispose();
			
		// Phase two merges the pending buffs. A buff type with no list yet, or a null list, gets a
		// fresh one before anything is looked up in it.
		enumerator = _dicAddFightBuff.Values.GetEnumerator();
		while(enumerator.MoveNext())
		{
			List<FightBuff> listFightBuff = enumerator.Current;
			for(int i = 0; i < listFightBuff.Count; ++i)
			{
				FightBuff fightBuff = listFightBuff[i];
				int id = GetRunBuffIdNum(fightBuff.id);
				BuffType buffType = fightBuff.buffType;
				if(!_dicFightBuff.ContainsKey(buffType) ||
					null == _dicFightBuff[buffType])
				{
					_dicFightBuff[buffType] = 
						new List<FightBuff>();
				}
					
				//有多个fightBuff相同的话,刷新持续时间
				List<FightBuff> buffList;
				// RefreshDuration overlay: every running buff with the same id gets its duration
				// reset, but isAddBuff stays true, so the new buff is still added beside them.
				if(id > 0 && 
					fightBuff.status.overlayType == OverlayType.RefreshDuration)
				{
					buffList = _dicFightBuff[buffType]; 
					for(int j = 0; j < buffList.Count; j++)
					{
						FightBuff buff = buffList[j];
						if(buff.id == fightBuff.id && 
							buff.isRun)
						{
							buff.RefreshDuration();
						}
					}
				}
				
				bool isAddBuff = true;
				// Team-independent overlay: only the first running buff with the same id and the
				// same owner is refreshed, and the new buff is then dropped. A buff from a
				// different owner is still added as a separate entry.
				if(id > 0 &&
					fightBuff.status.overlayType == OverlayType.TeamIndependenceSingleRefreshDuration)
				{
					buffList = _dicFightBuff[buffType]; 
					for(int j = 0; j < buffList.Count; j++)
					{
						FightBuff buff = buffList[j];
						if(buff.id == fightBuff.id && 
							buff.ownerRole == fightBuff.ownerRole &&
							buff.isRun)
						{
							isAddBuff = false;
							buff.RefreshDuration();
							break;
						}
					}
				}
				
					
				if(isAddBuff)
				{
					_dicFightBuff[buffType].Add(fightBuff);						
				}
			}
		}
			
		enumerator.Dispose();
		// Pending buffs are cleared only after all of them are merged, so a buff queued again
		// later starts a new merge.
		_dicAddFightBuff.Clear();
			
		// Phase three ticks every buff, including those merged just above, so a new buff gets its
		// first Update in the same call that adds it.
		enumerator = _dicFightBuff.Values.GetEnumerator();
		while(enumerator.MoveNext())
		{
			List<FightBuff> listFightBuff = enumerator.Current;
			for(int i = 0; i < listFightBuff.Count; ++i)
			{
				listFightBuff[i].Update();
			}
		}
	}
	
	#region buff相关
	/// <summary>
	/// Damage goes through four shields in a fixed order: the type-specific count shield, the
	/// generic count shield, the type-specific value shield, then the generic value shield. Each
	/// step gets the damage left by the one before it, through ref. Returns true as soon as one
	/// step brings damage to zero. Formula types outside the two groups leave damage untouched and
	/// return false.
	/// </summary>
	private bool AllShieldAbsorbDamage(ref int damage, FormulaType type)
	{
		if(damage <= 0)
		{
			return false;
		}
			
		switch(type)
		{
		case FormulaType.Phy:
		case FormulaType.PhyUnDef:
		case FormulaType.PhyMaxHp:
		case FormulaType.PhyCurHp:
			if(SingleShieldAbsobDamage(BuffType.PhyShieldNum, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.ShieldNum, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.PhyShieldValue, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.ShieldValue, ref damage))
			{
				return true;
			}
			break;
		case FormulaType.Mag:
		case FormulaType.MagUnDef:
		case FormulaType.MagMaxHp:
		case FormulaType.MagCurHp:
			if(SingleShieldAbsobDamage(BuffType.MagShieldNum, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.ShieldNum, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.MagShieldValue, ref damage))
			{
				return true;
			}
			if(SingleShieldAbsobDamage(BuffType.ShieldValue, ref damage))
			{
				return true;
			}
			break;
		}
		
		return false;
	}
		
	/// <summary>
	/// Returns true only when damage ends at zero, and then it also shows the Block text. A partial
	/// soak still lowers damage through ref but returns false, so the caller's next shield gets the
	/// rest. Example: 100 damage, with a first shield leaving 40 and a second leaving 0, stops the
	/// loop and returns true.
	/// </summary>
	private bool SingleShieldAbsobDamage(BuffType buffType, ref int damage)
	{
		if(0 == damage)
		{
			return false;
		}
			
		// The buff list is read only when IsWorkBuffType reports the type active. Buffs that are
		// not running are skipped, and each running buff's ShieldAbsorbDamage returns the damage
		// it did not absorb.
		if(IsWorkBuffType(buffType))
		{
			List<FightBuff> listBuff = _dicFightBuff[buffType];
			for(int i = 0; i < listBuff.Count; ++i)
			{
				FightBuff buff = listBuff[i];
				if(!buff.isRun)
				{
					continue;
				}
					
				damage = buff.ShieldAbsorbDamage(damage);
				if(0 == damage)
				{
					break;
				}
			}
		}
			
		if(0 == damage)
		{
			ShowText(ShowTextType.Block);
				
			return true;
		}
			
		return false;
	}
		
	/// <summary>
	/// True only when the dictionary exists, has the key, and its list is neither null nor empty.
	/// </summary>
	bool ValidBuffList(BuffType buffType)
	{
		if(null == _dicFightBuff)
		{
			return false;
		}
		if(!_dicFightBuff.ContainsKey(buffType))
		{
			return false;
		}
		if(ListHelper.IsNullOrEmpty(_dicFightBuff[buffType]))
		{
			return false;
		}
			
		return true;
	}
		
	/// <summary>
	/// 显示飘字
	/// </summary>
	public void ShowText(ShowTextType showTextType)
	{
		// Coroutines cannot start on a disabled or inactive object, so no text is shown then. This
		// also covers the time a fleeing role is deactivated.
		if(!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		// A missing text entry for the type means nothing is shown. A text queued from here
		// carries status id 0.
		FightShowText fightShowText = CsharpSingleton<DataLoad>.
			Instance.GetFightShowText(showTextType);
		if(null == fightShowText)
		{
			return;
		}
			
		StartCoroutine(UiShowText(0, fightShowText));
	}
		
	/// <summary>
	/// buff信息显示
	/// </summary>
	private void BuffShowText(int statusId)
	{
		if(!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
			
		Status status = CsharpSingleton<DataLoad>.Instance.GetStatus(statusId);
		if(null == status)
		{
			return;
		}
			
		List<AttributeInfo> listAttributeInfo = status.listAttributeInfo;
		// Each attribute of the status is mapped, by its sign, to a text type. Kinds with no
		// mapping, and signs with no mapping (for example a negative Dodge), leave the type as
		// None.
		for(int i = 0; i < listAttributeInfo.Count; ++i)
		{
			AttributeInfo attributeInfo = listAttributeInfo[i];
			ShowTextType showTextType = ShowTextType.None;
			switch((AttrType)attributeInfo.index)
			{
				case AttrType.PhyAtk:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.PhyAtkAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.PhyAtkSub;
					}
				break;
				case AttrType.MagAtk:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.MagAtkAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.MagAtkSub;
					}
				break;
				case AttrType.PhyDef:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.PhyDefAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.PhyDefSub;
					}
				break;
				case AttrType.MagDef:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.MagDefAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.MagDefSub;
					}
				break;
				case AttrType.Dodge:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.DodgeAdd;
					}
				break;
				case AttrType.MaxHp:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.MaxHpAdd;
					}
				break;
				case AttrType.AtkSpeed:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.AtkSpeedAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.AtkSpeedSub;
					}
				break;
				case AttrType.CureRatio:
					if(attributeInfo.isPositive)
					{
						showTextType = ShowTextType.CureRatioAdd;
					}
					else if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.CureRatioSub;
					}
				break;
				case AttrType.BeCureRatio:
					if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.BeCureRatioSub;
					}
					break;
				case AttrType.Hit:
					if(attributeInfo.isNegative)
					{
						showTextType = ShowTextType.HitRatioSub;
					}
				break;
				case AttrType.PhyRatio:
				break;
				case AttrType.BePhyRatio:
				break;
				case AttrType.MagRatio:
				break;
				case AttrType.BeMagRatio:
				break;
			}
				
			// If the lookup gives null for the chosen type, which may be None, that attribute
			// shows nothing and the next one is checked.
			FightShowText fightShowText =
				CsharpSingleton<DataLoad>.Instance.GetFightShowText(showTextType);
			if(null == fightShowText)
			{
				continue;
			}
				
			StartCoroutine(UiShowText(statusId, fightShowText));
		}
	}
		
	IEnumerator UiShowText(int statusId, FightShowText fightShowText)
	{
		// Each text waits one interval per text still queued ahead of it, so texts appear one
		// after another. Example: with two queued, the third waits 2 × SHOW_TEXT_INTERVAL. Removal
		// after firing shortens the wait for texts queued later.
		float delay = SHOW_TEXT_INTERVAL * _listFightShowText.Count;
		_listFightShowText.Add(fightShowText);
		yield return new WaitForSeconds(delay);
		if(On_EnterShowText != null)
		{
			On_EnterShowText(statusId, fightShowText);
		}
		_listFightShowText.Remove(fightShowText);
	}
	#endregion
		
	#region 技能相关
	/// <summary>
	/// 触发技能
	/// </summary>
	public void TriggerSkill(int skillId, int level, PSBattleRole[] preTargetRoles)
	{
		// Casts a skill outside the AI choice. The cast is refused when the skill is unknown,
		// still cooling, not usable in the current shape, or owned but not yet learned.
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return;
		}
			
		if(!SkillIsCooled(skillId))
		{
			return;
		}
		if(!FightSkill.CanUseInShape(skill, _shapeId))
		{
			return;
		}
			
		bool isExistSkill = IsExistSkill(skillId);
		bool isStudySkill = IsStudySkill(skillId);
		if(isExistSkill && !isStudySkill)
		{
			return;
		}
			
		// The cooldown is spent before the FightSkill is built. A skill with no entry in
		// _dicAllSkillInfo has no cooldown to spend.
		SkillUseCd(skillId);
			
		// Skills the role does not know use the caller's level; learned skills use the role's own
		// level, which includes bonuses from GetSkillLv.
		int skillLev = !isStudySkill ? level : GetSkillLv(skillId);
			
		FightSkill.BeTriggerInfo beTriggerInfo = 
			new FightSkill.BeTriggerInfo(preTargetRoles, 0);
		// Each cast takes its own seed from the role's random stream, then enters pre-attack and
		// attack at once before being tracked for UpdateSkill.
		FightSkill fightSkill = new FightSkill(_random.Next(), 
			this,
			skill,
			skillLev,
			beTriggerInfo);
		fightSkill.EnterPreAttack();
		fightSkill.EnterAttack();
		_listFightSkill.Add(fightSkill);
	}
		
	public bool SkillIsCooled(int skillId)
	{
		// A skill with no entry counts as cooled, so skills triggered from outside the role's own
		// set are never held back by cooldown.
		if(!_dicAllSkillInfo.ContainsKey(skillId))
		{
			return true;
		}
			
		return _dicAllSkillInfo[skillId].isCooled;
	}
		
	public void SkillUseCd(int skillId)
	{
		if(!_dicAllSkillInfo.ContainsKey(skillId))
		{
			return;
		}
			
		_dicAllSkillInfo[skillId].Use();
	}
		
	public void EnterSkill(int skillId)
	{
		if(null != On_EnterSkill)
		{
			On_EnterSkill(skillId);
		}
	}
		
	public void ExitSkill(int skillId)
	{
		if(null != On_ExitSkill)
		{
			On_ExitSkill(skillId);
		}
	}
		
	public bool IsExistSkill(int skillId)
	{
		return _dicAllSkillInfo.ContainsKey(skillId);
	}
		
	public bool IsStudySkill(int skillId)
	{
		if(!_dicAllSkillInfo.ContainsKey(skillId))
		{
			return false;
		}
			
		// Learned means the level from GetSkillLv is above zero, so bonus levels cannot make an
		// owned level-0 skill count as learned.
		return GetSkillLv(skillId) > 0;
	}
	
	public bool IsPhySkill(int skillId)
	{
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return false;
		}
			
		return FightSkill.IsPhy(skill, fightAttribute);
	}
	
	public bool CanUseSkill(int skillId)
	{
		// Dizzy and Frozen block every skill. Silence blocks non-physical skills and Disarm blocks
		// physical ones. Those two checks index _dicAllSkillInfo directly, so the skill must have
		// an entry there while either buff is active.
		if(IsWorkBuffType(BuffType.Dizzy))
		{
			return false;
		}
			
		if(IsWorkBuffType(BuffType.Frozen))
		{
			return false;
		}
			
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return false;
		}
			
		if(IsWorkBuffType(BuffType.Silence) &&
			!_dicAllSkillInfo[skillId].isPhySkill)
		{
			return false;
		}
			
		if(IsWorkBuffType(BuffType.Disarm) &&
			_dicAllSkillInfo[skillId].isPhySkill)
		{
			return false;
		}
			
		if(!FightSkill.CanUseInShape(skill, _shapeId))
		{
			return false;
		}
			
		return true;
	}
	
	public int GetSkillLv(int skillId)
	{
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return 0;
		}
			
		// The two wound skills take their level straight from clamped attributes and skip the
		// stored level. Born skills use SwitchSkillLv plus one, so a SwitchSkillLv of 2 gives
		// level 3.
		if(skillId == _woundValueSkillId)
		{
			return (int)fightAttribute.GetClampValue(AttrType.WoundValue);
		}
		else if(skillId == _woundPercentSkillId)
		{
			return (int)fightAttribute.GetClampValue(AttrType.WoundPercent);
		}
		else if(skill.attackType == AttackType.Born)
		{
			return (int)fightAttribute.GetClampValue(AttrType.SwitchSkillLv) + 1;
		}
			
		// A known skill that the role does not own, or whose info is null, counts as level 1.
		if(!_dicAllSkillInfo.ContainsKey(skillId))
		{
			return 1;
		}
		if(null == _dicAllSkillInfo[skillId])
		{
			return 1;
		}
			
		// Only learned skills of non-Normal, non-Talent, non-Born types gain LearnSkillLv.
		// Example: base level 2 with LearnSkillLv 3 gives 5.
		int inherit = 0;
		if(AttackType.Normal != skill.attackType &&
			AttackType.Talent != skill.attackType &&
			AttackType.Born != skill.attackType)
		{
			inherit = (int)fightAttribute.GetClampValue(AttrType.LearnSkillLv);
		}
			
		int lv = _dicAllSkillInfo[skillId].level;
		// The bonus is added only to a level above zero, so an unlearned skill stays at 0. A
		// negative result is raised to 0.
		if(lv > 0)
		{
			lv += inherit;
		}
		if(lv < 0)
		{
			lv = 0;
		}
			
		return lv;
	}
		
	public void StopAllSkill()
	{
		// Each skill is broken and then stopped. Nothing is removed here; UpdateSkill removes the
		// skills once they report isEnd.
		for(int i = 0; i < _listFightSkill.Count; ++i)
		{
			FightSkill fightSkill = _listFightSkill[i];
			fightSkill.Break();
			fightSkill.Stop();
		}
	}
		
	public void BreakAllSkill()
	{
		for(int i = 0; i < _listFightSkill.Count; ++i)
		{
			_listFightSkill[i].Break();
		}
	}
	
	public void BreakPhySkill()
	{
		for(int i = 0; i < _listFightSkill.Count; ++i)
		{
			FightSkill fightSkill = _listFightSkill[i];
			if(fightSkill.isPhySkill)
			{
				fightSkill.Break();
			}
		}
	}
		
	public void BreakMagSkill()
	{
		for(int i = 0; i < _listFightSkill.Count; ++i)
		{
			FightSkill fightSkill = _listFightSkill[i];
			if(!fightSkill.isPhySkill)
			{
				fightSkill.Break();
			}
		}
	}
		
	/// <summary>
	/// Picks the next skill in priority order: a forced skill, then the born skill, then the ultra
	/// skill, then the first normal AI skill that triggers, then the first random-list skill that
	/// passes every check. Returns 0 when nothing qualifies. The forced, born and ultra flags are
	/// cleared when they are used, so each fires once.
	/// </summary>
	int GetRandomSkillId()
	{
		int skillId = 0;
		if(_isForceSkill)
		{
			_isForceSkill = false;
			return _forceSkillId;
		}
			
		// With random ultra on and MP at its maximum, the MP is spent here and the ultra flag is
		// set. A pending born skill blocks this and takes priority.
		if(_isRandomUltra && 
			!_isBornSkill &&
			_fightInfo.curMp >= _fightInfo.MAX_MP)
		{
			UseUltraMp();
			_isUltraSkill = true;
		}
			
		if(_isBornSkill)
		{
			_isBornSkill = false;
			skillId = _bornSkillId;
		}
		else if(_isUltraSkill)
		{
			_isUltraSkill = false;
			skillId = GetUltraId();
		}			
		else
		{
			// 判断普攻
			bool isTrigger = false;
			for(int i = 0; i < _listNormalAiSkillId.Count; ++i)
			{
				int id = _listNormalAiSkillId[i];
				if(GetSkillLv(id) <= 0)
				{
					continue;
				}
				// AI skills are tried in list order with the non-forced flag. The first to trigger
				// has its cooldown spent and wins.
				isTrigger = IsTriggerAiSkill(id, false, null);
				if(isTrigger)
				{
					SkillUseCd(id);
					skillId = id;
					break;
				}
			}
				
			if(!isTrigger)
			{
				for(int i = 0; i < _listRandomSkillId.Count; ++i)
				{
					int id = _listRandomSkillId[i];
					Skill skill = 
						CsharpSingleton<DataLoad>.Instance.GetSkill(id);
					if(null == skill)
					{
						continue;
					}
					if(GetSkillLv(id) <= 0)
					{
						continue;
					}
					if(!SkillIsCooled(id))
					{
						continue;
					}
					if(IsWorkBuffType(BuffType.Silence) &&
						!_dicAllSkillInfo[id].isPhySkill)
					{
						continue;
					}
					if(IsWorkBuffType(BuffType.Disarm) &&
						_dicAllSkillInfo[id].isPhySkill)
					{
						continue;
					}
					if(!IsTriggerCureSkill(id))
					{
						continue;
					}
					// The trigger-rate roll comes after the level, cooldown, buff and cure checks,
					// so random values are drawn only for skills still eligible at that point.
					// Moving checks changes the random sequence.
					if(!MTRandom.IsSelect(skill.triggerRate, _random))
					{
						continue;
					}
					if(!FightSkill.CanUseInShape(skill, _shapeId))
					{
						continue;
					}
					
					skillId = id;
					SkillUseCd(id);
					break;
				}
			}
		}
			
		return skillId;
	}
		
	/// <summary>
	/// Collects the skill and the chain of skills it triggers, in order, through skillTirggerId.
	/// Each looked-up skill can add at most one id. The lookup stops once 16 entries have been
	/// processed and logs an error, which protects against a trigger cycle.
	/// </summary>
	List<int> GetSkillList(int skillId)
	{
		List<int> listSkillId = new List<int>();
		int current = 0;
		int total = 1;
		listSkillId.Add(skillId);
		while(current < total)
		{
			Skill skill =
				CsharpSingleton<DataLoad>.Instance.GetSkill(listSkillId[current]);
			if(null != skill)
			{
				Skill trigger =
					CsharpSingleton<DataLoad>.Instance.GetSkill(skill.skillTirggerId);
				if(null != trigger)
				{
					listSkillId.Add(trigger.id);
					++total;
				}
			}
			++current;
				
			// 死循环判断
			if(current > 15)
			{
				Debug.LogError(skillId.ToString() +
					" single skill trigger number more than 16!");
				break;
			}
		}
			
		return listSkillId;
	}
		
	/// <summary>
	/// Non-cure skills and cure skills that do not target the caster's side always pass. A single
	/// self-target heal needs the caster below max HP. Any other own-side heal needs at least one
	/// valid ally below max HP, and an empty or null ally list counts as all full.
	/// </summary>
	bool IsTriggerCureSkill(int skillId)
	{
		Skill skill =
			CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return false;
		}
			
		//需要血量判断是否满足释放条件
		if(!FightSkill.IsCure(skill))
		{
			return true;
		}
			
		//判断治疗技能
		if(!skill.isMyself)
		{
			return true;
		}
		if(skill.targetNum == 1 &&
			FightSkill.IsExistTargetSelectType(skill, TargetSelectType.Self))
		{
			if(_fightInfo.curHp >= _fightInfo.maxHp)
			{
				return false;
			}
		}
		else
		{
			bool isFull = true;
			List<PSBattleRole> listMineRole = GetMineList();
			if(!ListHelper.IsNullOrEmpty(listMineRole))
			{
				for(int i = 0; i < listMineRole.Count; ++i)
				{
					PSBattleRole role = listMineRole[i];
					if(!role.Valid())
					{
						continue;
					}
					if(role.curHp < role.maxHp)
					{
						isFull = false;
					}
				}
			}
				
			if(isFull)
			{
				return false;
			}
		}
			
		return true;
	}
		
	/// <summary>
	/// The forced flag must match whether the skill is ForceAI, so forced and normal AI lists never
	/// trigger each other's skills. The skill needs entries in both _dicAiSkillInfo and
	/// _dicAllSkillInfo.
	/// </summary>
	bool IsTriggerAiSkill(int skillId, bool isForceAI, object param = null)
	{
		if(IsExistSkill(skillId) && !IsStudySkill(skillId))
		{
			return false;
		}
			
		Skill skill = 
			CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if(null == skill)
		{
			return false;
		}
		if(isForceAI != (AttackType.ForceAI == skill.attackType))
		{
			return false;
		}
		if(!_dicAiSkillInfo.ContainsKey(skillId))
		{
			return false;
		}
		if(!_dicAllSkillInfo.ContainsKey(skillId))
		{
			return false;
		}
		if(!SkillIsCooled(skillId))
		{
			return false;
		}
		// The random roll is drawn before the shape and buff checks, so a skill that fails later
		// still uses up a random value.
		if(!MTRandom.IsSelect(skill.triggerRate, _random))
		{
			return false;
		}
		if(!FightSkill.CanUseInShape(skill, _shapeId))
		{
			return false;
		}
		if(IsWorkBuffType(BuffType.Silence) &&
			!_dicAllSkillInfo[skillId].isPhySkill)
		{
			return false;
		}
		if(IsWorkBuffType(BuffType.Disarm) &&
			_dicAllSkillInfo[skillId].isPhySkill)
		{
			return false;
		}
			
		AiSkillInfo aiSkillInfo = _dicAiSkillInfo[skillId];
		// HP ratio and missing HP go to the AI rule. Example: 300 of 1000 HP gives 0.3 and 700.
		float percent = 
			(float)_fightInfo.curHp / (float)_fightInfo.maxHp;
		int lossHp = _fightInfo.maxHp - _fightInfo.curHp;
			
		return aiSkillInfo.Use(percent, lossHp, param);
	}
		
	void UpdateForceAI(AITriggerType aiTriggerType, object param = null)
	{
		if(_isDie)
		{
			return;
		}
		if(!_isBattling)
		{
			return;
		}
		if(!_isOpenForceAi)
		{
			return;
		}
			
		// The count is read once before the loop. Every forced AI skill whose trigger type matches
		// and that passes IsTriggerAiSkill is cast, so several can fire in one call.
		for(int i = _listForceAiSkillId.Count, k = 0; k < i; ++k)
		{
			int id = _listForceAiSkillId[k];
			Skill skill = 
				CsharpSingleton<DataLoad>.Instance.GetSkill(id);
			if(null == skill)
			{
				continue;
			}
			if(aiTriggerType != FightSkill.GetAITriggerType(skill.aiType))
			{
				continue;
			}
			if(IsTriggerAiSkill(id, true, param))
			{
				SkillUseCd(id);
				FightSkill fightSkill = new FightSkill(_random.Next(), 
					this,
					skill,
					GetSkillLv(skill.id),
					null);
				fightSkill.EnterPreAttack();
				fightSkill.EnterAttack();
				_listFightSkill.Add(fightSkill);
			}
		}
	}
		
	void UpdateSkill()
	{
		// Ended skills are removed before the update pass, so skills that end during this pass
		// stay until the next call.
		_listFightSkill.RemoveAll(fightSkill => fightSkill.isEnd);
			
		for(int i = 0; i < _listFightSkill.Count; ++i)
		{
			if(null != _listFightSkill[i])
			{
				_listFightSkill[i].Update();
			}
		}
	}
#endregion
	
	#region 特殊技能
	/// <summary>
	/// Skill types with no branch here do nothing. A charge skill ends the charge through
	/// SkillChargeEnd.
	/// </summary>
	public void DealSpecialSkill(Skill skill)
	{
		if(SkillType.Summon == skill.skillType)
		{
			SkillSummon(skill);
		}
		else if(SkillType.Guard == skill.skillType)
		{
			SkillGuard(skill);
		}
		else if(SkillType.Switch == skill.skillType)
		{
			SkillSwitch(skill);
		}
		else if(SkillType.Flee == skill.skillType)
		{
			SkillFlee(skill);
		}
		else if(SkillType.Charge == skill.skillType)
		{
			SkillChargeEnd();
		}
	}
	
	/// <summary>
	/// 获得保护角色Id列表
	/// </summary>
	public List<int> GetGuardIdList()
	{
		List<int> idList = new List<int>();
		// A profession id is added for every guard that has a master ectype; guards without one
		// are skipped.
		List<CPVPPlayer> guardList = GetGuardList();
		for(int i = 0; i < guardList.Count; i++)
		{
			CPVPPlayer guard = guardList[i];
			if(guard == null)
			{
				continue;
			}
			if(guard.GetMasterEctype() == null)
			{
				continue;
			}
			idList.Add((int)guard.GetMasterEctype().Profession);
		}
		return idList;
	}
	
	public List<CPVPPlayer> GetGuardList()
	{
		List<CPVPPlayer> guardList = new List<CPVPPlayer>();
		bool isExistGuard = false;
		// Owning any Guard skill adds all three siege guard groups in order. Without one the list
		// is empty.
		foreach(int skillId in _dicAllSkillInfo.Keys)
		{
			Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
			if(skill == null)
			{
				continue;
			}
			if(skill.skillType == SkillType.Guard)
			{
				isExistGuard = true;
				break;
			}
		}
		if(isExistGuard)
		{
			guardList.AddRange(CsharpSingleton<SiegeData>.Instance.mSiegeGuardsOne);
			guardList.AddRange(CsharpSingleton<SiegeData>.Instance.mSiegeGuardsTwo);
			guardList.AddRange(CsharpSingleton<SiegeData>.Instance.mSiegeGuardsThree);
		}
		return guardList;
	}
	
	void SkillGuard(Skill skill)
	{
		if(skill == null || 
			skill.skillType != SkillType.Guard)
		{
			return;
		}
			
		List<CPVPPlayer> guardList = null;
		// _guardCount picks the group: 1, 2 and 3 select groups one to three. It is incremented
		// even when no group is found, so any other value, including 4 or more, summons nothing.
		if(_guardCount == 1)
		{
			guardList = CsharpSingleton<SiegeData>.Instance.mSiegeGuardsOne;
		}
		else if(_guardCount == 2)
		{
			guardList = CsharpSingleton<SiegeData>.Instance.mSiegeGuardsTwo;
		}
		else if(_guardCount == 3)
		{
			guardList = CsharpSingleton<SiegeData>.Instance.mSiegeGuardsThree;
		}
			
		_guardCount++;
			
		if(null == guardList)
		{
			return;
		}
			
		List<PSBattleRole> listRole = new List<PSBattleRole>();
		for(int i = 0; i < guardList.Count; i++)
		{
			CPVPPlayer guard = guardList[i];
			if(guard == null)
			{
				continue;
			}
			if(guard.GetMasterEctype() == null)
			{
				continue;
			}
			PSBattleRole summonRole = null;
			if(_isLeftRole)
			{
				summonRole = _ectypeCommon.
					GetLeftSummonClone((int)guard.GetMasterEctype().Profession,
						GetSkillLv(skill.id),
						0,
						guard);
			}
			else
			{
				summonRole = _ectypeCommon.
					GetRightSummonClone((int)guard.GetMasterEctype().Profession,
						GetSkillLv(skill.id),
						0,
						guard);
			}
			if(null == summonRole)
			{
				continue;
			}
			summonRole.showName = guard.Name;
			summonRole.decharation = guard.Decharation;
			listRole.Add(summonRole);
		}
		
		if(_isLeftRole)
		{
			_ectypeCommon.listLeftCloneSummon.Sort();
		}
		else
		{
			_ectypeCommon.listRightCloneSummon.Sort();
		}
			
		// Clones use even seqId values 2, 4, 6…, and fightInfo.seq is one less (1, 3, 5…). After
		// the increment, _guardCount - 1 equals the count that chose the group, and it selects the
		// defender point row.
		int seqId = 2;
		listRole.Sort();
		for(int i = 0; i < listRole.Count; ++i)
		{
			// Each clone is assumed to be a PSBattleSummoner; SetOwner is called on it after the
			// cast.
			PSBattleRole summonRole = listRole[i] as PSBattleRole;
			Transform point =
				_ectypeCommon.defenderInfo.GetPoint(_guardCount - 1, seqId);
			summonRole.transform.parent = _mTrans.parent;
			summonRole.rolePos = point.position;
			summonRole.transform.rotation = point.rotation;
			(summonRole as PSBattleSummoner).SetOwner(this);
			summonRole.fightInfo.seq = seqId - 1;
				
			PSBattleRole firstRole = !_isLeftRole ?
				_ectypeCommon.GetLeftMinRole() :
				_ectypeCommon.GetRightMinRole();
			if(null != firstRole)
			{
				summonRole.SetLookAtRole(firstRole);
				summonRole.RunToAttackPoint(firstRole.rolePos, false);
			}
				
			summonRole.EnterBattleScene();
			summonRole.EnterBattleState();
			summonRole.UseAttackCD();
			summonRole.ShowDecharation();
			summonRole.On_Die += OnSummonDie;
			seqId += 2;
		}
	}
		
	/// <summary>
	/// 获得召唤Id列表
	/// </summary>
	/// <returns>The summon identifier list.</returns>
	public List<int> GetSummonId()
	{
		List<int> idList = new List<int>();
		foreach(int skillId in _dicAllSkillInfo.Keys)
		{
			Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
			if(skill==null)
				continue;
			if(skill.skillType != SkillType.Summon)
				continue;
			// listSpecial needs at least four entries. Every entry from index 3 on is a summon id.
			// Skills with fewer entries log an error and are skipped.
			int totalSpecialValue = skill.listSpecial.Count;
			if (totalSpecialValue < 4) {
				Debug.LogError("Please Check SpecialValue, skill id is " + skill.id.ToString());
				continue;
			}
			for (int i=3; i<totalSpecialValue; i++) {
				idList.Add(skill.listSpecial[i]);
			}
		}
		return idList;
	}

	void SkillSummon(Skill skill)
	{
		if(skill == null || 
			skill.skillType != SkillType.Summon)
		{
			return;
		}

		int totalSpecialValue = skill.listSpecial.Count;
		if(totalSpecialValue < 4) {
			Debug.LogError("Please Check SpecialValue, skill id is " + skill.id.ToString());
			return;
		}
			
		// 召唤生物总数量
		int totalSummonNum = skill.listSpecial[2];
		// _listJustNowSummonRole holds only the summons made by this cast.
		_listJustNowSummonRole.Clear();
			
		// 如果召唤数量上限已达,就把我方最前的召唤生物踢出去
		if(_isPVP)
		{
			// At the cap, one existing summon from GetOwnSummon is forced to die to make room,
			// before the vacancy check.
			if(_arenaCommon.GetOwnSummonNum(this) >= totalSummonNum)
			{
				PSBattleRole role = _arenaCommon.GetOwnSummon(this);
				if(null != role)
				{
					role.ForceDie();
				}
			}
		
			// 如果召唤出来的生物找不到落点,则不进行召唤
			if(!_arenaCommon.IsExistVacantSeq(!_isLeftRole, GetMineList()))
			{
				return;
			}
		}
		else
		{
			if(_ectypeCommon.GetOwnSummonNum(this) >= totalSummonNum)
			{
				PSBattleRole role = _ectypeCommon.GetOwnSummon(this);
				if(null != role)
				{
					role.ForceDie();
				}
			}
		
			// 如果召唤出来的生物找不到落点,则不进行召唤
			if(!_ectypeCommon.IsExistVacantSeq(false, GetMineList()))
			{
				return;
			}
		}
			
        // A front enemy role is required; without one no summon is made and On_Summon is not
        // raised.
        PSBattleRole firstRole = null;
		if(_isPVP)
		{
			firstRole = !_isLeftRole ?
				_arenaCommon.GetLeftMinRole() :
				_arenaCommon.GetRightMinRole();
		}
		else
		{
			firstRole = !_isLeftRole ?
				_ectypeCommon.GetLeftMinRole() :
				_ectypeCommon.GetRightMinRole();
		}
		if(null == firstRole)
		{
			return;
		}
			
		List<int> sameTypeIds = new List<int>();
        for (int i=3; i<totalSpecialValue; i++) {
            sameTypeIds.Add(skill.listSpecial[i]);
        }
		// 依次开始召唤
		for(int i = 0; i < sameTypeIds.Count; ++i)
		{
			int id = sameTypeIds[i];
			Summon summon = 
				CsharpSingleton<DataLoad>.Instance.GetSummon(id);
			if(null == summon)
			{
				continue;
			}
				
				
			int seq = 0;
			float orderDistance = 0;
			PSBattleRole summonRole = null;
			if(_isPVP)
			{
				// Summoning stops once the cap is reached again or no seat is free (seq 0). A
				// missing summon entry or a failed clone only skips that id.
				if(_arenaCommon.GetOwnSummonNum(this) >= totalSummonNum)
				{
					break;
				}
				seq = _arenaCommon.GetBestSummonSeq(false,
						GetMineList(),
						summon.attackRange,
						out orderDistance);
				if(0 == seq)
				{
					break;
				}
			
				if(_isLeftRole)
				{
					summonRole = _arenaCommon.GetLeftSummonClone(id,
							GetSkillLv(skill.id), orderDistance, null);
				}
				else
				{
					summonRole = _arenaCommon.GetRightSummonClone(id,
							GetSkillLv(skill.id), orderDistance, null);
				}
			}
			else
			{	
				if(_ectypeCommon.GetOwnSummonNum(this) >= totalSummonNum)
				{
					break;
				}
				seq = _ectypeCommon.GetBestSummonSeq(!_isLeftRole,
						GetMineList(),
						summon.attackRange,
						out orderDistance);
				if(0 == seq)
				{
					break;
				}
			
				if(_isLeftRole)
				{
					summonRole = _ectypeCommon.GetLeftSummonClone(id,
							GetSkillLv(skill.id), orderDistance, null);
				}
				else
				{
					summonRole = _ectypeCommon.GetRightSummonClone(id,
							GetSkillLv(skill.id), orderDistance, null);
				}
			}
				
			if(null == summonRole)
			{
				continue;
			}
			PSBattleSummoner psbs = summonRole as PSBattleSummoner;
			psbs.SetOwner(this);
			// The summon takes attributes from this role's base attributes, using the summon
			// entry's inherit data.
			psbs.Inherit(baseAttribute, summon.inherit);
				
			summonRole.fightInfo.seq = seq;
				
			// The spawn point is the front enemy's hit position, moved back by the summon's base
			// attack distance along the way line; the sign flips with the side. Non-PVP right-side
			// summons use the defender point for this group and seq instead.
			Vector3 position = firstRole.beHitPos;
			position -= (_isLeftRole ? 1 : -1)
				* summonRole.baseAttackDist
					* _wayLine.GetDirection(position);
			
			if (!_isPVP && !_isLeftRole) {
				PSDefenderInfo defenderInfo = CsharpSingleton<PSEctypeCommon>.Instance.defenderInfo;
				if(null != defenderInfo)
				{
					position = defenderInfo.GetPoint(_groupId, seq).position;
				}
			}
				
			summonRole.transform.parent = _mTrans.parent;
			summonRole.transform.rotation = _mTrans.rotation;
			summonRole.rolePos = position;

			summonRole.SetLookAtRole(firstRole);
			summonRole.RunToAttackPoint(position, false);

			summonRole.EnterBattleScene();
			summonRole.EnterBattleState();
			summonRole.InitAttackCD();
			summonRole.UseStartSkill();
			summonRole.On_Die += OnSummonDie;
			_listJustNowSummonRole.Add(summonRole);
		}
		// Raised after the loop however many summons were made, including none.
		if(null != On_Summon)
		{
			On_Summon(this);
		}
	}
		
	void SkillSwitch(Skill skill)
	{
		if(null == skill)
		{
			return;
		}
		if(SkillType.Switch != skill.skillType)
		{
			return;
		}
		if(null != On_Switch)
		{
			On_Switch(this, skill.id);
		}
	}
		
	/// <summary>
	/// Fleeing pauses every AI skill timer and then deactivates the object, which also stops
	/// coroutine-based text while hidden. SkillFleeEnd reverses this.
	/// </summary>
	void SkillFlee(Skill skill)
	{
		if(skill == null || skill.skillType != SkillType.Flee)
		{
			return;
		}
			
		_isFlee = true;
			
		IEnumerator<AiSkillInfo> enumerator = 
			_dicAiSkillInfo.Values.GetEnumerator();
		while(enumerator.MoveNext())
		{
			AiSkillInfo aiSkillInfo = enumerator.Current;
			aiSkillInfo.Pause();			
		}
		enumerator.Dispose();
			
		gameObject.SetActive(false);
		if(null != On_Flee)
		{
			On_Flee();
		}
	}
		
	public void SkillFleeEnd()
	{
		_isFlee = false;
		// The object is reactivated before moving back to rolePos, and only then are the AI timers
		// resumed.
		gameObject.SetActive(true);
		RunToAttackPoint(rolePos, false);
			
		IEnumerator<AiSkillInfo> enumerator = 
			_dicAiSkillInfo.Values.GetEnumerator();
		while(enumerator.MoveNext())
		{
			AiSkillInfo aiSkillInfo = enumerator.Current;
			aiSkillInfo.Resume();			
		}
		enumerator.Dispose();
	}
	
	public void SkillCharge(Skill skill,
		PSBattleRole targetRole,
		float duration)
	{
		if(null == skill)
		{
			return;
		}
		if(skill.skillType != SkillType.Charge)
		{
			return;
		}
		if(null == targetRole)
		{
			return;
		}
			
		// Start time, fixed start time, duration and target are all stored before the state
		// switches to Charge. A missing skill, wrong type or null target leaves the role's state
		// unchanged.
		_chargeStartTimePoint = _pauseTimer.time;
		_chargeStartFixedTimePoint = _pauseTimer.fixedTime;
		_chargeDuration = duration;
		_chargeTargetRole = targetRole;
		ChangeState(State.Charge);
	}
#endregion
}
