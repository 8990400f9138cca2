/// <summary>
/// Animation states numbered 0 to 18. Values 15 to 18 add Skill4 and Ultra2 forms after Fly, so
/// numbers are not grouped by kind.
/// </summary>
public enum AnimationType
{
    Run = 0,
    Idle = 1,
    PreAttack = 2,
    PreSkill = 3,
    PreSkill2 = 4,
    PreSkill3 = 5,
    Attack = 6,
    Skill = 7,
    Skill2 = 8,
    Skill3 = 9,
    PreUltra = 10,
    Ultra = 11,
    BeHit = 12,
    Win = 13,
    Fly = 14,
    PreSkill4 = 15,
    Skill4 = 16,
    PreUltra2 = 17,
    Ultra2 = 18,
}
