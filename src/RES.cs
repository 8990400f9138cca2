/// <summary>
/// Resource kinds whose values are enumItemID item ids, so each converts directly to its item id.
/// </summary>
public enum RES
{
    RES_GOLD = enumItemID.Gold,
    RES_DIAMOND = enumItemID.Diamond,
    RES_ARENACOIN = enumItemID.ArenaHornor,
    RES_GUILDCONTRIBUTION = enumItemID.GuildHornor,
    RES_HERO_COIN = enumItemID.EXP,
}
