/*
 * Dungeon battle state on the PSBattleCommon base. Roles on the field go into the left or right
 * role lists. Spare leaders for job changes and switchable monsters are also created and given
 * controls, but they pass a null list to AddRoleControl and are kept in their own lists. Lookups
 * find leaders, retinues, bosses and monsters by role type or by group and position.
 * UseSameSkillCD limits how often one side can repeat a skill. ClearAllData empties every list and
 * both timer tables.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 副本战斗公共数据
/// </summary>
public class PSEctypeCommon : PSBattleCommon<PSEctypeCommon>
{
    private List<PSBattleLeader> _listLeftLeader = new List<PSBattleLeader>();     //待换职的主角
    private List<PSBattleDefender> _listRightSwitch = new List<PSBattleDefender>();        //待切换的怪物
    /// <summary>
    /// Last allowed cast time per skill id for each side, in GameTime time, read and written only
    /// by UseSameSkillCD.
    /// </summary>
    private Dictionary<int, float> _dicLeftSkillTime = new Dictionary<int, float>();
    private Dictionary<int, float> _dicRightSkillTime = new Dictionary<int, float>();

    public int ectypeId;
    public int groupId;
    public int startSkillId;
    public int curChangeJobNum;
    public int maxChangeJobNum;
    public bool autoBattle;
    public float sameSkillCd;       //同技能公共冷却（毫秒）

    public List<PSBattleLeader> listLeftLeader { get { return _listLeftLeader; } }
    public List<PSBattleDefender> listRightSwitch { get { return _listRightSwitch; } }

    public override void ClearAllData()
    {
        base.ClearAllData();
        _listLeftLeader.Clear();
        _listRightSwitch.Clear();
        _dicLeftSkillTime.Clear();
        _dicRightSkillTime.Clear();
    }

    // 我方角色（主角或随从，isHelper为助战）
    public GameObject AddLeftRole(GameObject obj, int id, bool isMaster, ulong upTime, CPlayer cPlayer, bool isHelper)
    {
        PSBattleRole role = isMaster ? (PSBattleRole)CreateRole<PSBattleLeader>(obj, true, false) : CreateRole<PSBattleRetinue>(obj, true, false);
        role.upTime = upTime;
        // A null cPlayer falls back to the local player's data.
        role.Init(id, cPlayer ?? PlayerData.Instance);
        if (isHelper)
        {
            role.fightInfo.roleType = RoleType.Helper;
        }
        return AddRoleControl(role, _listLeftRole);
    }

    // 可换职的主角
    public GameObject AddLeftLeader(GameObject obj, int jobId, ulong upTime)
    {
        PSBattleLeader role = CreateRole<PSBattleLeader>(obj, true, false);
        role.upTime = upTime;
        role.Init(jobId, PlayerData.Instance);
        _listLeftLeader.Add(role);
        // Passes no role list. This leader is tracked in _listLeftLeader instead.
        return AddRoleControl(role, null);
    }

    // 怪物
    public GameObject AddRightRole(GameObject obj, int groupId, int posId, int monsterId, int level, bool isBoss)
    {
        return AddRoleControl(CreateDefender(obj, groupId, posId, monsterId, level, isBoss), _listRightRole);
    }

    // 敌方玩家角色
    public GameObject AddRightRole(GameObject obj, int groupId, int posId, int id, bool isMaster, CPlayer cPlayer, LoadRoleDataFromType loadType)
    {
        PSBattleRole role = isMaster ? (PSBattleRole)CreateRole<PSBattleLeader>(obj, false, false) : CreateRole<PSBattleRetinue>(obj, false, false);
        role.groupId = groupId;
        role.posId = posId;
        role.loadRoleDataFromType = loadType;
        role.Init(id, cPlayer);
        return AddRoleControl(role, _listRightRole);
    }

    // 可切换的怪物
    public GameObject AddRightSwitch(GameObject obj, int groupId, int posId, int monsterId, int level, bool isBoss)
    {
        PSBattleDefender role = CreateDefender(obj, groupId, posId, monsterId, level, isBoss);
        _listRightSwitch.Add(role);
        return AddRoleControl(role, null);
    }

    private PSBattleDefender CreateDefender(GameObject obj, int groupId, int posId, int monsterId, int level, bool isBoss)
    {
        // isBoss picks the boss type. Either way, groupId, posId and level are set before Init is
        // called with the monster id.
        PSBattleDefender role = isBoss ? (PSBattleDefender)CreateRole<PSBattleBoss>(obj, false, false) : CreateRole<PSBattleMonster>(obj, false, false);
        role.groupId = groupId;
        role.posId = posId;
        role.SetLevel(level);
        role.Init(monsterId, PlayerData.Instance);
        return role;
    }

    public PSBattleRole GetLeftLeader()
    {
        int index = GetLeftLeaderIndex();
        // FindIndex returns -1 when no leader is present, which gives null here.
        return index < 0 ? null : _listLeftRole[index];
    }

    public int GetLeftLeaderIndex()
    {
        return _listLeftRole.FindIndex(role => null != role && role.fightInfo.roleType == RoleType.Leader);
    }

    // 第index个随从
    public PSBattleRole GetLeftRetinue(int index)
    {
        // Numbering counts only retinues, in list order, and skips leaders and helpers: with
        // [Leader, Retinue A, Helper, Retinue B], index 1 gives B.
        List<PSBattleRole> list = _listLeftRole.FindAll(role => null != role && role.fightInfo.roleType == RoleType.Retinue);
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public PSBattleRole GetRightDefender(int groupId, int posId)
    {
        // Returns the first right role that is a PSBattleDefender at this group and position.
        // Player roles with the same ids and null entries fail the type test.
        return _listRightRole.Find(role => role is PSBattleDefender && role.groupId == groupId && role.posId == posId);
    }

    public PSBattleRole GetRightBoss(int groupId, int posId)
    {
        PSBattleRole role = GetRightDefender(groupId, posId);
        // A boss is any defender whose role type is not Monster.
        return null != role && role.fightInfo.roleType != RoleType.Monster ? role : null;
    }

    public PSBattleRole GetRightMonster(int groupId, int posId)
    {
        PSBattleRole role = GetRightDefender(groupId, posId);
        return null != role && role.fightInfo.roleType == RoleType.Monster ? role : null;
    }

    public PSBattleDefender GetRightSwitch(int groupId, int posId, int switchId)
    {
        // A match also needs the defender's fight id to equal switchId.
        return _listRightSwitch.Find(role => null != role && role.groupId == groupId && role.posId == posId && role.fightInfo.id == switchId);
    }

    public int GetRightSwitchNo(PSBattleDefender role)
    {
        // Gives -1 when the role is not in the switch list.
        return _listRightSwitch.IndexOf(role);
    }

    public FightStatisticInfo GetLeftStatistic(int index)
    {
        return index >= 0 && index < _listLeftRole.Count ? FightStatisticInfo.FromRole(_listLeftRole[index]) : null;
    }

    public FightStatisticInfo GetRightStatistic(int groupId, int posId)
    {
        // Unlike the left side, this finds the role by group and position and passes Find's
        // result, null when nothing matches, straight to FromRole.
        return FightStatisticInfo.FromRole(_listRightRole.Find(role => null != role && role.groupId == groupId && role.posId == posId));
    }

    // 同一方同一技能的公共冷却：可释放时记录释放时间并返回true
    public bool UseSameSkillCD(bool isLeft, int skillId)
    {
        Dictionary<int, float> dicSkillTime = isLeft ? _dicLeftSkillTime : _dicRightSkillTime;
        float useTime;
        // A cast is blocked only when the cooldown is positive, this side has used the skill
        // before, and fewer than sameSkillCd milliseconds have passed. With 500 ms and a use at
        // 10.0 s, casts are blocked until 10.5 s. A blocked call leaves the stored time unchanged,
        // so the window runs from the last allowed use.
        if (sameSkillCd > 0 && dicSkillTime.TryGetValue(skillId, out useTime) && GameTime.time - useTime < 0.001f * sameSkillCd)
        {
            return false;
        }
        dicSkillTime[skillId] = GameTime.time;
        return true;
    }
}
