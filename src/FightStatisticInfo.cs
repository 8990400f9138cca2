/// <summary>
/// 战斗统计信息
/// </summary>
public class FightStatisticInfo
{
    public int exportDamage;
    public int exportCure;
    public int beDamage;
    public int beCure;
    public int curEnergy;
    public int curHp;
    public int maxHp;

    /// <summary>
    /// Takes every value as given, with no checks or clamping.
    /// </summary>
    public FightStatisticInfo(int exportDamage, int exportCure, int beDamage, int beCure, int curEnergy, int curHp, int maxHp)
    {
        this.exportDamage = exportDamage;
        this.exportCure = exportCure;
        this.beDamage = beDamage;
        this.beCure = beCure;
        this.curEnergy = curEnergy;
        this.curHp = curHp;
        this.maxHp = maxHp;
    }

    // 由角色当前状态与其战斗统计组件生成
    public static FightStatisticInfo FromRole(PSBattleRole role)
    {
        if (null == role)
        {
            // A null role yields null, so the result must be checked.
            return null;
        }
        PSBattleStatistic statistic = role.GetComponent<PSBattleStatistic>();
        if (null == statistic)
        {
            // Without a PSBattleStatistic component the four damage and cure totals are 0, while
            // curEnergy takes the role's curMp and the hit points come from its curHp and maxHp.
            return new FightStatisticInfo(0, 0, 0, 0, role.curMp, role.curHp, role.maxHp);
        }
        return new FightStatisticInfo(statistic.exportDamage, statistic.exportCure, statistic.beDamage, statistic.beCure, role.curMp, role.curHp, role.maxHp);
    }
}
