/*
 * Loads combat configuration tables from CSV files into dictionaries held by the DataLoad
 * singleton, and answers lookups on them. Each Read method first asks NeedRead, then has
 * OpenCSVFile fill a DataTable, builds a new dictionary sized to the row count, and walks the rows
 * in file order. The dictionary is only assigned to its field once the file opens, so a row whose
 * key repeats an earlier one replaces it. The Get methods call TryGetValue on those fields
 * directly, so the matching Read must have run first; most return null on a miss. Millisecond
 * columns become seconds by multiplying by 0.001.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class DataLoad : CsharpSingleton<DataLoad>
{
    /// <summary>
    /// Builds one Monster per row, keyed by MonsterID, copying identity, presentation, base stats,
    /// their Add companions, drop data and up to seven skills.
    /// </summary>
    private void ReadMonster(string file)
    {
        // When NeedRead says no, the method returns at once and m_Monster keeps whatever it
        // already held.
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        // If the file cannot be opened, m_Monster is not reassigned, so earlier data (or null)
        // stays in place.
        if (OpenCSVFile(ref dataTable, file))
        {
            // Assigning a new dictionary replaces the whole table instead of merging into it, so
            // monsters from a previous load that are missing from this file disappear.
            m_Monster = new Dictionary<int, Monster>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                Monster item = new Monster();
                item.monsterID = node.Value.ToInt("MonsterID");
                item.attackCd = node.Value.ToInt("AttackCD");
                item.attackDist = node.Value.ToFloat("AttackRange");
                item.name = node.Value["Name"];
                item.describe = node.Value["Describe"];
                item.monsterTitle = node.Value["Title"];
                // The IsBOSS column is read twice: any value above 0 sets isBoss, and the same
                // number is cast to bossType. For example, 2 gives isBoss true and (BossType)2,
                // while 0 gives false and (BossType)0.
                item.isBoss = node.Value.ToInt("IsBOSS") > 0;
                item.bossType = (BossType)node.Value.ToInt("IsBOSS");
                item.jobLocationType = (JobLocationType)node.Value.ToInt("JobLocationType");
                // BeHitRatio is stored in ten-thousandths, so a cell of 5000 becomes 0.5f and
                // 10000 becomes 1.0f.
                item.beHitRatio = 0.0001f * node.Value.ToInt("BeHitRatio");
                // This is an exact string comparison: only the text "0" sets isMonsterModel, and
                // any other text, including an empty cell or " 0", leaves it false.
                item.isMonsterModel = node.Value["ModelType"].Equals("0");
                item.model = node.Value["Model"];
                item.scale = node.Value.ToFloat("Scale");
                // Mass is read as an int and widened into the float field, so fractional masses in
                // the sheet are not kept.
                item.mass = node.Value.ToInt("Mass");
                item.headIcon = node.Value["Head"];
                item.bornEffect = node.Value["BornEffect"];
                item.dieEffect = node.Value["DieEffect"];
                item.auraEffect = node.Value["AuraEffect"];

                item.hp = node.Value.ToInt("HP");
                item.phyAtk = node.Value.ToInt("Attack");
                item.phyDef = node.Value.ToInt("Defence");
                item.magAtk = node.Value.ToInt("Magic");
                item.magDef = node.Value.ToInt("MagicRes");
                item.phyCritHit = node.Value.ToInt("PhyCritHit");
                item.magCritHit = node.Value.ToInt("MagCritHit");
                item.hit = node.Value.ToInt("Hit");
                item.dodge = node.Value.ToInt("Dodge");
                item.antiPhyCritHit = node.Value.ToInt("AntiPhyCritHit");
                item.antiMagCritHit = node.Value.ToInt("AntiMagCritHit");

                item.hpAdd = node.Value.ToInt("HPAdd");
                item.phyAtkAdd = node.Value.ToInt("AttackAdd");
                item.phyDefAdd = node.Value.ToInt("DefenceAdd");
                item.magAtkAdd = node.Value.ToInt("MagicAdd");
                item.magDefAdd = node.Value.ToInt("MagicResAdd");
                item.phyCritHitAdd = node.Value.ToInt("PhyCritHitAdd");
                item.magCritHitAdd = node.Value.ToInt("MagCritHitAdd");

                item.dropItem = node.Value.ToInt("DropItem");
                item.dropItemPro = node.Value.ToFloat("DropItemPro");
                item.startSkillId = node.Value.ToInt("CommonSkill");
                // Skill slots 1 to 7 are read as id and level pairs. A slot is stored only when
                // its id is above 0, and a level of 0 is still stored. If the same id appears in
                // two slots, the later slot's level overwrites the earlier one.
                int skillId = node.Value.ToInt("Skill1");
                int skillLv = node.Value.ToInt("SkillLv1");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill2");
                skillLv = node.Value.ToInt("SkillLv2");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill3");
                skillLv = node.Value.ToInt("SkillLv3");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill4");
                skillLv = node.Value.ToInt("SkillLv4");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill5");
                skillLv = node.Value.ToInt("SkillLv5");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill6");
                skillLv = node.Value.ToInt("SkillLv6");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                skillId = node.Value.ToInt("Skill7");
                skillLv = node.Value.ToInt("SkillLv7");
                if (skillId > 0)
                {
                    item.dicSkill[skillId] = skillLv;
                }
                // Rows with a duplicate MonsterID overwrite earlier rows, so the last row in the
                // file wins.
                m_Monster[item.monsterID] = item;
            }
        }
    }

    /// <summary> 获取怪物 </summary>
    public Monster GetMonster(int monsterId)
    {
        // Returns null for an unknown id. Monster.EmptyObject is not used as a fallback here.
        Monster item = null;
        if (m_Monster.TryGetValue(monsterId, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Builds RoleAttributeData keyed by the Index column. Every stat is read with ToFloat, so
    /// fractional cells are kept, unlike the int fields of Monster.
    /// </summary>
    private void ReadRoleattribute(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            m_Roleattribute = new Dictionary<int, RoleAttributeData>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                RoleAttributeData item = new RoleAttributeData();
                item.Index = node.Value.ToInt("Index");
                item.MaxHealth = node.Value.ToFloat("HP");
                item.PhysicalAttact = node.Value.ToFloat("Attack");
                item.PhysicalDefense = node.Value.ToFloat("Defence");
                item.MagicAttack = node.Value.ToFloat("Magic");
                item.MagicDefense = node.Value.ToFloat("MagicRes");
                item.PhyCritHit = node.Value.ToFloat("PhyCritHit");
                item.MagCritHit = node.Value.ToFloat("MagCritHit");
                // The UltraMana column is stored in the AuyiEnergy field.
                item.AuyiEnergy = node.Value.ToFloat("UltraMana");
                m_Roleattribute[item.Index] = item;
            }
        }
    }

    /// <summary>读取状态表 </summary>
    private void ReadStatus(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // Builds one Status per row, keyed by StatusID, in the same replace-on-success way as
            // the other tables.
            m_Status = new Dictionary<int, Status>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                Status item = new Status();
                item.id = node.Value.ToInt("StatusID");
                item.name = node.Value["StatusName"];
                item.effectName = node.Value["StatusEffect"];
                item.statusType = (BuffType)node.Value.ToInt("StatusType");
                // The two flags are parsed differently: isIgnoreImmune goes through ToBoolean,
                // while isShowDamage is true only when the cell text is exactly "1".
                item.isIgnoreImmune = node.Value.ToBoolean("IsIgnoreImmune");
                item.isShowDamage = node.Value["IsShowDamage"].Equals("1");
                // The four timing columns are whole milliseconds converted to seconds. For
                // example, Duration 1500 gives 1.5f and Interval 250 gives 0.25f.
                item.duration = node.Value.ToInt("Duration") * 0.001f;
                item.durationAdd = node.Value.ToInt("DurationAdd") * 0.001f;
                item.startDelay = node.Value.ToInt("StartDelay") * 0.001f;
                item.interval = node.Value.ToInt("Interval") * 0.001f;
                item.formulaType = (FormulaType)node.Value.ToInt("FormulaType");
                item.clearType = (ClearType)node.Value.ToInt("ClearType");
                item.maxOverlayNum = node.Value.ToInt("MaxOverlayNum");
                item.overlayType = (OverlayType)node.Value.ToInt("OverlayType");
                item.workTriggerType = (TriggerType)node.Value.ToInt("WorkTriggerType");
                // The trigger condition list is kept exactly as ToIntList returns it, with no
                // fallback here, unlike listSpecial below.
                item.listWorkTriggerCondition = node.Value.ToIntList("WorkTriggerCondition");
                item.executeTriggerSkillId = node.Value.ToInt("ExecuteTriggerSkill");
                item.endTriggerSkillId = node.Value.ToInt("EndTriggerSkill");
                item.damagePercent = node.Value.ToInt("DamagePercent");
                item.damageValue = node.Value.ToInt("DamageValue");
                item.damageReal = node.Value.ToInt("DamageReal");
                item.damagePercentAdd = node.Value.ToInt("DamagePercentAdd");
                item.damageValueAdd = node.Value.ToInt("DamageValueAdd");
                item.damageRealAdd = node.Value.ToInt("DamageRealAdd");
                // All five attribute slots are read for every row, even those that turn out
                // unused. The slot's Index decides below whether the other four values are kept.
                int Index1 = node.Value.ToInt("Index1");
                int Percent1 = node.Value.ToInt("Percent1");
                int Value1 = node.Value.ToInt("Value1");
                int PercentAdd1 = node.Value.ToInt("PercentAdd1");
                int ValueAdd1 = node.Value.ToInt("ValueAdd1");
                int Index2 = node.Value.ToInt("Index2");
                int Percent2 = node.Value.ToInt("Percent2");
                int Value2 = node.Value.ToInt("Value2");
                int PercentAdd2 = node.Value.ToInt("PercentAdd2");
                int ValueAdd2 = node.Value.ToInt("ValueAdd2");
                int Index3 = node.Value.ToInt("Index3");
                int Percent3 = node.Value.ToInt("Percent3");
                int Value3 = node.Value.ToInt("Value3");
                int PercentAdd3 = node.Value.ToInt("PercentAdd3");
                int ValueAdd3 = node.Value.ToInt("ValueAdd3");
                int Index4 = node.Value.ToInt("Index4");
                int Percent4 = node.Value.ToInt("Percent4");
                int Value4 = node.Value.ToInt("Value4");
                int PercentAdd4 = node.Value.ToInt("PercentAdd4");
                int ValueAdd4 = node.Value.ToInt("ValueAdd4");
                int Index5 = node.Value.ToInt("Index5");
                int Percent5 = node.Value.ToInt("Percent5");
                int Value5 = node.Value.ToInt("Value5");
                int PercentAdd5 = node.Value.ToInt("PercentAdd5");
                int ValueAdd5 = node.Value.ToInt("ValueAdd5");

                // A new list replaces the one created by Status's initializer. Slots are appended
                // in order 1 to 5, and only those whose Index is above 0 are kept. For example,
                // Index1=3, Index2=0 and Index3=7 give two entries, for 3 and then 7.
                item.listAttributeInfo = new List<AttributeInfo>();
                if (Index1 > 0)
                {
                    item.listAttributeInfo.Add(new AttributeInfo(Index1, Percent1, Value1, PercentAdd1, ValueAdd1));
                }
                if (Index2 > 0)
                {
                    item.listAttributeInfo.Add(new AttributeInfo(Index2, Percent2, Value2, PercentAdd2, ValueAdd2));
                }
                if (Index3 > 0)
                {
                    item.listAttributeInfo.Add(new AttributeInfo(Index3, Percent3, Value3, PercentAdd3, ValueAdd3));
                }
                if (Index4 > 0)
                {
                    item.listAttributeInfo.Add(new AttributeInfo(Index4, Percent4, Value4, PercentAdd4, ValueAdd4));
                }
                if (Index5 > 0)
                {
                    item.listAttributeInfo.Add(new AttributeInfo(Index5, Percent5, Value5, PercentAdd5, ValueAdd5));
                }
                item.listSpecial = node.Value.ToIntList("SpecialValue");
                // A row with no SpecialValue numbers gets ZeroIntList instead of a null or empty
                // list.
                if (item.listSpecial.IsNullOrEmpty())
                {
                    item.listSpecial = ZeroIntList;
                }
                // SpecialString has no such fallback, so listSpecialStr holds whatever
                // ToStringList returns.
                item.listSpecialStr = node.Value.ToStringList("SpecialString");
                // A duplicate StatusID replaces the earlier row.
                m_Status[item.id] = item;
            }
        }
    }

    /// <summary> 获取状态 </summary>
    public Status GetStatus(int id)
    {
        // Returns null for an unknown id. Status.EmptyObject is not substituted here.
        Status item = null;
        if (m_Status.TryGetValue(id, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary> 读取技能特效 </summary>
    private void ReadSkillFx(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // Skill effects are keyed by their Name column, which is the key GetSkillFx looks up.
            m_SkillFx = new Dictionary<string, SkillFx>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                SkillFx item = new SkillFx();
                item.name = node.Value["Name"];
                item.path = node.Value["Path"];
                // Life, FlySpeed and StartDelay are all stored in thousandths: FlySpeed 2000
                // becomes 2.0f, and Life 800 becomes 0.8f seconds.
                item.life = node.Value.ToInt("Life") * 0.001f;
                item.fxType = (FxType)node.Value.ToInt("FxType");
                item.initBindPoint = node.Value["InitBindPoint"];
                item.endBindPoint = node.Value["EndBindPoint"];
                item.flySpeed = node.Value.ToInt("FlySpeed") * 0.001f;
                item.startDelay = node.Value.ToInt("StartDelay") * 0.001f;
                // Both offsets are parsed into Vector3 by ToVector3, and no scaling is applied.
                item.relativeOffset = node.Value.ToVector3("RelativeOffset");
                item.absoluteOffset = node.Value.ToVector3("AbsoluteOffset");
                item.startTriggerFxName = node.Value["StartTriggerFxName"];
                item.endTriggerFxName = node.Value["EndTriggerFxName"];
                item.soundName = node.Value["SoundName"];
                m_SkillFx[item.name] = item;
            }
        }
    }

    /// <summary> 获取技能特效 </summary>
    public SkillFx GetSkillFx(string name)
    {
        SkillFx item = null;
        // Dictionary.TryGetValue throws ArgumentNullException for a null key, so callers must not
        // pass a null name.
        if (m_SkillFx.TryGetValue(name, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary> 读取特效表 </summary>
    private void ReadFx(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // This table is keyed by the Path column, not by a name, so GetFx's argument is
            // matched against effect paths.
            m_Fx = new Dictionary<string, Fx>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                Fx item = new Fx();
                item.path = node.Value["Path"];
                item.life = node.Value.ToInt("Life") * 0.001f;
                item.traceTime = node.Value.ToInt("TraceTime") * 0.001f;
                // StartDelay is parsed as a float before scaling, so fractional milliseconds
                // survive: 250.5 becomes 0.2505f seconds. Life and TraceTime are read as whole
                // ints.
                item.delay = node.Value.ToFloat("StartDelay") * 0.001f;
                item.isRotate = node.Value.ToBoolean("IsRotate");
                item.isZoom = node.Value.ToBoolean("IsZoom");
                // Two rows with the same Path collapse into one entry, and the later row wins.
                m_Fx[item.path] = item;
            }
        }
    }

    /// <summary> 获取特效 </summary>
    public Fx GetFx(string name)
    {
        Fx item = null;
        if (m_Fx.TryGetValue(name, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary> 读取音效 </summary>
    private void ReadAudio(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // Audio entries are keyed by their Name column, and GetAudio looks them up by that
            // name.
            m_Sound = new Dictionary<string, Audio>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                Audio item = new Audio();
                item.name = node.Value["Name"];
                item.path = node.Value["Path"];
                // Volume is kept as the raw integer from the sheet, with no scaling.
                item.volume = node.Value.ToInt("Volume");
                // Any IsLoop value above 0 makes the sound loop, and 0 or a negative value does
                // not.
                item.isLoop = node.Value.ToInt("IsLoop") > 0;
                item.life = node.Value.ToInt("Life") * 0.001f;
                item.delay = node.Value.ToInt("Delay") * 0.001f;
                // Life, Delay and StartTime are milliseconds converted to seconds. For example,
                // StartTime 1200 trims playback to start at 1.2f.
                item.startTime = node.Value.ToInt("StartTime") * 0.001f;
                m_Sound[item.name] = item;
            }
        }
    }

    /// <summary> 获取音效 </summary>
    public Audio GetAudio(string name)
    {
        Audio item = null;
        if (m_Sound.TryGetValue(name, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Builds Chain entries keyed by the Id column, each with up to seven target slots.
    /// </summary>
    private void ReadChain(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            m_Chain = new Dictionary<int, Chain>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                Chain item = new Chain();
                item.id = node.Value.ToInt("Id");
                item.chainType = (ChainType)node.Value.ToInt("ChainType");
                item.chainEffect = node.Value["ChainEffect"];
                item.isAllOwn = node.Value.ToInt("IsAllOwn") > 0;
                // The seven target slots are read as three parallel columns each: type, id and
                // IsMyself flag.
                ChainTargetType targetType1 = (ChainTargetType)node.Value.ToInt("TargetType1");
                ChainTargetType targetType2 = (ChainTargetType)node.Value.ToInt("TargetType2");
                ChainTargetType targetType3 = (ChainTargetType)node.Value.ToInt("TargetType3");
                ChainTargetType targetType4 = (ChainTargetType)node.Value.ToInt("TargetType4");
                ChainTargetType targetType5 = (ChainTargetType)node.Value.ToInt("TargetType5");
                ChainTargetType targetType6 = (ChainTargetType)node.Value.ToInt("TargetType6");
                ChainTargetType targetType7 = (ChainTargetType)node.Value.ToInt("TargetType7");
                int targetId1 = node.Value.ToInt("TargetId1");
                int targetId2 = node.Value.ToInt("TargetId2");
                int targetId3 = node.Value.ToInt("TargetId3");
                int targetId4 = node.Value.ToInt("TargetId4");
                int targetId5 = node.Value.ToInt("TargetId5");
                int targetId6 = node.Value.ToInt("TargetId6");
                int targetId7 = node.Value.ToInt("TargetId7");
                bool isMyself1 = node.Value.ToBoolean("IsMyself1");
                bool isMyself2 = node.Value.ToBoolean("IsMyself2");
                bool isMyself3 = node.Value.ToBoolean("IsMyself3");
                bool isMyself4 = node.Value.ToBoolean("IsMyself4");
                bool isMyself5 = node.Value.ToBoolean("IsMyself5");
                bool isMyself6 = node.Value.ToBoolean("IsMyself6");
                bool isMyself7 = node.Value.ToBoolean("IsMyself7");
                // Slots are checked in order 1 to 7, and a slot is added only when its type is not
                // None. The id and flag of a skipped slot are ignored. For example,
                // TargetType1=None with TargetType2 set gives a one-entry list built from slot 2.
                item.listChainTargetInfo = new List<ChainTargetInfo>();
                if (targetType1 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType1, targetId1, isMyself1));
                }
                if (targetType2 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType2, targetId2, isMyself2));
                }
                if (targetType3 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType3, targetId3, isMyself3));
                }
                if (targetType4 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType4, targetId4, isMyself4));
                }
                if (targetType5 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType5, targetId5, isMyself5));
                }
                if (targetType6 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType6, targetId6, isMyself6));
                }
                if (targetType7 != ChainTargetType.None)
                {
                    item.listChainTargetInfo.Add(new ChainTargetInfo(targetType7, targetId7, isMyself7));
                }
                // A repeated Id replaces the earlier chain.
                m_Chain[item.id] = item;
            }
        }
    }

    /// <summary> 获取连线配置 </summary>
    public Chain GetChain(int id)
    {
        // Returns null when no chain has that id.
        Chain item = null;
        if (m_Chain.TryGetValue(id, out item))
        {
            return item;
        }
        return null;
    }

    private void ReadFightShowText(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // Floating combat text is keyed by the ShowTextType enum, so each type has at most one
            // entry and a later row of the same type wins.
            m_FightShowText = new Dictionary<ShowTextType, FightShowText>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                FightShowText item = new FightShowText();
                item.showTextType = (ShowTextType)node.Value.ToInt("ShowTextType");
                item.showText = node.Value["ShowText"];
                item.showIcon = node.Value["ShowIcon"];
                item.buffIcon = node.Value["BuffIcon"];
                item.isUp = node.Value.ToBoolean("IsUp");
                m_FightShowText[item.showTextType] = item;
            }
        }
    }

    /// <summary> 获取战斗飘字 </summary>
    public FightShowText GetFightShowText(ShowTextType showTextType)
    {
        // Returns null for a text type that has no row.
        FightShowText item = null;
        if (m_FightShowText.TryGetValue(showTextType, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Builds a two-level table: profession, then unlock level, then the SkillStudy row for that
    /// pair.
    /// </summary>
    private void ReadSkillStudy(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // The outer capacity is the total row count, even though the outer keys are
            // professions.
            m_RoleSkillStudy = new Dictionary<int, Dictionary<int, SkillStudy>>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                SkillStudy item = new SkillStudy();
                item.ProIndex = node.Value.ToInt("Profession");
                item.Level = node.Value.ToInt("Level");
                item.Skill1 = node.Value.ToInt("Skill1");
                item.SkillLv1 = node.Value.ToInt("SkillLv1");
                item.Skill2 = node.Value.ToInt("Skill2");
                item.SkillLv2 = node.Value.ToInt("SkillLv2");
                item.Skill3 = node.Value.ToInt("Skill3");
                item.SkillLv3 = node.Value.ToInt("SkillLv3");
                item.Skill4 = node.Value.ToInt("Skill4");
                item.SkillLv4 = node.Value.ToInt("SkillLv4");
                item.Skill5 = node.Value.ToInt("Skill5");
                item.SkillLv5 = node.Value.ToInt("SkillLv5");
                item.Skill6 = node.Value.ToInt("Skill6");
                item.SkillLv6 = node.Value.ToInt("SkillLv6");
                item.UltraSkill = node.Value.ToInt("UltraSkill");
                item.UltraSkillLv = node.Value.ToInt("UltraSkillLv");

                // The inner dictionary is created when a profession's first row is seen. Later
                // rows reuse it, and a repeated (profession, level) pair overwrites the earlier
                // row.
                if (!m_RoleSkillStudy.ContainsKey(item.ProIndex))
                {
                    m_RoleSkillStudy[item.ProIndex] = new Dictionary<int, SkillStudy>();
                }

                m_RoleSkillStudy[item.ProIndex][item.Level] = item;
            }
        }
    }

    /// <summary>
    /// Needs an exact match on both profession and level. A level with no row returns null, and the
    /// method does not fall back to a lower level.
    /// </summary>
    public SkillStudy GetSkillStudy(int Proindex, int roleLv)
    {
        Dictionary<int, SkillStudy> roleSkillList = null;
        SkillStudy _data = null;
        if (m_RoleSkillStudy.TryGetValue(Proindex, out roleSkillList) == true && roleSkillList.TryGetValue(roleLv, out _data) == true)
        {
            return _data;
        }
        return null;
    }

    /// <summary> 练习技能的等级 </summary>
    /// <param name="ProIndex">职业类型</param>
    /// <param name="skillId">技能ID</param>
    public int GetSkillLearnLv(int ProIndex,int skillId)
    {
        // 0 doubles as "not learnable", returned both for an unknown profession and when no
        // checked row grants the skill.
        if (!m_RoleSkillStudy.ContainsKey(ProIndex))
        {
            return 0;
        }
        var roleSkillList = m_RoleSkillStudy[ProIndex];
        // Probes level keys 1 through Count in ascending order and returns the first level whose
        // row grants skillId. Within a row UltraSkill is checked before Skill1–Skill6.
        for (int i = 0; i < roleSkillList.Count; i++)
        {
            // Level keys are treated as 1-based. For example, a profession with three rows probes
            // levels 1, 2 and 3.
            int j = i + 1;
            if (roleSkillList.ContainsKey(j))
            {
                var skillStudy = roleSkillList[j];
                // A match also needs that slot's level to be above 0, so a row that lists the
                // skill with level 0 is passed over.
                if (skillStudy.UltraSkill == skillId && skillStudy.UltraSkillLv > 0)
                {
                    // skillStudy.Level equals the key j here, because ReadSkillStudy stores each
                    // row under its own Level. If level 2's Skill3 equals skillId with SkillLv3 =
                    // 1, the result is 2.
                    return skillStudy.Level;
                }
                if (skillStudy.Skill1 == skillId && skillStudy.SkillLv1 > 0)
                {
                    return skillStudy.Level;
                }
                if (skillStudy.Skill2 == skillId && skillStudy.SkillLv2 > 0)
                {
                    return skillStudy.Level;
                }
                if (skillStudy.Skill3 == skillId && skillStudy.SkillLv3 > 0)
                {
                    return skillStudy.Level;
                }
                if (skillStudy.Skill4 == skillId && skillStudy.SkillLv4 > 0)
                {
                    return skillStudy.Level;
                }
                if (skillStudy.Skill5 == skillId && skillStudy.SkillLv5 > 0)
                {
                    return skillStudy.Level;
                }
                if (skillStudy.Skill6 == skillId && skillStudy.SkillLv6 > 0)
                {
                    return skillStudy.Level;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// On a hit this returns the stored inner dictionary itself, so changes made by the caller also
    /// change the loaded table.
    /// </summary>
    public Dictionary<int, SkillStudy> GetSkillStudys(int Proindex)
    {
        Dictionary<int, SkillStudy> roleSkillList = null;
        if (m_RoleSkillStudy.TryGetValue(Proindex, out roleSkillList))
        {
            return roleSkillList;
        }
        // An unknown profession falls back to DictionaryEmpty<SkillStudy>.IntEmpty.
        return DictionaryEmpty<SkillStudy>.IntEmpty;
    }

    /// <summary>
    /// 读取金币相关的技能等级变化表
    /// </summary>
    private void ReadSkillMoney(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dataTable = new DataTable(file);
        if (OpenCSVFile(ref dataTable, file))
        {
            // Builds one SkillMoney per row, keyed by SkillIndex, holding its base gold and a list
            // of LvUpGold steps.
            m_dicSkillMoney = new Dictionary<int, SkillMoney>(dataTable.Rows.Count);
            for (LinkedListNode<DataRow> node = dataTable.Rows.First; node != null; node = node.Next)
            {
                SkillMoney _data = new SkillMoney();
                _data.BaseGold = node.Value.ToInt("BaseGold");
                _data.index = node.Value.ToInt("SkillIndex");
                _data.SkillName = node.Value["SkillName"];

                // LvUpGold is parsed as a list of number groups. Each group becomes a
                // SkillMoneyDrop from its first two numbers.
                var twoArr = node.Value.ToTwoArray("LvUpGold");
                if (!twoArr.IsNullOrEmpty())
                {
                    //不为空，则存储
                    foreach (var arr in twoArr)
                    {
                        // Groups with fewer than two numbers are skipped, and numbers past the
                        // second are ignored. For example, [[1,100],[5],[10,300,9]] yields (1,100)
                        // and (10,300).
                        if (arr.Length >= 2)
                        {
                            _data.m_lstSkillMoneyDrop.Add(new SkillMoneyDrop(arr[0], arr[1]));
                        }
                    }
                }
                // The key is index cast to int, the same value GetSkillMoney's SkillIndex argument
                // is matched against, and a repeated index replaces the earlier row.
                m_dicSkillMoney[(int)_data.index] = _data;
            }
        }
    }

    /// <summary>
    /// 根据技能索引获取技能升级金币数据
    /// </summary>
    public SkillMoney GetSkillMoney(int SkillIndex)
    {
        // Returns null when no row has that skill index.
        SkillMoney _data = null;
        if (m_dicSkillMoney.TryGetValue(SkillIndex, out _data))
        {
            return _data;
        }
        return null;
    }
}
