/*
 * Holds one pet's server-reported state and derives its current love and hunger on every read. It
 * does this by applying configured hourly and daily decay to the time elapsed since
 * AttenuatonTime. Love reads Hungry, so decayed hunger decides which hourly love rate applies.
 * Combat stats come from the pet table row as base value plus growth times Level, and GetPetAttrs
 * gathers the positive ones for lineup totals. Only the table row is cached, so each read uses the
 * current clock and config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PetAttr
{
    /// <summary>
    /// 宠物索引
    /// </summary>
    public int Index;
    /// <summary>
    /// 宠物静态表Id
    /// </summary>
    public int PetId;
    /// <summary>
    /// 宠物初始亲密度
    /// </summary>
    public int InitLove;
    /// <summary>
    /// 饥饿度
    /// </summary>
    public int InitHungry;
    /// <summary>
    /// 宠物等级
    /// </summary>
    public int Level;
    /// <summary>
    /// 宠物经验
    /// </summary>
    public int EXP;
    /// <summary>
    /// 宠物上次被摸时间
    /// </summary>
    public DateTime LastTouchTime;
    /// <summary>
    /// 经过衰减计算后的亲密度
    /// </summary>
    public int Love
    {
        // Hour and day offsets count the hour and calendar-day boundaries crossed since the decay
        // time, across months and years. Example: 23:00 to 01:00 the next day gives hourAtte 2.
        get
        {
            // If no hunger band below matches, this stored value only receives the daily decay.
            int ret = InitLove;
            DateTime curTime = DateTimeHelper.Now;
            int hourAtte = (int)(curTime.Date.AddHours(curTime.Hour) - AttenuatonTime.Date.AddHours(AttenuatonTime.Hour)).TotalHours;
            int dayAtte = (curTime.Date - AttenuatonTime.Date).Days;
            PetLoveRatio temp = DataLoad.Instance.GetPetLoveRatio();
            // A missing love ratio config yields 0 love rather than the stored value.
            if (null == temp) { return 0; }
            // ListAtte pairs hunger thresholds (Key) with hourly love rates (Value). The first
            // entry covers hunger at or below its key, the last covers hunger at or above its key,
            // and a middle entry covers hunger from its key up to the next key. A later match
            // overwrites an earlier one. Rates are added, so a decrease needs negative table
            // values.
            for (int i = 0; i < temp.ListAtte.Count; i++)
            {
                if (i == 0)
                {
                    if (Hungry <= temp.ListAtte[i].Key)
                    {
                        // Example: InitLove 80, hourAtte 3 and rate -2 give 74; a dayAtte of 1
                        // with DaliyAttenuaton -5 then makes 69. Each step is clamped to 0..100.
                        ret = Mathf.Clamp(InitLove + hourAtte * temp.ListAtte[i].Value, 0, 100);
                    }
                }
                else if (i > 0 && i + 1 < temp.ListAtte.Count - 1)
                {
                    if (Hungry < temp.ListAtte[i + 1].Key)
                    {
                        if (Hungry >= temp.ListAtte[i].Key)
                        {
                            ret = Mathf.Clamp(InitLove + hourAtte * temp.ListAtte[i].Value, 0, 100);
                        }
                    }
                }
                else if (i == temp.ListAtte.Count - 1)
                {
                    if (Hungry >= temp.ListAtte[i].Key)
                    {
                        ret = Mathf.Clamp(InitLove + hourAtte * temp.ListAtte[i].Value, 0, 100);
                    }
                }
            }
            // The daily decay is applied on top of the result of the hunger-band loop above.
            ret = Mathf.Clamp(ret + dayAtte * temp.DaliyAttenuaton, 0, 100);
            return ret;
        }
    }

    /// <summary>
    /// 经过衰减计算后的饥饿度
    /// </summary>
    public int Hungry
    {
        get
        {
            int ret = InitHungry;
            DateTime curTime = DateTimeHelper.Now;
            int hourAtte = (int)(curTime.Date.AddHours(curTime.Hour) - AttenuatonTime.Date.AddHours(AttenuatonTime.Hour)).TotalHours;
            PetHungryRatio temp = DataLoad.Instance.GetPetHungryRatio();
            if (null == temp) { return 0; }
            // Example: InitHungry 50, hourAtte 4 and HourlyAttenuation 5 give 70, clamped to
            // 0..100. A missing hunger ratio config returns 0 outright.
            ret = Mathf.Clamp(InitHungry + hourAtte * temp.HourlyAttenuation, 0, 100);
            return ret;
        }
    }
    /// <summary>
    /// 上次宠物属性衰减计算时间
    /// </summary>
    public DateTime AttenuatonTime;
    /// <summary>
    /// 是否处于抚摸冷却中
    /// </summary>
    public bool IsInTouchCD
    {
        get
        {
            // At exactly PetTouchCd seconds after the last touch the pet still counts as cooling
            // down; only a strictly longer gap ends it. Touch acks move LastTouchTime and so
            // restart this window.
            if ((DateTimeHelper.Now - LastTouchTime).TotalSeconds > DataLoad.Instance.enumValue("PetTouchCd")) { return false; }
            return true;
        }
    }
    /// <summary>
    /// 宠物初始信息
    /// </summary>
    private Pet petdata;
    public Pet Petdata
    {
        get
        {
            // The lookup is retried on every access until it returns a row, which is then kept for
            // the life of this object; changing PetId afterwards does not refresh it.
            if (null == petdata)
            {
                petdata = DataLoad.Instance.GetPet(PetId);
            }
            return petdata;
        }
    }
    #region 属性
    public float MaxHp
    {
        get { return GetAttrValue(AttrType.MaxHp); }
    }

    public float PhyAtk
    {
        get { return GetAttrValue(AttrType.PhyAtk); }
    }

    public float MagAtk
    {
        get { return GetAttrValue(AttrType.MagAtk); }
    }

    public float PhyDef
    {
        get { return GetAttrValue(AttrType.PhyDef); }
    }

    public float MagDef
    {
        get { return GetAttrValue(AttrType.MagDef); }
    }

    public float Hit
    {
        get { return GetAttrValue(AttrType.Hit); }
    }

    public float Dodge
    {
        get { return GetAttrValue(AttrType.Dodge); }
    }

    public float PhyCirtHit
    {
        get { return GetAttrValue(AttrType.PhyCritHit); }
    }

    public float MagCirtHit
    {
        get { return GetAttrValue(AttrType.MagCritHit); }
    }
    #endregion

    private float GetAttrValue(AttrType type)
    {
        // A missing table row or attribute entry counts as 0, and GetPetAttrs then leaves that
        // stat out.
        if (null == Petdata)
        {
            return 0;
        }
        CfgAttrInfo attr = Petdata.cfgHeroAttrInfo.GetAttrInfo(type);
        if (null == attr)
        {
            return 0;
        }
        // Example: baseValue 100 and growValue 12 at Level 5 give 160.
        float value = attr.baseValue + attr.growValue * Level;
        return value;
    }

    public PetAttr() { }

    public PetAttr(int index, int petId, int love, int hungry, int level, int exp, DateTime lastTouchTime)
    {
        Index = index;
        PetId = petId;
        InitLove = love;
        InitHungry = hungry;
        Level = level;
        EXP = exp;
        LastTouchTime = lastTouchTime;
        // New pets start decaying from the shared decay time held by PetData; OnMsgNotifyUpdatePet
        // overwrites this with the current time.
        AttenuatonTime = PetData.Instance.AttenuatonTime;
    }
    public Dictionary<AttrType, float> GetPetAttrs()
    {
        // Only stats above zero are added, so types absent from the table never appear. Each
        // getter recomputes from the table, once for the test and once for the stored value.
        Dictionary<AttrType, float> attrs = new Dictionary<AttrType, float>();
        if (MaxHp > 0)
        {
            attrs.Add(AttrType.MaxHp, MaxHp);
        }
        if (PhyAtk > 0)
        {
            attrs.Add(AttrType.PhyAtk, PhyAtk);
        }
        if (MagAtk > 0)
        {
            attrs.Add(AttrType.MagAtk, MagAtk);
        }
        if (PhyDef > 0)
        {
            attrs.Add(AttrType.PhyDef, PhyDef);
        }
        if (MagDef > 0)
        {
            attrs.Add(AttrType.MagDef, MagDef);
        }
        if (Hit > 0)
        {
            attrs.Add(AttrType.Hit, Hit);
        }
        if (Dodge > 0)
        {
            attrs.Add(AttrType.Dodge, Dodge);
        }
        if (PhyCirtHit > 0)
        {
            attrs.Add(AttrType.PhyCritHit, PhyCirtHit);
        }
        if (MagCirtHit > 0)
        {
            attrs.Add(AttrType.MagCritHit, MagCirtHit);
        }
        return attrs;
    }
}
