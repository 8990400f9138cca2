using UnityEngine;

/// <summary>
/// One unlock entry: the hero's head and the skill it has just learned.
/// </summary>
public class UnlockTips : MonoBehaviour
{
    [SerializeField]
    private UITexture _TextureHead;
    [SerializeField]
    private SkillIcon _SkillIcon;
    [SerializeField]
    private UILabel _LabelSkillName;

    public void Init(int jobId, int skillId)
    {
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (null == job || null == skill)
            return;

        _TextureHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(job.Head), true);
        _SkillIcon.Init(skillId);
        _LabelSkillName.SetTextEx(skill.name);
    }
}
