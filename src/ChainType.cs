/// <summary>
/// Chain kinds with explicit values: None 0, Life 1, Damage 2, Buff 3.
/// </summary>
public enum ChainType
{
    None = 0,

    Life = 1,
    Damage = 2,
    Buff = 3,
}
