/// <summary>
/// Show kinds numbered 1 to 8 without gaps, with None at 0.
/// </summary>
public enum ShowType
{
    None = 0,

    Ectype = 1,
    GuildEctype = 2,
    Arena = 3,
    Siege = 4,
    Tower = 5,
    Wrestle = 6,    //摔角
    Encounter = 7, //轮转对抗
    Challenge = 8, //挑战副本
}
