// the clips are named as the AnimationType members: "Run", "Idle", "Win" ...
public static class AnimationName
{
    public static string GetAnimationName(AnimationType type)
    {
        return type.ToString();
    }
}
