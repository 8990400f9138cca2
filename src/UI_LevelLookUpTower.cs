/*
 * Fills the tower lookup panel for a floor. InitTowerEnermy resolves the dungeon and refreshes the
 * tower counters. Only when TowerData.IsPlayerFloorFromFloor is true for the chapter does it show
 * the left anchor with a player header and hero row. If a tower player record exists for the
 * dungeon, that player's details and arena lineup are shown; otherwise the local player's own
 * retinue and details are used. Both hero-row overloads put the master in slot 0, fill later slots
 * in order and hide the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_LevelLookUpTower : MonoBehaviour
{
    [SerializeField]
    UITexture _spriteHead;
    [SerializeField]
    UITexture _HeadFrame;
    [SerializeField]
    UILabel _spriteName;
    [SerializeField]
    UILabel _spriteLevel;
    [SerializeField]
    UILabel _spriteFightValue;

    [SerializeField]
    UILabel _LabelLeftTimes;
    [SerializeField]
    UILabel _LabelLeftChangeNums;
    [SerializeField]
    UILabel _LabelMaxFloor;
    [SerializeField]
    GameObject _AnchorTowerLeftGo;
    [SerializeField]
    GameObject _AnchorTowerRightGo;
    #region Members
    //英雄队列

    [SerializeField]
    List<HeroHeadIcon> _listTowerHeroEnermys = new List<HeroHeadIcon>();
    #endregion
    /// <summary>
    /// The right anchor follows the component's enabled state; OnDisable hides it again whenever
    /// the panel is disabled.
    /// </summary>
    void OnEnable()
    {
        _AnchorTowerRightGo.SetActive(true);
    }
	void OnDisable()
    {
        _AnchorTowerRightGo.SetActive(false);
    }
    #region Functions

    /// <summary>
    /// Returns true only when the left anchor was shown. It returns false for an unknown dungeon
    /// id, or when the floor check fails after the counters were already refreshed.
    /// </summary>
    public bool InitTowerEnermy(int EctypeID)
    {
        Ectype curEctype = DataLoad.Instance.GetEctype(EctypeID);
        if (curEctype == null)
        {
            return false;
        }
        // Counters are refreshed before the floor check so they update even when the method
        // returns false.
        InitTowerInfo();
        bool playerFloorFromFloor = TowerData.Instance.IsPlayerFloorFromFloor(curEctype.ChapterID);
        _AnchorTowerLeftGo.SetActive(playerFloorFromFloor);
        if (playerFloorFromFloor)
        {
            CPVPPlayer player = null;
            TowerPlayerData mData = TowerData.Instance.GetTowerPlayerFromEctypeId(EctypeID);
            if (mData !=null)
            {
                player = mData.Player;
            }
            // A missing record and a record with no player both fall back to the local player's
            // data.
            if (player != null)
            {
                // The tower player's own cloned master is passed, so slot 0 shows that player's
                // master rather than the local one.
                InitTowerPvPPlayer(player, player.CloneMasterArena());
                InitEnermyInfo(new LookupInfo(player));
            }
            else
            {
                // EctypeRetinue supplies retinue indices, which the List<int> overload resolves
                // through PlayerData.GetRetinueFromIndex.
                InitTowerPvPPlayer(PlayerData.Instance.EctypeRetinue(), PlayerData.Instance.CloneMasterArena());
                InitSelfInfo();
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 初始化左侧（爬塔）
    /// </summary>
    void InitTowerInfo()
    {
        int towerRestNum = (int)TowerData.Instance.TowerResetNumbers;
        int towerFightNum = (int)TowerData.Instance.LeftFightTimes;
        int towerMaxFloor = (int)TowerData.Instance.TowerHistoryMaxFloor;
        // Reset and fight counts get one color tag when positive and another at zero or below.
        if (towerRestNum > 0)
        {
            _LabelLeftTimes.SetTextEx("[00ff00]" + towerRestNum.ToString()+ "[-]");
        }
        else
        {
            _LabelLeftTimes.SetTextEx("[ff0000]" + towerRestNum.ToString() + "[-]");
        }
        if (towerFightNum > 0)
        {
            _LabelLeftChangeNums.SetTextEx("[00ff00]" + towerFightNum.ToString() + "[-]");
        }
        else
        {
            _LabelLeftChangeNums.SetTextEx("[ff0000]" + towerFightNum.ToString() + "[-]");
        }
        // The max floor gets its own color tag when it equals TowerHeight.
        if(towerMaxFloor == (int)TowerData.Instance.TowerHeight)
        {
            _LabelMaxFloor.SetTextEx("[FFD800]" + towerMaxFloor.ToString() + "[-]");
        }
        else
        {
            _LabelMaxFloor.SetTextEx("[00ff00]" + towerMaxFloor.ToString() + "[-]");
        }
        // Shown only when the history maximum is above 1: hidden at 0 or 1, shown at 2.
        _LabelMaxFloor.SetActiveEx(TowerData.Instance.TowerHistoryMaxFloor>1);
    }
    /// <summary>
    /// 初始化左侧上方（爬塔）
    /// </summary>
    void InitEnermyInfo(LookupInfo info)
    {
        if (info == null)
        {
            return;
        }

        // Head and frame ids are cast to int for the icon-name lookups; the head passes true and
        // the frame passes false as the second SetTextureEx argument.
        _spriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon((int)info.Head)), true);
        _HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName((int)info.HeadFrame)), false);
        _spriteName.SetTextEx(info.Name);
        _spriteLevel.SetTextEx(info.Level.ToString());
        _spriteFightValue.SetTextEx(info.ArenaPower.ToString());
    }
    /// <summary>
    /// 初始化左侧上方（自己）
    /// </summary>
    void InitSelfInfo()
    {
        _spriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);
        _HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame)), false);
        _spriteName.SetTextEx(PlayerData.Instance.Name);
        _spriteLevel.SetTextEx(PlayerData.Instance.Level.ToString());
        // For self, the power shown is the arena lineup power from GetArenaArrayPower.
        _spriteFightValue.SetTextEx(PlayerData.Instance.GetArenaArrayPower().ToString());
    }
    /// <summary>
    /// 初始化左侧下方英雄（爬塔）
    /// </summary>
    void InitTowerPvPPlayer(CPlayer cPlayer, CHero curMaster)
    {
        // On a null input or an unknown master profession nothing is changed, so earlier slot
        // contents stay visible.
        if (cPlayer == null || curMaster == null)
        {
            return;
        }

        Job masterJob = DataLoad.Instance.GetJob((int)curMaster.Profession);
        if (masterJob == null)
        {
            return;
        }

        // Slot 0 is the master with location All. The slot list must hold at least one entry
        // because slot 0 is indexed directly.
        if (_listTowerHeroEnermys[0] != null)
        {
            _listTowerHeroEnermys[0].Init((int)masterJob.Star, (int)curMaster.Level, (int)curMaster.Power, masterJob.Head, JobLocationType.All, 0);
        }
        _listTowerHeroEnermys[0].SetActiveEx(true);

        // j counts only retinues that resolved, so a skipped entry uses no slot. With 5 slots and
        // 3 lineup entries, one failing: slots 1–2 are filled and 3–4 hidden.
        int j = 1;
        foreach (KeyValuePair<int, CFormation> kvp in cPlayer.ArenaArray)
        {
            // Each lineup entry's HeroIndex is resolved against the player's PvPArray.
            CHero curRetinue = cPlayer.GetRetinueFromIndex(kvp.Value.HeroIndex, cPlayer.PvPArray);
            if (curRetinue == null)
            {
                continue;
            }

            Job job = DataLoad.Instance.GetJob((int)curRetinue.Profession);
            if (job == null)
            {
                continue;
            }

            // Heroes beyond the slot count still advance j but draw nothing, and the hide loop
            // then runs zero times.
            if (j < _listTowerHeroEnermys.Count && _listTowerHeroEnermys[j] != null)
            {
                _listTowerHeroEnermys[j].Init((int)job.Star, (int)curRetinue.Level, (int)curRetinue.Power, job.Head, job.JobLoaction, 0);
            }
            ++j;
        }

        // Slots from j on are hidden so heroes from an earlier lineup don't linger.
        for (int i = j; i < _listTowerHeroEnermys.Count; ++i)
        {
            _listTowerHeroEnermys[i].SetActiveEx(false);
        }
    }
    /// <summary>
    /// 初始化左侧下方英雄（爬塔  自己）
    /// </summary>
    void InitTowerPvPPlayer(List<int> array, CHero curMaster)
    {
        // Self variant: array holds retinue indices in lineup order, each resolved through
        // PlayerData with second argument 0.
        if (array == null || curMaster == null)
        {
            return;
        }

        Job masterJob = DataLoad.Instance.GetJob((int)curMaster.Profession);
        if (masterJob == null)
        {
            return;
        }

        if (_listTowerHeroEnermys[0] != null)
        {
            _listTowerHeroEnermys[0].Init((int)masterJob.Star, (int)curMaster.Level, (int)curMaster.Power, masterJob.Head, JobLocationType.All, 0);
        }
        _listTowerHeroEnermys[0].SetActiveEx(true);

        int j = 1;
        for(int i=0; i<array.Count; i++)
        {
            CHero curRetinue = PlayerData.Instance.GetRetinueFromIndex(array[i],0);
            if (curRetinue == null)
            {
                continue;
            }

            Job job = DataLoad.Instance.GetJob((int)curRetinue.Profession);
            if (job == null)
            {
                continue;
            }

            if (j < _listTowerHeroEnermys.Count && _listTowerHeroEnermys[j] != null)
            {
                _listTowerHeroEnermys[j].Init((int)job.Star, (int)curRetinue.Level, (int)curRetinue.Power, job.Head, job.JobLoaction, 0);
            }
            // As in the other overload, j advances only for heroes that resolved.
            ++j;
        }

        for (int i = j; i < _listTowerHeroEnermys.Count; ++i)
        {
            _listTowerHeroEnermys[i].SetActiveEx(false);
        }
    }
    #endregion
}
