/// <summary>
/// Three camera animation names as string constants, which are compile-time values inlined at each
/// use.
/// </summary>
public static class CameraAnimation
{
    public const string Swing = "CreateRoleRotate";
    public const string ToLM = "CreateRoleLM";
    public const string ToBL = "CreateRoleBL";
}
