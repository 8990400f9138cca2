/*
 * Loads a group of CSV config tables into the DataLoad singleton's fields and answers lookups on
 * them. Each Read method returns early when NeedRead rejects the file, opens it with OpenCSVFile,
 * and only on success replaces its field with a fresh collection filled row by row, where a later
 * row with the same key overwrites an earlier one. ReadEctype reads monsters, monster groups and
 * dungeon awards first, then turns each dungeon's award indices and monster groups into objects,
 * so dungeons hold references built at read time. The keyed getters use TryGetValue, so an unknown
 * key gives null or a default value rather than an exception, and the sorted dungeon queries all
 * go through SortEctypes.
 */
using System;
using System.Collections.Generic;

public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// Reads the summon table into Summon objects keyed by SummonID; Scale, Duration, Inherit and
    /// AttackRange are read as floats, and JobLocationType is cast straight from the cell's int.
    /// </summary>
    void ReadSummon(string file)
    {
        // When NeedRead returns false, m_summon is left exactly as it was.
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        // The field is only replaced when the file opens, so a failed open keeps whatever table
        // was there before.
        if (OpenCSVFile(ref dt, file))
        {
            m_summon = new Dictionary<int, Summon>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Summon model = new Summon();
                model.id = pNode.Value.ToInt("SummonID");
                model.model = pNode.Value["Model"];
                model.scale = pNode.Value.ToFloat("Scale");
                model.mass = pNode.Value.ToInt("Mass");
                model.level = pNode.Value.ToInt("Level");
                model.duration = pNode.Value.ToFloat("Duration");
                model.inherit = pNode.Value.ToFloat("Inherit");
                model.attackCd = pNode.Value.ToInt("AttackCD");
                model.attackRange = pNode.Value.ToFloat("AttackRange");
                model.jobLocationType = (JobLocationType)pNode.Value.ToInt("JobLocationType");
                model.bornEffect = pNode.Value["BornEffect"];
                model.dieEffect = pNode.Value["DieEffect"];
                model.maxHp = pNode.Value.ToInt("HP");
                model.phyAtk = pNode.Value.ToInt("Attack");
                model.phyDef = pNode.Value.ToInt("Defence");
                model.magAtk = pNode.Value.ToInt("Magic");
                model.magDef = pNode.Value.ToInt("MagicRes");
                model.phyCritHit = pNode.Value.ToInt("PhyCritHit");
                model.magCritHit = pNode.Value.ToInt("MagCritHit");
                model.startSkillId = pNode.Value.ToInt("CommonSkill");
                // Skill groups are id|level.
                foreach (int[] skill in pNode.Value.ToTwoArray("Skill"))
                {
                    // A repeated skill id keeps the level of its last pair.
                    model.dicSkill[skill[0]] = skill[1];
                }
                m_summon[model.id] = model;
            }
        }
    }

    /// <summary>
    /// Null for an unknown summon id.
    /// </summary>
    public Summon GetSummon(int id)
    {
        Summon s = null;
        m_summon.TryGetValue(id, out s);
        return s;
    }

    /// <summary>
    /// Reads monster groups keyed by Index; when a position appears twice in one row, its last
    /// monster id wins.
    /// </summary>
    void ReadMonsterGroup(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_MonsterGroup = new Dictionary<int, MonsterGroup>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                MonsterGroup model = new MonsterGroup();
                model.Index = pNode.Value.ToInt("Index");
                model.Level = pNode.Value.ToInt("Level");
                // Monster groups are position|monster id.
                foreach (int[] monster in pNode.Value.ToTwoArray("Monsters"))
                {
                    model.PosMonster[monster[0]] = monster[1];
                }
                m_MonsterGroup[model.Index] = model;
            }
        }
    }

    /// <summary>
    /// Reads dungeon award rows keyed by Index, filling DropList and WillDropList from the pairs in
    /// their cells, each pair's first and second values passed to ItemDrop in that order.
    /// </summary>
    void ReadEctypeAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_EctypeAward = new Dictionary<int, EctypeAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                EctypeAward model = new EctypeAward();
                model.Index = pNode.Value.ToInt("Index");
                foreach (int[] drop in pNode.Value.ToTwoArray("DropList"))
                {
                    model.DropList.Add(new ItemDrop(drop[0], drop[1]));
                }
                foreach (int[] drop in pNode.Value.ToTwoArray("WillDropList"))
                {
                    model.WillDropList.Add(new ItemDrop(drop[0], drop[1]));
                }
                m_EctypeAward[model.Index] = model;
            }
        }
    }

    /// <summary>
    /// Null for an unknown index; ReadEctype stores that null in any award field whose index has no
    /// row.
    /// </summary>
    public EctypeAward GetEctypeAward(int index)
    {
        EctypeAward a = null;
        m_EctypeAward.TryGetValue(index, out a);
        return a;
    }

    // The monsters, their groups and the awards are read first, as the dungeons refer to them.
    void ReadEctype(string file)
    {
        // These run before the NeedRead check below, so the monster, group and award tables are
        // read even when the dungeon table itself is skipped.
        ReadMonster("monster");
        ReadMonsterGroup("monstergroup");
        ReadEctypeAward("ectypeaward");
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // A fresh dictionary on each read means dungeons removed from the file no longer
            // appear after a reread.
            m_Ectype = new Dictionary<int, Ectype>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Ectype model = new Ectype();
                model.ectypeId = pNode.Value.ToInt("EctypeID");
                model.ectypeType = (EctypeType)pNode.Value.ToInt("Type");
                model.subType = (EctypeSubType)pNode.Value.ToInt("SubType");
                model.ChapterID = pNode.Value.ToInt("ChapterID");
                model.ChapterName = pNode.Value["ChapterName"];
                model.mapDispName = pNode.Value["Name"];
                model.mapResourse = pNode.Value["Map"];
                model.IconResourse = pNode.Value["Icon"];
                model.Describe = pNode.Value["Describe"];
                model.LevelLimit = pNode.Value.ToInt("LevelLimit");
                model.ActionCost = pNode.Value.ToInt("ActionCost");
                model.EnterLimit = pNode.Value.ToInt("EnterLimit");
                model.TimeLimit = pNode.Value.ToInt("TimeLimit");
                model.sameSkillCd = pNode.Value.ToFloat("SameSkillCD");
                model.wayLineId = pNode.Value.ToInt("WayLine");
                model.Pos = pNode.Value.ToVector3("Pos");
                // PreList and FollList keep the order of the numbers in their cells.
                model.PreList = new LinkedList<int>(pNode.Value.ToIntArray("PreList"));
                model.FollList = new LinkedList<int>(pNode.Value.ToIntArray("FollList"));
                model.StartTime = pNode.Value.ToIntList("StartTime");
                model.ListProRecommend = pNode.Value.ToIntList("ProRecommend");
                model.ListEctypeSkill = pNode.Value.ToIntList("EctypeSkill");
                model.ReconmendFightValue = pNode.Value.ToInt("RecommendFight");
                model.AwardGold = pNode.Value.ToInt("AwardGold");
                model.TeamExpAward = pNode.Value.ToInt("TeamExp");
                model.roleExpAward = pNode.Value.ToInt("RoleExp");
                model.AwardCredit = pNode.Value.ToInt("AwardCredit");
                model.AwardCreditNum = pNode.Value.ToInt("AwardCreditNum");
                model.RaidAward = pNode.Value.ToIntList("RaidAward");
                // Award indices are turned into objects now; an index with no award row leaves the
                // field null.
                model.FirstReward = GetEctypeAward(pNode.Value.ToInt("FirstReward"));
                model.NormalReward = GetEctypeAward(pNode.Value.ToInt("NormalReward"));
                model.CertainReward1 = GetEctypeAward(pNode.Value.ToInt("CertainReward1"));
                model.CertainReward2 = GetEctypeAward(pNode.Value.ToInt("CertainReward2"));
                // The n-th monster group is session n.
                int[] groups = pNode.Value.ToIntArray("MonsterGroup");
                for (int i = 0; i < groups.Length; ++i)
                {
                    MonsterGroup group = null;
                    // A group id missing from m_MonsterGroup is skipped but still uses up its
                    // session number, e.g. groups [11, 99, 12] with 99 unknown fill sessions 1 and
                    // 3 only.
                    if (!m_MonsterGroup.TryGetValue(groups[i], out group))
                    {
                        continue;
                    }
                    // Each session gets its own dictionary, keyed by position.
                    Dictionary<int, Monster> monsters = new Dictionary<int, Monster>();
                    foreach (KeyValuePair<int, int> pos in group.PosMonster)
                    {
                        // Monsters that GetMonster does not find are left out, so a session can
                        // end up with fewer positions than its group, or none.
                        Monster monster = GetMonster(pos.Value);
                        if (monster != null)
                        {
                            monsters[pos.Key] = monster;
                        }
                    }
                    // Sessions count from 1, and a session's level comes from its group rather
                    // than from its monsters.
                    model.SessionMonster[i + 1] = monsters;
                    model.SessionLevel[i + 1] = group.Level;
                }
                m_Ectype[model.ectypeId] = model;
            }
        }
    }

    /// <summary>
    /// Null for an unknown dungeon id, and for every id until ReadEctype has filled m_Ectype.
    /// </summary>
    public Ectype GetEctype(int id)
    {
        Ectype e = null;
        m_Ectype.TryGetValue(id, out e);
        return e;
    }

    /// <summary>
    /// Empty string for an unknown dungeon.
    /// </summary>
    public string GetEctypeMap(int id)
    {
        Ectype e = GetEctype(id);
        return e == null ? string.Empty : e.mapResourse;
    }

    // Dungeons of the given types, by ectypeId; chapterId 0 takes every chapter.
    List<Ectype> SortEctypes(int chapterId, params EctypeType[] types)
    {
        List<Ectype> list = new List<Ectype>();
        foreach (Ectype e in m_Ectype.Values)
        {
            // Array.IndexOf on the params array matches any of the given types; an empty types
            // array matches no dungeon.
            if ((chapterId == 0 || e.ChapterID == chapterId) && Array.IndexOf(types, e.ectypeType) >= 0)
            {
                list.Add(e);
            }
        }
        // Ascending ectypeId, e.g. 10102 comes before 10201, whatever order m_Ectype yields them
        // in.
        list.Sort(delegate(Ectype a, Ectype b) { return a.ectypeId - b.ectypeId; });
        return list;
    }

    /// <summary>
    /// One type in one chapter, lowest ectypeId first.
    /// </summary>
    public List<Ectype> GetEctypeSortFromChapter(int chapterId, EctypeType type)
    {
        return SortEctypes(chapterId, type);
    }

    /// <summary>
    /// Several types are merged into one list ordered by ectypeId alone, so dungeons of different
    /// types are interleaved.
    /// </summary>
    public List<Ectype> GetEctypeSortFromChapter(int chapterId, EctypeType[] types)
    {
        return SortEctypes(chapterId, types);
    }

    /// <summary>
    /// Every chapter's dungeons of one type, lowest ectypeId first.
    /// </summary>
    public List<Ectype> GetEctypeSortFromType(EctypeType type)
    {
        return SortEctypes(0, type);
    }

    /// <summary>
    /// GetNormalEctypeSort takes EctypeType.Normal and GetEliteEctypeSort takes EctypeType.Hard,
    /// both across every chapter.
    /// </summary>
    public List<Ectype> GetNormalEctypeSort()
    {
        return SortEctypes(0, EctypeType.Normal);
    }

    public List<Ectype> GetEliteEctypeSort()
    {
        return SortEctypes(0, EctypeType.Hard);
    }

    // The chapter's first dungeon, or null.
    public Ectype GetChapterEctype(int chapterId, EctypeType type)
    {
        return GetChapterEctype(chapterId, new EctypeType[] { type });
    }

    /// <summary>
    /// First means the lowest ectypeId across all listed types, e.g. a Normal dungeon 105 and a
    /// Hard dungeon 102 give 102.
    /// </summary>
    public Ectype GetChapterEctype(int chapterId, EctypeType[] types)
    {
        List<Ectype> list = SortEctypes(chapterId, types);
        return list.Count > 0 ? list[0] : null;
    }

    // The boss of each dungeon of the chapter, keyed by ectypeId, in dungeon order.
    public List<KeyValuePair<int, Monster>> GetChapterBossList(int chapterId, EctypeType type)
    {
        List<KeyValuePair<int, Monster>> list = new List<KeyValuePair<int, Monster>>();
        foreach (Ectype e in SortEctypes(chapterId, type))
        {
            // A dungeon whose GetBoss returns null adds nothing, so the list can be shorter than
            // the chapter's dungeon list.
            Monster boss = e.GetBoss();
            if (boss != null)
            {
                list.Add(new KeyValuePair<int, Monster>(e.ectypeId, boss));
            }
        }
        return list;
    }

    /// <summary>
    /// Reads chapters into a linked list in table order; duplicates are kept, so GetChapter returns
    /// the first row for an id and type.
    /// </summary>
    void ReadChapter(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_Chapter = new LinkedList<Chapter>();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Chapter model = new Chapter();
                model.ChapterID = pNode.Value.ToInt("ChapterID");
                model.Type = (EctypeType)pNode.Value.ToInt("Type");
                model.Camp = (clientmsg.enumCampType)pNode.Value.ToInt("Camp");
                model.Describe = pNode.Value["Describe"];
                model.LevelOpen = pNode.Value.ToInt("LevelOpen");
                model.ItemList = pNode.Value.ToIntList("ItemList");
                model.LogoList = pNode.Value.ToIntList("LogoList");
                model.StartTime = pNode.Value.ToIntList("StartTime");
                m_Chapter.AddLast(model);
            }
        }
    }

    /// <summary>
    /// A linear search on both ChapterID and Type; null when no row matches the pair.
    /// </summary>
    public Chapter GetChapter(int chapterId, EctypeType type)
    {
        foreach (Chapter c in m_Chapter)
        {
            if (c.ChapterID == chapterId && c.Type == type)
            {
                return c;
            }
        }
        return null;
    }

    // The story chapters of a camp in table order; camp NONE rows belong to both camps.
    public List<int> GetChapterListFromCamp(clientmsg.enumCampType camp)
    {
        List<int> list = new List<int>();
        foreach (Chapter c in m_Chapter)
        {
            if (c.Type == EctypeType.Normal && (c.Camp == camp || c.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_NONE))
            {
                list.Add(c.ChapterID);
            }
        }
        return list;
    }

    // 1 for the camp's first chapter, 0 when the chapter is not the camp's.
    public int GetChapterIndex(clientmsg.enumCampType camp, int chapterId)
    {
        // Example: camp chapters [1, 2, 5] and chapterId 5 give IndexOf 2, plus 1, so 3.
        return GetChapterListFromCamp(camp).IndexOf(chapterId) + 1;
    }

    /// <summary>
    /// Reads job display resources keyed by Type.
    /// </summary>
    void ReadJobRes(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_JobRes = new Dictionary<int, JobRes>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                JobRes model = new JobRes();
                model.Type = pNode.Value.ToInt("Type");
                model.ProName = pNode.Value["ProName"];
                model.ProImage1 = pNode.Value["ProImage1"];
                model.ProImage2 = pNode.Value["ProImage2"];
                m_JobRes[model.Type] = model;
            }
        }
    }

    public JobRes GetJobResFromType(int type)
    {
        JobRes r = null;
        m_JobRes.TryGetValue(type, out r);
        return r;
    }

    /// <summary>
    /// Returns m_Profession itself, not a copy, so a caller changing the dictionary changes the
    /// table.
    /// </summary>
    public Dictionary<int, int> GetProfessions()
    {
        return m_Profession;
    }

    // The professions whose ProIndex enumGlobal OpenType2 lists.
    public Dictionary<int, int> GetOpenProfessions()
    {
        Dictionary<int, int> open = new Dictionary<int, int>();
        // OpenType2 is fetched with enumText and parsed into ints on every call; ids not in
        // m_Profession are dropped.
        foreach (int proIndex in JsonHelper.ToIntArray(enumText("OpenType2")))
        {
            if (m_Profession.ContainsKey(proIndex))
            {
                open[proIndex] = m_Profession[proIndex];
            }
        }
        return open;
    }

    /// <summary>
    /// 0 when the ProIndex is unknown.
    /// </summary>
    public int GetJobIdFromProIndex(int proIndex)
    {
        int id = 0;
        m_Profession.TryGetValue(proIndex, out id);
        return id;
    }

    /// <summary>
    /// When the ProIndex is unknown, GetJob is called with 0.
    /// </summary>
    public Job GetFirstFromProIndex(int proIndex)
    {
        return GetJob(GetJobIdFromProIndex(proIndex));
    }

    /// <summary>
    /// Collects the Profession of every job with this ProIndex, in m_Job's enumeration order; empty
    /// when no job matches.
    /// </summary>
    public LinkedList<int> GetJobFromProIndex(int proIndex)
    {
        LinkedList<int> list = new LinkedList<int>();
        foreach (Job job in m_Job.Values)
        {
            if (job.ProIndex == proIndex)
            {
                list.AddLast(job.Profession);
            }
        }
        return list;
    }

    // The unevolved job of the same hero.
    public Job GetBaseJob(int jobId)
    {
        // Null when jobId is unknown; otherwise the job m_Profession maps the same ProIndex to.
        Job job = GetJob(jobId);
        return job == null ? null : GetFirstFromProIndex(job.ProIndex);
    }

    // The hero card item whose ComposeTarget is a job of this ProIndex, or 0.
    public int GetItemIDByJobProindex(int proIndex)
    {
        // Returns the first match in m_Item's enumeration order; items of other kinds are never
        // looked up as jobs.
        foreach (ItemData item in m_Item.Values)
        {
            Job job = item.Kind == ItemType.Hero ? GetJob(item.ComposeTarget) : null;
            if (job != null && job.ProIndex == proIndex)
            {
                return item.ItemId;
            }
        }
        return 0;
    }

    // The first item that composes into itemId, or 0.
    public int GetItemFragmentIDbyItemID(int itemId)
    {
        foreach (ItemData item in m_Item.Values)
        {
            // ComposeNum must be positive, so an item that names itemId as its target with a count
            // of 0 does not match.
            if (item.ComposeTarget == itemId && item.ComposeNum > 0)
            {
                return item.ItemId;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads guild level rows keyed by Level.
    /// </summary>
    void ReadGuildLevelup(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_GuildLevelup = new Dictionary<int, GuildLevelup>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                GuildLevelup model = new GuildLevelup();
                model.Level = pNode.Value.ToInt("Level");
                model.Member = pNode.Value.ToInt("Member");
                model.LevelUpNeed = pNode.Value.ToInt("LevelUpNeed");
                model.SignContribute = pNode.Value.ToInt("SignContribute");
                model.SignActivity = pNode.Value.ToInt("SignActivity");
                model.AwardNum = pNode.Value.ToInt("AwardNum");
                model.VPNumber = pNode.Value.ToInt("VPNumber");
                model.LevelText = pNode.Value["LevelText"];
                m_GuildLevelup[model.Level] = model;
            }
        }
    }

    public GuildLevelup GetGuildLevelup(int level)
    {
        GuildLevelup g = null;
        m_GuildLevelup.TryGetValue(level, out g);
        return g;
    }

    /// <summary>
    /// Reads siege types keyed by Index into m_SeigeType.
    /// </summary>
    void ReadSeigeType(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_SeigeType = new Dictionary<int, SiegeType>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                SiegeType model = new SiegeType();
                model.Index = pNode.Value.ToInt("Index");
                model.Name = pNode.Value["Name"];
                model.BossDes = pNode.Value["BossDes"];
                model.EctypeId = pNode.Value.ToInt("EctypeId");
                model.MonsterId = pNode.Value.ToInt("MonsterId");
                model.EnterLimit = pNode.Value.ToInt("EnterLimit");
                model.CrazyBossAddDamagePercent = pNode.Value.ToInt("CrazyBossAddDamagePercent");
                model.CrazyPlayerAddDamagePercent = pNode.Value.ToInt("CrazyPlayerAddDamagePercent");
                m_SeigeType[model.Index] = model;
            }
        }
    }

    public SiegeType GetSiegeType(int index)
    {
        SiegeType s = null;
        m_SeigeType.TryGetValue(index, out s);
        return s;
    }

    /// <summary>
    /// Reads the diamond cost of each money purchase, keyed by Times.
    /// </summary>
    void ReadMoneyBuy(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_moneyBuy = new Dictionary<int, MoneyBuy>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                MoneyBuy model = new MoneyBuy();
                model.Times = pNode.Value.ToInt("Times");
                model.Diamonds = pNode.Value.ToInt("Diamonds");
                m_moneyBuy[model.Times] = model;
            }
        }
    }

    // A purchase past the table's last row costs as much as the last row.
    public MoneyBuy GetMoneyBuy(int times)
    {
        MoneyBuy m = null;
        if (!m_moneyBuy.TryGetValue(times, out m) && m_moneyBuy.Count > 0)
        {
            // The fallback key is the row count, so it reaches the last row when Times runs
            // 1..Count: with 5 rows, times 8 reads row 5, while times 0 or below finds nothing and
            // returns null.
            m_moneyBuy.TryGetValue(Math.Min(times, m_moneyBuy.Count), out m);
        }
        return m;
    }

    void ReadBreadBuy(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_breadBuy = new Dictionary<int, BreadBuy>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                BreadBuy model = new BreadBuy();
                model.Times = pNode.Value.ToInt("Times");
                model.Diamonds = pNode.Value.ToInt("Diamonds");
                m_breadBuy[model.Times] = model;
            }
        }
    }

    /// <summary>
    /// Same fallback as GetMoneyBuy: with Times running 1..Count, a count past the last row reads
    /// the last row.
    /// </summary>
    public BreadBuy GetBreadBuy(int times)
    {
        BreadBuy b = null;
        if (!m_breadBuy.TryGetValue(times, out b) && m_breadBuy.Count > 0)
        {
            m_breadBuy.TryGetValue(Math.Min(times, m_breadBuy.Count), out b);
        }
        return b;
    }

    // Nothing in the client reads the report, version or channel-server tables.
    void ReadReport(string file)
    {
    }

    void ReadVersion(string file)
    {
    }

    void ReadChannelServer(string file)
    {
    }

    /// <summary>
    /// Reads guide steps keyed by Index; Pivot is cast from the cell's int to UIWidget.Pivot, and
    /// Next and RelayIndex are kept as plain ints.
    /// </summary>
    void ReadGuide(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_Guide = new Dictionary<int, GuideData>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                GuideData model = new GuideData();
                model.Index = pNode.Value.ToInt("Index");
                model.Kind = (GuideType)pNode.Value.ToInt("Kind");
                model.Module = pNode.Value["Module"];
                model.Button = pNode.Value["Button"];
                model.ButtonSize = pNode.Value.ToVector2("ButtonSize");
                model.Pivot = (UIWidget.Pivot)pNode.Value.ToInt("Pivot");
                model.LMPosition = pNode.Value.ToVector3("LMPosition");
                model.BLPosition = pNode.Value.ToVector3("BLPosition");
                model.SecPos = pNode.Value.ToVector3("SecPos");
                model.Head = pNode.Value["Head"];
                model.Lihui = pNode.Value["Lihui"];
                model.Text = pNode.Value["Text"];
                model.TextTime = pNode.Value.ToFloat("TextTime");
                model.Next = pNode.Value.ToInt("Next");
                model.RelayIndex = pNode.Value.ToInt("RelayIndex");
                m_Guide[model.Index] = model;
            }
        }
    }

    public GuideData GetGuide(int index)
    {
        GuideData g = null;
        m_Guide.TryGetValue(index, out g);
        return g;
    }

    /// <summary>
    /// Reads guide texts in table order, each row covering a level range.
    /// </summary>
    void ReadGuideText(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_GuideText = new LinkedList<GuideText>();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                GuideText model = new GuideText();
                model.MinLevel = pNode.Value.ToInt("MinLevel");
                model.MaxLevel = pNode.Value.ToInt("MaxLevel");
                model.Text = pNode.Value["Text"];
                m_GuideText.AddLast(model);
            }
        }
    }

    public string GetGuideText(int level)
    {
        foreach (GuideText g in m_GuideText)
        {
            // Both ends are inclusive and the first row wins: with rows 1-10 and 10-20, level 10
            // gets the first text; a level in no row gives an empty string.
            if (g.MinLevel <= level && level <= g.MaxLevel)
            {
                return g.Text;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Reads arena award rows keyed by Index; an award id repeated within one row keeps its last
    /// count.
    /// </summary>
    void ReadArenaAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_ArenaAward = new Dictionary<int, ArenaAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ArenaAward model = new ArenaAward();
                model.Index = pNode.Value.ToInt("Index");
                model.RankUpLimit = pNode.Value.ToInt("RankUpLimit");
                model.RankLowerLimit = pNode.Value.ToInt("RankLowerLimit");
                foreach (int[] award in pNode.Value.ToTwoArray("Award"))
                {
                    model.DicAwards[award[0]] = award[1];
                }
                m_ArenaAward[model.Index] = model;
            }
        }
    }

    // A row holds the ranks from RankUpLimit down to RankLowerLimit, both included.
    public ArenaAward GetArenaAwardFromRankNum(int rank)
    {
        // Scans in dictionary order and returns the first row holding the rank, e.g. RankUpLimit
        // 11 and RankLowerLimit 20 hold ranks 11 through 20.
        foreach (ArenaAward a in m_ArenaAward.Values)
        {
            if (a.RankLowerLimit >= rank && a.RankUpLimit <= rank)
            {
                return a;
            }
        }
        return null;
    }

    /// <summary>
    /// 0 when no row holds the rank.
    /// </summary>
    public int GetArenaAwardIndex(int rank)
    {
        ArenaAward a = GetArenaAwardFromRankNum(rank);
        return a == null ? 0 : a.Index;
    }

    /// <summary>
    /// The Index of the first row the dictionary yields, or 0 when the table is empty;
    /// GetNextArenaAward uses it as the lowest index to try.
    /// </summary>
    public int GetArenaAwardStartIndex()
    {
        foreach (ArenaAward a in m_ArenaAward.Values)
        {
            return a.Index;
        }
        return 0;
    }

    // The row one Index above the rank's row, as GetNextChallengeAward.
    public ArenaAward GetNextArenaAward(int rank)
    {
        // Example: a rank in row 3 gives 2, which is looked up unless it is below the start index;
        // a rank in no row gives -1.
        int index = GetArenaAwardIndex(rank) - 1;
        ArenaAward a = null;
        if (index >= GetArenaAwardStartIndex())
        {
            m_ArenaAward.TryGetValue(index, out a);
        }
        return a;
    }

    /// <summary>
    /// Reads challenge award rows keyed by Index, built the same way as the arena awards.
    /// </summary>
    void ReadChallengeAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_ChallengeAwardAward = new Dictionary<int, ChallengeAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ChallengeAward model = new ChallengeAward();
                model.Index = pNode.Value.ToInt("Index");
                model.RankUpLimit = pNode.Value.ToInt("RankUpLimit");
                model.RankLowerLimit = pNode.Value.ToInt("RankLowerLimit");
                foreach (int[] award in pNode.Value.ToTwoArray("Award"))
                {
                    model.DicAwards[award[0]] = award[1];
                }
                m_ChallengeAwardAward[model.Index] = model;
            }
        }
    }

    public ChallengeAward GetChallengeAwardFromRankNum(int rank)
    {
        ChallengeAward a = null;
        // GetChallengeAwardIndex turns the rank into an index, which is then looked up; null when
        // that index has no row.
        m_ChallengeAwardAward.TryGetValue(GetChallengeAwardIndex(rank), out a);
        return a;
    }

    /// <summary>
    /// Reads raid rules keyed by Tag, keeping Value as a float.
    /// </summary>
    void ReadRaidRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_RaidRule = new Dictionary<string, RaidRule>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                RaidRule model = new RaidRule();
                model.Tag = pNode.Value["Tag"];
                model.floatValue = pNode.Value.ToFloat("Value");
                model.Text = pNode.Value["Text"];
                model.Des = pNode.Value["Des"];
                m_RaidRule[model.Tag] = model;
            }
        }
    }

    /// <summary>
    /// 0 for an unknown tag.
    /// </summary>
    public float GetRaidRuleNum(string tag)
    {
        RaidRule r = null;
        return m_RaidRule.TryGetValue(tag, out r) ? r.floatValue : 0f;
    }

    /// <summary>
    /// Empty string for an unknown tag.
    /// </summary>
    public string GetRaidRuleText(string tag)
    {
        RaidRule r = null;
        return m_RaidRule.TryGetValue(tag, out r) ? r.Text : string.Empty;
    }

    /// <summary>
    /// Reads pet race rules keyed by Tag, with Value read as an int.
    /// </summary>
    void ReadRaceRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_DicPetRaceRule = new Dictionary<string, PetRaceRule>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                PetRaceRule model = new PetRaceRule();
                model.Tag = pNode.Value["Tag"];
                model.Value = pNode.Value.ToInt("Value");
                model.Text = pNode.Value["Text"];
                model.Des = pNode.Value["Des"];
                m_DicPetRaceRule[model.Tag] = model;
            }
        }
    }

    public string GetRaceRuleText(string tag)
    {
        PetRaceRule r = null;
        return m_DicPetRaceRule.TryGetValue(tag, out r) ? r.Text : string.Empty;
    }

    /// <summary>
    /// Reads produce rules keyed by Tag: Value goes into Inter, the Condition pairs into m_lstInfo
    /// and the Num cell into m_lstNum.
    /// </summary>
    void ReadProduceRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicProduceRule = new Dictionary<string, ProduceRule>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ProduceRule model = new ProduceRule();
                model.Tag = pNode.Value["Tag"];
                model.Inter = pNode.Value.ToInt("Value");
                model.Text = pNode.Value["Text"];
                model.Des = pNode.Value["Des"];
                foreach (int[] item in pNode.Value.ToTwoArray("Condition"))
                {
                    model.m_lstInfo.Add(new ItemDrop(item[0], item[1]));
                }
                model.m_lstNum = pNode.Value.ToIntList("Num");
                m_dicProduceRule[model.Tag] = model;
            }
        }
    }

    ProduceRule GetProduceRule(string tag)
    {
        ProduceRule r = null;
        m_dicProduceRule.TryGetValue(tag, out r);
        // An unknown tag gives a new ProduceRule, so the getters below return its default values
        // instead of dereferencing null; every such call makes a fresh object.
        return r ?? new ProduceRule();
    }

    public int GetProduceNum(string tag)
    {
        return GetProduceRule(tag).Inter;
    }

    public string GetProduceText(string tag)
    {
        return GetProduceRule(tag).Text;
    }

    /// <summary>
    /// For a known tag this is the rule's own list, so changes made to it stay in the table.
    /// </summary>
    public List<ItemDrop> GetProduceCondition(string tag)
    {
        return GetProduceRule(tag).m_lstInfo;
    }

    public List<int> GetProduceConditionNum(string tag)
    {
        return GetProduceRule(tag).m_lstNum;
    }

    /// <summary>
    /// Reads mine award display rows into m_dicFieldAward, keyed by Index.
    /// </summary>
    void ReadMineAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicFieldAward = new Dictionary<int, FieldAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                FieldAward model = new FieldAward();
                model.Index = pNode.Value.ToInt("Index");
                model.Name = pNode.Value["Name"];
                model.Icon = pNode.Value["Icon"];
                model.Quality = pNode.Value.ToInt("Quality");
                m_dicFieldAward[model.Index] = model;
            }
        }
    }

    public FieldAward GetMineAward(int index)
    {
        FieldAward f = null;
        m_dicFieldAward.TryGetValue(index, out f);
        return f;
    }

    /// <summary>
    /// Reads the born, death and ultra sounds of each model, keyed by the model name.
    /// </summary>
    void ReadRoleVoice(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_RoleVoice = new Dictionary<string, RoleVoice>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                RoleVoice model = new RoleVoice();
                model.model = pNode.Value["Model"];
                model.bornSound = pNode.Value["BornSound"];
                model.deathSound = pNode.Value["DeathSound"];
                model.ultraSound = pNode.Value["UltraSound"];
                m_RoleVoice[model.model] = model;
            }
        }
    }

    public RoleVoice GetRoleVoice(string model)
    {
        RoleVoice v = null;
        // A Dictionary throws on a null key, so null is looked up as an empty name instead.
        m_RoleVoice.TryGetValue(model ?? string.Empty, out v);
        return v;
    }

    /// <summary>
    /// Reads race events keyed by Index, with the Dots, DotTimes and DotDess cells read as lists.
    /// </summary>
    void ReadRaceEvent(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_RaceEvent = new Dictionary<int, RaceEvent>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                RaceEvent model = new RaceEvent();
                model.Index = pNode.Value.ToInt("Index");
                model.dots = pNode.Value.ToIntList("Dots");
                // Times are parsed with the invariant culture, so a dot is the decimal mark on
                // every device; an entry that is not a number throws FormatException, which leaves
                // this method.
                model.dotTimes = new List<float>(Array.ConvertAll(pNode.Value.ToStringArray("DotTimes"), s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)));
                model.dotDess = pNode.Value.ToStringList("DotDess");
                m_RaceEvent[model.Index] = model;
            }
        }
    }

    public RaceEvent GetRaceEvent(int index)
    {
        RaceEvent r = null;
        m_RaceEvent.TryGetValue(index, out r);
        return r;
    }

    /// <summary>
    /// Reads race event queues keyed by Index, each holding the Events cell as an int list.
    /// </summary>
    void ReadRaceEventQueue(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_RaceEventQueue = new Dictionary<int, RaceEventQueue>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                RaceEventQueue model = new RaceEventQueue();
                model.Index = pNode.Value.ToInt("Index");
                model.events = pNode.Value.ToIntList("Events");
                m_RaceEventQueue[model.Index] = model;
            }
        }
    }

    public RaceEventQueue GetRaceEventQueue(int index)
    {
        RaceEventQueue r = null;
        m_RaceEventQueue.TryGetValue(index, out r);
        return r;
    }

    /// <summary>
    /// Reads pray skills keyed by SkillId, with the Diamond cell read as an int list.
    /// </summary>
    void ReadPraySkill(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_PraySkill = new Dictionary<int, PraySkill>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                PraySkill model = new PraySkill();
                model.SkillId = pNode.Value.ToInt("SkillId");
                model.LevelUpperLimit = pNode.Value.ToInt("LevelUpperLimit");
                model.ListDiamond = pNode.Value.ToIntList("Diamond");
                m_PraySkill[model.SkillId] = model;
            }
        }
    }

    public PraySkill GetPraySkill(int skillId)
    {
        PraySkill p = null;
        m_PraySkill.TryGetValue(skillId, out p);
        return p;
    }

    /// <summary>
    /// Builds two views of the achievement table: m_dicAchievement by Index, and
    /// m_dicAchievementTeam holding each Team's rows in table order.
    /// </summary>
    void ReadAchievement(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicAchievement = new Dictionary<int, Achievement>(dt.Rows.Count);
            // Both dictionaries are replaced together, so the two views always come from the same
            // read.
            m_dicAchievementTeam = new Dictionary<int, List<Achievement>>();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                Achievement model = new Achievement();
                model.Index = pNode.Value.ToInt("Index");
                model.Name = pNode.Value["Name"];
                model.Des = pNode.Value["Des"];
                model.IconName = pNode.Value["Icon"];
                model.Quality = pNode.Value.ToInt("Quality");
                model.Type = pNode.Value.ToInt("Type");
                model.Team = pNode.Value.ToInt("Team");
                model.NextIndex = pNode.Value.ToInt("NextIndex");
                model.Grade = pNode.Value.ToInt("Grade");
                model.Fraction = pNode.Value.ToInt("Fraction");
                model.isShow = pNode.Value.ToBoolean("IsShow");
                foreach (int[] request in pNode.Value.ToTwoArray("Request"))
                {
                    // A request with only one number gets 0 as its second value.
                    model.m_lstAchievementRequest.Add(new AchieventDrop(request[0], request.Length > 1 ? request[1] : 0));
                }
                // A repeated Index replaces the entry in m_dicAchievement but is added a second
                // time to its team's list.
                m_dicAchievement[model.Index] = model;
                if (!m_dicAchievementTeam.ContainsKey(model.Team))
                {
                    m_dicAchievementTeam[model.Team] = new List<Achievement>();
                }
                m_dicAchievementTeam[model.Team].Add(model);
            }
        }
    }

    public Achievement GetAchievent(int index)
    {
        Achievement a = null;
        m_dicAchievement.TryGetValue(index, out a);
        return a;
    }

    // A team's achievements in chains: the rows that share a NextIndex, in Index order.
    public Dictionary<int, List<Achievement>> GetAchieventTeam(int team)
    {
        // A new dictionary is built on each call, and an unknown team gives an empty one. Example:
        // rows 5 and 3 with NextIndex 7 become chains[7] = [3, 5].
        Dictionary<int, List<Achievement>> chains = new Dictionary<int, List<Achievement>>();
        List<Achievement> list = null;
        if (m_dicAchievementTeam.TryGetValue(team, out list))
        {
            foreach (Achievement a in list)
            {
                if (!chains.ContainsKey(a.NextIndex))
                {
                    chains[a.NextIndex] = new List<Achievement>();
                }
                chains[a.NextIndex].Add(a);
            }
            foreach (List<Achievement> chain in chains.Values)
            {
                chain.Sort(delegate(Achievement a, Achievement b) { return a.Index - b.Index; });
            }
        }
        return chains;
    }

    /// <summary>
    /// Reads achievement award rows keyed by Index, with each award pair becoming an AchieventDrop.
    /// </summary>
    void ReadAchievementAward(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicAchievementAward = new Dictionary<int, AchievementAward>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                AchievementAward model = new AchievementAward();
                model.Index = pNode.Value.ToInt("Index");
                model.NeedAchievement = pNode.Value.ToInt("NeedAchievement");
                model.NeedGrade = pNode.Value.ToInt("NeedGrade");
                model.Text = pNode.Value["Text"];
                foreach (int[] award in pNode.Value.ToTwoArray("Award"))
                {
                    model.m_lstAchievementDropAward.Add(new AchieventDrop(award[0], award[1]));
                }
                m_dicAchievementAward[model.Index] = model;
            }
        }
    }

    public AchievementAward GetAchievementAward(int index)
    {
        AchievementAward a = null;
        m_dicAchievementAward.TryGetValue(index, out a);
        return a;
    }

    /// <summary>
    /// Reads clash map dots keyed by Index; the Links list is what ClashDot.IsCanMarch checks.
    /// </summary>
    void ReadClashDot(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_ClashDot = new Dictionary<int, ClashDot>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ClashDot model = new ClashDot();
                model.Index = pNode.Value.ToInt("Index");
                model.Name = pNode.Value["Name"];
                model.Type = (enumClashDotType)pNode.Value.ToInt("Type");
                model.ResourcePH = pNode.Value.ToInt("ResourcePH");
                model._listSights = pNode.Value.ToIntList("Sights");
                model._listLinks = pNode.Value.ToIntList("Links");
                m_ClashDot[model.Index] = model;
            }
        }
    }

    public ClashDot GetClashDot(int index)
    {
        ClashDot d = null;
        m_ClashDot.TryGetValue(index, out d);
        return d;
    }

    // The dot that is the camp's base: PointLMBC for LM, PointBLBC for BL.
    public int GetClashBaseCampIndex(clientmsg.enumCampType camp)
    {
        // Any camp other than LM, NONE included, searches for PointBLBC; the first matching dot in
        // dictionary order is returned, or 0 when there is none.
        enumClashDotType type = camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM ? enumClashDotType.PointLMBC : enumClashDotType.PointBLBC;
        foreach (ClashDot d in m_ClashDot.Values)
        {
            if (d.Type == type)
            {
                return d.Index;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads clash rules keyed by Tag, keeping Value as raw text for ClashRule's parsers.
    /// </summary>
    void ReadClashRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_ClashRule = new Dictionary<string, ClashRule>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ClashRule model = new ClashRule();
                model.Tag = pNode.Value["Tag"];
                model.Value = pNode.Value["Value"];
                model.Text = pNode.Value["Text"];
                m_ClashRule[model.Tag] = model;
            }
        }
    }

    public ClashRule GetClashRuleFromTag(string tag)
    {
        ClashRule r = null;
        m_ClashRule.TryGetValue(tag, out r);
        return r;
    }

    /// <summary>
    /// Reads encounter rules keyed by Tag, with Value kept as raw text.
    /// </summary>
    void ReadEncounterRule(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicEncounterRule = new Dictionary<string, EncounterRule>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                EncounterRule model = new EncounterRule();
                model.Tag = pNode.Value["Tag"];
                model.Value = pNode.Value["Value"];
                m_dicEncounterRule[model.Tag] = model;
            }
        }
    }

    /// <summary>
    /// Reads AnySDK channel settings keyed by ChannelId, with four flag columns read as booleans.
    /// </summary>
    void ReadAnysdkChannel(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_AnysdkChannel = new Dictionary<string, AnysdkChannel>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                AnysdkChannel model = new AnysdkChannel();
                model.ChannelId = pNode.Value["ChannelId"];
                model.Channel = pNode.Value["Channel"];
                model.InnerChannel = pNode.Value["InnerChannel"];
                model.IsShowAnnouncement = pNode.Value.ToBoolean("IsShowAnnouncement");
                model.IsStatisticsPay = pNode.Value.ToBoolean("IsStatisticsPay");
                model.CanResetPayState = pNode.Value.ToBoolean("CanResetPayState");
                model.OnlyEnglishPay = pNode.Value.ToBoolean("OnlyEnglishPay");
                m_AnysdkChannel[model.ChannelId] = model;
            }
        }
    }

    public AnysdkChannel GetAnysdkChannel(string channelId)
    {
        AnysdkChannel c = null;
        // A Dictionary key cannot be null, so a null id is looked up as an empty one.
        m_AnysdkChannel.TryGetValue(channelId ?? string.Empty, out c);
        return c;
    }

    /// <summary>
    /// A linear search for the first channel with this InnerChannel; null when there is none.
    /// </summary>
    public AnysdkChannel GetAnysdkChannelFromInnerChannel(string innerChannel)
    {
        foreach (AnysdkChannel c in m_AnysdkChannel.Values)
        {
            if (c.InnerChannel == innerChannel)
            {
                return c;
            }
        }
        return null;
    }

    // AnySDK channel ids are six digits; the SDK may drop the leading zeros.
    public static string GetCompleteChannelId(string channelId)
    {
        // PadLeft only adds zeros, e.g. 123 becomes 000123; ids of six or more characters come
        // back unchanged.
        return (channelId ?? string.Empty).PadLeft(6, '0');
    }

    /// <summary>
    /// Reads one challenge rating row per dungeon, keyed by EctypeId.
    /// </summary>
    void ReadChallengeEvaluate(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_dicChallengeEvaluate = new Dictionary<int, ChallengeEvaluate>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                ChallengeEvaluate model = new ChallengeEvaluate();
                model.ectypeId = pNode.Value.ToInt("EctypeId");
                model.countLimit = pNode.Value.ToInt("CountLimit");
                model.friendLevel = pNode.Value.ToInt("FriendLevel");
                model.listFriendId = pNode.Value.ToIntList("FriendId");
                // The float from ToFloat converts to float?, so addtion is never null after a
                // read.
                model.addtion = pNode.Value.ToFloat("Addtion");
                model.type1 = pNode.Value.ToInt("Type1");
                model.type2 = pNode.Value.ToInt("Type2");
                model.type3 = pNode.Value.ToInt("Type3");
                model.listValue1 = pNode.Value.ToIntList("Value1");
                model.listValue2 = pNode.Value.ToIntList("Value2");
                model.listValue3 = pNode.Value.ToIntList("Value3");
                model.text1 = pNode.Value["Text1"];
                model.text2 = pNode.Value["Text2"];
                model.text3 = pNode.Value["Text3"];
                model.starPercent1 = pNode.Value.ToInt("StarPercent1");
                model.starPercent2 = pNode.Value.ToInt("StarPercent2");
                model.starPercent3 = pNode.Value.ToInt("StarPercent3");
                m_dicChallengeEvaluate[model.ectypeId] = model;
            }
        }
    }

    /// <summary>
    /// Null when the dungeon has no rating row.
    /// </summary>
    public ChallengeEvaluate GetChallengeEvaluate(int ectypeId)
    {
        ChallengeEvaluate c = null;
        m_dicChallengeEvaluate.TryGetValue(ectypeId, out c);
        return c;
    }

    /// <summary>
    /// The first Pay that is a month card and lists this inner channel; null when there is none.
    /// </summary>
    public Pay GetPayFromMonthCard(string innerChannel)
    {
        foreach (Pay p in m_Pay.Values)
        {
            if (p.MonthCard && p.ListChannel.Contains(innerChannel))
            {
                return p;
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up the amulet at index + 1 through GetAmuletDataByIndex.
    /// </summary>
    public AmuletData GetAmuletDataIndexNextdata(int index)
    {
        return GetAmuletDataByIndex(index + 1);
    }

    /// <summary>
    /// The command's buttonText, or an empty string for an unknown id.
    /// </summary>
    public string GetGMCmdDesc(int id)
    {
        GMCmd cmd = GetGMCmd(id);
        return cmd == null ? string.Empty : cmd.buttonText;
    }
}
