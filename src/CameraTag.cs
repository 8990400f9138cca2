/// <summary>
/// Camera tags with None at -1. MainCity at 0 and the UI_ entries 1 to 30 run without gaps, so
/// every tag except None falls in 0 to 30.
/// </summary>
public enum CameraTag
{
    None = -1,

    MainCity = 0,
    UI_MainCity = 1,
    UI_Personal = 2,
    UI_Title = 3,
    UI_Embattle = 4,
    UI_Profession = 5,
    UI_Bag = 6,
    UI_Task = 7,
    UI_Mail = 8,
    UI_Gacha = 9,
    UI_Shop = 10,
    UI_Tower = 11,
    UI_Arena = 12,
    UI_Guild = 13,
    UI_Siege = 14,
    UI_ActivityEctype = 15,
    UI_Rank = 16,
    UI_Sign = 17,
    UI_Activity = 18,
    UI_Book = 19,
    UI_Pay = 20,
    UI_Chat = 21,
    UI_FastSetArry = 22,
    UI_Friend = 23,
    UI_GoldTouch = 24,
    UI_FirstPayAward = 25,
    UI_GuildEctype = 26,
    UI_Ectype = 27,
    UI_Achievement = 28,

    UI_COC = 29,
    UI_Challenge = 30,
}
