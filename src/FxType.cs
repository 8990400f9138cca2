/// <summary>
/// None is 0, no effect placement.
/// </summary>
public enum FxType
{
    None = 0,

    //原地
    Stand = 1,
    //跟随
    Follow = 2,
    //追踪
    Trace = 3,
    //全屏2D
    Full2D = 4,
    //固定位置追踪
    FixedTrace = 5,
}
