/*
 * Sets up a leader battler from the player's hero of the matching profession. It fills in stats,
 * HP and MP, job data, and one merged skill dictionary. It also keeps the highest hero power seen,
 * for later checks.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PSBattleLeader : PSBattleBattler
{
	private CPlayer _cPlayer = null;

	protected override void InitJobProperty (CPlayer cPlayer)
	{
		// Base initialization runs first; this override then fills in the leader-specific fields.
		base.InitJobProperty(cPlayer);
		
		_cPlayer = cPlayer;
		
		_fightInfo.roleType = RoleType.Leader;
		// For a leader, id doubles as the job id used for every lookup below.
		_fightInfo.jobId = _fightInfo.id;

		Job jobInfo = CsharpSingleton<DataLoad>.Instance.GetJob(_fightInfo.jobId);
		// A missing job or hero ends setup early, leaving HP, MP and skills uninitialized.
		if (jobInfo == null)
		{
			return;
		}

		CHero cHero = cPlayer.GetMasterFromProfession(_fightInfo.jobId, IsLoadRoleDataFromPvp() ? cPlayer.PvPArray : cPlayer.PvEArray);
		if (cHero == null)
		{
			return;
		}

		_fightInfo.level = cHero.Level;
		
		_checkMaxBasePower = cHero.Power;
		
		baseAttribute = HeroAttribute.CreateFromHero(cHero);
		// The fight attributes are a clone, so in-battle changes leave baseAttribute intact.
		fightAttribute = baseAttribute.Clone() as HeroAttribute;
		// Pve Pvp 	 
		int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
		int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
		// PvP scales max HP and truncates the result; a ratio of 1.5 would turn 1000 into 1500.
		if (_isPVP)
		{
			maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
		}
		InitHp(maxHp, maxHp);
		InitMp(initMp);
		
		_bornSkillId = jobInfo.BornSkill;
		// For example, an AttackRange of 6 gives 5.
		_baseAttackDist = jobInfo.AttackRange / 1.2f;
		_fightAttackDist = _baseAttackDist;
		_fightInfo.beHitPer = jobInfo.BeHitMana;
		_jobLocationType = jobInfo.JobLoaction;
		_modelName = jobInfo.Model;
		_mass = jobInfo.Mass;

		// Outside PvP, the first leader initialized takes the ectype's start skill and resets it
		// to 0, so it is granted only once.
		if (!_isPVP && FightSkill.ValidSkillId(_ectypeCommon.startSkillId))
		{
			_listStartSkillId.Add(_ectypeCommon.startSkillId);
			_ectypeCommon.startSkillId = 0;
		}

		// Merge order: hero skills with their levels, then equip and amulet skills at level 1,
		// then kizuna skills with a positive level, then solo challenge items. Later writes win
		// for duplicate ids.
		Dictionary<int, int> dicSkillId = new Dictionary<int, int>();
		foreach (KeyValuePair<int, ObscuredInt> pairTemp in cHero.SkillDict)
		{
			dicSkillId[pairTemp.Key] = (int)pairTemp.Value;
		}
		foreach (int skillIdTemp in cHero.ListEquipSkillId)
		{
			dicSkillId[skillIdTemp] = 1;
		}
		
		foreach (int skillIdTemp in cHero.ListAmuletSkillId)
		{
			dicSkillId[skillIdTemp] = 1;
		}

		Dictionary<int, int> kizunaSkill;
		if (_isPVP)
		{
			kizunaSkill = _arenaCommon.GetKizunaSkillDic(_isLeftRole, _fightInfo.jobId);
		}
		else
		{
			kizunaSkill = _ectypeCommon.GetKizunaSkillDic(_isLeftRole, _fightInfo.jobId);
		}

		foreach (KeyValuePair<int, int> pairTemp in kizunaSkill)
		{
			if (pairTemp.Value > 0)
			{
				dicSkillId[pairTemp.Key] = pairTemp.Value;
			}
		}

		InitSoloChallengeItemSkill(cPlayer, ref dicSkillId);
		
		InitAllSkill(dicSkillId);
	}

    /// <summary>
    /// Applies only to solo challenge ectypes. Each SingleGainUse item with a positive count and
    /// known item data grants the skill in its SpecialValue at level 1.
    /// </summary>
    private void InitSoloChallengeItemSkill(CPlayer cPlayer, ref Dictionary<int, int> dicSkillId)
    {
        if (PSBattleCommon.ectypeType != EctypeType.Challenge)
        {
            return;
        }

        if (CsharpSingleton<ChallengeData>.Instance.IsSoloType(CsharpSingleton<GlobalSet>.Instance.EctypeId))
        {
            Dictionary<int, CItem> dicItem = cPlayer.GetItemListFromType(ItemType.SingleGainUse);
            foreach (KeyValuePair<int, CItem> pair in dicItem)
            {
                if ((int)pair.Value.ItemNum <= 0)
                {
                    continue;
                }

                ItemData tempItemData = CsharpSingleton<DataLoad>.Instance.GetItemData((int)pair.Value.ItemID);
                if (tempItemData == null)
                {
                    continue;
                }

                int skillID = tempItemData.SpecialValue;
                dicSkillId[skillID] = 1;
            }
        }
    }

	/// <summary>
	/// Re-reads the hero's power and keeps the larger value. Does nothing before initialization or
	/// when the hero can't be found.
	/// </summary>
	public override void CalculateCheckBasePower()
	{
		if (_cPlayer == null)
		{
			return ;
		}
		
		CHero cHero = _cPlayer.GetMasterFromProfession(_fightInfo.jobId, IsLoadRoleDataFromPvp() ? _cPlayer.PvPArray : _cPlayer.PvEArray);
		if (cHero == null)
		{
			return;
		}
		
		int basePower = cHero.Power;
		if (basePower > _checkMaxBasePower)
		{
			_checkMaxBasePower = basePower;
		}
	}
	
	/// <summary>
	/// Marks the leader as arrived and its born skill as pending, then stores the target and enters
	/// TryAttack.
	/// </summary>
	public void StartBornSkill(Vector3 attackPos)
	{
		_isArrive = true;
		_isBorning = true;
		_isBornSkill = true;
		_attackPos = attackPos;
		
		ChangeState(State.TryAttack);
	}
}
