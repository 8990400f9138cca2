using UnityEngine;

/// <summary>
/// One row of the skill-learning table, stored by profession (ProIndex) and then by Level.
/// GetSkillLearnLv counts a skill slot only when its paired level is above zero.
/// </summary>
public class SkillStudy
{
    public int Id;
    /// <summary> 职业索引<summary>
    public int ProIndex;
    /// <summary> 开启等级<summary>
    public int Level;
    /// <summary> 物理技能1<summary>
    public int Skill1;
    /// <summary> 技能1等级<summary>
    public int SkillLv1;
    /// <summary> 物理技能2<summary>
    public int Skill2;
    /// <summary> 技能2等级<summary>
    public int SkillLv2;
    /// <summary> 法术1<summary>
    public int Skill3;
    /// <summary> 法术1等级<summary>
    public int SkillLv3;
    /// <summary> 法术2<summary>
    public int Skill4;
    /// <summary> 法术2等级<summary>
    public int SkillLv4;
    /// <summary> 连线技能1<summary>
    public int Skill5;
    /// <summary> 技能3等级<summary>
    public int SkillLv5;
    /// <summary> 连线技能2<summary>
    public int Skill6;
    /// <summary> 技能4等级<summary>
    public int SkillLv6;
    /// <summary> 连线必杀<summary>
    public int UltraSkill;
    /// <summary> 连线必杀等级<summary>
    public int UltraSkillLv;
}
