/*
 * Loads the item, equipment, strengthening, enchant, set, shop-refresh, task, NPC-dialogue and
 * arena-purchase CSV tables into dictionaries on the DataLoad singleton, and serves lookups over
 * them. Each Read method parses rows from a DataTable into a data object and stores it under its
 * id. Each dictionary is replaced only when OpenCSVFile succeeds, so a failed open keeps the
 * previously loaded data. ReadItemConfig depends on job data, and ReadEquipConfig loads the
 * strength, enchant and set tables first because each equipment row resolves its set and enchant
 * records while being read. The getters mostly return null or an empty list for unknown ids and
 * otherwise hand back the stored objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;

/// <summary>
/// DataLoad
/// 系统所有玩法的数据结构定义和加载
/// </summary>
public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// Builds m_Item from the item table, plus two derived indexes: equipment ids grouped by
    /// quality and hero items grouped by job role.
    /// </summary>
    private void ReadItemConfig(string file)
    {
        //install job list
        ReadJob("job");

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // The dictionary is rebuilt and the groups are cleared only inside this branch, so if
            // the file fails to open the previous item data and groups remain as they were.
            m_Item = new Dictionary<int, ItemData>(dt.Rows.Count);
            m_EquipeQualityGroup.Clear();
            m_HeroTypeGroup.Clear();

            List<int> listOpenType2 = new List<int>();
            List<int> listHasHeros = new List<int>();
            //add open type = 2 hero types
            int[] openType2 = JsonHelper.ToIntArray(Instance.enumText("OpenType2"));
            if (openType2 != null)
                listOpenType2.AddRange(openType2);

            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                ItemData itemData = new ItemData
                {
                    ItemId = line.Value.ToInt("ItemID"),
                    Name = line.Value["Name"],
                    Kind = (ItemType)line.Value.ToInt("Kind"),
                    Description = line.Value["Description"],
                    Quality = line.Value.ToInt("Quality"),
                    Icon = line.Value["Icon"],
                    Tradeble = line.Value.ToInt("Tradeble") != 0,
                    Price = line.Value.ToInt("Price"),
                    FirstPrice = line.Value.ToInt("FirstPrice"),
                    ComposeNum = line.Value.ToInt("ComposeNum"),
                    ComposeTarget = line.Value.ToInt("ComposeTarget"),
                    ComposeGold = line.Value.ToInt("ComposeGold"),
                    SpecialValue = line.Value.ToInt("SpecialValue"),
                    ObtainDes = line.Value["Text"],
                    PieceKind = line.Value.ToInt("PieceKind"),
                };

                // There are five fixed drop columns per faction. Zero marks an unused slot, and
                // the non-zero slots are appended in column order. For example, AlinceDrop1=0 and
                // AlinceDrop2=1003 give ListLMDropPath = [1003].
                int dropPath1 = line.Value.ToInt("AlinceDrop1");
                int dropPath2 = line.Value.ToInt("AlinceDrop2");
                int dropPath3 = line.Value.ToInt("AlinceDrop3");
                int dropPath4 = line.Value.ToInt("AlinceDrop4");
                int dropPath5 = line.Value.ToInt("AlinceDrop5");

                int BLroute1 = line.Value.ToInt("HordeDrop1");
                int BLroute2 = line.Value.ToInt("HordeDrop2");
                int BLroute3 = line.Value.ToInt("HordeDrop3");
                int BLroute4 = line.Value.ToInt("HordeDrop4");
                int BLroute5 = line.Value.ToInt("HordeDrop5");

                //装备掉落路线
                if (dropPath1 != 0)
                {
                    itemData.ListLMDropPath.Add(dropPath1);
                }
                if (dropPath2 != 0)
                {
                    itemData.ListLMDropPath.Add(dropPath2);
                }
                if (dropPath3 != 0)
                {
                    itemData.ListLMDropPath.Add(dropPath3);
                }
                if (dropPath4 != 0)
                {
                    itemData.ListLMDropPath.Add(dropPath4);
                }
                if (dropPath5 != 0)
                {
                    itemData.ListLMDropPath.Add(dropPath5);
                }

                //装备
                if (BLroute1 != 0)
                {
                    itemData.ListBLDropPath.Add(BLroute1);
                }
                if (BLroute2 != 0)
                {
                    itemData.ListBLDropPath.Add(BLroute2);
                }
                if (BLroute3 != 0)
                {
                    itemData.ListBLDropPath.Add(BLroute3);
                }
                if (BLroute4 != 0)
                {
                    itemData.ListBLDropPath.Add(BLroute4);
                }
                if (BLroute5 != 0)
                {
                    itemData.ListBLDropPath.Add(BLroute5);
                }
                // Each inner array of the Compose cell is read as [material item id, count], using
                // only its first two elements.
                int[][] twoArray = line.Value.ToTwoArray("Compose");
                if (twoArray != null)
                {
                    foreach (int[] array in twoArray)
                    {
                        itemData.m_lstcComposeNeed.Add(new ItemDrop(array[0], array[1]));
                    }
                }

                // Forge groups are item|count|main, e.g. 31001|5|1 marks the main material.
                foreach (int[] forge in line.Value.ToTwoArray("Forge"))
                {
                    // If a group has only two elements, MainItem is false. For example, 31001|5
                    // gives ItemID 31001, ItemNum 5, not main.
                    itemData.ForgeList.Add(new ForgeData { ItemID = forge[0], ItemNum = forge[1], MainItem = forge.Length > 2 && forge[2] == 1 });
                }

                //add new data {farm product & farm product compose lev}
                itemData.FarmProductAct = line.Value.ToInt("ComposeAct");
                itemData.FarmProductLevel = line.Value.ToInt("ComposeLevel");

                // Indexing rather than Add means a repeated ItemID does not throw, and the last
                // row with that id is the one kept.
                m_Item[itemData.ItemId] = itemData;

                // Equipment ids are appended per quality in file order, which is the order
                // GetItemEquipeQualityGroup later returns them in.
                if (itemData.Kind == ItemType.Equip)
                {
                    if (!m_EquipeQualityGroup.ContainsKey(itemData.Quality))
                    {
                        m_EquipeQualityGroup[itemData.Quality] = new LinkedList<int>();
                    }
                    m_EquipeQualityGroup[itemData.Quality].AddLast(itemData.ItemId);
                }

                // Hero items go through a chain of filters: a row with that specific icon value is
                // skipped, as is one whose target job is unknown, one whose ProIndex is not open,
                // or one whose ProIndex has already been grouped. As a result, each open job
                // contributes at most its first qualifying item.
                if (itemData.Kind == ItemType.Hero)
                {
                    if (itemData.Icon.Equals("ICONyingxiongsuipian"))
                    {
                        continue;
                    }

                    Job job = Instance.GetJob(itemData.ComposeTarget);
                    if (job == null)
                        continue;

                    //is this hero type open
                    if (!listOpenType2.Contains(job.ProIndex))
                        continue;

                    //already added this type
                    if (listHasHeros.Contains(job.ProIndex))
                        continue;

                    listHasHeros.Add(job.ProIndex);

                    // Maps the job role to a group key: Cure 1, Magic 2, Defend 3, Physical 4. Any
                    // other location falls through to key 0.
                    int typeIdnex = 0;
                    if (job.JobLoaction == JobLocationType.Cure)
                        typeIdnex = 1;
                    else if (job.JobLoaction == JobLocationType.Magic)
                        typeIdnex = 2;
                    else if (job.JobLoaction == JobLocationType.Defend)
                        typeIdnex = 3;
                    else if (job.JobLoaction == JobLocationType.Physical)
                        typeIdnex = 4;

                    if (!m_HeroTypeGroup.ContainsKey(typeIdnex))
                    {
                        m_HeroTypeGroup[typeIdnex] = new LinkedList<int>();
                    }

                    m_HeroTypeGroup[typeIdnex].AddLast(itemData.ItemId);
                }
            }
        }
    }

    /// <summary>
    /// 获取物品定义
    /// </summary>
    public ItemData GetItemData(int itemId)
    {
        // Returns null for an unknown id, so callers must check the result before using it.
        ItemData itemData = null;
        if (m_Item.TryGetValue(itemId, out itemData))
        {
            return itemData;
        }
        return null;
    }

    /// <summary>
    /// get compost item list
    /// </summary>
    public List<ItemData> GetCompostItem(int level)
    {
        // Scans every item on each call. It matches items whose FarmProductLevel is between 1 and
        // the given level inclusive, and items with level 0 are never included. For example, level
        // 3 returns the items with levels 1, 2 and 3.
        List<ItemData> itemDataList = new List<ItemData>();
        foreach (ItemData itemData in m_Item.Values)
        {
            if (itemData.FarmProductLevel > 0 && itemData.FarmProductLevel <= level)
                itemDataList.Add(itemData);
        }

        return itemDataList;
    }

    /// <summary>
    /// get compost item list
    /// </summary>
    public List<ItemData> GetComposeItemByLevel(int level)
    {
        // Exact-level match over all items. Passing 0 returns every item that has no farm level
        // set.
        List<ItemData> itemDataList = new List<ItemData>();
        foreach (ItemData itemData in m_Item.Values)
        {
            if (itemData.FarmProductLevel == level)
                itemDataList.Add(itemData);
        }

        return itemDataList;
    }

    /// <summary>
    /// Returns the stored list itself for a known quality, so a caller that modifies it changes the
    /// group for everyone. An unknown quality yields LinkedListHelper.IntEmpty.
    /// </summary>
    public LinkedList<int> GetItemEquipeQualityGroup(int Quality)
    {
        LinkedList<int> lst = null;
        if (m_EquipeQualityGroup.TryGetValue(Quality, out lst))
        {
            return lst;
        }

        return LinkedListHelper.IntEmpty;
    }

    /// <summary>
    /// The type argument uses the keys built in ReadItemConfig: 1 Cure, 2 Magic, 3 Defend, 4
    /// Physical, 0 other.
    /// </summary>
    public LinkedList<int> GetItemHeroTypeGroup(int type)
    {
        LinkedList<int> lst = null;
        if (m_HeroTypeGroup.TryGetValue(type, out lst))
        {
            return lst;
        }

        return LinkedListHelper.IntEmpty;
    }

    /// <summary>
    /// 按类型获取物品
    /// </summary>
    public LinkedList<int> GetItemDataByType(ItemType type)
    {
        // Builds a fresh list on each call by scanning all items, in dictionary enumeration order.
        LinkedList<int> itemList = new LinkedList<int>();
        foreach (KeyValuePair<int, ItemData> pair in m_Item)
        {
            if (pair.Value.Kind == type)
            {
                itemList.AddLast(pair.Key);
            }
        }

        return itemList;
    }

    /// <summary>
    /// 读取装备配置文件
    /// </summary>
    private void ReadEquipConfig(string file)
    {
        // These three loads run first because each equipment row below calls GetEquipSetData and
        // GetEquipEnchantData, which read the tables they fill.
        ReadEquipStrengthConfig("equipstrength");
        ReadEquipEnchantConfig("equipenchant");
        ReadEquipSetConfig("equipset");
        //先清空
        foreach (KeyValuePair<int, EquipSetData> pair in m_EquipSet)
        {
            pair.Value.EquipList.Clear();
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_Equip = new Dictionary<int, EquipData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                EquipData equip = new EquipData();
                equip.ItemId = line.Value.ToInt("ItemId");
                equip.EquipType = line.Value.ToInt("EquipType");
                equip.isRecommend = line.Value.ToInt("IsRecommend");
                equip.LevelNeed = line.Value.ToInt("LevelNeed");
                equip.PorfessionalNeed = line.Value.ToInt("PorfessionalNeed");
                equip.PhyAtk = line.Value.ToInt("PhysicalAtk");
                equip.MagAtk = line.Value.ToInt("MagicalAtk");
                equip.PhyDef = line.Value.ToInt("PhysicsDefence");
                equip.MagDef = line.Value.ToInt("MagicDefence");
                equip.Hit = line.Value.ToInt("HitOdds");
                equip.Dodge = line.Value.ToInt("Dodge");
                equip.MaxHp = line.Value.ToInt("MaxHp");
                equip.PhyCritHit = line.Value.ToInt("PhyCritHit");
                equip.MagCritHit = line.Value.ToInt("MagCritHit");
                equip.EquipTypeLv = line.Value.ToInt("EquipTypeLv");
                equip.ExtraPower = line.Value.ToInt("ExtraPower");
                equip.Attr1 = line.Value.ToInt("Attr1");
                equip.AttrValue1 = line.Value.ToInt("AttrValue1");
                equip.Attr2 = line.Value.ToInt("Attr2");
                equip.AttrValue2 = line.Value.ToInt("AttrValue2");
                equip.Attr3 = line.Value.ToInt("Attr3");
                equip.AttrValue3 = line.Value.ToInt("AttrValue3");
                equip.Attr4 = line.Value.ToInt("Attr4");
                equip.AttrValue4 = line.Value.ToInt("AttrValue4");
                equip.Attr5 = line.Value.ToInt("Attr5");
                equip.AttrValue5 = line.Value.ToInt("AttrValue5");
                equip.Model = line.Value["Model"];
                equip.ListAttachSkillId = line.Value.ToIntList("AttachSkill");
                equip.ListProRecommend = line.Value.ToIntList("ProRecommend");
                // An empty or missing recommendation list is replaced with the shared ZeroIntList,
                // so later code can iterate ListProRecommend without a null check.
                if (ListHelper.IsNullOrEmpty(equip.ListProRecommend))
                {
                    equip.ListProRecommend = ZeroIntList;
                }
                int setId = line.Value.ToInt("SetId");
                // An unknown or zero SetId or EnchantIndex leaves SetAttr or EnchantAttr null,
                // because both getters return null on a miss.
                equip.SetAttr = GetEquipSetData(setId);
                int enchantIndex = line.Value.ToInt("EnchantIndex");
                equip.EnchantAttr = GetEquipEnchantData(enchantIndex);
                // An item is registered as a set part only when its set exists, and parts are
                // appended in file order.
                if (m_EquipSet.ContainsKey(setId))
                {
                    m_EquipSet[setId].EquipList.AddLast(equip.ItemId);
                }

                m_Equip[equip.ItemId] = equip;
            }
        }
    }

    /// <summary>
    /// 获取所有推荐装备
    /// </summary>
    public List<CItem> GetAllRecommendEquip()
    {
        // Returns a new list of CItem entries with count 1, one for each equipment row whose
        // IsRecommend is exactly 1.
        List<CItem> listCItem = new List<CItem>();

        if (m_Equip.Count == 0)
        {
            return listCItem;
        }

        foreach (var item in m_Equip.Values)
        {
            if (item.isRecommend == 1)
            {
                listCItem.Add(new CItem(item.ItemId, 1));
            }
        }

        return listCItem;
    }

    /// <summary>
    /// 装备定义
    /// </summary>
    public EquipData GetEquipData(int itemId)
    {
        EquipData equip = null;
        if (m_Equip.TryGetValue(itemId, out equip))
        {
            return equip;
        }

        return null;
    }

    /// <summary>
    /// 获取套装所包含的配件
    /// </summary>
    public LinkedList<int> GetEquipSetParts(int setId)
    {
        // Returns the set's live EquipList, which ReadEquipConfig fills. An unknown set id yields
        // LinkedListHelper.IntEmpty.
        EquipSetData setData = null;
        if (m_EquipSet.TryGetValue(setId, out setData))
        {
            return setData.EquipList;
        }

        return LinkedListHelper.IntEmpty;
    }

    /// <summary>
    /// The set table can hold several rows per SetID, and each row describes one bonus tier. The
    /// first row of a set supplies SetName and SetReqNum, and later rows only add tiers to that
    /// set's AttrList, keyed by the tier's ReqNum.
    /// </summary>
    private void ReadEquipSetConfig(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_EquipSet = new Dictionary<int, EquipSetData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                EquipSetData sd = new EquipSetData();
                sd.SetID = line.Value.ToInt("SetID");
                sd.SetName = line.Value["SetName"];
                sd.SetReqNum = line.Value.ToInt("SetReqNum");
                int SetAttr1 = line.Value.ToInt("SetAttr1");
                int SetAttrValue1 = line.Value.ToInt("SetAttrValue1");
                int SetAttr2 = line.Value.ToInt("SetAttr2");
                int SetAttrValue2 = line.Value.ToInt("SetAttrValue2");
                int SetAttr3 = line.Value.ToInt("SetAttr3");
                int SetAttrValue3 = line.Value.ToInt("SetAttrValue3");
                int activeNum = line.Value.ToInt("ActiveNum");
                List<int> attachSKillList = line.Value.ToIntList("AttachSkill");
                int extraPower = line.Value.ToInt("ExtraPower");
                SetAttr attr = new SetAttr(activeNum, SetAttr1, SetAttrValue1,
                    SetAttr2, SetAttrValue2, SetAttr3, SetAttrValue3, attachSKillList, extraPower);
                // If a set has two rows with the same tier key, the later row replaces the earlier
                // one.
                sd.AttrList[attr.ReqNum] = attr;

                if (m_EquipSet.ContainsKey(sd.SetID))
                {
                    m_EquipSet[sd.SetID].AttrList[attr.ReqNum] = attr;
                }
                else
                {
                    m_EquipSet[sd.SetID] = sd;
                }
            }
        }
    }

    /// <summary>
    /// 套装数据
    /// </summary>
    public EquipSetData GetEquipSetData(int setId)
    {
        EquipSetData setData = null;
        if (m_EquipSet.TryGetValue(setId, out setData))
        {
            return setData;
        }

        return null;
    }

    /// <summary>
    /// One row per item and strengthening level. Both are packed into a single int key, so there is
    /// no nested dictionary.
    /// </summary>
    private void ReadEquipStrengthConfig(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_EquipStrength = new Dictionary<int, EquipStrengthData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                EquipStrengthData stData = new EquipStrengthData();

                stData.StrengthLv = line.Value.ToInt("StrengthLv");
                stData.ItemID = line.Value.ToInt("ItemId");
                stData.CrystalNums = line.Value.ToInt("CrystalNums");
                stData.StrengthGold = line.Value.ToInt("StrengthGold");
                stData.PhyAtk = line.Value.ToInt("AddPhysicalAtk");
                stData.MagAtk = line.Value.ToInt("AddMagicalAtk");
                stData.PhyDef = line.Value.ToInt("PhysicsDefence");
                stData.MagDef = line.Value.ToInt("MagicDefence");
                stData.Hit = line.Value.ToInt("HitOdds");
                stData.Dodge = line.Value.ToInt("Dodge");
                stData.MaxHp = line.Value.ToInt("MaxHp");
                stData.PhyCritHit = line.Value.ToInt("PhyCritHit");
                stData.MagCritHit = line.Value.ToInt("MagCritHit");
                stData.LvLimit = line.Value.ToInt("LvLimit");
                stData.StarLimit = line.Value.ToInt("StarLimit");
                // The key is ItemID * 1000 + StrengthLv. For example, item 20101 at level 15 gives
                // 20101015. Keys stay distinct only while StrengthLv stays below 1000 and the
                // product fits in an int.
                m_EquipStrength[stData.ItemID * 1000 + stData.StrengthLv] = stData;
            }
        }
    }

    public EquipStrengthData GetEquipStrengthData(int itemID, int level)
    {
        EquipStrengthData stData = null;
        // Must use the same packing as ReadEquipStrengthConfig. It returns null when the item has
        // no row for that level.
        if (m_EquipStrength.TryGetValue(itemID * 1000 + level, out stData))
        {
            return stData;
        }

        return null;
    }

    /// <summary>
    /// 取得最高强化等级上限
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int GetEquipMaxStrenthLv(int itemID)
    {
        // Scans the whole strength table for the highest StrengthLv of this item. An item with no
        // rows gives 0.
        int level = 0;

        foreach (var item in m_EquipStrength)
        {
            if (item.Value.ItemID == itemID && item.Value.StrengthLv > level)
                level = item.Value.StrengthLv;
        }

        return level;
    }

    /// <summary>
    /// 取出当前强化等级星级下的强化等级上限
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="EnchantLV"></param>
    /// <returns></returns>
    public int GetNowEnchantLvMaxStrenthLv(int itemID, int EnchantLV)
    {
        // First clamps EnchantLV to the highest StarLimit this item has. It then returns the
        // highest StrengthLv among the rows whose StarLimit equals that value exactly. For
        // example, with rows up to level 10 at StarLimit 0 and up to level 20 at StarLimit 1, an
        // EnchantLV of 5 clamps to 1 and returns 20.
        int level = 0;
        if (EnchantLV > GetMaxEnchatLvLimit(itemID))
        {
            EnchantLV = GetMaxEnchatLvLimit(itemID);
        }

        foreach (var item in m_EquipStrength)
        {
            // Only an exact StarLimit match counts. If no row has exactly that StarLimit, the
            // result is 0.
            if (item.Value.ItemID == itemID && item.Value.StarLimit == EnchantLV && item.Value.StrengthLv > level)
                level = item.Value.StrengthLv;
        }

        return level;
    }


    /// <summary>
    /// Highest StarLimit across all strength rows of the item, or 0 if it has none.
    /// </summary>
    private int GetMaxEnchatLvLimit(int itemID)
    {
        int maxLV = 0;
        foreach (var item in m_EquipStrength)
        {
            if (item.Value.ItemID == itemID && item.Value.StarLimit > maxLV)
            {
                maxLV = item.Value.StarLimit;
            }
        }
        return maxLV;
    }
    private void ReadEquipEnchantConfig(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_EquipEnchant = new Dictionary<int, EquipEnchantData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                EquipEnchantData stData = new EquipEnchantData();
                stData.EnchantIndex = line.Value.ToInt("EnchantIndex");
                stData.MaxEnchantLv = line.Value.ToInt("MaxEnchantLv");
                stData.MatNum1 = line.Value.ToInt("MatNum1");
                stData.GoldNum1 = line.Value.ToInt("GoldNum1");
                stData.EnchantRatio1 = line.Value.ToInt("EnchantRatio1");
                stData.EnchantAttr1 = line.Value.ToInt("EnchantAttr1");
                stData.EnchantValue1 = line.Value.ToInt("EnchantValue1");
                stData.MatNum2 = line.Value.ToInt("MatNum2");
                stData.GoldNum2 = line.Value.ToInt("GoldNum2");
                stData.EnchantAttr2 = line.Value.ToInt("EnchantAttr2");
                stData.EnchantValue2 = line.Value.ToInt("EnchantValue2");
                stData.EnchantRatio2 = line.Value.ToInt("EnchantRatio2");
                stData.MatNum3 = line.Value.ToInt("MatNum3");
                stData.GoldNum3 = line.Value.ToInt("GoldNum3");
                stData.EnchantRatio3 = line.Value.ToInt("EnchantRatio3");
                stData.EnchantAttr3 = line.Value.ToInt("EnchantAttr3");
                stData.EnchantValue3 = line.Value.ToInt("EnchantValue3");
                stData.MatNum4 = line.Value.ToInt("MatNum4");
                stData.GoldNum4 = line.Value.ToInt("GoldNum4");
                stData.EnchantAttr4 = line.Value.ToInt("EnchantAttr4");
                stData.EnchantValue4 = line.Value.ToInt("EnchantValue4");
                stData.EnchantRatio4 = line.Value.ToInt("EnchantRatio4");
                stData.MatNum5 = line.Value.ToInt("MatNum5");
                stData.GoldNum5 = line.Value.ToInt("GoldNum5");
                stData.EnchantAttr5 = line.Value.ToInt("EnchantAttr5");
                stData.EnchantValue5 = line.Value.ToInt("EnchantValue5");
                stData.EnchantRatio5 = line.Value.ToInt("EnchantRatio5");
                // The five ratios are collected in column order, so list index i holds
                // EnchantRatio(i+1).
                stData.m_lstEnchantRation.Add(stData.EnchantRatio1);
                stData.m_lstEnchantRation.Add(stData.EnchantRatio2);
                stData.m_lstEnchantRation.Add(stData.EnchantRatio3);
                stData.m_lstEnchantRation.Add(stData.EnchantRatio4);
                stData.m_lstEnchantRation.Add(stData.EnchantRatio5);

                // Keyed by EnchantIndex, which equipment rows refer to through their EnchantIndex
                // column.
                m_EquipEnchant[stData.EnchantIndex] = stData;
            }
        }
    }

    public EquipEnchantData GetEquipEnchantData(int index)
    {
        EquipEnchantData stData = null;
        if (m_EquipEnchant.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;
    }

    public void ReadShopRefreshConfig(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // Keyed by RefreshNum, so a cost is looked up by how many refreshes have been done.
            m_ShopRefresh = new Dictionary<int, ShopRefresh>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                ShopRefresh shopRefresh = new ShopRefresh();
                shopRefresh.RefreshNum = line.Value.ToInt("RefreshNum");
                shopRefresh.DiamondCost = line.Value.ToInt("DiamondCost");
                shopRefresh.NormalGold = line.Value.ToInt("NormalGold");
                shopRefresh.NormalDiamond = line.Value.ToInt("NormalDiamond");
                shopRefresh.GuildDiamond = line.Value.ToInt("GuildDiamond");
                shopRefresh.SecretDiamond = line.Value.ToInt("HideDiamond");
                shopRefresh.ClashDiamond = line.Value.ToInt("ClashDiamond");

                m_ShopRefresh[shopRefresh.RefreshNum] = shopRefresh;
            }
        }
    }

    public ShopRefresh GetShopRefreshCost(int refreshNum)
    {
        ShopRefresh sr = null;
        if (m_ShopRefresh.TryGetValue(refreshNum, out sr))
        {
            return sr;
        }

        return null;
    }

    /// <summary>
    /// Returns the stored dictionary itself, not a copy.
    /// </summary>
    public Dictionary<int, ShopRefresh> GetShopRefreshList()
    {
        return m_ShopRefresh;
    }

    public void ReadTask(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_Task = new Dictionary<int, TaskData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                TaskData t = new TaskData();
                t.Index = line.Value.ToInt("Index");
                // True only when the cell text is exactly "1", unlike the numeric ToInt checks
                // used elsewhere.
                t.IsRefresh = line.Value["IsRefresh"].Equals("1");
                t.TaskKind = line.Value.ToInt("TaskKind");
                t.Navigation = line.Value["Navigation"];
                t.TaskName = line.Value["TaskName"];
                t.TaskDes = line.Value["TaskDes"];
                t.SpecialRequest = line.Value.ToInt("SpecialRequest");
                t.TaskRequest = line.Value.ToInt("TaskRequest");
                t.TaskIcon = line.Value["TaskIcon"];

                int awardID1 = line.Value.ToInt("AwardID1");
                int awardNum1 = line.Value.ToInt("AwardNum1");
                int awardID2 = line.Value.ToInt("AwardID2");
                int awardNum2 = line.Value.ToInt("AwardNum2");
                int awardID3 = line.Value.ToInt("AwardID3");
                int awardNum3 = line.Value.ToInt("AwardNum3");
                int awardID4 = line.Value.ToInt("AwardID4");
                int awardNum4 = line.Value.ToInt("AwardNum4");
                int awardID5 = line.Value.ToInt("AwardID5");
                int awardNum5 = line.Value.ToInt("AwardNum5");
                int awardID6 = line.Value.ToInt("AwardID6");
                int awardNum6 = line.Value.ToInt("AwardNum6");
                
                // Award slots whose id is 0 or negative are skipped. The amount is not checked,
                // and the kept awards stay in slot order.
                if(awardID1 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID1, awardNum1));
                }
                if (awardID2 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID2, awardNum2));
                }
                if (awardID3 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID3, awardNum3));
                }
                if (awardID4 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID4, awardNum4));
                }
                if (awardID5 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID5, awardNum5));
                }
                if (awardID6 > 0)
                {
                    t.AwardList.Add(new KeyValuePair<int, int>(awardID6, awardNum6));
                }

                // Tasks are keyed by Index, and a repeated index keeps the last row.
                m_Task[t.Index] = t;
            }
        }
    }

    public TaskData GetTask(int index)
    {
        TaskData t = null;
        if (m_Task.TryGetValue(index, out t))
        {
            return t;
        }

        return null;
    }


    public void ReadNPCTalk(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_NPCTalk = new Dictionary<int, NPCTalk>(dt.Rows.Count);
            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                NPCTalk nt = new NPCTalk();
                nt.Index = line.Value.ToInt("Index");
                nt.EctypeID = line.Value.ToInt("EctypeID");
                // These flags are true for any positive value, while IsGameTime is read through
                // ToBoolean.
                nt.IsStart = line.Value.ToInt("IsStart") > 0;
                nt.IsPause = line.Value.ToInt("IsPause") > 0;
                nt.BattleIndex = line.Value.ToInt("BattleIndex");
                nt.IsBattleEnd = line.Value.ToInt("IsBattleEnd") > 0;
                nt.IsGameTime = line.Value.ToBoolean("IsGameTime");
                nt.ShowTime = line.Value.ToFloat("ShowTime");
                nt.Position = line.Value.ToInt("Position");
                nt.IsMoster = line.Value.ToInt("IsMonster") > 0;
                nt.Head = line.Value["Head"];
                nt.Title = line.Value["Title"];
                nt.Content = line.Value["Content"];
                nt.Next = line.Value.ToInt("Next");
                nt.EventId = line.Value.ToInt("EventId");

                // Entries are keyed by Index, which the Next field of other entries refers to.
                m_NPCTalk[nt.Index] = nt;
            }
        }
    }

    public NPCTalk GetNPCTalk(int index)
    {
        NPCTalk nt = null;
        if (m_NPCTalk.TryGetValue(index, out nt))
        {
            return nt;
        }

        return null;
    }

    /// <summary>
    /// Only entries flagged IsStart are considered. It returns the first one, in dictionary
    /// enumeration order, whose dungeon, battle index and end flag all match, or null if none does.
    /// </summary>
    public NPCTalk GetNPCTalk(int ectypeId, int battleIndex, bool isBattleEnd = false)
    {
        foreach (var item in m_NPCTalk)
        {
            if (item.Value.IsStart)
            {
                if (item.Value.EctypeID == ectypeId && item.Value.BattleIndex == battleIndex && item.Value.IsBattleEnd == isBattleEnd)
                {
                    return item.Value;
                }
            }
        }

        return null;
    }

    public List<NPCTalk> GetNPCTalkListFormEctypeId(int ectypeId)
    {
        // First collects every entry for the dungeon. The loop below then follows each collected
        // entry's Next link.
        List<NPCTalk> npcTalkList = new List<NPCTalk>();
        foreach (var item in m_NPCTalk.Values)
        {
            if (item.EctypeID == ectypeId)
            {
                npcTalkList.Add(item);
            }
        }

        // max grows whenever a Next target is appended, so the appended entries are walked in turn
        // and whole chains get followed. An entry already collected can be appended again, so the
        // result may hold duplicates. For example, A.Next=B with both in the dungeon gives [A, B,
        // B].
        for (int i = 0, max = npcTalkList.Count; i < max; )
        {
            NPCTalk npcNext = npcTalkList[i];
            NPCTalk npc = GetNPCTalk(npcNext.Next);
            if (npc != null)
            {
                npcTalkList.Add(npc);
                max++;
            }
            i++;
            // Caps the walk at 128 positions. This stops a Next chain that loops back, such as an
            // entry pointing to itself, from growing the list forever. When the cap is hit, the
            // error is logged and the partial list is returned.
            if (i > 127)
            {
                UnityEngine.Debug.LogError(npcNext.Index + " single npcTalk trigger number more than 128!");
                break;
            }
        }

        return npcTalkList;
    }

    //arena battle buy
    public void ReadBattleBuy(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_ArenaBuy = new Dictionary<int, int>(dt.Rows.Count);

            for (LinkedListNode<DataRow> line = dt.Rows.First; line != null; line = line.Next)
            {
                // Maps a purchase index to its diamond cost, and a repeated Index keeps the last
                // row's cost.
                m_ArenaBuy[line.Value.ToInt("Index")] = line.Value.ToInt("Diamond");
            }
        }
    }

    public int GetArenaCost(int num)
    {
        // An index missing from the table costs 0.
        if (m_ArenaBuy.ContainsKey(num))
            return m_ArenaBuy[num];

        return 0;
    }
}
