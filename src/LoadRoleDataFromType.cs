/// <summary>
/// None is 0, meaning no source chosen.
/// </summary>
public enum LoadRoleDataFromType
{
    None = 0,
    Pvp,     //例：竞技场及攻城,摔脚 .......
    Pve,     //地图副本等等
}
