/// <summary>
/// Chain target kinds. Only None has an explicit value, so JobProIndex through Owner are 1 to 5 in
/// declaration order.
/// </summary>
public enum ChainTargetType
{
    None = 0,
    JobProIndex,
    MonsterId,
    SummonId,
    Self,
    Owner,
}
