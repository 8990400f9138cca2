/*
 * Fills one statistics row for a role: a head icon from job data, damage and healing numbers
 * counted up from zero, and bars filled to the role's share of the group maximum.
 */
using UnityEngine;

public class UI_BattlerStatisticsIcon : MonoBehaviour
{
    #region 序列化参数
    [SerializeField]
    private HeroHeadIcon _HeroIcon;
    [SerializeField]
    private UILabel _LabelExportDamage;
    [SerializeField]
    private UILabel _LabelExportCure;
    [SerializeField]
    private UISprite _SpriteExportDamage;
    [SerializeField]
    private UISprite _SpriteExportCure;
    [SerializeField]
    private UILabel _LabelName;
    #endregion
    #region 主体逻辑
    public void Init(FightStatisticInfo info, PSBattleRole battle, StatisticMaxInfo Maxinfo)
    {
        // Null input or an unknown job leaves the row as it was.
        if (info == null || null == battle)
        {
            return;
        }
        var jobData = CsharpSingleton<DataLoad>.Instance.GetJob(battle.fightInfo.jobId);
        if (jobData == null)
        {
            return;
        }
        _HeroIcon.Init(jobData.Star, battle.fightInfo.level, 0, jobData.Head, (JobLocationType)jobData.JobLoaction, battle.fightInfo.id);
        // Totals of 10 or less are shown as 0, in both the label and the bar.
        StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNumWithOutSign(_LabelExportDamage, 0, info.exportDamage > 10 ? info.exportDamage : 0));
        StartCoroutine(CsharpSingleton<UICommom>.Instance.TweeenNumWithOutSign(_LabelExportCure, 0, info.exportCure > 10 ? info.exportCure : 0));
        // Example: damage 500 against MaxExportDamage 2000 fills the bar to 0.25; damage 8 fills
        // it to 0.
        StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenSpriteFillamount(_SpriteExportDamage, 0f, (info.exportDamage > 10 ? info.exportDamage : 0) * 1f / Maxinfo.MaxExportDamage, 1f, null));
        StartCoroutine(CsharpSingleton<UICommom>.Instance.TweenSpriteFillamount(_SpriteExportCure, 0f, (info.exportCure > 10 ? info.exportCure : 0) * 1f / Maxinfo.MaxExportCure, 1f, null));
        // The name shows only for helper roles or in Raid battles.
        _LabelName.SetActiveEx(battle.fightInfo.roleType == RoleType.Helper || PSBattleCommon.ectypeType == EctypeType.Raid);
        _LabelName.SetTextEx(battle.showName);
    }
    public void Empty()
    {
        this.SetActiveEx(false);
    }
    #endregion
}
