/*
 * Loads several CSV tables into dictionaries on the DataLoad singleton and answers lookups over
 * them. The tables cover amulet strengthening, GM commands, attribute info, kizuna, jewels, jewel
 * strengthening, jewel washing, special ectype guides and pay products. Each Read method first
 * asks NeedRead, then fills a DataTable through OpenCSVFile and walks its rows in file order. It
 * builds one record per row and stores it keyed by an id column, and some tables are also grouped
 * into lists by item, job or type. The public getters only read those collections; many return
 * null, zero or an empty result for an unknown key, and several hand back the stored list itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// 读取防具强化表
    /// </summary>
    private void ReadAmuletStrength(string file)
    {
        // When NeedRead says no, both amulet dictionaries keep whatever they already hold.
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);

        // If the file cannot be opened, nothing is reassigned, so earlier data, or null, stays in
        // place.
        if (OpenCSVFile(ref data, file))
        {
            // Both collections are replaced on every successful read, so a reload discards earlier
            // rows instead of merging them.
            m_dicAmuletStrength = new Dictionary<int, AmuletStrength>(data.Rows.Count);
            m_dicListAmuletStrength = new Dictionary<int ,List<AmuletStrength> >();

            // Rows come from a linked list and are visited in file order; that order becomes the
            // order inside each per-item list built below.
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                AmuletStrength info = new AmuletStrength();

                info.Index = node.Value.ToInt("ID");

                info.ItemID = node.Value.ToInt("ItemId");

                info.LevelNeed = node.Value.ToInt("NeedLevel");

                info.StrengthLv = node.Value.ToInt("StrengthLv");

                info.StrengthName = node.Value["StrengthName"];

                info.Cost1 = node.Value.ToInt("Cost1");

                info.CostNum1 = node.Value.ToInt("CostNum1");

                info.Cost2 = node.Value.ToInt("Cost2");

                info.CostNum2 = node.Value.ToInt("CostNum2");

                info.Add1 = node.Value.ToInt("Add1");

                info.AddNum1 = node.Value.ToInt("AddNum1");

                info.Add2 = node.Value.ToInt("Add2");

                info.AddNum2 = node.Value.ToInt("AddNum2");

                info.Add3 = node.Value.ToInt("Add3");

                info.AddNum3 = node.Value.ToInt("AddNum3");
                info.Icon = node.Value["Icon1"];
                info.Des = node.Value["Text"];
                // Indexer assignment means a repeated ID replaces the earlier row here, while both
                // rows still get appended to the per-item list below.
                m_dicAmuletStrength[info.Index] = info;

                // The row is wrapped in a one-element list and either appended to its item's list
                // or becomes that list. For example, rows for ItemId 5 with StrengthLv 1, 2 and 3
                // give m_dicListAmuletStrength[5] = [lv1, lv2, lv3].
                List<AmuletStrength> data1 = new List<AmuletStrength>(); data1.Add(info);
                if (m_dicListAmuletStrength.ContainsKey(info.ItemID))
                {
                    m_dicListAmuletStrength[info.ItemID].AddRange(data1);
                }
                else
                {
                    m_dicListAmuletStrength[info.ItemID] = data1;
                }
            
            }
       
        }
    }


    /// <summary>
    /// 根据职业获取道具数据
    /// </summary>
    public int GetAmuletDataByProfession(int HeroIndex)
    {
        // Returns the ItemID of the first amulet, in the dictionary's enumeration order, whose
        // PorfessionalNeed contains HeroIndex; 0 means no amulet matched.
        foreach(AmuletData amulet in m_dicAmulet.Values)
        {
            if(amulet.PorfessionalNeed.Contains(HeroIndex))
            {
                return amulet.ItemID;
            }
        }
        return 0;
    }


  
    /// <summary>
    /// 获取防具强化信息
    /// </summary>
    public AmuletStrength GetAmuletStrengthByIndex(int index)
    {
        // Looks up by the table's ID column; returns null for an unknown index.
        if (m_dicAmuletStrength.ContainsKey(index))
        {
            return m_dicAmuletStrength[index];
        }
        return null;
    }
    /// <summary>
    /// 获取防具信息
    /// </summary>
    public AmuletStrength GetAmuletStrengthByItemID(int ItemId)
    {
        // Linear scan for the row of this item whose StrengthLv is exactly 1; null when the item
        // has no level-1 row.
        foreach(KeyValuePair<int,AmuletStrength> strength in m_dicAmuletStrength)
        {
            if(strength.Value.ItemID==ItemId&&strength.Value.StrengthLv==1)
            {
                return strength.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Sums CostNum1 and CostNum2 over every row of item id whose level lies in the half-open range
    /// (oldLevel, needlevel]. For example, oldLevel 2 and needlevel 5 add levels 3, 4 and 5. The
    /// result is always a two-element list [total1, total2]. An unknown id, or needlevel not above
    /// oldLevel, gives [0, 0]. Only the amounts are added; the Cost1/Cost2 item ids of the rows are
    /// not compared.
    /// </summary>
    public List<int> GetAmuletStrengtCosthByLevel(int oldLevel, int needlevel, int id)
    {
        int Cost1 = 0;
        int Cost2 = 0;
       if(m_dicListAmuletStrength.ContainsKey(id))
        {
            foreach (AmuletStrength strength in m_dicListAmuletStrength[id])
            {
                if (strength.StrengthLv <= needlevel && strength.StrengthLv > oldLevel)
                {
                    Cost1 += strength.CostNum1;
                    Cost2 += strength.CostNum2;
                }
            }
        
        }
        
        List<int> data = new List<int>();
        data.Add(Cost1);
        data.Add(Cost2);
        return data;

    }

    /// <summary>
    ///根据不同等级获取防具强化信息
    /// </summary>
    public AmuletStrength GetAmuletStrengthByLevel(int needlevel,int id)
    {
        // Returns the first row in file order for this item whose StrengthLv equals needlevel, or
        // null.
        if (m_dicListAmuletStrength.ContainsKey(id))
        {
            foreach (AmuletStrength strength in m_dicListAmuletStrength[id])
            {
                if (strength.StrengthLv == needlevel)
                {
                    return strength;
                }
            }
        }
        return null;
    }


    /// <summary>
    ///是否可以同一档次的合成防具
    /// </summary>
    public bool CanComposeAmulet(int oldamuletindex,int newamulet,int itemid)
    {
        // The values are copied into a list so that positions can be compared. The method finds
        // the entry matching oldamuletindex with itemid and the one matching newamulet with
        // itemid. It returns true only when the new one sits exactly one place after the old one.
        List<AmuletData> amulet = new List<AmuletData>(m_dicAmulet.Values);
        // Either position stays 0 when no entry matches its Index and ItemID pair.
        int oldindex = 0, newindex = 0;
        for(int i=0;i< amulet.Count;i++)
        {
            if(amulet[i].Index==oldamuletindex&&amulet[i].ItemID==itemid)
            {
                oldindex = amulet.IndexOf(amulet[i]);
                break;
            }
        }

        for (int i = 0; i < amulet.Count; i++)
        {
            if (amulet[i].Index == newamulet && amulet[i].ItemID == itemid)
            {
                newindex = amulet.IndexOf(amulet[i]);
                break;
            }
        }
        // Example: old entry at position 3 and new at 4 gives true; new at 5, or new before old,
        // gives false.
        if((newindex-oldindex)==1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///根据道具ID生成强化列表
    /// </summary>
    public List<AmuletStrength> GetAmuletStrengthListByItemID(int ItemID)
    {
        // Returns the cached list itself, not a copy, so changes by the caller alter the loaded
        // table; null for an unknown item.
        if(m_dicListAmuletStrength.ContainsKey(ItemID))
        {
            return m_dicListAmuletStrength[ItemID];
        }
        return null;
        
    }


    /// <summary>
    /// 获取防具信息
    /// </summary>
    public AmuletData GetAmuletDataByIndex(int index)
    {
        if(m_dicAmulet.ContainsKey(index))
        {
            return m_dicAmulet[index];
        }
        return null;
    }

    /// <summary>
    /// 是否是最大档次
    /// </summary>
    public bool ISMaxAmulet(int index, int id)
    {
        // Both the amulet index and the type list must exist, otherwise the answer is false.
        if (m_dicAmulet.ContainsKey(index) && m_dicListTypeAmulet.ContainsKey(id))
        {
            // The amulet's position in its type list is found by IndexOf. It counts as the top
            // tier when that position is the last one, e.g. position 4 in a five-entry list.
            List<AmuletData> data = new List<AmuletData>(m_dicListTypeAmulet[id]);
            int cur = data.IndexOf(m_dicAmulet[index]);
            if (cur == m_dicListTypeAmulet[id].Count - 1)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 根据道具ID生成道具列表
    /// </summary>
    public List<AmuletData> GetAmuletListByItemID(int ItemID)
    {
        // Returns the stored list by reference, or null when ItemID has no entry.
        if (m_dicListTypeAmulet.ContainsKey(ItemID))
        {
            return m_dicListTypeAmulet[ItemID];
        }
        return null;

    }



    /// <summary>
    ///根据ID获取强化列表
    /// </summary>
    public List<AmuletStrength> GetAmuletListByID(int ID)
    {
        // m_dicListAmuletStrength is keyed by the strengthening rows' ItemId, so this is the same
        // lookup as GetAmuletStrengthListByItemID and also returns the stored list itself.
        if(m_dicListAmuletStrength.ContainsKey(ID))
        {
            return m_dicListAmuletStrength[ID];
        }
        return null;
    }
    /// <summary>
    /// 根据frameId获取头像框
    /// </summary>
    public Frame GetHeadFrame(int frameId)
    {
        Frame frame = null;
        // An unknown frameId falls back to frame 0. Null is returned only when neither the
        // requested frame nor frame 0 exists; e.g. a request for 7 with no entry 7 yields frame 0.
        if (m_HeadFrame.TryGetValue(frameId, out frame))
        {
            return frame;
        }
        if (m_HeadFrame.TryGetValue(0, out frame))
        {
            return frame;
        }
        return null;
    }

    /// <summary>
    /// 得到道具列表用于背包显示
    /// </summary>
    public List<CItem> GetItemAllListFromType(ItemType types)
    {
        List<CItem> tmp = new List<CItem>();
        // When this check holds the method returns null rather than an empty list, so callers must
        // handle both.
        if (ExtendMethod.IsNullOrEmpty<int, ItemData>(m_Item))
        {
            return null;
        }
        // One entry is produced for every item-table row of the requested Kind, whether or not the
        // player owns it.
        foreach (KeyValuePair<int, ItemData> pair in m_Item)
        {
            if (pair.Value.Kind == types)
            {
                // Owned items are added as the CItem returned by PlayerData. Unowned ones get a
                // new placeholder with ItemNum 0, so the bag can still list them.
                if (PlayerData.Instance.GetItemFromID(pair.Value.ItemId) != null)
                {
                    tmp.Add(PlayerData.Instance.GetItemFromID(pair.Value.ItemId));
                }
                else
                {
                    CItem item = new CItem();
                    item.ItemID = pair.Value.ItemId;
                    item.ItemNum = 0;
                    tmp.Add(item);
                }

            }

        }
        return tmp;
    }

    /// <summary>
    /// 根据frameId获取头像框图标
    /// </summary>
    public string GetHeadFrameName(int frameId)
    {
        Frame frame = null;
        // Unlike GetHeadFrame there is no fallback to frame 0; an unknown id gives an empty
        // string.
        if (m_HeadFrame.TryGetValue(frameId, out frame))
        {
            return frame.Icon;
        }
        return string.Empty;
    }

    private void ReadGMCmd(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // The dictionary is rebuilt on each successful read and keyed by the Id column; a
            // repeated Id keeps the last row.
            m_GMCmd = new Dictionary<int, GMCmd>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                GMCmd info = new GMCmd();
                info.id = node.Value.ToInt("Id");
                info.buttonText = node.Value.ToString("ButtonText");
                // Each command id carries button text plus a list of command strings parsed from
                // one cell.
                info.listCmd = node.Value.ToStringList("Cmd");
                m_GMCmd[info.id] = info;
            }
        }
    }

    public GMCmd GetGMCmd(int id)
    {
        GMCmd cmd = null;
        // TryGetValue leaves cmd null on a miss, so this returns null for an unknown id.
        if (m_GMCmd.TryGetValue(id, out cmd))
        {
            return cmd;
        }
        return null;
    }

    public List<int> GetGMCmdIdList()
    {
        // Returns a new list of the ids in dictionary enumeration order; callers may change it
        // without touching m_GMCmd.
        return new List<int>(m_GMCmd.Keys);
    }

    private void ReadAttrInfoData(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // Keyed by the AttrType enum parsed from the Id column rather than by an int, so
            // GetAttrInfoData looks up by enum value.
            m_AttrInfoData = new Dictionary<AttrType, AttrInfoData>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                AttrInfoData info = new AttrInfoData();
                info.attrType = node.Value.ToEnum<AttrType>("Id");
                info.name = node.Value.ToString("Name");
                info.minValue = node.Value.ToInt("MinValue");
                info.maxValue = node.Value.ToInt("MaxValue");
                info.initValue = node.Value.ToInt("InitValue");
                // AttachFormula is kept as a list of raw strings; it is not parsed here.
                info.listAttachFormula = node.Value.ToStringList("AttachFormula");
                info.positiveIsDebuff = node.Value.ToBoolean("PositiveIsDebuff");
                info.showPriority = node.Value.ToInt("ShowPriority");
                info.powerMappingsTag = node.Value.ToString("PowerMappingsTag");
                info.equipShowFormat = node.Value.ToString("EquipShowFormat");
                info.equipShowScale = node.Value.ToInt("EquipShowScale");
                info.petColor = node.Value.ToString("PetColor");
                info.petIcon = node.Value.ToString("PetIcon");
                info.specialStr = node.Value.ToString("SpecialStr");
                m_AttrInfoData[info.attrType] = info;
            }
        }
    }

    private void ReadKizunaData(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        // This reader uses early returns: when the file cannot be opened, both kizuna collections
        // are left as they were.
        if (!OpenCSVFile(ref data, file))
        {
            return;
        }

        // m_dicKizunaData is replaced, but m_dicLstKizunaData is not reset in this method; the
        // indexing pass below only adds to it.
        m_dicKizunaData = new Dictionary<int, KizunaData>(data.Rows.Count);
        for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
        {
            KizunaData kizunaData = new KizunaData();
            kizunaData.Index = node.Value.ToInt("KizunaID");
            kizunaData.Proindex1 = node.Value.ToInt("ProIndex1");
            kizunaData.Proindex2 = node.Value.ToInt("ProIndex2");
            kizunaData.Proindex3 = node.Value.ToInt("ProIndex3");
            kizunaData.Proindex4 = node.Value.ToInt("ProIndex4");
            kizunaData.Proindex5 = node.Value.ToInt("ProIndex5");
            // Each SkillID cell is an int array copied into its own List so the record owns it.
            kizunaData.SkillID1 = new List<Int32>(node.Value.ToIntArray("SkillID1"));
            kizunaData.SkillID2 = new List<Int32>(node.Value.ToIntArray("SkillID2"));
            kizunaData.SkillID3 = new List<Int32>(node.Value.ToIntArray("SkillID3"));
            kizunaData.SkillID4 = new List<Int32>(node.Value.ToIntArray("SkillID4"));
            kizunaData.SkillID5 = new List<Int32>(node.Value.ToIntArray("SkillID5"));
            m_dicKizunaData[kizunaData.Index] = kizunaData;
        }

        //添加按职业索引关联的羁绊到m_dicLstKizunaData
        foreach (KizunaData kizunaData in m_dicKizunaData.Values)
        {
            //按羁绊的职业索引加入到羁绊列表字典
            AddKizunaForProIndex(ref m_dicLstKizunaData, kizunaData, kizunaData.Proindex1);
            // Every one of the five job slots is indexed, so a kizuna appears under each job it
            // names. AddKizunaForProIndex ignores slot value 0 and skips a kizuna already present,
            // so naming one job twice stores it once.
            AddKizunaForProIndex(ref m_dicLstKizunaData, kizunaData, kizunaData.Proindex2);
            AddKizunaForProIndex(ref m_dicLstKizunaData, kizunaData, kizunaData.Proindex3);
            AddKizunaForProIndex(ref m_dicLstKizunaData, kizunaData, kizunaData.Proindex4);
            AddKizunaForProIndex(ref m_dicLstKizunaData, kizunaData, kizunaData.Proindex5);
        }
    }

    /// <summary>
    /// 将羁绊关联到职业中，1个职业可匹配几个羁绊
    /// </summary>
    private void AddKizunaForProIndex(ref Dictionary<int, List<KizunaData>> dicListKizunaData, KizunaData kizunaData, int prodIndex)
    {
        //0表示没有职业索引，不处理
        if (0 == prodIndex)
        {
            // Zero marks an empty job slot and is never used as a key.
            return;
        }

        //如果字典中不存在职业索引的条目，加入这个职业索引
        if (!dicListKizunaData.ContainsKey(prodIndex))
        {
            // A job seen for the first time gets an empty list before the lookup below, so that
            // lookup cannot miss.
            dicListKizunaData[prodIndex] = new List<KizunaData>();
        }

        List<KizunaData> lstKizunaData = dicListKizunaData[prodIndex];
        // The Contains check keeps the list free of repeats when one kizuna lists the same job in
        // several slots.
        if (!lstKizunaData.Contains(kizunaData))
        {
            lstKizunaData.Add(kizunaData);
        }
    }

    /// <summary>
    /// 根据职业索引获取羁绊数据列表
    /// </summary>
    public List<KizunaData> GetKizunaDataByProindex(int JobProindex)
    {
        // A fresh list is returned, so callers may change it safely; a job with no kizuna gives an
        // empty list, never null.
        List<KizunaData> lstKizunaData = new List<KizunaData>();
        if (m_dicLstKizunaData.ContainsKey(JobProindex))
        {
            lstKizunaData.AddRange(m_dicLstKizunaData[JobProindex]);
        }
        return lstKizunaData;
    }

    /// <summary>
    /// 根据索引获取羁绊数据
    /// </summary>
    public KizunaData GetKizunaDataByIndex(int index)
    {
        // Lookup by KizunaID; null when absent.
        if (m_dicKizunaData.ContainsKey(index))
        {
            return m_dicKizunaData[index];
        }
        return null;
    }


    private void ReadJewel(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // Jewels are keyed by ItemId here. Each is also appended to m_dicJewelTypeData under
            // its JewelType, a dictionary this method does not recreate.
            m_dicJewelData = new Dictionary<int,Jewel>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                Jewel info = new Jewel();
                info.ItemID = node.Value.ToInt("ItemId");
                info.ItemName= node.Value.ToString("ItemName");
                info.JewelType = node.Value.ToInt("JewelType");
                info.LevelNeed = node.Value.ToInt("LevelNeed");
                info.ExtraPower = node.Value.ToInt("ExtraPower");
                info.Attr1 = node.Value.ToInt("Attr1");
                info.Attr1Value = node.Value.ToInt("AttrValue1");
                info.Attr2 = node.Value.ToInt("Attr2");
                info.Attr2Value = node.Value.ToInt("AttrValue2");
                info.Attr3 = node.Value.ToInt("Attr3");
                info.Attr3Value= node.Value.ToInt("AttrValue3");
                info.IconName = node.Value.ToString("Icon"); 
                info.StarNeed = node.Value.ToInt("StarNeed");
                
                m_dicJewelData[info.ItemID] = info;
                List<Jewel> jewelList = new List<Jewel>();
                // Only the first WashQueue value is kept, as CostQueue, which is the key
                // m_dicJewelWash uses. An empty cell leaves CostQueue at its default. The record
                // is already stored above, so this assignment still reaches the stored object.
                int[] queue = node.Value.ToIntArray("WashQueue");
                if(queue.Length>=1)
                {
                info.CostQueue=queue[0];
                }
                jewelList.Add(info);
                // Same grouping pattern as the amulet table: the one-element list is appended to,
                // or becomes, the list for this JewelType.
                if (m_dicJewelTypeData.ContainsKey(info.JewelType))
                {
                    m_dicJewelTypeData[info.JewelType].AddRange(jewelList);
                }
                else
                {
                    m_dicJewelTypeData[info.JewelType] = jewelList;
                }
            }
        }
    }

    public Jewel GetJewelData(int id)
    {
        // Lookup by jewel ItemId; null when absent.
        if (m_dicJewelData.ContainsKey(id))
        {
            return m_dicJewelData[id];
        }
        return null;
    }

    private void ReadJewelStrength(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // Strength rows are only grouped by ItemId; there is no per-ID dictionary, so lookups
            // by level scan the item's list.
            m_dicTypeJwelStrength = new Dictionary<int, List<JewelStrength>>();
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                JewelStrength info = new JewelStrength();
                info.ID = node.Value.ToInt("ID");
                info.StrengthLv = node.Value.ToInt("StrengthLv");
                info.ItemID = node.Value.ToInt("ItemId");
                info.LevelNeed = node.Value.ToInt("NeedLevel");
                info.StrengthName = node.Value.ToString("StrengthName");
                info.Cost1 = node.Value.ToInt("Cost1");
                info.Cost1Num = node.Value.ToInt("CostNum1");
                info.Cost2 = node.Value.ToInt("Cost2");
                info.Cost2Num = node.Value.ToInt("CostNum2");
                info.Add1 = node.Value.ToInt("Add1");
                info.Add1Value = node.Value.ToInt("AddNum1");
                info.Add2 = node.Value.ToInt("Add2");
                info.Add2Value = node.Value.ToInt("AddNum2");
                info.Add3 = node.Value.ToInt("Add3");
                info.Add3Value = node.Value.ToInt("AddNum3");
                List<JewelStrength> strengthInfo = new List<JewelStrength>();
                strengthInfo.Add(info);
                if (m_dicTypeJwelStrength.ContainsKey(info.ItemID))
                {
                    m_dicTypeJwelStrength[info.ItemID].AddRange(strengthInfo);
                }
                else
                {
                    m_dicTypeJwelStrength[info.ItemID] = strengthInfo;
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored per-jewel list itself, in file order, or null.
    /// </summary>
    public List<JewelStrength> GetJewelStrength(int id)
    {
        if (m_dicTypeJwelStrength.ContainsKey(id))
        {
            return m_dicTypeJwelStrength[id];
        }
        return null;
    }
    public JewelStrength GetOneJewelStrength(int id, int lv)
    {
        // Returns the first row of this jewel whose StrengthLv equals lv, or null.
        if (m_dicTypeJwelStrength.ContainsKey(id))
        {
            foreach (JewelStrength info in m_dicTypeJwelStrength[id])
            {
                if (info.StrengthLv == lv)
                {
                    return info;
                }
            }
        }
        return null;
    }
    public int GetMaxJewelStrength(int playerLv, int jewelID)
    {
        // Finds the highest StrengthLv whose LevelNeed the player meets. Example: rows lv1 needs
        // 10, lv2 needs 20, lv3 needs 30; playerLv 25 gives 2. No qualifying row, or an unknown
        // jewel, gives 0.
        int maxLv = 0;
        if (m_dicTypeJwelStrength.ContainsKey(jewelID))
        {
            foreach (JewelStrength info in m_dicTypeJwelStrength[jewelID])
            {
                if (info.LevelNeed <= playerLv && maxLv < info.StrengthLv)
                    maxLv = info.StrengthLv;
            }
        }
        return maxLv;
    }

    public bool MaxAlready(int jewelID, int strengthLv)
    {
        // Finds the highest StrengthLv in the jewel's table, with 0 for an unknown jewel.
        int maxLv = 0;
        if (m_dicTypeJwelStrength.ContainsKey(jewelID))
        {
            foreach (JewelStrength info in m_dicTypeJwelStrength[jewelID])
            {
                if (maxLv < info.StrengthLv)
                    maxLv = info.StrengthLv;
            }
        }
        // True only when strengthLv is above that top level; equal is false. With a top level of
        // 10, 10 gives false and 11 gives true; an unknown jewel gives true for any positive
        // level.
        if (maxLv < strengthLv)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 具体属性宝石信息
    /// </summary>
    public JewelStrength GetJewelStrengthInfo(int StrengthLv, int JewelID)
    {
        // Same lookup as GetOneJewelStrength with the parameter order swapped: level first, then
        // jewel id.
        if (m_dicTypeJwelStrength.ContainsKey(JewelID))
        {
            foreach (JewelStrength info in m_dicTypeJwelStrength[JewelID])
            {
                if (info.StrengthLv == StrengthLv)
                {
                    return info;
                }
            }
        }
        return null;
    }
    //洗练表

    private void ReadJewelWash(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // Wash rows are keyed by WashQueue, the value a Jewel stores as CostQueue.
            m_dicJewelWash = new Dictionary<int, JewelWash>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                JewelWash info = new JewelWash();
                info.WashQueue = node.Value.ToInt("WashQueue");
                info.Attr = node.Value.ToInt("Attr");
                // WashMax is read as a float, unlike the other numeric columns.
                info.WashMax = node.Value.ToFloat("WashMax1");
                info.DiamondChargeNeed1 = node.Value.ToInt("DiamondChargeNeed1");
                info.DiamondChargeNeed2 = node.Value.ToInt("DiamondChargeNeed2");
                info.DiamondChargeNeed3 = node.Value.ToInt("DiamondChargeNeed3");

                info.AttType = node.Value.ToInt("AttrType1");
                info.DiamondTotalMin1 = node.Value.ToInt("DiamondTotalMin1");
                info.DiamondTotalMin2 = node.Value.ToInt("DiamondTotalMin2");
                info.DiamondTotalMin3 = node.Value.ToInt("DiamondTotalMin3");

                info.Value1 = node.Value.ToInt("Value1");
                info.Value2 = node.Value.ToInt("Value2");
                info.Value3 = node.Value.ToInt("Value3");
                info.ItemID1 = node.Value.ToInt("Item1");
                info.ItemID2 = node.Value.ToInt("Item2");
                info.ItemID3 = node.Value.ToInt("Item3");
                // Each cost cell holds at least two ints, which become an ItemDrop built from the
                // first two. A shorter cell leaves that cost unset, so callers may see it missing.
                int[] goldCost = node.Value.ToIntArray("GoldCost");
                if (goldCost.Length > 1)
                {
                    info.GoldCost = new ItemDrop(goldCost[0], goldCost[1]);
                }
                int[] dia1Cost = node.Value.ToIntArray("DiamondCost1");
                int[] dia2Cost = node.Value.ToIntArray("DiamondCost2");
                int[] dia3Cost = node.Value.ToIntArray("DiamondCost3");
                if (dia1Cost.Length > 1)
                {
                    info.Diamond1Cost = new ItemDrop(dia1Cost[0], dia1Cost[1]);
                }
                if (dia2Cost.Length > 1)
                {
                    info.Diamond2Cost = new ItemDrop(dia2Cost[0], dia2Cost[1]);
                }
                if (dia3Cost.Length > 1)
                {
                    info.Diamond3Cost = new ItemDrop(dia3Cost[0], dia3Cost[1]);
                }
                m_dicJewelWash[info.WashQueue] = info;

            }
        }
    }
    public JewelWash GetJewelWash(int queue)
    {
        // Lookup by wash queue; null when absent.
        if (m_dicJewelWash.ContainsKey(queue))
        {
            return m_dicJewelWash[queue];
        }
        return null;
    }

    /// <summary>
    /// 根据属性类型获得洗练的数据信息
    /// </summary>
    public JewelWash GetJewelWashByAttType(int type)
    {
        // Returns the first row, in enumeration order, whose AttType (read from AttrType1)
        // matches; null when none does.
        foreach (KeyValuePair<int, JewelWash> data in m_dicJewelWash)
        {
            if (data.Value.AttType == type)
                return data.Value;
        }
        return null;
    }

    /// <summary>
    /// 根据属性ID获取对应属性的宝石信息
    /// </summary>
    public JewelWash GetJewelWashByAttid(int attid)
    {
        // Matches on the Attr column, not AttType; returns the first match or null.
        foreach (JewelWash data in m_dicJewelWash.Values)
        {
            if (data.Attr == attid)
                return data;
        }
        return null;
    }
    public AttrInfoData GetAttrInfoData(AttrType attrType)
    {
        AttrInfoData data = null;
        // TryGetValue leaves data null on a miss, so an unknown attribute type gives null.
        if (m_AttrInfoData.TryGetValue(attrType, out data))
        {
            return data;
        }
        return null;
    }

    private void ReadSpecialEctypeGuide(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // Guides are keyed by Id; each can apply to several ectypes through listEctypeId.
            m_SpecialEctypeGuide = new Dictionary<int, SpecialEctypeGuide>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                SpecialEctypeGuide info = new SpecialEctypeGuide();
                info.id = node.Value.ToInt("Id");
                info.listEctypeId = node.Value.ToIntList("EctypeId");
                info.onlyOnce = node.Value.ToBoolean("OnlyOnce");
                info.HelperJobId = node.Value.ToInt("HelperJobId");
                info.HelperLevel = node.Value.ToInt("HelperLevel");
                info.HelperSessionId = node.Value.ToInt("HelperSessionId");
                // Both delays are stored as whole numbers and scaled by 0.001 here; a cell of 1500
                // becomes 1.5f.
                info.HelperDelay = 0.001f * node.Value.ToInt("HelperDelay");
                info.HelperTalkId = node.Value.ToInt("HelperTalkId");
                info.HelperTalkDelay = 0.001f * node.Value.ToInt("HelperTalkDelay");
                m_SpecialEctypeGuide[info.id] = info;
            }
        }
    }

    public SpecialEctypeGuide GetSpecialEctypeGuide(int id)
    {
        SpecialEctypeGuide data = null;
        // Returns null for an unknown guide id.
        if (m_SpecialEctypeGuide.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// Collects every guide whose ectype list contains ectypeId. Once isPlayed is true, guides
    /// marked onlyOnce are left out, while guides without that flag are always included.
    /// </summary>
    public List<SpecialEctypeGuide> GetSpecialEctypeGuideListFromEctypeId(int ectypeId, bool isPlayed)
    {
        List<SpecialEctypeGuide> list = new List<SpecialEctypeGuide>();
        foreach (SpecialEctypeGuide data in m_SpecialEctypeGuide.Values)
        {
            for (int i = 0; i < data.listEctypeId.Count; ++i)
            {
                if (ectypeId == data.listEctypeId[i])
                {
                    if (!data.onlyOnce || !isPlayed)
                    {
                        list.Add(data);
                    }
                    // Stopping at the first match adds a guide once even if its list repeats the
                    // same ectype id.
                    break;
                }
            }
        }
        return list;
    }
    private void ReadPay(string file)
    {

        if (!NeedRead(file))
        {
            return;
        }
        DataTable data = new DataTable(file);
        if (OpenCSVFile(ref data, file))
        {
            // m_Pay is rebuilt on each read and keyed by Index, while m_ListPayChannel is not
            // cleared here.
            m_Pay = new Dictionary<int, Pay>(data.Rows.Count);
            for (LinkedListNode<DataRow> node = data.Rows.First; node != null; node = node.Next)
            {
                Pay info = new Pay();
                info.Index = node.Value.ToInt("Index");
                info.ProductNo = node.Value.ToInt("ProductNo");
                info.ListChannel = new List<string>(node.Value.ToStringArray("Channel"));
                info.ProductID = node.Value["ProductID"];
                info.ProductName = node.Value["ProductName"];
                info.Money = node.Value.ToInt("Money");
                info.Diamond = node.Value.ToInt("Diamond");
                info.Send = node.Value.ToInt("Send");
                info.ShouChongBeishu = node.Value.ToInt("FirstDouble");
                info.ShouChongBeishuImage= node.Value["FirstDoubleImage"];
                info.MonthCard = node.Value.ToBoolean("MonthCard");
                info.IsOpen = node.Value.ToBoolean("IsOpen");
                m_Pay[info.Index] = info;
                // Builds a list of distinct channel names across all products; each name is added
                // once, in the order first seen.
                foreach(string channel in info.ListChannel)
                {
                    if(!m_ListPayChannel.Contains(channel))
                    {
                        m_ListPayChannel.Add(channel);
                    }
                }
            }
        }


    }

    public Pay GetPayFromProductID(string productID)
    {
        // Linear scan comparing ProductID with string equality, which is case-sensitive; returns
        // the first match in enumeration order, or null.
        foreach (KeyValuePair<int, Pay> data in m_Pay)
        {
            if (data.Value.ProductID == productID)
            {
                return data.Value;
            }

        }
        return null;
    }
}
