/// <summary>
/// Role states Idle to Attack numbered 0 to 4. None is -1, so default(RoleStateType) is Idle, not
/// None.
/// </summary>
public enum RoleStateType
{
    None = -1,

    Idle = 0,
    Run = 1,
    BeHit = 2,
    PreAttack = 3,
    Attack = 4,
}
