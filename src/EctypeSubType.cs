/// <summary>
/// Members after None are numbered in order, so adding one in the middle shifts the rest.
/// </summary>
public enum EctypeSubType
{
    None = 0,
    SoloCure,          //单人治疗
    SoloDefend,        //单人防御
    SoloDamage,        //单人伤害
    TeamCure,          //团队治疗
    TeamKill,          //团队击杀
    TeamAll,
    EctypeSubTypeNone,
}
