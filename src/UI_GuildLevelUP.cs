/*
 * Fills a before-and-after comparison for a guild level-up: level, member limit, shop level and
 * sign-in contribution, plus the new level's text. Init reads the current level from GuildData and
 * looks up config rows for the previous and current levels. Close hides the panel.
 */
using UnityEngine;

/// <summary>
/// 军团升级界面
/// </summary>
public class UI_GuildLevelUP : MonoBehaviour
{
    [SerializeField]
    UILabel _LabelLevelBefore;
    [SerializeField]
    UILabel _LabelLevelNow;

    [SerializeField]
    UILabel _LabelLevelLimitBefore;
    [SerializeField]
    UILabel _LabelLevelLimitNow;

    [SerializeField]
    UILabel _LabelShopLevelBefore;
    [SerializeField]
    UILabel _LabelShopLevelNow;

    [SerializeField]
    UILabel _LabelSignBefore;
    [SerializeField]
    UILabel _LabelSignNow;

    [SerializeField]
    UILabel _LabelShowText;
    //军团旧等级(升级前的等级)
    public int OldLevel;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The previous level is taken as one below the current one, so a GuildLevel of 5 shows 4
        // as before.
        OldLevel = CsharpSingleton<GuildData>.Instance.GuildLevel - 1;

        this._LabelLevelBefore.SetTextEx(OldLevel.ToString());
        _LabelLevelNow.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildLevel.ToString());
            
        GuildLevelup levelOld = null;
        GuildLevelup levelNew = null;

        // If either config row is missing, Init returns after setting only the two level labels.
        // The other labels keep whatever text they already had.
        levelOld = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(OldLevel);
        if (levelOld == null)
            return;

        levelNew = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);
        if (levelNew == null)
            return;

        _LabelLevelLimitBefore.SetTextEx(levelOld.Member.ToString());
        _LabelLevelLimitNow.SetTextEx(levelNew.Member.ToString());

        // The shop level labels show the guild levels themselves, not a value from the config row.
        _LabelShopLevelBefore.SetTextEx(OldLevel.ToString());
        _LabelShopLevelNow.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildLevel.ToString());

        _LabelSignBefore.SetTextEx(levelOld.SignContribute.ToString());
        _LabelSignNow.SetTextEx(levelNew.SignContribute.ToString());

        _LabelShowText.SetTextEx(levelNew.LevelText);
    }

    /// <summary>
    /// 关闭自身
    /// </summary>
    public void Close()
    {
        gameObject.SetActiveEx(false);
    }
}
