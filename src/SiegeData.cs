/*
 * Holds the client's world-boss siege state as one shared singleton, filled from server responses
 * and read by the UI. OnWorldBossFightRes replaces the boss index, HP and the three guard rows,
 * then copies damage bonuses from the siege config. OnWorldBossRequestRes updates boss timing and
 * buffs, then raises DelegateWorldBossRefresh. Each prayer response raises a per-skill count in
 * mDicPray and then raises DelagatePraySkill with the skill id, which prayer icons handle.
 * PrayEndTime links the two: once it has passed, a boss-info response drops the prayer counts.
 */
using clientmsg;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SiegeData : CsharpSingleton<SiegeData>
{

    public ObscuredInt BossIndex;//boss
    public ObscuredInt BossCurHp;//boss血量
    public ObscuredInt SiegeLeftTimes;//已开启的副本数量
    public ObscuredInt SiegeSelfHurt;//今日vi击伤害
    public ObscuredInt SigegeresetNum;//boss重置次数
    public DateTime BossResurgenceTime;//boss复活时间
    public DateTime PrayEndTime;
    public bool BossOpen;
    public bool IsCrayModel;//是否在狂暴进度
    public List<CPVPPlayer> mSiegeGuardsOne = new List<CPVPPlayer>(); //前排
    public List<CPVPPlayer> mSiegeGuardsTwo = new List<CPVPPlayer>(); //中排
    public List<CPVPPlayer> mSiegeGuardsThree = new List<CPVPPlayer>(); //后排
    public int[] PrayBuffArry;
    /// <summary>
    /// Keyed by prayer skill id; each PrayData counts prayers since the last reset, starting at 1
    /// on the first prayer.
    /// </summary>
    public Dictionary<int, PrayData> mDicPray = new Dictionary<int, PrayData>();//祈祷技能id  --次数

    public ObscuredInt ectypeId;//幻境副本id
    public ObscuredInt crazyBossAddDamagePercent ;//拍boss狂暴加成
    public ObscuredInt crazyPlayerAddDamagePercent;//玩家狂暴加成

    public delegate void VoidHandler();
    public delegate void IntHandler(int id);
    public VoidHandler DelegateWorldBossRefresh;
    public IntHandler DelagatePraySkill;

    public void OnWorldBossFightRes(msgWorldBossFightRes msg)
    {
        BossIndex = msg.index;
        BossCurHp = msg.curr_hp;
        // Rows are cleared before refilling, so a response with an empty row leaves that row empty
        // instead of keeping the old guards.
        mSiegeGuardsOne.Clear();
        mSiegeGuardsTwo.Clear();
        mSiegeGuardsThree.Clear();

        foreach (toUserPVPFightData currGuard in msg.guard_one)
        {
            mSiegeGuardsOne.Add(new CPVPPlayer(currGuard));
        }
        foreach (toUserPVPFightData currGuard in msg.guard_second)
        {
            mSiegeGuardsTwo.Add(new CPVPPlayer(currGuard));
        }
        foreach (toUserPVPFightData currGuard in msg.guard_third)
        {
            mSiegeGuardsThree.Add(new CPVPPlayer(currGuard));
        }

        // Guards and HP are already updated here; if no siege config matches BossIndex, ectypeId
        // and both bonus fields keep their previous values.
        SiegeType siegeType = CsharpSingleton<DataLoad>.Instance.GetSiegeType(BossIndex);
        if (siegeType == null) return;
        ectypeId = siegeType.EctypeId;
        crazyBossAddDamagePercent = siegeType.CrazyBossAddDamagePercent;
        crazyPlayerAddDamagePercent = siegeType.CrazyPlayerAddDamagePercent;
    }

    /// <summary>
    /// 获得boss信息
    /// </summary>
    /// <param name="msg"></param>
    public void OnWorldBossRequestRes(msgRequestWorldBossRes msg)
    {
        BossIndex = msg.index;
        BossCurHp = msg.curr_hp;
        BossResurgenceTime = DateTimeHelper.FromTimestamp(msg.boss_time);
        BossOpen = msg.b_open;
        PrayBuffArry = JsonHelper.ToIntArray(msg.s_buff);

        // PrayEndTime starts at DateTime.MinValue, so a boss-info response that comes before any
        // prayer clears the counts; after that they clear once the 22:00 deadline set by a prayer
        // has passed.
        if ((DateTimeHelper.Now - PrayEndTime).TotalSeconds >= 0)//第二天重置数据
            CsharpSingleton<SiegeData>.Instance.mDicPray.Clear();
        if (DelegateWorldBossRefresh != null)
        {
            DelegateWorldBossRefresh();
        }
    }

    /// <summary>
    /// boss祈祷
    /// </summary>
    /// <param name="msg"></param>
    public void OnMsgWorldBossBuff(msgWorldBossBuffRes msg)
    {
        // The deadline only moves after the previous one has passed, so prayers at 10:00 and 15:00
        // on one day both keep the 22:00 deadline set by the first.
        if ((DateTimeHelper.Now - PrayEndTime).TotalSeconds >= 0 )//第二天重置数据
            PrayEndTime = new DateTime(DateTimeHelper.Now.Year, DateTimeHelper.Now.Month, DateTimeHelper.Now.Day, 22, 00, 00);
        PrayData prayData = null;
        // PrayData is a class, so the stored object is updated in place; an id not seen before
        // starts at count 1.
        if (mDicPray.TryGetValue((int)msg.buff_id, out prayData))
        {
            prayData.PrayNum  +=1;
            mDicPray[prayData.PraySkillId] = prayData;
        }
        else
        {
            mDicPray[(int)msg.buff_id] = new PrayData((int)msg.buff_id, 1);
        }

        // Listeners are called after the count is stored, so GetPrayData already returns the new
        // count inside the handler.
        if (DelagatePraySkill != null)
            DelagatePraySkill((int)msg.buff_id);
    }
    /// <summary>
    /// 获得祈祷技能数据
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public PrayData GetPrayData(int skillId)
    {
        // Returns null when the skill has no prayers recorded since the last reset.
        PrayData prayData = null;
        if (mDicPray.TryGetValue(skillId, out prayData))
        {
           return prayData;
        }
        return null;
    }

    public void DailyReset()
    {
        // The entry limit comes from a fixed siege config row; if that row is missing, nothing is
        // reset and no request is sent.
        SiegeType siegeType = CsharpSingleton<DataLoad>.Instance.GetSiegeType(10001);
        if (siegeType == null) return;
        SiegeLeftTimes = siegeType.EnterLimit;
        SigegeresetNum = 0;
        NetMsg.Instance.SendRequestWorldBoss();
    }

    public void Clear()
    {
        // Only the counters and ectypeId are zeroed; guard lists, times, flags, buffs and prayer
        // counts keep their values.
        BossIndex = 0;
        BossCurHp = 0;
        SiegeLeftTimes = 0;
        SiegeSelfHurt = 0;
        SigegeresetNum = 0;
        ectypeId = 0;
    }
}

/// <summary>
/// Mutable prayer counter for one skill id, shared by reference between mDicPray and callers of
/// GetPrayData.
/// </summary>
public class PrayData
{
    private int _praySkillId;
    private int _prayNum;

    public PrayData(int skillid,int num)
    {
        _praySkillId = skillid;
        _prayNum = num;
    }

    public int PraySkillId
    {
        get { return _praySkillId; }
        set { _praySkillId = value; }
    }

    public int PrayNum
    {
        get { return _prayNum; }
        set { _prayNum = value; }
    }
}
