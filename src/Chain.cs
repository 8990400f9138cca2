using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary> 连线数据结构 </summary>
public class Chain
{
    /// <summary> 唯一标识  </summary>
    public int id;
    /// <summary> 连线类型 </summary>
    public ChainType chainType;
    /// <summary> 连线特效 </summary>
    public string chainEffect;
    /// <summary> 是否全查看 </summary>
    public bool isAllOwn;
    /// <summary> 连线目标信息列表 </summary>
    public List<ChainTargetInfo> listChainTargetInfo;
}
