/*
 * Singleton that collects prayed skill levels through AddSkill. ParseSkill then sorts them into
 * halo and equip dictionaries, and ClearAllData empties all three.
 */
using System.Collections.Generic;

public class PSBattlePrayData : CsharpSingleton<PSBattlePrayData>
{
	private Dictionary<int, int>	_dicAllSkill		= new Dictionary<int, int>();		//	   [skillId, level]
	public Dictionary<int, int>		dicHaloSkill		{ get { return _dicHaloSkill; } }
	private Dictionary<int, int>	_dicHaloSkill		= new Dictionary<int, int>();		//      [skillId, level]
	public Dictionary<int, int>		dicEquipSkill		{ get { return _dicEquipSkill; } }
	private Dictionary<int, int>	_dicEquipSkill		= new Dictionary<int, int>();	    //      [skillId, level]

	public void AddSkill(int skillId, int level)
	{
		if (!FightSkill.ValidSkillId(skillId))
		{
			return;
		}

		// A level of zero or below removes the skill instead of storing it.
		if (level <= 0)
		{
			_dicAllSkill.Remove(skillId);
		}
		else
		{
			_dicAllSkill[skillId] = level;
		}
	}

	public void ParseSkill()
	{
		// Iterates over a snapshot, because the loop writes donated skills into _dicAllSkill.
		Dictionary<int, int> allSkill = new Dictionary<int, int>(_dicAllSkill);
		foreach (KeyValuePair<int, int> pair in allSkill)
		{
			Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(pair.Key);
			if (skill == null)
			{
				continue;
			}

			// Only halo skills expand their donated list. Each donated skill takes the parent's
			// level and is filed by its own type, but is not expanded itself in this pass. Halo
			// and equip entries are never removed here; they build up until ClearAllData.
			if (skill.skillType == SkillType.Halo)
			{
				_dicHaloSkill[pair.Key] = pair.Value;
			}
			else
			{
				_dicEquipSkill[pair.Key] = pair.Value;
				continue;
			}

			for (int i = 0; i < skill.listDonateSkillId.Count; ++i)
			{
				int skillId = skill.listDonateSkillId[i];
				Skill itemSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
				if (itemSkill == null)
				{
					continue;
				}

				_dicAllSkill[skillId] = pair.Value;
				if (itemSkill.skillType == SkillType.Halo)
				{
					_dicHaloSkill[skillId] = pair.Value;
				}
				else
				{
					_dicEquipSkill[skillId] = pair.Value;
				}
			}
		}
	}

	public void ClearAllData()
	{
		_dicAllSkill.Clear();
		_dicHaloSkill.Clear();
		_dicEquipSkill.Clear();
	}
}
