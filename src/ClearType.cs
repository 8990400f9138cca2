/// <summary>
/// Values are matched by number.
/// </summary>
public enum ClearType
{
    None = 0,

    //不能驱散
    UnClear = 1,
    //不能移除
    UnRemove = 2,
    //不能删除
    UnDelete = 3,
}
