/*
 * Arena battle state built on the PSBattleCommon base. Left and right battlers both go through one
 * helper. That helper picks a leader or a retinue by isMaster, sets upTime, calls Init, applies
 * the helper flag and registers the control in that side's role list. ClearAllData resets the base
 * and empties the dictionary exposed as dicRightBattler. The HP totals sum current or max HP over
 * one side's role list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场战斗公共数据
/// </summary>
public class PSArenaCommon : PSBattleCommon<PSArenaCommon>
{
    private Dictionary<int, LoadParams> _dicRightBattler = new Dictionary<int, LoadParams>();

    public Vector3 arenaCenterPos;

    public Dictionary<int, LoadParams> dicRightBattler { get { return _dicRightBattler; } }

    public override void ClearAllData()
    {
        base.ClearAllData();
        _dicRightBattler.Clear();
    }

    public GameObject AddLeftBattler(GameObject obj, int id, bool isMaster, CPlayer cPlayer, ulong upTime = 0, bool isHelper = false)
    {
        return AddBattler(obj, true, id, isMaster, cPlayer, upTime, isHelper, _listLeftRole);
    }

    public GameObject AddRightBattler(GameObject obj, int id, bool isMaster, CPlayer cPlayer, ulong upTime = 0, bool isHelper = false)
    {
        return AddBattler(obj, false, id, isMaster, cPlayer, upTime, isHelper, _listRightRole);
    }

    private GameObject AddBattler(GameObject obj, bool isLeft, int id, bool isMaster, CPlayer cPlayer, ulong upTime, bool isHelper, List<PSBattleRole> listRole)
    {
        PSBattleRole role = isMaster ? (PSBattleRole)CreateRole<PSBattleLeader>(obj, isLeft, true) : CreateRole<PSBattleRetinue>(obj, isLeft, true);
        role.upTime = upTime;
        role.Init(id, cPlayer);
        // The helper flag overrides the role type only after Init has run.
        if (isHelper)
        {
            role.fightInfo.roleType = RoleType.Helper;
        }
        return AddRoleControl(role, listRole);
    }

    public FightStatisticInfo GetLeftStatistic(int index)
    {
        // An out-of-range index gives null instead of throwing.
        return index >= 0 && index < _listLeftRole.Count ? FightStatisticInfo.FromRole(_listLeftRole[index]) : null;
    }

    public FightStatisticInfo GetRightStatistic(int index)
    {
        return index >= 0 && index < _listRightRole.Count ? FightStatisticInfo.FromRole(_listRightRole[index]) : null;
    }

    public int GetLeftAllCurHp() { return GetAllHp(_listLeftRole, true); }
    public int GetLeftAllMaxHp() { return GetAllHp(_listLeftRole, false); }
    public int GetRightAllCurHp() { return GetAllHp(_listRightRole, true); }
    public int GetRightAllMaxHp() { return GetAllHp(_listRightRole, false); }

    private int GetAllHp(List<PSBattleRole> listRole, bool isCur)
    {
        int hp = 0;
        foreach (PSBattleRole role in listRole)
        {
            if (null != role)
            {
                // Negative current HP counts as 0, so a role at -50 adds nothing. Max HP is summed
                // as it is, and null entries are skipped.
                hp += isCur ? Mathf.Max(role.curHp, 0) : role.maxHp;
            }
        }
        return hp;
    }
}
