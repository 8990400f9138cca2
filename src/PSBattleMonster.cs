/// <summary>
/// Adds no members; behaves exactly as its PSBattleDefender base.
/// </summary>
public class PSBattleMonster : PSBattleDefender
{
}
