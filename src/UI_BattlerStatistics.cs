/*
 * Fills the end-of-battle statistics panel in three independent groups (self, enemy and helper),
 * each backed by a root object and a list of row icons. Each Init method first clears its group.
 * It then shows the group only if the role and statistic lists are non-empty, equal in length and
 * no longer than the row list, pairing role i with statistic i on row i. OnBtnClose clears all
 * three groups and hides the panel. StatisticMaxInfo carries the maxima that rows divide by to
 * size their bars.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_BattlerStatistics : MonoBehaviour
{
    #region 序列化参数
    [SerializeField]
    private GameObject _SeftGo;
    [SerializeField]
    private GameObject _EnemyGo;
    [SerializeField]
    private GameObject _HelperGo;

    [SerializeField]
    private List<UI_BattlerStatisticsIcon> _SelfHerosList = new List<UI_BattlerStatisticsIcon>();
    [SerializeField]
    private List<UI_BattlerStatisticsIcon> _EnemyHerosList = new List<UI_BattlerStatisticsIcon>();
    [SerializeField]
    private List<UI_BattlerStatisticsIcon> _HelperHerosList = new List<UI_BattlerStatisticsIcon>();
    #endregion
    #region 主体逻辑
    public void InitLeft(List<PSBattleRole> _leftBattleRole, List<FightStatisticInfo> _leftStatistics, StatisticMaxInfo Maxinfo)
    {
        ClearLeft();
        // If any check fails, the group stays hidden from the clear above. Example: three roles,
        // three statistics and five rows show rows 0 to 2, while rows 3 and 4 stay hidden.
        if (ListHelper.IsNullOrEmpty(_leftBattleRole) || ListHelper.IsNullOrEmpty(_leftStatistics)) return;
        if (_SelfHerosList.Count < _leftBattleRole.Count || _SelfHerosList.Count < _leftStatistics.Count) return;
        if (_leftBattleRole.Count != _leftStatistics.Count) return;
        _SeftGo.SetActiveEx(true);
        for (int i = 0; i < _leftBattleRole.Count; i++)
        {
            // A missing row is skipped, leaving that pair undisplayed.
            if (null == _SelfHerosList[i]) continue;
            _SelfHerosList[i].SetActiveEx(true);
            _SelfHerosList[i].Init(_leftStatistics[i], _leftBattleRole[i], Maxinfo);
        }
    }

    public void InitRight(List<PSBattleRole> _rightBattleRole, List<FightStatisticInfo> _rightStatistics, StatisticMaxInfo Maxinfo)
    {
        ClearRight();
        if (ListHelper.IsNullOrEmpty(_rightBattleRole) || ListHelper.IsNullOrEmpty(_rightStatistics)) return;
        if (_EnemyHerosList.Count < _rightBattleRole.Count || _EnemyHerosList.Count < _rightStatistics.Count) return;
        if (_rightBattleRole.Count != _rightStatistics.Count) return;
        _EnemyGo.SetActiveEx(true);
        for (int i = 0; i < _rightBattleRole.Count; i++)
        {
            if (null == _EnemyHerosList[i]) continue;
            _EnemyHerosList[i].SetActiveEx(true);
            _EnemyHerosList[i].Init(_rightStatistics[i], _rightBattleRole[i], Maxinfo);
        }
    }

    public void InitHelper(List<PSBattleRole> _HelperBattleRole, List<FightStatisticInfo> _HelperStatistics, StatisticMaxInfo Maxinfo)
    {
        ClearHelper();
        if (ListHelper.IsNullOrEmpty(_HelperBattleRole) || ListHelper.IsNullOrEmpty(_HelperStatistics)) return;
        if (_HelperHerosList.Count < _HelperBattleRole.Count || _HelperHerosList.Count < _HelperStatistics.Count) return;
        if (_HelperBattleRole.Count != _HelperStatistics.Count) return;
        _HelperGo.SetActiveEx(true);
        for (int i = 0; i < _HelperBattleRole.Count; i++)
        {
            if (null == _HelperHerosList[i]) continue;
            _HelperHerosList[i].SetActiveEx(true);
            _HelperHerosList[i].Init(_HelperStatistics[i], _HelperBattleRole[i], Maxinfo);
        }
    }

    public void OnBtnClose()
    {
        ClearLeft();
        ClearHelper();
        ClearRight();
        this.SetActiveEx(false);
    }

    private void ClearLeft()
    {
        for (int i = 0; i < _SelfHerosList.Count; i++)
        {
            // Empty deactivates each row, so only the rows filled by the next Init reappear.
            _SelfHerosList[i].Empty();
        }
        _SeftGo.SetActiveEx(false);
    }

    private void ClearRight()
    {
        for (int i = 0; i < _EnemyHerosList.Count; i++)
        {
            _EnemyHerosList[i].Empty();
        }
        _EnemyGo.SetActiveEx(false);
    }

    private void ClearHelper()
    {
        for (int i = 0; i < _HelperHerosList.Count; i++)
        {
            _HelperHerosList[i].Empty();
        }
        _HelperGo.SetActiveEx(false);
    }
    #endregion
}
/// <summary>
/// Maxima across the shown roles; the rows read MaxExportDamage and MaxExportCure as the
/// denominators of their bars.
/// </summary>
public class StatisticMaxInfo
{
    public int MaxExportDamage;
    public int MaxExportCure;
    public int MaxBeDamage;
    public int MaxBeCure;
    public int MaxEnergy;
    public int MaxcurHp;
    public int MaxMaxHp;
    public StatisticMaxInfo(int exportDamage, int exportCure, int beDamage, int beCure, int curEnergy, int curHp, int maxHp)
    {
        this.MaxExportDamage = exportDamage;
        this.MaxExportCure = exportCure;
        this.MaxBeDamage = beDamage;
        this.MaxBeCure = beCure;
        // curEnergy and curHp are stored as MaxEnergy and MaxcurHp.
        this.MaxEnergy = curEnergy;
        this.MaxcurHp = curHp;
        this.MaxMaxHp = maxHp;
    }

}
