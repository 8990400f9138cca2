/// <summary>
/// All is 0, so an unset location means every position.
/// </summary>
public enum JobLocationType
{
    All = 0,    ///所有位置
    Defend = 1, ///防守位置
    Physical = 2,   ///物理位置
    Magic = 3,  ///魔法位置
    Cure = 4,   ///治奶位置
}
