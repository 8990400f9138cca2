/*
 * Fills a monster skill entry with the name and description from the skill table and passes the id
 * and level to the SkillIcon; an unknown skill id leaves the entry unchanged.
 */
using UnityEngine;

public class UI_MonsterSkillDesIcon : MonoBehaviour
{

	[SerializeField]private UILabel _LabelSkillTip;
	[SerializeField]private UILabel _LabelSkillName;
	[SerializeField]private SkillIcon _skillIcon;


	public void Init(int skillId,int level)
	{
		Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if (null == skill)
			return;

		_LabelSkillName.SetTextEx(skill.name);
		_LabelSkillTip.SetTextEx(skill.skillDesc);
		_skillIcon.Init(skillId,level);

	}

}
