/// <summary>
/// 战斗随机（概率单位万分比）
/// </summary>
public static class MTRandom
{
    private static int _seed;
    private static System.Random _random = new System.Random();

    // 设置种子后，未指定随机源的判定按该种子重现
    public static int seed
    {
        get { return _seed; }
        set
        {
            _seed = value;
            _random = new System.Random(value);
        }
    }

    /// <summary>
    /// Draws 0 to 9999 and passes when the draw is below rate, so rate 2500 is a 25% chance; a null
    /// random uses the shared generator from seed.
    /// </summary>
    public static bool IsSelect(int rate, System.Random random)
    {
        return (random ?? _random).Next(10000) < rate;
    }
}
