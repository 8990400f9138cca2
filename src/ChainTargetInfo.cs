/// <summary> 连线目标信息 </summary>
public class ChainTargetInfo
{
    public ChainTargetType chainTargetType;
    public int chainTargetId;
    public bool isMyself;

    /// <summary>
    /// Stores the three values as given; nothing here checks that isMyself agrees with the target
    /// type or id.
    /// </summary>
    public ChainTargetInfo(ChainTargetType chainTargetType, int chainTargetId, bool isMyself)
    {
        this.chainTargetType = chainTargetType;
        this.chainTargetId = chainTargetId;
        this.isMyself = isMyself;
    }
}
