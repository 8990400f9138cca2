/*
 * Sets up a retinue battler from the hero at its index in the player's PvP or PvE array. It works
 * like the leader, but takes the job from the hero's profession and adds no start or
 * challenge-item skills.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PSBattleRetinue : PSBattleBattler
{
	private CPlayer _cPlayer = null;

	protected override void InitJobProperty (CPlayer cPlayer)
	{
		base.InitJobProperty(cPlayer);

		_cPlayer = cPlayer;

		_fightInfo.roleType = RoleType.Retinue;

		// Here id is an index into the hero array, not a job id.
		CHero cHero = cPlayer.GetRetinueFromIndex(_fightInfo.id, IsLoadRoleDataFromPvp() ? cPlayer.PvPArray : cPlayer.PvEArray);
		if (cHero == null)
		{
			return;
		}
		
		_fightInfo.jobId = (int)cHero.Profession;
		_fightInfo.level = cHero.Level;
		
		_checkMaxBasePower = cHero.Power;

		baseAttribute = HeroAttribute.CreateFromHero(cHero);
		fightAttribute = baseAttribute.Clone() as HeroAttribute;
		// Pve Pvp 	 
		int maxHp = (int)fightAttribute.GetClampValue(AttrType.MaxHp);
		int initMp = (int)fightAttribute.GetClampValue(AttrType.InitMp);
		if (_isPVP)
		{
			maxHp = (int)(maxHp * PSBattleSetting.pvpHpRatio);
		}
		InitHp(maxHp, maxHp);
		InitMp(initMp);
		
		Job jobInfo = CsharpSingleton<DataLoad>.Instance.GetJob(_fightInfo.jobId);
		if (jobInfo == null)
		{
			return;
		}

		_baseAttackDist = jobInfo.AttackRange / 1.2f;
		_fightAttackDist = _baseAttackDist;
		_fightInfo.beHitPer = jobInfo.BeHitMana;
		_jobLocationType = jobInfo.JobLoaction;
		
		_modelName = jobInfo.Model;
		_mass = jobInfo.Mass;
		
		// Merge order: hero skill levels, then equip and amulet skills at level 1, then kizuna
		// skills with a positive level. Later writes win for duplicate ids.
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

		InitAllSkill(dicSkillId);
	}

	/// <summary>
	/// Keeps the highest power seen; does nothing before initialization or when the hero can't be
	/// found.
	/// </summary>
	public override void CalculateCheckBasePower()
	{
		if (_cPlayer == null)
		{
			return;
		}
		
		CHero cHero = _cPlayer.GetRetinueFromIndex(_fightInfo.id, IsLoadRoleDataFromPvp() ? _cPlayer.PvPArray : _cPlayer.PvEArray);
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
}
