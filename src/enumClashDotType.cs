/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum enumClashDotType
{
    None,                //无类型
    PointGeneric,        //朝廷据点
    PointBLBC,           //体地据点
    PointLMBC,           //冰地据点
    PointSource,         //根源
    PointBridge,         //桥
}
