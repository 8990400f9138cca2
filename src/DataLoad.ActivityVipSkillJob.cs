/*
 * Loads a set of CSV configuration tables (activities, newer activities, gacha, VIP package
 * awards, VIP levels, skills and jobs) into dictionaries held by the DataLoad singleton, and
 * answers lookups against them. Each Read method first asks NeedRead whether the file should be
 * loaded, then fills a DataTable through OpenCSVFile, builds a fresh dictionary sized to the row
 * count, copies each row's columns into a model object and stores it by a key column, so a later
 * row with the same key replaces an earlier one. The Get methods return null for unknown keys, and
 * a few scan a whole dictionary to filter or pick a level. ReadVIP loads the package award table
 * before its own rows because each VIP row resolves its free award through GetVIPAward. ReadJob
 * also fills the m_commonSkill and m_Profession side tables, which depend on the order of rows in
 * the job file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// Builds a new list of the star awards whose ChapterID matches and whose IsHard value equals
    /// the numeric value of the ectype type, scanning every entry of m_dicStarAward.
    /// </summary>
    public List<StarAward> GetStarAwardByEctypeAndChapter(int chapterID, EctypeType type)
    {
        List<StarAward> listStarAward = new List<StarAward>();
        // The count check only skips the loop; an empty dictionary still yields an empty list.
        if (m_dicStarAward.Count > 0)
        {
            foreach (KeyValuePair<int, StarAward> kv in m_dicStarAward)
            {
                // The enum is compared through its integer value, so an award row's IsHard number
                // must equal the EctypeType member's value to match.
                if (chapterID == kv.Value.ChapterID && (int)type == kv.Value.IsHard)
                {
                    listStarAward.Add(kv.Value);
                }
            }
        }
        // Callers always get a list, never null, and it is empty when nothing matches.
        return listStarAward;
    }

    /// <summary>
    /// Loads the activity table into m_Activity, keyed by the Index column, and builds each
    /// activity's reward list from its five award and count column pairs.
    /// </summary>
    void ReadActivity(string file)
    {
        // When NeedRead reports false the method returns before touching m_Activity, so any
        // previously loaded data stays in place.
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        // If OpenCSVFile fails, m_Activity is not reassigned and keeps whatever it held before.
        if (OpenCSVFile(ref dt, file))
        {
            // A new dictionary replaces the old one rather than clearing it, so references
            // obtained earlier still point at the old contents.
            m_Activity = new Dictionary<int, Activity>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Activity model = new Activity();
                model.Index = pNode.Value.ToInt("Index");
                model.Type = pNode.Value.ToInt("Type");
                model.m_TypeName = pNode.Value["Description"];
                model.StartText = pNode.Value["StartText"];
                // StartTime is filled from the column named StartTimeEnd, while EndTime comes from
                // EndTime.
                model.StartTime = pNode.Value["StartTimeEnd"];
                model.EndTime = pNode.Value["EndTime"];
                model.StartContent = pNode.Value["StartContent"];
                model.ReachCondition = pNode.Value.ToInt("ReachItem");
                model.Award1 = pNode.Value.ToInt("Award1");
                model.Number1 = pNode.Value.ToInt("Number1");
                model.Award2 = pNode.Value.ToInt("Award2");
                model.Number2 = pNode.Value.ToInt("Number2");
                model.Award3 = pNode.Value.ToInt("Award3");
                model.Number3 = pNode.Value.ToInt("Number3");
                model.Award4 = pNode.Value.ToInt("Award4");
                model.Number4 = pNode.Value.ToInt("Number4");
                model.Award5 = pNode.Value.ToInt("Award5");
                model.Number5 = pNode.Value.ToInt("Number5");
                //奖励的装备
                if (model.Number1 > 0)
                {
                    // Only slots with a count above zero enter ListRewards, in slot order; for
                    // example counts 2, 0 and 1 in slots one to three, with slots four and five at
                    // zero, give two entries, the first and third award IDs.
                    model.ListRewards.Add(new KeyValuePair<int, int>(model.Award1, model.Number1));
                }
                if (model.Number2 > 0)
                {
                    model.ListRewards.Add(new KeyValuePair<int, int>(model.Award2, model.Number2));
                }
                if (model.Number3 > 0)
                {
                    model.ListRewards.Add(new KeyValuePair<int, int>(model.Award3, model.Number3));
                }
                if (model.Number4 > 0)
                {
                    model.ListRewards.Add(new KeyValuePair<int, int>(model.Award4, model.Number4));
                }
                if (model.Number5 > 0)
                {
                    model.ListRewards.Add(new KeyValuePair<int, int>(model.Award5, model.Number5));
                }
                // Written with the indexer, so a repeated Index replaces the earlier activity
                // instead of throwing.
                m_Activity[model.Index] = model;
            }
        }
    }
    /// <summary>
    /// Loads the newer activity table into m_dicNewActivity by Index and also groups the same
    /// objects by Type in m_dicTypeLstActivity.
    /// </summary>
    void ReadNewActivity(string file)
    {
        // Returning here leaves both existing dictionaries untouched.
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            m_dicNewActivity = new Dictionary<int, NewActivity>(dt.Rows.Count);
            // The type index is rebuilt from scratch together with the main dictionary, so the two
            // stay consistent after a successful read.
            m_dicTypeLstActivity = new Dictionary<int, List<NewActivity>>();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                NewActivity model = new NewActivity();
                model.Index = pNode.Value.ToInt("Index");
                model.Type = pNode.Value.ToInt("Type");
                model.m_TypeName = pNode.Value["Description"];
                model.StartText = pNode.Value["StartText"];
                model.StartTime = pNode.Value["StartTimeEnd"];
                // The award collection window comes from the GetStartTime and GetEndTime columns,
                // separate from the activity's own start and end times.
                model.AwardStartTime = pNode.Value["GetStartTime"];
                model.AwardEndTime = pNode.Value["GetEndTime"];
                model.EndTime = pNode.Value["EndTime"];
                model.StartContent = pNode.Value["StartContent"];
                model.ReachItem = pNode.Value.ToInt("ReachItem");
                model.NeedItem1 = pNode.Value.ToInt("NeedItem1");
                model.NeedItem2 = pNode.Value.ToInt("NeedItem2");
                model.Award1 = pNode.Value.ToInt("Award1");
                model.Number1 = pNode.Value.ToInt("Number1");
                model.Award2 = pNode.Value.ToInt("Award2");
                model.Number2 = pNode.Value.ToInt("Number2");
                model.Award3 = pNode.Value.ToInt("Award3");
                model.Number3 = pNode.Value.ToInt("Number3");
                model.Award4 = pNode.Value.ToInt("Award4");
                model.Number4 = pNode.Value.ToInt("Number4");
                model.Award5 = pNode.Value.ToInt("Award5");
                model.Number5 = pNode.Value.ToInt("Number5");
                model.ServerID = pNode.Value.ToInt("ServerID");
                // SpecialString is parsed as an integer array and each value is appended to the
                // model's SpecialItemID list in file order.
                int[] SpecialIDList = pNode.Value.ToIntArray("SpecialString");
                // The length check only guards the loop; an empty array simply adds nothing.
                if (SpecialIDList.Length > 0)
                {
                    for (int nSpecialCount = 0; nSpecialCount < SpecialIDList.Length; nSpecialCount++)
                    {
                        model.SpecialItemID.Add(SpecialIDList[nSpecialCount]);
                    }
                }
                m_dicNewActivity[model.Index] = model;
                // A one-element list is built per row; the first row of a type stores that list
                // itself, and later rows of the same type append their element, so each type's
                // list keeps file order.
                List<NewActivity> lstActivity = new List<NewActivity>();
                lstActivity.Add(model);
                if (m_dicTypeLstActivity.ContainsKey(model.Type))
                {
                    m_dicTypeLstActivity[model.Type].AddRange(lstActivity);
                }
                else
                {
                    m_dicTypeLstActivity[model.Type] = lstActivity;
                }
            }
        }
    }


    /// <summary>
    /// Returns the newer activity for the given Index, or null when none was loaded with that key.
    /// </summary>
    public NewActivity GetNewActivity(int index)
    {
        if (m_dicNewActivity.ContainsKey(index))
        {
            return m_dicNewActivity[index];
        }
        return null;
    }


    /// <summary>
    /// Returns the activity stored under the given Index, or null when the key is absent.
    /// </summary>
    public Activity GetActivity(int index)
    {
        Activity a = null;
        if (m_Activity.TryGetValue(index, out a))
        {
            return a;
        }
        return null;
    }

    /// 根据类型获得活动
    public LinkedList<Activity> GetActivityFromType(int type)
    {
        // Scans every loaded activity and copies those with the given Type into a new linked list
        // in the dictionary's enumeration order; the result is empty, not null, when nothing
        // matches.
        LinkedList<Activity> list = new LinkedList<Activity>();
        foreach (KeyValuePair<int, Activity> it in m_Activity)
        {
            if (it.Value.Type == type)
            {
                list.AddLast(it.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// Loads the gacha table into m_Gacha keyed by the GachaKind column cast to GachaType.
    /// </summary>
    void ReadGacha(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            // Because the key is the gacha type, two rows with the same GachaKind leave only the
            // later one.
            m_Gacha = new Dictionary<GachaType, Gacha>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Gacha model = new Gacha();
                model.GachaType =  (GachaType)pNode.Value.ToInt("GachaKind");
                model.CurrencyKind = pNode.Value.ToInt("CurrencyKind");
                model.LotteryPrice = pNode.Value.ToInt("Price");
                // EveryDayLimit is read from the EverydayFree column and CDSeconds from FreeCD.
                model.EveryDayLimit = pNode.Value.ToInt("EverydayFree");
                model.CDSeconds = pNode.Value.ToInt("FreeCD");
                m_Gacha[model.GachaType] = model;
            }
        }
    }

    /// <summary>
    /// Returns the gacha settings for the given type, or null when that type was not in the file.
    /// </summary>
    public Gacha GetGachaFromType(GachaType type)
    {
         Gacha g = null;
         if (m_Gacha.TryGetValue(type, out g))
         {
             return g;
         }
         return null;
    }

    /// <summary>
    /// Loads VIP package awards into m_VIPPackageAward by AwardID, turning the ItemDrop column into
    /// a list of VipDrop entries.
    /// </summary>
    void ReadVIPPackegAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            m_VIPPackageAward = new Dictionary<int, VipPackageAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                VipPackageAward model = new VipPackageAward();
                model.AwardID = pNode.Value.ToInt("AwardID");
                model.Group = pNode.Value.ToInt("Team");
                model.Type = pNode.Value.ToInt("Type");
                model.RegularPrice = pNode.Value.ToInt("FirstPrice");
                model.CurrentPrice = pNode.Value.ToInt("Price");
                // Only the exact value 1 turns on multi-purchase; any other number, including 2,
                // reads as false.
                model.IsMutiPurchase = pNode.Value.ToInt("IsMutiPurchase") == 1;
                model.PurchaseLimit = pNode.Value.ToInt("Count");
                model.Name = pNode.Value["Name"];
                model.AwardDes = pNode.Value["Text"];
                model.SubType = pNode.Value.ToInt("SubType");
                model.SubText = pNode.Value["SubText"];
                // ItemDrop is a two-level array; each inner array's first two numbers become one
                // VipDrop, so a value holding two pairs yields two drops.
                int[][] Drop = pNode.Value.ToTwoArray("ItemDrop");
                if (Drop != null)
                {
                    for (int i = 0; i < Drop.Length; i++)
                    {
                        model.listAwardItems.Add(new VipDrop(Drop[i][0], Drop[i][1]));
                    }
                }
                else 
                {
                    // When ItemDrop gives null, the AwardID is logged as an error but the award is
                    // still stored, with an empty item list.
                    Debug.LogError("model.AwardID" + model.AwardID);
                }
                m_VIPPackageAward[model.AwardID] = model;
            }
        }
    }
    /// <summary>
    /// Returns the package award for an ID, or null when it is not loaded; ReadVIP relies on this
    /// to fill each level's FreeDrop.
    /// </summary>
    public VipPackageAward GetVIPAward(int AwardID)
    {
        VipPackageAward v = null;
        if (m_VIPPackageAward.TryGetValue(AwardID, out v))
        {
            return v;
        }
        return null;
    }

    /// <summary>
    /// Loads VIP levels into m_VIP keyed by VipLevel, resolving each level's free award from the
    /// package table and parsing its cost and rule lists.
    /// </summary>
    void ReadVIP(string file)
    {
        // The package table is read first and regardless of NeedRead for the VIP file, so
        // GetVIPAward below can find the awards this file references.
        ReadVIPPackegAward("PackageAward");
        if (!NeedRead(file))
        {
            return;
        }
       
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            m_VIP = new Dictionary<int, VIP>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                VIP model = new VIP();
                model.VipLevel = pNode.Value.ToInt("VipLevel");

                model.AddupPaid = pNode.Value.ToInt("AddupPaid");
                model.GoldFrequency = pNode.Value.ToInt("GoldFrequency");
                model.MoneyNumber = pNode.Value.ToInt("MoneyNumber");
                model.PurchaseFrequency = pNode.Value.ToInt("PurchaseFrequency");
                model.PhysicalNumber = pNode.Value.ToInt("PhysicalNumber");
                model.ShopRefresh = pNode.Value.ToInt("ShopRefresh");
                model.BattleRefresh = pNode.Value.ToInt("BattleRefresh");
                model.EliteRefresh = pNode.Value.ToInt("EliteRefresh");
                model.m_SuperVipTittlename = pNode.Value["VipGift"];
                model.m_SuperVipName = pNode.Value["VipTitle"];
                // ISShow keeps the raw OpenVip number, unlike the flags further down that are
                // turned into booleans by comparing with 1.
                model.ISShow = pNode.Value.ToInt("OpenVip");

                // Each inner array of EliteRefreshCost becomes one VipDrop from its first two
                // numbers; a null result leaves the list empty.
                int[][] RefashSpend = pNode.Value.ToTwoArray("EliteRefreshCost");
                if (RefashSpend != null)
                {
                    for (int i = 0; i < RefashSpend.Length; i++)
                    {
                        model.m_lstEliteCost.Add(new VipDrop(RefashSpend[i][0], RefashSpend[i][1]));
                    }
                }
                model.IsSuperEnchant = pNode.Value.ToInt("IsSuperEnchant");
                int[][] spotRule = pNode.Value.ToTwoArray("SpotRule");
                // IsNullOrEmpty skips both a missing and an empty SpotRule before building VipDrop
                // entries the same way.
                if (!spotRule.IsNullOrEmpty())
                {
                    foreach (int[] spotRoleData in spotRule)
                    {
                        model.m_lstSpotRole.Add(new VipDrop(spotRoleData[0], spotRoleData[1]));
                    }
                }

                model.TowerGoldRatio = pNode.Value.ToInt("TowerGoldRatio");
                model.TowerRefresh = pNode.Value.ToInt("TowerRefresh");
                model.IsTowerExtra = pNode.Value.ToInt("IsTowerExtra");

                //攻城直接刷新几次
                model.SiegeRefresh = pNode.Value.ToInt("SiegeRefresh");
                //帮派宠物门票vip处理
                model.GuildPetNum = pNode.Value.ToInt("GuildPetNum");

                // The siege refresh cost is parsed here but only turned into VipDrop entries after
                // the boolean flags are set.
                int[][] siegeSpend = pNode.Value.ToTwoArray("SiegeRefreshCost");
                // Each of these four flags is true only when its column holds exactly 1.
                model.IsHideShop = pNode.Value.ToInt("IsHideShop") == 1;
                model.IsUseSpeaker = pNode.Value.ToInt("IsUseSpeaker") == 1;
                model.IsDoubleSpeed = pNode.Value.ToInt("IsDoubleSpeed") == 1;
                model.IsWorldMessage = pNode.Value.ToInt("IsWorldMessage") == 1;

                if (!siegeSpend.IsNullOrEmpty())
                {
                    foreach (int[] data in siegeSpend)
                    {
                        model.m_lstSiegeCost.Add(new VipDrop(data[0], data[1]));
                    }
                }
                model.DoubleDay = pNode.Value.ToInt("DoubleDay");
                model.PrivilegeText = pNode.Value["PrivilegeText"];

                // FreeDrop is null when the VipAward ID is not present in the package table.
                model.FreeDrop = GetVIPAward(pNode.Value.ToInt("VipAward"));
                model.m_HeroAwardID = pNode.Value.ToInt("superheros");
                // The AwardID array is copied into a new list, so later changes to listPriceDrop
                // do not touch the parsed array.
                model.listPriceDrop = new List<int>(pNode.Value.ToIntArray("AwardID"));
                // A repeated VipLevel replaces the earlier row.
                m_VIP[model.VipLevel] = model;
            }
        }
    }

    /// <summary>
    /// Returns the VIP entry for an exact level, or null when that level is absent.
    /// </summary>
    public VIP GetVIP(int VipLevel)
    {
        VIP v = null;
        if (m_VIP.TryGetValue(VipLevel, out v))
        {
            return v;
        }
        return null;
    }

    /// <summary>
    /// Picks the highest level whose AddupPaid threshold the given amount reaches; for thresholds
    /// 0, 100 and 500 on levels 0, 1 and 2, an amount of 300 gives level 1.
    /// </summary>
    public VIP GetVIPFromEXP(int exp)
    {
        int resultLv = 0;
        foreach (KeyValuePair<int, VIP> it in m_VIP)
        {
            if (exp >= it.Value.AddupPaid)
            {
                // The maximum is kept explicitly, so the result does not depend on the order in
                // which the dictionary enumerates levels.
                resultLv = (it.Key > resultLv) ? it.Key : resultLv;
            }
        }
        // When no threshold is reached, resultLv stays 0 and the result is whatever GetVIP(0)
        // returns, which is null if level 0 was not loaded.
        return GetVIP(resultLv);
    }

    /// <summary>
    /// Returns the lowest level whose IsUseSpeaker flag is set, starting from the number of loaded
    /// levels as the upper bound.
    /// </summary>
    public int GetVipUseHornLevel()
    {
        // With levels 0 to 15 loaded (16 entries) and the speaker enabled from level 5, the scan
        // ends at 5; if no level enables it, the count 16 is returned.
        int resultLv = m_VIP.Count;
        foreach (KeyValuePair<int, VIP> it in m_VIP)
        {
            if (resultLv > it.Value.VipLevel && it.Value.IsUseSpeaker)
            {
                resultLv = it.Value.VipLevel;
            }
        }
        return resultLv;
    }
    /// <summary>
    /// Same search as the horn level, but for the IsDoubleSpeed flag; the level count is returned
    /// when no level qualifies.
    /// </summary>
    public int GetVipUseDoubleLevel()
    {
        int resultLv = m_VIP.Count;
        foreach (KeyValuePair<int, VIP> it in m_VIP)
        {
            if (resultLv > it.Value.VipLevel && it.Value.IsDoubleSpeed)
            {
                resultLv = it.Value.VipLevel;
            }
        }
        return resultLv;
    }



    /// <summary>
    /// Loads the skill table into m_Skill keyed by SkillID, converting numeric columns to the
    /// battle enums and parsing the list-valued columns.
    /// </summary>
    void ReadSkill(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            m_Skill = new Dictionary<int, Skill>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Skill model       = new Skill();
                model.id          = pNode.Value.ToInt("SkillID");
                model.name        = pNode.Value["SkillName"];
                model.triggerRate = pNode.Value.ToInt("TriggerRate");
                model.skillPriority = pNode.Value.ToInt("SkillPriority");
                model.skillType = (SkillType)pNode.Value.ToInt("SkillType");
                model.attackType = (AttackType)pNode.Value.ToInt("AttackType");
                model.formulaType = (FormulaType)pNode.Value.ToInt("FormulaType");
                model.skillActType = (SkillActType)pNode.Value.ToInt("SkillActType");
                model.targetSplitType = (TargetSplitType)pNode.Value.ToInt("TargetSplitType");
                model.targetSelectTimeType = (TargetSelectTimeType)pNode.Value.ToInt("TargetSelectTimeType");
                model.cdFormula = pNode.Value.ToString("CDFormula");
                model.targetNum = pNode.Value.ToInt("TargetNum");
                // The integer in the table is scaled by 0.001, so 1500 becomes 1.5f.
                model.targetSplitRange = pNode.Value.ToInt("TargetSplitRange") * 0.001f;
                model.splitDamagePercent = pNode.Value.ToInt("SplitDamagePer");
                model.splitDamagePercentAdd = pNode.Value.ToInt("SplitDamagePerAdd");
                model.isMyself = pNode.Value.ToBoolean("IsMyself");
                model.sharePreTargetNum = pNode.Value.ToInt("SharePreTargetNum");
                model.sharePreValuePercent = pNode.Value.ToInt("SharePreValuePercent");
                model.listTargetJobLocationType = pNode.Value.ToEnumList<JobLocationType>("TargetJobLocationType");
                // An empty or missing target job list is replaced with ZeroJobLocation, so callers
                // can index it without a null check; the same instance is assigned to every skill
                // that hits this branch.
                if (model.listTargetJobLocationType.IsNullOrEmpty())
                {
                    model.listTargetJobLocationType = ZeroJobLocation;
                }
                model.skillTriggerTimeType = (TriggerTimeType)pNode.Value.ToInt("SkillTriggerTimeType");
                model.statusTriggerTimeType = (TriggerTimeType)pNode.Value.ToInt("StatusTriggerTimeType");
                model.statusTriggerRate = pNode.Value.ToInt("StatusTriggerRate");
                model.statusTriggerId = pNode.Value.ToInt("StatusTriggerId");
                model.skillTriggerRate = pNode.Value.ToInt("SkillTriggerRate");
                model.skillTirggerId = pNode.Value.ToInt("SkillTirggerId");
                model.scrollNum = pNode.Value.ToInt("ScrollNum");
                model.uiFlag = (SkillUIType)pNode.Value.ToInt("SkillUIType");
                model.skillTriggerType = (TriggerType)pNode.Value.ToInt("SkillTriggerType");
                model.statusTriggerType = (TriggerType)pNode.Value.ToInt("StatusTriggerType");
                model.finalDamageTriggerType = (TriggerType)pNode.Value.ToInt("FinalDamageTriggerType");
                model.listSkillTriggerCondition = pNode.Value.ToIntList("SkillTriggerCondition");
                model.listStatusTriggerCondition = pNode.Value.ToIntList("StatusTriggerCondition");
                model.listFinalDamageTriggerCondition = pNode.Value.ToIntList("FinalDamageTriggerCondition");
                model.isIgnoreMiss = pNode.Value.ToBoolean("IsIgnoreMiss");
                model.isImmuneDisarm = pNode.Value.ToBoolean("IsImmuneDisarm");
                model.isImmuneSilence = pNode.Value.ToBoolean("IsImmuneSilence");
                model.damagePercent = pNode.Value.ToInt("DamagePercent");
                model.damageValue = pNode.Value.ToInt("DamageValue");
                model.damageReal = pNode.Value.ToInt("DamageReal");
                model.damagePercentAdd = pNode.Value.ToInt("DamagePercentAdd");
                model.damageValueAdd = pNode.Value.ToInt("DamageValueAdd");
                model.damageRealAdd = pNode.Value.ToInt("DamageRealAdd");
                model.finalDamagePercent = pNode.Value.ToInt("FinalDamagePercent");
                model.preAttackEffect = pNode.Value["PreAttackEffect"];
                model.attackEffect = pNode.Value["AttackEffect"];
                model.targetEffect = pNode.Value["TargetEffect"];
                model.isPlayTargetEffectWhenUnDamage = pNode.Value.ToBoolean("IsPlayTargetEffectWhenUnDamage");
                model.shakeType = (ShakeType)pNode.Value.ToInt("ShakeType");
                model.listQuakeDelay = pNode.Value.ToIntList("QuakeDelay");
                // Missing or empty quake delays fall back to the shared ZeroIntList, as do the AI
                // conditions and special values below.
                if (model.listQuakeDelay.IsNullOrEmpty())
                {
                    model.listQuakeDelay = ZeroIntList;
                }
                model.beHitShakeType = (ShakeType)pNode.Value.ToInt("BeHitShakeType");
                model.beHitShakeDelay = pNode.Value.ToInt("BeHitShakeDelay");
                model.skillDesc = pNode.Value["SkillDesc"];
                model.learnTip = pNode.Value["LearnTip"];
                model.learnDesc = pNode.Value["LearnDesc"];
                model.iconFile = pNode.Value["IconFile"];
                model.aiType = (AIType)pNode.Value.ToInt("AIType");
                model.listAiCondition = pNode.Value.ToIntList("AICondition");
                if (model.listAiCondition.IsNullOrEmpty())
                {
                    model.listAiCondition = ZeroIntList;
                }
                // The hit delay uses the same scaling by 0.001, so 250 becomes 0.25f.
                model.beHitDelay = pNode.Value.ToInt("BeHitDelay") * 0.001f;
                model.listSpecial = pNode.Value.ToIntList("SpecialValue");
                if (model.listSpecial.IsNullOrEmpty())
                {
                    model.listSpecial = ZeroIntList;
                }
                model.listSpecialStr = pNode.Value.ToStringList("SpecialString");
                model.listRemoveStatusId = pNode.Value.ToIntList("RemoveStatusID");
                model.listRemoveStatusBuffType = pNode.Value.ToEnumList<BuffType>("RemoveStatusBuffType");
                // Unlike the lists above, this one is replaced only when null; an empty parsed
                // list is kept as it is.
                if (model.listRemoveStatusBuffType == null)
                {
                    model.listRemoveStatusBuffType = EmptyBuffType;
                }
                model.triggerMeType = (TriggerType)pNode.Value.ToInt("TriggerMeType");
                model.listTriggerMeCondition = pNode.Value.ToIntList("TriggerMeCondition");
                model.triggerMeRate = pNode.Value.ToInt("TriggerMeRate");
                model.triggerMeTimeType = (TriggerTimeType)pNode.Value.ToInt("TriggerMeTime");
                model.listTriggerMeSkillId = pNode.Value.ToIntList("TriggerMeSkillId");
                model.listTriggerMeAttackType = pNode.Value.ToEnumList<AttackType>("TriggerMeAttackType");
                // The trigger attack type list likewise falls back to EmptyAttackType only when
                // null.
                if (model.listTriggerMeAttackType == null)
                {
                    model.listTriggerMeAttackType = EmptyAttackType;
                }
                model.listDonateSkillId = pNode.Value.ToIntList("DonateSkillId");
                model.drawingEffect     = pNode.Value["DrawingEffect"];
				model.advancedSkillId   = pNode.Value.ToInt("AdvancedSkillId");
                model.skillSoundName    = pNode.Value["SkillSound"];
                model.targetSoundName   = pNode.Value["TargetSound"];
                model.listShapeId       = pNode.Value.ToIntList("ShapeId");
                // TargetSelectCondition is parsed as a list of integer lists, one inner list per
                // group in the column.
                model.listListTargetSelectCondition = pNode.Value.ToIntListList("TargetSelectCondition");
                model.listFinalDamageFormula = pNode.Value.ToStringList("FinalDamageFormula");
                model.TalentBasePower = pNode.Value.ToInt("TalentBasePower");
                model.TalentLevelPower = pNode.Value.ToInt("TalentLevelPower");
                // A repeated SkillID replaces the earlier skill.
                m_Skill[model.id] = model;
            }
        }
    }

    /// <summary>
    /// Returns the skill for an ID, or null when none was loaded.
    /// </summary>
    public Skill GetSkill(int id)
    {
        Skill s = null;
        if (m_Skill.TryGetValue(id, out s))
        {
            return s;
        }
        return null;
    }

    /// <summary>
    /// Loads job rows into m_Job keyed by Profession, maps the Logo text to a job location, and
    /// fills the m_commonSkill and m_Profession lookups by ProIndex.
    /// </summary>
    void ReadJob(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);

        if (OpenCSVFile(ref dt, file))
        {
            m_Job = new Dictionary<int, Job>(dt.Rows.Count);
            // m_Profession is emptied before the rows are read, while m_commonSkill is not cleared
            // here and keeps its existing entries.
            m_Profession.Clear();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Job model = new Job();
                model.Profession                = pNode.Value.ToInt("Profession");
                model.Type                      = pNode.Value.ToInt("Type");
                model.ProIndex                  = pNode.Value.ToInt("ProIndex");
                model.SoulNum                   = pNode.Value.ToInt("SoulNum");
                model.DecomposeID               = pNode.Value.ToInt("DecomposeID");
                model.DecomposeNum              = pNode.Value.ToInt("DecomposeNum");
                model.IsBaseJob                 = pNode.Value.ToInt("IsBasicJob") == 1;
                model.Star                      = pNode.Value.ToInt("Star");
                model.CanStarLv                 = pNode.Value.ToInt("CanStarLv") == 1;
                model.StarCard                  = pNode.Value.ToInt("StarMaterial1");
                model.StarCardNum               = pNode.Value.ToInt("StarCost1");
                model.StarItem                  = pNode.Value.ToInt("StarMaterial2");
                model.StarItemNum               = pNode.Value.ToInt("StarCost2");
                model.StarMoney                 = pNode.Value.ToInt("GoldCost");
                model.StarTarget                = pNode.Value.ToInt("StarTarget");
                model.TransPosition             = pNode.Value.ToInt("TransPosition");
                model.Position                  = pNode.Value.ToInt("Position");
                // AttackRange, Scale and the base and growth stats are read as floats; the other
                // numeric columns are read as integers.
                model.AttackRange               = pNode.Value.ToFloat("AttackRange");
                model.Name                      = pNode.Value["Name"];
                model.Description               = pNode.Value["Description"];
                model.JobDescription            = pNode.Value["JobDescription"];
                model.Model                     = pNode.Value["Model"];
                model.UltraDrawing              = pNode.Value["UltraDrawing"];
                model.StartTime                 = pNode.Value.ToInt("StartTime");
                model.AttackCD                  = pNode.Value.ToInt("AttackCD");
                model.Scale                     = pNode.Value.ToFloat("Scale");
                model.Walk = pNode.Value.ToInt("Walk");
                model.BattleHead                = pNode.Value["BattleHead"];
                model.Head                      = pNode.Value["Head"];
                model.Mass                      = pNode.Value.ToInt("Mass");
                model.TalentSkillCd1            = pNode.Value.ToInt("SkillCD1");
                model.TalentSkillCd2            = pNode.Value.ToInt("SkillCD2");
                model.TalentSkillCd3            = pNode.Value.ToInt("SkillCD3");

                // Logo text is matched exactly and case-sensitively; any other value, including an
                // empty one, maps to JobLocationType.All.
                string jobLoaction = pNode.Value["Logo"];
                if (jobLoaction == "Defend")
                {
                    model.JobLoaction = JobLocationType.Defend;
                }
                else if (jobLoaction == "Physical")
                {
                    model.JobLoaction = JobLocationType.Physical;
                }
                else if (jobLoaction == "Magic")
                {
                    model.JobLoaction = JobLocationType.Magic;
                }
                else if (jobLoaction == "Cure")
                {
                    model.JobLoaction = JobLocationType.Cure;
                }
                else 
                {
                    model.JobLoaction = JobLocationType.All;
                }
                model.BaseStr                   = pNode.Value.ToFloat("BaseStr");
                model.BaseInt                   = pNode.Value.ToFloat("BaseInt");
                model.BaseSpt                   = pNode.Value.ToFloat("BaseSpt");
                model.BaseCon                   = pNode.Value.ToFloat("BaseCon");
                model.BaseAgt                   = pNode.Value.ToFloat("BaseAgt");
                model.BaseMana                  = pNode.Value.ToInt("BaseMana");
                model.BeHitMana                 = pNode.Value.ToInt("BeHitMana");
                // Both the physical and the magic crit values are read from the same CritHurt
                // column, so they always hold the same number.
                model.PhyCritHit                = pNode.Value.ToInt("CritHurt");
                model.MagCritHit                = pNode.Value.ToInt("CritHurt");
                model.GrowStr                   = pNode.Value.ToFloat("GrowStr");
                model.GrowInt                   = pNode.Value.ToFloat("GrowInt");
                model.GrowSpt                   = pNode.Value.ToFloat("GrowSpt");
                model.GrowCon                   = pNode.Value.ToFloat("GrowCon");
                model.GrowAgt                   = pNode.Value.ToFloat("GrowAgt");
                model.AttackSkill               = pNode.Value.ToInt("AttackSkill");
                model.UltraSkill                = pNode.Value.ToInt("UltraSkill");
                model.TalentID1                 = pNode.Value.ToInt("TalentID1");
                model.TalentID2                 = pNode.Value.ToInt("TalentID2");
                model.TalentID3                 = pNode.Value.ToInt("TalentID3");
                model.TalentID4                 = pNode.Value.ToInt("TalentID4");
                model.BornSkill                 = pNode.Value.ToInt("BornSkill");
                model.AttackPower               = pNode.Value.ToInt("AttackPower");
                model.LivePower                 = pNode.Value.ToInt("LivePower");
                model.HealPower                 = pNode.Value.ToInt("HealPower");
                m_Job[model.Profession] = model;
                // Records TalentID4 for a ProIndex only the first time it is seen with a positive
                // value and when ProIndex is not 138, so an earlier row wins over later ones.
                if (!m_commonSkill.ContainsKey(model.ProIndex) && model.ProIndex != 138 && model.TalentID4 > 0)
                {
                    m_commonSkill[model.ProIndex] = model.TalentID4;
                }
                // Maps a ProIndex to the first job in file order whose Profession is below 10000
                // and whose Star is 0; later matches for the same ProIndex are ignored.
                if (model.Profession < 10000 && model.Star == 0
                    && !m_Profession.ContainsKey(model.ProIndex))
                {
                    m_Profession[model.ProIndex] = model.Profession;
                }
            }
        }
    }

    /// <summary>
    /// Returns the job for a Profession key, or null when none was loaded.
    /// </summary>
    public Job GetJob(int Profession)
    {
        Job p = null;
        if (m_Job.TryGetValue(Profession, out p))
        {
            return p;
        }
        return null;
    }
    /// <summary>
    /// Returns the live dictionary itself, so any change a caller makes is seen by GetJob and every
    /// other user.
    /// </summary>
    public Dictionary<int, Job> GetJobDic()
    {
        return m_Job; 
    }
}
