/*
 * Holds the client's tower progress: a floor-to-ectype map built from config, the current floor,
 * fight and reset counts, and per-floor player records from the server. Configure_TowerStaticData
 * must run first, or floor lookups return null and the height-based checks see a tower of height
 * 0. Each server response handler updates the shared state first and then calls its delegate, so
 * UI listeners read the new values. Every tenth floor counts as a player floor. VeryfyTowerFight
 * gates a fight on the retinue, bag, top-floor and fight-count checks.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class TowerData : CsharpSingleton<TowerData>
{
    public static int[] TowerOutput = new int[] { 9002, 9001, 9005, 9009 };

    /// <summary>
    /// Equals the number of configured floors, because Configure_TowerStaticData keys floors 1..N
    /// with no gaps.
    /// </summary>
    public int TowerHeight
    {
        get
        {
            if (_dicTowerData == null)
                return 0;
            return _dicTowerData.Count;
        }
    }
    public bool IsToPlayerFloor
    {
        // True when the next floor is a multiple of 10; for example, current floor 19 checks floor
        // 20.
        get { return IsPlayerFloorFromFloor((int)TowerCurFloor + 1); }
    }
    public bool IsFightTimesEnough
    {
        get
        {
            int leftTimes = CsharpSingleton<DataLoad>.Instance.enumValue("TowerTime");
            return TowerFightTimes < leftTimes;
        }
    }
    public int LeftFightTimes
    {
        get
        {
            int leftTimes = CsharpSingleton<DataLoad>.Instance.enumValue("TowerTime");
            // Limit minus fights used, clamped at zero: a limit of 5 with 7 fights gives 0, and
            // with 2 fights gives 3.
            return Mathf.Clamp(leftTimes - TowerFightTimes, 0, leftTimes);
        }
    }
    public bool IsMaxFloor
    {
        get
        {
            // Before configuration the height is 0, so floor 0 already counts as the top.
            return (int)TowerCurFloor == TowerHeight;
        }
    }
    public int CurTowerEctypeId
    {
        get
        {
            int amount = 0;
            var tower = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Tower);
            if (tower == null)
                return 0;
            return amount;
        }
    }
    #region 推图
    /// <summary>
    /// ObscuredInt values are cast to int for arithmetic and comparisons, as the handlers below do,
    /// and assigned back afterwards.
    /// </summary>
    public ObscuredInt TowerCurFloor;
    public int TowerHistoryMaxFloor;
    public int TowerFightTimes;

    public ObscuredInt TowerResetNumbers = 0;

    public VoidHandler DlegateTowerReset;
    public VoidHandler DlegateTowerSweep;
    public IntHandler DelegateTowerFight;
    public VoidHandler DelagateTowerDateupdata;

    public delegate void VoidHandler();
    public delegate void IntHandler(int floor);

    Dictionary<int, int> _dicTowerData = new Dictionary<int, int>();//floor,ectypeID
    Dictionary<int, TowerPlayerData> _dicTowerPlayerData = new Dictionary<int, TowerPlayerData>();
    
    /// <summary>
    /// 配置推图静态数据
    /// _dicTowerData
    /// </summary>
    public void Configure_TowerStaticData()
    {
        var listtowerEcTypeId = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromType(EctypeType.Tower);
        if (listtowerEcTypeId == null)
            return;
        for (int i = 0; i < listtowerEcTypeId.Count; i++)
        {
            // Keys start at 1 and follow list order, so repeated calls overwrite the same keys.
            _dicTowerData[i + 1] = listtowerEcTypeId[i].ectypeId;
        }
    }
    /// <summary>
    /// 推图深度重置
    /// </summary>
    public void OnMsgTowerRefreshRes(clientmsg.msgTowerRefreshRes msg)
    {
        // A refresh spends one reset and returns the climb to floor 0 with no fights used.
        TowerResetNumbers = (int)TowerResetNumbers - 1;
        TowerCurFloor = 0;
        TowerFightTimes = 0;
        if (DlegateTowerReset != null)
        {
            DlegateTowerReset();
        }
    }
    /// <summary>
    /// 推图深度内挑战获得消息
    /// </summary>
    public void OnMsgTowerFightRes(clientmsg.msgTowerFightRes msg)
    {
        if (DelegateTowerFight != null)
        {
            DelegateTowerFight((int)msg.curr_layer);
        }
    }
    /// <summary>
    /// 推图扫荡获得消息
    /// </summary>
    public void OnMsgTowerSweepFightRes(clientmsg.msgTowerSweepFightRes msg)
    {
        // Sweeps up to the next floor ending in 9, just below the next player floor, capped at the
        // best floor ever reached. For example, floor 23 targets 29, and with a history max of 26
        // it stops at 26.
        var residueLayer = 9 - (int)TowerCurFloor % 10; //小于10层时的实际可扫荡数量
        if (residueLayer + (int)TowerCurFloor <= TowerHistoryMaxFloor)
        {
            TowerCurFloor = residueLayer + (int)TowerCurFloor;
        }
        else
        {
            TowerCurFloor = TowerHistoryMaxFloor;
        }
        if (DlegateTowerSweep != null)
        {
            DlegateTowerSweep();
        }
    }
    /// <summary>
    /// 推图玩家数据获得消息
    /// </summary>
    public void OnMsgTowerUserDataRes(clientmsg.msgTowerUserDataRes msg)
    {
        ParseTowerPlayerData(msg.tower_user_data);
        if (DelagateTowerDateupdata != null)
        {
            DelagateTowerDateupdata();
        }
    }
    /// <summary>
    /// 解析推图玩家数据
    /// </summary>
    public void ParseTowerPlayerData(List<clientmsg.TowerUserData> userDate)
    {
        // Null or empty input leaves existing records untouched; if a tower_layer repeats, the
        // last entry is kept.
        if (ListHelper.IsNullOrEmpty(userDate))
            return;
        for (int i = 0; i < userDate.Count; i++)
        {
            _dicTowerPlayerData[(int)(userDate[i].tower_layer)] = new TowerPlayerData(userDate[i]);
        }
    }
    public int? GetTowerEctypeIdFromFloor(int floor)
    {
        // Returns null for floors outside the configured 1..N instead of throwing.
        if (_dicTowerData.ContainsKey(floor))
        {
            return _dicTowerData[floor];
        }
        return null;
    }
    public TowerPlayerData GetTowerPlayerFromFloor(int floor)
    {
        if (_dicTowerPlayerData.ContainsKey(floor))
        {
            return _dicTowerPlayerData[floor];
        }
        return null;
    }
    public TowerPlayerData GetTowerPlayerFromEctypeId(int ectypeId)
    {
        int tempFloor = 0;
        // Scans every floor. If several floors share the ectype id, the last one enumerated wins;
        // with no match, floor 0 is looked up.
        foreach (var item in _dicTowerData)
        {
            if (ectypeId == item.Value)
            {
                tempFloor = item.Key;
            }
        }
        return GetTowerPlayerFromFloor(tempFloor);
    }
    public bool IsPlayerFloorFromEctypeID(int ectypeId)
    {
        var line = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);
        if (line == null)
            return false;
        // Uses the ectype's ChapterID as the floor number for the every-tenth-floor test.
        return IsPlayerFloorFromFloor(line.ChapterID);
    }
    public bool IsPlayerFloorFromFloor(int floor)
    {
        // Floor 0 also passes, since 0 % 10 is 0.
        if (floor % 10 == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 挑战验证
    /// </summary>
    /// <returns><c>true</c>, if tower fight was vered, <c>false</c> otherwise.</returns>
    public bool VeryfyTowerFight()
    {
        // The checks run in this order and stop at the first failure. This method shows no tip of
        // its own for the retinue and bag checks, while the top-floor and fight-count checks show
        // one.
        if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
            return false;
        if (CsharpSingleton<UICommom>.Instance.IsBagFull())
            return false;
        if (!VeryfyTowerMax())
            return false;
        bool isFightEnough = CsharpSingleton<TowerData>.Instance.IsFightTimesEnough;
        if (!isFightEnough)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("TowerData1"), true, TipsType.None);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 验证已是最高层
    /// </summary>
    /// <returns><c>true</c>, if tower max was vered, <c>false</c> otherwise.</returns>
    public bool VeryfyTowerMax()
    {
        if (IsMaxFloor)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("TowerData2"), true, TipsType.None);
            return false;
        }
        return true;
    }
    #endregion
}
#region 数据类型定义
/// <summary>
/// Server record for one tower floor: the occupying player, if one was sent, and the floor number.
/// </summary>
public class TowerPlayerData
{
    public TowerPlayerData(clientmsg.TowerUserData userData)
    {
        // Null input leaves Player null and Floor 0; missing user_data leaves only Player null.
        if (userData == null)
            return;
        if (userData.user_data != null)
            player = new CPVPPlayer(userData.user_data);
        floor = (int)userData.tower_layer;
    }
    private CPVPPlayer player;

    public CPVPPlayer Player
    {
        get
        {
            return player;
        }
    }
    private int floor;

    public int Floor
    {
        get
        {
            return floor;
        }
    }
}
#endregion
