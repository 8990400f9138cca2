/*
 * Loads pet, rank, award, shop-text and related game tables from CSV files into dictionaries on
 * the DataLoad singleton, and answers lookups against them. Each reader follows the same pattern.
 * It checks NeedRead, fills a DataTable through OpenCSVFile, and walks its rows as a linked list.
 * It builds one record per row and stores it under a key column in a freshly created dictionary.
 * Getters then do a TryGetValue and return null on a miss. ReadHeadFrame reads m_Item, so item
 * data must already be loaded for frames to get an ItemID.
 */
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// Finds the award entry one index before the one whose rank band contains rank. The band test
    /// treats RankUpLimit as the smaller number and RankLowerLimit as the larger one. For example,
    /// with entries index 1 (up 1, lower 3) and index 2 (up 4, lower 10), rank 5 matches index 2,
    /// steps back to 1 and returns entry 1. Rank 2 matches index 1, steps back to 0, falls below
    /// the start index and returns null.
    /// </summary>
    public ChallengeAward GetNextChallengeAward(int rank)
    {
        // Stays 0 when no band matches. It then becomes -1 below, and the method returns null
        // whenever the start index is 0 or more.
        int nTemp = 0;
        // No break, so if several bands contain rank, the last match in enumeration order decides
        // nTemp.
        foreach (var data in m_ChallengeAwardAward)
        {
            // Inclusive at both ends: rank must satisfy RankUpLimit <= rank <= RankLowerLimit.
            if(data.Value.RankLowerLimit >= rank &&  data.Value.RankUpLimit <= rank)
            {
                nTemp = data.Value.Index;
            }
        }
        // Steps to the previous index. This relies on indexes being consecutive integers used as
        // dictionary keys.
        --nTemp;
        // Stops at the first index the dictionary enumerates, so the top entry has no "next"
        // award.
        if (nTemp < GetChallengeAwardStartIndex())
        {
            return null;
        }
        // Guards against gaps in the index sequence. A missing key yields null instead of
        // throwing.
        if (m_ChallengeAwardAward.ContainsKey(nTemp))
        {
            return m_ChallengeAwardAward[nTemp];
        }
        return null;
    }
    //获取ChallengeAward中起始index
    public int GetChallengeAwardStartIndex()
    {
        // Returns 0 when the dictionary is empty. Otherwise it returns the Index of whichever
        // entry enumeration yields first.
        int nStart = 0;
        foreach(var data in m_ChallengeAwardAward)
        {
            nStart = data.Value.Index;
            break;
        }
        return nStart;
    }
    /// <summary>
    /// Same inclusive band test as GetNextChallengeAward. However, this returns the first match
    /// rather than the last, and 0 when no band contains rank.
    /// </summary>
    public int GetChallengeAwardIndex(int rank)
    {
        foreach (var data in m_ChallengeAwardAward)
        {
            if (data.Value.RankLowerLimit >= rank && data.Value.RankUpLimit <= rank)
            {
                return data.Value.Index;
            }
        }
        return 0;
    }
    // 加载等级称谓
    private void ReadLevelUpText(string file)
    {
        // When NeedRead rejects the file, the early return leaves the previous m_LevelUpText
        // untouched. A failed OpenCSVFile does the same.
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // A fresh dictionary replaces any earlier one, sized to the row count, so a reload
            // never mixes old and new rows.
            m_LevelUpText = new Dictionary<int, LevelUpText>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                LevelUpText data = new LevelUpText();

                data.Id = dr.Value.ToInt("Level");

                data.Text = dr.Value["Text"];
                // Only an exact 1 counts as true. Any other number, including 2, gives false.
                data.IsShowGirl = dr.Value.ToInt("IsShowGirl") == 1;

                // The indexer overwrites, so a repeated Level keeps the last row read.
                m_LevelUpText[data.Id] = data;
            }
        }
    }

    // 取得某等级称谓信息
    public LevelUpText GetLevelUpText(int id)
    {
        // Returns null for a level that has no row.
        LevelUpText stData = null;
        if (m_LevelUpText.TryGetValue(id, out stData))
        {
            return stData;
        }

        return null;
    }


    // 加载宠物等级信息表
    public void ReadPetLevelup(string file)
    {
        // Returns early, keeping the old table, when NeedRead says the file need not be read.
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Rebuilt from scratch on each successful load and keyed by the Level column.
            m_GuildPetLevelup = new Dictionary<int, PetLevelup>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetLevelup data = new PetLevelup();

                data.Level = dr.Value.ToInt("Level");

                data.Title = dr.Value["Title"];
                data.Exp = dr.Value.ToInt("Exp");
                data.Congratulation = dr.Value["Congratulation"];
                data.model = dr.Value["Model"];

                // Duplicate Level values overwrite, so the last row wins.
                m_GuildPetLevelup[data.Level] = data;
            }
        }
    }

    /// <summary>
    /// Returns null for levels absent from the table.
    /// </summary>
    public PetLevelup GetPetLevelup(int level)
    {
        PetLevelup stData = null;

        if (m_GuildPetLevelup.TryGetValue(level, out stData))
        {
            return stData;
        }

        return null;
    }

    public int GetPetLevelMax()
    {
        // This is the number of distinct levels, not the largest Level value. The two agree only
        // when levels run 1, 2, 3… without gaps. Levels 0 to 30, for example, give 31.
        return m_GuildPetLevelup.Count;
    }

    public void ReadPet(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Replaced on every successful load and keyed by the Index column.
            m_Pets = new Dictionary<int, Pet>(table.Rows.Count);

            // Column presence is worked out once per file rather than once per row. Every AttrType
            // name is checked as a column header.
            string[] attrNames = Enum.GetNames(typeof(AttrType));            
            int nAttrCount = attrNames.Length;
            bool[] attrExistFlags = new bool[nAttrCount];
            AttrType[] attrTypes = new AttrType[nAttrCount];
            for (int i = 0; i < nAttrCount; ++i)
            {
                attrExistFlags[i] = table.IsExistColumn(attrNames[i]);
                // Parsing the enum's own name back gives the matching AttrType value, kept in step
                // with attrNames by position.
                attrTypes[i] = (AttrType)Enum.Parse(typeof(AttrType), attrNames[i]);
            }

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                Pet data = new Pet();
                data.PetId = dr.Value.ToInt("Index");
                data.Name = dr.Value["Name"];
                // The integer is cast without checking that it names a defined PetRankType member.
                data.Rank = (PetRankType)dr.Value.ToInt("Rank");
                data.Model = dr.Value["Model"];
                data.Scale = dr.Value.ToFloat("Scale");
                data.ShowScale = dr.Value.ToFloat("ShowScale");
                data.Head = dr.Value["Head"];
                data.SkillId = dr.Value.ToInt("Skill");
                data.Des = dr.Value["Description"];               

                // 加载英雄属性配置
                for (int i = 0; i < nAttrCount; ++i)
                {
                    // Attributes without a column are skipped, so those entries in cfgHeroAttrInfo
                    // keep whatever values Pet gives them by default.
                    if (!attrExistFlags[i])
                        continue;
                    // The cell holds two numbers. x becomes the base value and y the growth value.
                    Vector2 vec = dr.Value.ToVector2(attrNames[i]);

                    data.cfgHeroAttrInfo[attrTypes[i]].baseValue = vec.x;
                    data.cfgHeroAttrInfo[attrTypes[i]].growValue = vec.y;
                }

                // A repeated Index overwrites the earlier pet.
                m_Pets[data.PetId] = data;
            }
        }
    }

    /// <summary>
    /// Returns null when no pet has this Index.
    /// </summary>
    public Pet GetPet(int Index)
    {
        Pet stData = null;

        if (m_Pets.TryGetValue(Index, out stData))
        {
            return stData;
        }

        return null;
    }



    //PetLoveRatio.txt
    public void ReadPetLoveRatio(string file)
    {
        // Returns early and leaves both love structures unchanged when NeedRead declines the file.
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Both the per-row table and the aggregate ratio object are recreated together. This
            // means ListAtte starts empty on each load.
            m_PetLove = new Dictionary<int, PetLoveRatio>(table.Rows.Count);
            m_PetLoveRatio = new PetLoveRatio();

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetLoveRatio data = new PetLoveRatio();
                data.Type = dr.Value.ToInt("Type");
                data.Love = dr.Value.ToInt("Love");
                data.SpeicialValue = dr.Value.ToInt("SpecialID");

                // The Type column selects how a row is used. A Type 1 row sets the daily value,
                // and a later Type 1 row overwrites an earlier one.
                if (dr.Value.ToInt("Type") == 1)
                {
                    m_PetLoveRatio.DaliyAttenuaton = dr.Value.ToInt("Love");
                }
                // Type 5 rows append (SpecialID, Love) pairs in file order. Two such rows give a
                // list of two pairs.
                if (dr.Value.ToInt("Type") == 5)
                {
                    KeyValuePair<int, int> pair = new KeyValuePair<int, int>(dr.Value.ToInt("SpecialID"), dr.Value.ToInt("Love"));
                    m_PetLoveRatio.ListAtte.Add(pair);
                }
                // Only Type 3 rows become lookup entries, keyed by SpecialID, with the last
                // duplicate winning. Rows of any other type are read and then dropped.
                if (dr.Value.ToInt("Type") == 3)
                {
                    m_PetLove[data.SpeicialValue] = data;
                }
            }
        }
    }
    /// <summary>
    /// Finds Type 3 love rows by their SpecialID. It returns null when none match, including for
    /// Type 1 or 5 rows.
    /// </summary>
    public PetLoveRatio GetPetLoveFromSeekIndex(int SeekIndex)
    {
        PetLoveRatio stData = null;

        if (m_PetLove.TryGetValue(SeekIndex, out stData))
        {
            return stData;
        }
        return null;
    }
    /// <summary>
    /// Returns the object built from the Type 1 and Type 5 rows of the last successful load.
    /// </summary>
    public PetLoveRatio GetPetLoveRatio()
    {
        return m_PetLoveRatio;
    }
    //PetHungryRatio
    public void ReadPetHungryRatio(string file)
    {
        // Returns early when NeedRead is false, so the earlier hunger data remains in place.
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Recreates both hunger structures so nothing carries over from a previous load.
            m_PetHungry = new Dictionary<int, PetHungryRatio>(table.Rows.Count);
            m_PetHungryRatio = new PetHungryRatio();

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetHungryRatio data = new PetHungryRatio();

                data.Type = dr.Value.ToInt("Type");
                data.Hungry = dr.Value.ToInt("Hungry");
                data.SpeicialValue = dr.Value.ToInt("SpecialID");

                // A Type 1 row sets the hourly value, and a later Type 1 row overrides an earlier
                // one.
                if (dr.Value.ToInt("Type") == 1)
                {
                    m_PetHungryRatio.HourlyAttenuation = dr.Value.ToInt("Hungry");
                }
                // Type 3 rows are stored by SpecialID. Rows of all other types are discarded.
                if (dr.Value.ToInt("Type") == 3)
                {
                    m_PetHungry[data.SpeicialValue] = data;
                }
            }
        }
    }
    /// <summary>
    /// Only Type 3 hunger rows can be found here. It returns null otherwise.
    /// </summary>
    public PetHungryRatio GetPetHungryFromSeekIndex(int SeekIndex)
    {
        PetHungryRatio stData = null;

        if (m_PetHungry.TryGetValue(SeekIndex, out stData))
        {
            return stData;
        }
        return null;
    }
    /// <summary>
    /// Holds the Type 1 hourly value from the most recent successful load.
    /// </summary>
    public PetHungryRatio GetPetHungryRatio()
    {
        return m_PetHungryRatio;
    }
    //PetTouchEvent
    public void ReadPetTouchEvent(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Rebuilt per load and keyed by the Index column. A repeated Index keeps the last row.
            m_PetTouchEvents = new Dictionary<int, PetTouchEvent>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetTouchEvent data = new PetTouchEvent();

                data.Index = dr.Value.ToInt("Index");

                data.PetExp = dr.Value.ToInt("PetEXP");
                data.Text = dr.Value["Text"];

                m_PetTouchEvents[data.Index] = data;
            }
        }
    }

    /// <summary>
    /// Returns null when no touch event has this Index.
    /// </summary>
    public PetTouchEvent GetPetTouchEvent(int Index)
    {
        PetTouchEvent stData = null;

        if (m_PetTouchEvents.TryGetValue(Index, out stData))
        {
            return stData;
        }

        return null;
    }


    // 加载宠物技能表
    public void ReadPetSkill(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Keyed by the SkillID column. The Pet table's Skill column can be looked up here
            // through GetPetSkill.
            m_PetSkills = new Dictionary<int, PetSkill>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetSkill data = new PetSkill();

                data.SkillId = dr.Value.ToInt("SkillID");
                data.Type = dr.Value.ToInt("SkillType");
                data.SkillName = dr.Value["SkillName"];
                data.SkillDes = dr.Value["SkillDesc"];
                data.SkillLearnTip = dr.Value["LearnTip"];
                data.Icon = dr.Value["SkillIcon"];

                m_PetSkills[data.SkillId] = data;
            }
        }
    }

    /// <summary>
    /// Returns null for a skill ID that has no row.
    /// </summary>
    public PetSkill GetPetSkill(int skillId)
    {
        PetSkill stData = null;

        if (m_PetSkills.TryGetValue(skillId, out stData))
        {
            return stData;
        }

        return null;
    }



    public void ReadRank(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Keyed by the RankType column. Duplicates overwrite, so the last row wins.
            m_DicRankInfo = new Dictionary<int, Rank>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                Rank data = new Rank();
                data.index = dr.Value.ToInt("RankType");
                data.Name = dr.Value["RankName"];
                data.RefreshType = dr.Value.ToInt("RankRefreshType");
                m_DicRankInfo[data.index] = data;
            }
        }
    }

    /// <summary>
    /// Returns the live dictionary itself, so changes a caller makes to it are visible to every
    /// later lookup.
    /// </summary>
    public Dictionary<int, Rank> GetRankInfo()
    {
        return m_DicRankInfo;
    }

    /// <summary>
    /// Returns null when no rank has this RankType.
    /// </summary>
    public Rank GetRankData(int index)
    {
        Rank stData = null;

        if (m_DicRankInfo.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;

    }





    public void ReadCodeAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Recreated on each successful load and keyed by the Index column.
            m_DicCodeAward = new Dictionary<int, CodeAward>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                CodeAward data = new CodeAward();
                data.Index = dr.Value.ToInt("Index");
                data.name = dr.Value["Name"];
                data.Award1 = dr.Value.ToInt("AwardID1");
                data.Number1 = dr.Value.ToInt("AwardNum1");
                data.Award2 = dr.Value.ToInt("AwardID2");
                data.Number2 = dr.Value.ToInt("AwardNum2");
                data.Award3 = dr.Value.ToInt("AwardID3");
                data.Number3 = dr.Value.ToInt("AwardNum3");
                data.Award4 = dr.Value.ToInt("AwardID4");
                data.Number4 = dr.Value.ToInt("AwardNum4");
                data.Award5 = dr.Value.ToInt("AwardID5");
                data.Number5 = dr.Value.ToInt("AwardNum5");
                data.Award6 = dr.Value.ToInt("AwardID6");
                data.Number6 = dr.Value.ToInt("AwardNum6");
                // Only slots with a positive count reach DropList, in slot order 1 to 6. For
                // example, counts 5, 0, 2, 0, 0, 0 give two drops, from slots 1 and 3. The item ID
                // of a skipped slot is ignored.
                if(data.Number1 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award1, data.Number1);
                    data.DropList.Add(dropData);
                }
                if (data.Number2 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award2, data.Number2);
                    data.DropList.Add(dropData);
                }
                if (data.Number3 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award3, data.Number3);
                    data.DropList.Add(dropData);
                }
                if (data.Number4 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award4, data.Number4);
                    data.DropList.Add(dropData);
                }
                if (data.Number5 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award5, data.Number5);
                    data.DropList.Add(dropData);
                }
                if (data.Number6 > 0)
                {
                    ItemDrop dropData = new ItemDrop(data.Award6, data.Number6);
                    data.DropList.Add(dropData);
                }

                // A repeated Index overwrites the earlier award.
                m_DicCodeAward[data.Index] = data;
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown award index.
    /// </summary>
    public CodeAward GetCodeAward(int index)
    {
        CodeAward stData = null;

        if (m_DicCodeAward.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;
    }

    void ReadRaidAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Rebuilt per load and keyed by Index. RankMax and RankMin are stored but not used to
            // choose a row here.
            m_DicRaidAward = new Dictionary<int, RaidAward>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                RaidAward data = new RaidAward();

                data.Index = dr.Value.ToInt("Index");

                data.RankMax = dr.Value.ToInt("RankMax");
                data.RankMin = dr.Value.ToInt("RankMin");
                // The Number1 column feeds HonourNum and Number2 feeds GoldNum. These are separate
                // from the three item slots.
                data.HonourNum = dr.Value.ToInt("Number1");
                data.GoldNum = dr.Value.ToInt("Number2");
                data.AwardID1 = dr.Value.ToInt("AwardID1");
                data.AwardNum1 = dr.Value.ToInt("AwardNum1");
                data.AwardID2 = dr.Value.ToInt("AwardID2");
                data.AwardNum2 = dr.Value.ToInt("AwardNum2");
                data.AwardID3 = dr.Value.ToInt("AwardID3");
                data.AwardNum3 = dr.Value.ToInt("AwardNum3");

                // Only item slots with a positive count are added to ListRewards, keeping slot
                // order.
                if (data.AwardNum1 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int,int>(data.AwardID1, data.AwardNum1));
                }
                if (data.AwardNum2 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int, int>(data.AwardID2, data.AwardNum2));
                }
                if (data.AwardNum3 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int, int>(data.AwardID3, data.AwardNum3));
                }
                m_DicRaidAward[data.Index] = data;
            }
        }
    }


    /// <summary>
    /// Looks up by the row Index, not by a rank. It returns null if absent.
    /// </summary>
    public RaidAward GetRaidAward(int index)
    {
        RaidAward stData = null;

        if (m_DicRaidAward.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;
    }

    void ReadRaidAwardEctype(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Same column layout and rules as ReadRaidAward, but stored in a separate dictionary.
            m_DicRaidAwardEctype = new Dictionary<int, RaidAwardEctype>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                RaidAwardEctype data = new RaidAwardEctype();

                data.Index = dr.Value.ToInt("Index");

                data.RankMax = dr.Value.ToInt("RankMax");
                data.RankMin = dr.Value.ToInt("RankMin");
                data.HonourNum = dr.Value.ToInt("Number1");
                data.GoldNum = dr.Value.ToInt("Number2");
                data.AwardID1 = dr.Value.ToInt("AwardID1");
                data.AwardNum1 = dr.Value.ToInt("AwardNum1");
                data.AwardID2 = dr.Value.ToInt("AwardID2");
                data.AwardNum2 = dr.Value.ToInt("AwardNum2");
                data.AwardID3 = dr.Value.ToInt("AwardID3");
                data.AwardNum3 = dr.Value.ToInt("AwardNum3");

                // Zero or negative counts leave their slot out of ListRewards.
                if (data.AwardNum1 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int, int>(data.AwardID1, data.AwardNum1));
                }
                if (data.AwardNum2 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int, int>(data.AwardID2, data.AwardNum2));
                }
                if (data.AwardNum3 > 0)
                {
                    data.ListRewards.Add(new KeyValuePair<int, int>(data.AwardID3, data.AwardNum3));
                }
                m_DicRaidAwardEctype[data.Index] = data;
            }
        }
    }


    /// <summary>
    /// Returns null when the index has no row.
    /// </summary>
    public RaidAwardEctype GetRaidAwardEctype(int index)
    {
        RaidAwardEctype stData = null;

        if (m_DicRaidAwardEctype.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;
    }
    void ReadBattleFailRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Created fresh on each successful load.
            m_BattleFailRule = new Dictionary<int, BattleFailRule>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                BattleFailRule data = new BattleFailRule();
                data.Index = dr.Value.ToInt("Index");
                data.Type = (FailRuleType)dr.Value.ToInt("Type");
                // The Team column supplies the group, and it is cast to FailRuleGroupType without
                // a range check.
                data.Group = (FailRuleGroupType)dr.Value.ToInt("Team");
                data.Priority = dr.Value.ToInt("Priority");
                data.Name = dr.Value["Name"];
                data.Icon = dr.Value["Icon"];
                data.Describe = dr.Value["Describe"];
                data.Advice = dr.Value["Advice"];
                // Value1 is the lower team-level bound and Value2 is the upper. Their column order
                // is the reverse of the assignment order here.
                data.TeamLevelUpperLimit = dr.Value.ToInt("Value2");
                data.TeamLevelLowerLimit = dr.Value.ToInt("Value1");
                data.CheckValue = dr.Value.ToInt("Value3");
                // Unlike the other readers, Add is used here. A repeated Index throws
                // ArgumentException and aborts the rest of the load.
                m_BattleFailRule.Add(data.Index, data);
            }
        }
    }


    /// <summary>
    /// Returns null when no rule has this Index.
    /// </summary>
    public BattleFailRule GetBatteFailRuleFromIndex(int index)
    {
        BattleFailRule stData = null;
        if (m_BattleFailRule.TryGetValue(index, out stData))
        {
            return stData;
        }

        return null;
    }
    /// <summary>
    /// Builds a new list on every call, so callers may change it freely. The list is empty when no
    /// rule has this type, and it keeps enumeration order.
    /// </summary>
    public LinkedList<BattleFailRule> GetBattleFailRuleFromType(FailRuleType type)
    {
        LinkedList<BattleFailRule> llist = new LinkedList<BattleFailRule>();
        foreach (var data in m_BattleFailRule)
        {
            if(data.Value.Type == type)
            {
                llist.AddLast(data.Value);
            }
        }
        return llist;
    }
    void ReadPetSeekEvent(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Keyed by Index and rebuilt on each successful load.
            m_PetSeekEvent = new Dictionary<int, PetSeekEvent>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                PetSeekEvent data = new PetSeekEvent();

                data.Index = dr.Value.ToInt("Index");

                data.PetExp = dr.Value.ToInt("PetEXP");
                data.Type = dr.Value.ToInt("Type");
                data.Name = dr.Value["Name"];
                // The three resource columns are mapped by number. Type1 is the box resource and
                // Type2 is the monster resource, both as text, while Type3 is the food resource,
                // read as an integer.
                data.FindBoxResource = dr.Value["Type1Resource"];
                data.FindFoodResource = dr.Value.ToInt("Type3Resource");
                data.FindMonsterResource = dr.Value["Type2Resource"];
                // True only when IsRare is exactly 1.
                data.IsRare = dr.Value.ToInt("IsRare") == 1;
                m_PetSeekEvent[data.Index] = data;
            }
        }
    }

    void ReadGuildMemberData(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Keyed by the Index column. No getter for this table appears among these readers.
            m_dicGuildMemberData = new Dictionary<int, GuildMemberData>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                GuildMemberData data = new GuildMemberData();

                data.MemberIndex = dr.Value.ToInt("Index");
                // Only the value 1 enables impeachment. Every other number, 0 included, disables
                // it.
                if(dr.Value.ToInt("impeach") == 1)
                {
                    data.CanImpeach = true;
                }
                else
                {
                    data.CanImpeach = false;
                }
                data.OffLineTime = dr.Value.ToInt("offlinetime");
                data.ForceTime = dr.Value.ToInt("forcetime");
                m_dicGuildMemberData[data.MemberIndex] = data;
            }
        }
    }

    /// <summary>
    /// Returns null when no seek event has this Index.
    /// </summary>
    public PetSeekEvent GetSeekEvent(int Index)
    {
        PetSeekEvent stData = null;

        if (m_PetSeekEvent.TryGetValue(Index, out stData))
        {
            return stData;
        }

        return null;
    }
    void ReadShopSpeak(string file) 
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            m_ShopSpeak = new Dictionary<int, ShopSpeak>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                ShopSpeak data = new ShopSpeak();
                // Type numbers 1 to 5 map to shop types. Any other number leaves the row as
                // enumShopType_None, which no real shop type matches.
                clientmsg.enumShopType type = clientmsg.enumShopType.enumShopType_None;
                switch(dr.Value.ToInt("Type"))
                {
                    case 1:
                        type = clientmsg.enumShopType.enumShopType_Comm;
                        break;
                    case 2:
                        type = clientmsg.enumShopType.enumShopType_PVP;
                        break;
                    case 3:
                        type = clientmsg.enumShopType.enumShopType_Guild;
                        break;
                    case 4:
                        type = clientmsg.enumShopType.enumShopType_Secret;
                        break;
                    case 5:
                        type = clientmsg.enumShopType.enumShopType_Camp;
                        break;
                }
                data.type = type;
                data.Index = dr.Value.ToInt("Index");
                data.strClick = dr.Value["Text"];
                data.strRefresh = dr.Value["RefreshText"];
                data.VipLimit = dr.Value.ToInt("VipLevel");
                // This reader keeps the first row for a repeated Index and ignores later ones.
                // That is the opposite of the readers that overwrite through the indexer.
                if(m_ShopSpeak.ContainsKey(data.Index) == false)
                {
                    m_ShopSpeak[data.Index] = data;
                }
            }
        }
    }

    /// <summary>
    /// Collects the click texts for one shop type that the given VIP level unlocks. A row with
    /// VipLimit 3 is included for VipLevel 3 or higher and left out for VipLevel 2. The result is a
    /// new list, in dictionary enumeration order.
    /// </summary>
    public List<string> GetShopClickSpeak(clientmsg.enumShopType enumShopType, int VipLevel)
    {
        List<string> lstString = new List<string>();
        foreach (var data in m_ShopSpeak)
        {
            if (data.Value.VipLimit <= VipLevel)
            {
                if(enumShopType == data.Value.type)
                {
                    lstString.Add(data.Value.strClick);
                }
            }
        }
        // Filtering runs after collection, so rows whose click text is blank still count toward
        // the filters but never reach the caller.
        lstString.RemoveAll(str => StringHelper.IsNullOrBlank(str));//剔除空白
        return lstString;
    }


    /// <summary>
    /// Uses the same VIP and shop-type filter as GetShopClickSpeak, but returns the refresh texts
    /// instead.
    /// </summary>
    public List<string> GetShopRefeshSpeak(clientmsg.enumShopType enumShopType, int VipLevel)
    {
        List<string> lstString = new List<string>();
        foreach (var data in m_ShopSpeak)
        {
            if (data.Value.VipLimit <= VipLevel)
            {
                if (enumShopType == data.Value.type)
                {
                    lstString.Add(data.Value.strRefresh);
                }
            }
        }
        // Drops refresh texts that StringHelper.IsNullOrBlank flags, so an empty list is possible
        // even when rows match.
        lstString.RemoveAll(str => StringHelper.IsNullOrBlank(str));//剔除空白
        return lstString;
    }

    void ReadHeadFrame(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Keyed by the ID column and rebuilt per load.
            m_HeadFrame = new Dictionary<int, Frame>(table.Rows.Count);

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                Frame data = new Frame();

                data.FrameID = dr.Value.ToInt("ID");

                data.Icon = dr.Value["Frame"];
                data.Name = dr.Value["Name"];
                // For each frame this scans every item, so the cost is frames times items. If
                // several HeadFrame items point at the same FrameID, the last one enumerated
                // supplies ItemID. If none do, ItemID keeps its default.
                foreach(var dataIn in m_Item)
                {
                    if(dataIn.Value.Kind == ItemType.HeadFrame && dataIn.Value.SpecialValue == data.FrameID)
                    {
                        data.ItemID = dataIn.Key;
                    }
                }
                m_HeadFrame[data.FrameID] = data;
            }
        }
    }

    private void ReadAmulet(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }

        DataTable table = new DataTable(file);

        if (OpenCSVFile(ref table, file))
        {
            // Two views are built. One maps each row by Index, and the other groups rows by
            // ItemID.
            m_dicAmulet = new Dictionary<int, AmuletData>(table.Rows.Count);
            m_dicListTypeAmulet = new Dictionary<int, List<AmuletData>>();

            for (LinkedListNode<DataRow> dr = table.Rows.First; dr != null; dr = dr.Next)
            {
                AmuletData data = new AmuletData();
                data.Index = dr.Value.ToInt("Index");
                data.ItemID = dr.Value.ToInt("ItemId");
                data.AmuletName = dr.Value["ItemName"];
                data.LevelNeed = dr.Value.ToInt("LevelNeed");
                data.StrengthMax = dr.Value.ToInt("StrenthMax");
                // Each number in the PorfessionalNeed cell is copied into the list in order. An
                // empty array adds nothing.
                int[] array = dr.Value.ToIntArray("PorfessionalNeed");
                if (array.Length > 0)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        data.PorfessionalNeed.Add(array[i]);
                    }
                }
                data.Strength1 = dr.Value.ToInt("Strenth1");
                data.Strength2 = dr.Value.ToInt("Strenth2");
                data.Strength3 = dr.Value.ToInt("Strenth3");
                data.Strength4 = dr.Value.ToInt("Strenth4");
                data.SpercialSkillID = dr.Value.ToInt("SpecialSkillID");
                data.EquipNeed1 = dr.Value.ToInt("EquipNeed1");
                data.EquipNeed2 = dr.Value.ToInt("EquipNeed2");
                data.EquipNeed3 = dr.Value.ToInt("EquipNeed3");
                data.NeeedItemID1 = dr.Value.ToInt("ResourceID1");
                data.NeedItemNum1 = dr.Value.ToInt("ResourceNeed1");
                data.NeeedItemID2 = dr.Value.ToInt("ResourceID2");
                data.NeedItemNum2 = dr.Value.ToInt("ResourceNeed2");
                data.Rank = dr.Value.ToInt("Rank");
                // A repeated Index overwrites in the by-index table, but the row is still appended
                // to its ItemID group below.
                m_dicAmulet[data.Index] = data;

                // A one-element list is created for each row. It becomes the group for a new
                // ItemID or is appended to an existing one. Two rows with ItemId 7, for example,
                // give a group of two in file order.
                List<AmuletData> list = new List<AmuletData>();
                list.Add(data);

                if (m_dicListTypeAmulet.ContainsKey(data.ItemID))
                {
                    m_dicListTypeAmulet[data.ItemID].AddRange(list);
                }
                else
                {
                    m_dicListTypeAmulet[data.ItemID] = list;
                }
            }
        }
    }
}
