// resource item ids, in the order that SceneCommon.ShowReward takes their amounts
public static class EitemType
{
    public const int GOLD = 1;
    public const int REPUTATION = 2;
    public const int HERO_EXPERIENCE = 3;
    public const int GOLD_GEM = 4;
    public const int STARSTONE = 5;
}
