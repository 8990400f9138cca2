/*
 * Fills one skill entry with the name, description and icon for a given skill id and level.
 */
using UnityEngine;

public class UI_SiegeSkillIcon : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelSkillTip;
    [SerializeField]
    private UILabel _LabelSkillName;
    [SerializeField]
    private SkillIcon _skillIcon;
    public void Init(int skillId, int level)
    {
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        // An unknown id leaves the entry's previous contents in place.
        if (skill == null)
        {
            return;
        }
        _LabelSkillName.SetTextEx(skill.name);
        _LabelSkillTip.SetTextEx(skill.skillDesc);
        _skillIcon.Init(skillId, level, 0, 0);
    }
}
