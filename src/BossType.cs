/// <summary>
/// Boss kinds as numbers: None is 0, Glod is 1 and Silver is 2.
/// </summary>
public enum BossType
{
    None = 0,
    Glod = 1,
    Silver = 2,
}
