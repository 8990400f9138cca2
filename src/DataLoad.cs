/*
 * Turns the game's static CSV tables into typed records kept in dictionary fields of one
 * singleton, and answers lookups against them. LoadAllFiles calls one reader per table in a fixed
 * order, passing each the table's base file name. A reader such as ReadStarAward first asks
 * NeedRead whether the stored checksums still match, then has OpenCSVFile fill a DataTable from
 * the base file followed by its patch file, and converts each row into a record. NeedRead and
 * OpenCSVFile share m_AssetMD5: the read writes the checksums and the check compares them. Getters
 * such as GetStarAward return null or an empty list until the matching table has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// Load the static data
/// </summary>
public partial class DataLoad : CsharpSingleton<DataLoad>
{
    //Skill config file
    private Dictionary<int, SkillMoney> m_dicSkillMoney = new Dictionary<int, SkillMoney>();
    //Ectype config file
    private Dictionary<int, Ectype> m_Ectype = new Dictionary<int, Ectype>();
    /// <summary>
    /// Chapter records kept in a linked list rather than a keyed dictionary, so they are held in
    /// insertion order.
    /// </summary>
    private LinkedList<Chapter> m_Chapter = new LinkedList<Chapter>();
    private Dictionary<int, EctypeAward> m_EctypeAward = new Dictionary<int, EctypeAward>();
    //monster config file
    private Dictionary<int, MonsterGroup> m_MonsterGroup = new Dictionary<int, MonsterGroup>();
    private Dictionary<int, Monster> m_Monster = new Dictionary<int, Monster>();
    //EnumGlobal config file
    private Dictionary<string, enumGlobal> m_EnumGlobal = new Dictionary<string, enumGlobal>();
    //MeterialJob config file
    private Dictionary<int, Job> m_Job = new Dictionary<int, Job>();
    //meterialJobRes config file
    private Dictionary<int, JobRes> m_JobRes = new Dictionary<int, JobRes>();
    private Dictionary<int, Summon> m_summon = new Dictionary<int, Summon>();
    public Dictionary<int, int> m_commonSkill = new Dictionary<int, int>();
    //profession config file
    private Dictionary<int, int> m_Profession = new Dictionary<int, int>();
    //levelupExp config file
    private Dictionary<int, LevelupExp> m_LevelupExp = new Dictionary<int, LevelupExp>();
    //skill config file
    private Dictionary<int, Skill> m_Skill = new Dictionary<int, Skill>();
    //status config file
    private Dictionary<int, Status> m_Status = new Dictionary<int, Status>();
    private Dictionary<string, SkillFx> m_SkillFx = new Dictionary<string, SkillFx>();
    private Dictionary<string, Fx> m_Fx = new Dictionary<string, Fx>();
    private Dictionary<string, Audio> m_Sound = new Dictionary<string, Audio>();
    private Dictionary<int, Chain> m_Chain = new Dictionary<int, Chain>();
    /// <summary>
    /// Two-level lookup: each outer key maps to its own dictionary of SkillStudy records.
    /// </summary>
    private Dictionary<int, Dictionary<int, SkillStudy>> m_RoleSkillStudy = new Dictionary<int, Dictionary<int, SkillStudy>>();
    //item config file
    public Dictionary<int, ItemData> m_Item = new Dictionary<int, ItemData>();
    //equip config file
    private Dictionary<int, LinkedList<int>> m_EquipeQualityGroup = new Dictionary<int, LinkedList<int>>();
    /// <summary>
    /// 某类型的英雄
    /// </summary>
    private Dictionary<int, LinkedList<int>> m_HeroTypeGroup = new Dictionary<int, LinkedList<int>>();
    private Dictionary<int, EquipData> m_Equip = new Dictionary<int, EquipData>();
    private Dictionary<int, EquipSetData> m_EquipSet = new Dictionary<int, EquipSetData>();
    private Dictionary<int, EquipStrengthData> m_EquipStrength = new Dictionary<int, EquipStrengthData>();
    private Dictionary<int, EquipEnchantData> m_EquipEnchant = new Dictionary<int, EquipEnchantData>();
    //shop refresh config file
    private Dictionary<int, ShopRefresh> m_ShopRefresh = new Dictionary<int, ShopRefresh>();
    //task config file
    private Dictionary<int, TaskData> m_Task = new Dictionary<int, TaskData>();
    //npc talk config file
    private Dictionary<int, NPCTalk> m_NPCTalk = new Dictionary<int, NPCTalk>();
    //gambiteasy config file
    private Dictionary<int, int> m_ArenaBuy = new Dictionary<int, int>();
    private Dictionary<int, GuildLevelup> m_GuildLevelup = new Dictionary<int, GuildLevelup>();
    private Dictionary<int, PetLevelup> m_GuildPetLevelup = new Dictionary<int, PetLevelup>();
    private Dictionary<string, RaidRule> m_RaidRule = new Dictionary<string, RaidRule>();
    private Dictionary<int, SiegeType> m_SeigeType = new Dictionary<int, SiegeType>();
    private Dictionary<ShowTextType, FightShowText> m_FightShowText = new Dictionary<ShowTextType, FightShowText>();
    private Dictionary<int, List<SignData>> m_SignList = new Dictionary<int, List<SignData>>();
    private Dictionary<int, BreadBuy> m_breadBuy = new Dictionary<int, BreadBuy>();
    private Dictionary<int, MoneyBuy> m_moneyBuy = new Dictionary<int, MoneyBuy>();
    //guide config file
    public Dictionary<int, GuideData> m_Guide = new Dictionary<int, GuideData>();
    private Dictionary<string, Dictionary<string, GuidePos>> m_GuidePos = new Dictionary<string, Dictionary<string, GuidePos>>();
    private List<String> m_FirstName = new List<string>();
    private List<String> m_SecondName = new List<string>();
    //VIP config file
    public Dictionary<int, VIP> m_VIP = new Dictionary<int, VIP>();
    public Dictionary<int, VipPackageAward> m_VIPPackageAward = new Dictionary<int, VipPackageAward>();
    //Language config file
    private Dictionary<String, String> m_text = new Dictionary<string, string>();
    public Dictionary<int, string> m_PlayerIcon = new Dictionary<int, string>();
    public Dictionary<int, RoleAttributeData> m_Roleattribute = new Dictionary<int, RoleAttributeData>();
    private Dictionary<int, Activity> m_Activity = new Dictionary<int, Activity>();
    private Dictionary<int, NewActivity> m_dicNewActivity = new Dictionary<int, NewActivity>();
    //The sensitive word file
    private LinkedList<String> m_WordBlock = new LinkedList<string>();
    private Dictionary<GachaType, Gacha> m_Gacha = new Dictionary<GachaType, Gacha>();
    private LinkedList<GuideText> m_GuideText = new LinkedList<GuideText>();
    //BattleAward config file
    private Dictionary<int, ArenaAward> m_ArenaAward = new Dictionary<int, ArenaAward>();
    //ChallengeAward config file
    private Dictionary<int, ChallengeAward> m_ChallengeAwardAward = new Dictionary<int, ChallengeAward>();
    private Dictionary<int, LevelUpText> m_LevelUpText = new Dictionary<int, LevelUpText>();
    private Dictionary<int, Pet> m_Pets = new Dictionary<int, Pet>();
    private PetLoveRatio m_PetLoveRatio = new PetLoveRatio();
    private PetHungryRatio m_PetHungryRatio = new PetHungryRatio();
    /// <summary>
    /// Star reward records keyed by their Index column. ReadStarAward replaces the whole dictionary
    /// on each successful read.
    /// </summary>
    private Dictionary<int, StarAward> m_dicStarAward = new Dictionary<int, StarAward>();
    /// <summary>
    /// Per-chapter lists that GetStarAwardByChapter builds and stores, one entry per chapter ID.
    /// </summary>
    private Dictionary<int, List<StarAward>> m_dicStarAwardInfo = new Dictionary<int, List<StarAward>>();
    private Dictionary<int, PetHungryRatio> m_PetHungry = new Dictionary<int, PetHungryRatio>();
    private Dictionary<int, PetLoveRatio> m_PetLove = new Dictionary<int, PetLoveRatio>();
    private Dictionary<int, PetTouchEvent> m_PetTouchEvents = new Dictionary<int, PetTouchEvent>();
    private Dictionary<int, PetSkill> m_PetSkills = new Dictionary<int, PetSkill>();
    private Dictionary<int, PetSeekEvent> m_PetSeekEvent = new Dictionary<int, PetSeekEvent>();
    private Dictionary<int, CodeAward> m_DicCodeAward = new Dictionary<int, CodeAward>();
    //the group battle
    public Dictionary<int, RaidAward> m_DicRaidAward = new Dictionary<int, RaidAward>();
    public Dictionary<int, RaidAwardEctype> m_DicRaidAwardEctype = new Dictionary<int, RaidAwardEctype>();
    private Dictionary<int, Rank> m_DicRankInfo = new Dictionary<int, Rank>();
    public Dictionary<int, Frame> m_HeadFrame = new Dictionary<int, Frame>();
    public Dictionary<int, ShopSpeak> m_ShopSpeak = new Dictionary<int, ShopSpeak>();
    public Dictionary<int, BattleFailRule> m_BattleFailRule = new Dictionary<int, BattleFailRule>();
    public Dictionary<int, Pay> m_Pay = new Dictionary<int, Pay>();
    private List<string> m_ListPayChannel = new List<string>();
    private Dictionary<string, RoleVoice> m_RoleVoice = new Dictionary<string, RoleVoice>();
    private Dictionary<int, RaceEvent> m_RaceEvent = new Dictionary<int, RaceEvent>();
    private Dictionary<int, RaceEventQueue> m_RaceEventQueue = new Dictionary<int, RaceEventQueue>();
    private Dictionary<int, PraySkill> m_PraySkill = new Dictionary<int, PraySkill>();
    private Dictionary<string, PetRaceRule> m_DicPetRaceRule = new Dictionary<string, PetRaceRule>();
    //The use to save the asset file's md5
    private Dictionary<string, string> m_AssetMD5 = new Dictionary<string, string>();
    private List<LoadingTip> m_LoadingTips = new List<LoadingTip>();
    private Dictionary<int, GMCmd> m_GMCmd = new Dictionary<int, GMCmd>();
    private Dictionary<AttrType, AttrInfoData> m_AttrInfoData = new Dictionary<AttrType, AttrInfoData>();
    private Dictionary<int, SpecialEctypeGuide> m_SpecialEctypeGuide = new Dictionary<int, SpecialEctypeGuide>();
    public Dictionary<int, Achievement> m_dicAchievement = new Dictionary<int, Achievement>();
    public Dictionary<int, List<Achievement>> m_dicAchievementTeam = new Dictionary<int, List<Achievement>>();
    public Dictionary<int, AchievementAward> m_dicAchievementAward = new Dictionary<int, AchievementAward>();
    private Dictionary<string, ProduceRule> m_dicProduceRule = new Dictionary<string, ProduceRule>();
    private Dictionary<int, FieldAward> m_dicFieldAward = new Dictionary<int, FieldAward>();
    private Dictionary<int, Version> m_dicVersion = new Dictionary<int, Version>();
    private Dictionary<string, ClashRule> m_ClashRule = new Dictionary<string, ClashRule>();
    private Dictionary<int, ClashDot> m_ClashDot = new Dictionary<int, ClashDot>();
    private Dictionary<int, ChannelServer> m_ChannelServer = new Dictionary<int, ChannelServer>();
    private Dictionary<string, AnysdkChannel> m_AnysdkChannel = new Dictionary<string, AnysdkChannel>();
    private Dictionary<string, string> m_ClientTips = new Dictionary<string, string>();
    private Dictionary<int, Jewel> m_dicJewelData = new Dictionary<int, Jewel>();
    private Dictionary<int, JewelWash> m_dicJewelWash = new Dictionary<int, JewelWash>();
    public Dictionary<int, List<Jewel>> m_dicJewelTypeData = new Dictionary<int, List<Jewel>>();
    //宝石镶嵌
    private Dictionary<int, List<JewelStrength>> m_dicTypeJwelStrength = new Dictionary<int, List<JewelStrength>>();
    public Dictionary<int, List<NewActivity>> m_dicTypeLstActivity = new Dictionary<int, List<NewActivity>>();
    public Dictionary<int, GuildMemberData> m_dicGuildMemberData = new Dictionary<int, GuildMemberData>();
    public Dictionary<string, EncounterRule> m_dicEncounterRule = new Dictionary<string, EncounterRule>();
    private Dictionary<int, AmuletData> m_dicAmulet = new Dictionary<int, AmuletData>();
    public Dictionary<int, List<AmuletData>> m_dicListTypeAmulet = new Dictionary<int, List<AmuletData>>();
    //圣物强化
    private Dictionary<int, AmuletStrength> m_dicAmuletStrength = new Dictionary<int, AmuletStrength>();
    public Dictionary<int, List<AmuletStrength>> m_dicListAmuletStrength = new Dictionary<int, List<AmuletStrength>>();
    public Dictionary<int, ChallengeEvaluate> m_dicChallengeEvaluate = new Dictionary<int, ChallengeEvaluate>();
    //羁绊
    private Dictionary<int, KizunaData> m_dicKizunaData = new Dictionary<int, KizunaData>();
    private Dictionary<int, List<KizunaData>> m_dicLstKizunaData = new Dictionary<int, List<KizunaData>>();

    /// <summary>
    /// These four shared lists are built once in the static constructor. readonly fixes only the
    /// reference, so the lists themselves can still be changed.
    /// </summary>
    private static readonly List<int> ZeroIntList;
    private static readonly List<JobLocationType> ZeroJobLocation;
    private static readonly List<BuffType> EmptyBuffType;
    private static readonly List<AttackType> EmptyAttackType;

    public DataLoad()
    {
    }

    static DataLoad()
    {
        // ZeroIntList holds exactly one element, 0, so it is not empty.
        List<int> zeroIntList = new List<int>();
        zeroIntList.Add(0);
        ZeroIntList = zeroIntList;
        // ZeroJobLocation likewise holds a single JobLocationType.All.
        List<JobLocationType> zeroJobLocation = new List<JobLocationType>();
        zeroJobLocation.Add(JobLocationType.All);
        ZeroJobLocation = zeroJobLocation;
        // Both lists are created with capacity 0 and left with no elements.
        EmptyBuffType = new List<BuffType>(0);
        EmptyAttackType = new List<AttackType>(0);
    }

    /// <summary>
    /// Used by ReadStarAward as a gate. Keys in m_AssetMD5 are the bare table name and the name
    /// plus "Patch", and both pairs must match for the table to be skipped. For example, if only
    /// the patch file's latest checksum changes, the second comparison fails and the whole table,
    /// base and patch, is read again.
    /// </summary>
    private bool NeedRead(string file)
    {
        // A table is read on the first call, and again only when the checksum stored for the bare
        // file name differs from the latest one for "file.data", or the one stored for "filePatch"
        // differs from the latest one for "filePatch.data". A failed read stores nothing, so
        // the next call tries again.
        if (m_AssetMD5.ContainsKey(file) && m_AssetMD5[file] == CsharpSingleton<LoaderManager>.Instance.LatestMD5(file + ".data")
            && m_AssetMD5.ContainsKey(file + "Patch") && m_AssetMD5[file + "Patch"] == CsharpSingleton<LoaderManager>.Instance.LatestMD5(file + "Patch.data"))
        {
            //Have read once and the md5 code is same
            return false;
        }
        // Reached on the first call for a file, when either key is missing, or when either
        // checksum differs.
        return true;
    }

    /// <summary>
    /// Runs every table reader once in a fixed order. A reader gated by NeedRead, as ReadStarAward
    /// is, skips a table whose checksums are unchanged, so a repeated call rereads only tables
    /// whose base or patch data has changed.
    /// </summary>
    public void LoadAllFiles()
    {
        // Times the whole batch; the elapsed time is logged at the end.
        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
        // Each argument is a base file name without extension. OpenCSVFile adds ".csv", ".data" or
        // "Patch" to it as needed.
        ReadSkill("skill");
        ReadSummon("Summon");
        ReadLevelupExp("levelupexp");
        ReadEctype("ectype");
        ReadChapter("ChapterDescribe");
        ReadRoleattribute("roleattribute");
        ReadStatus("status");
        ReadSkillFx("skillfx");
        ReadFx("fx");
        ReadAudio("audio");
        ReadChain("chain");
        ReadSkillStudy("skillstudy");
        ReadSkillMoney("skillmoney");
        ReadEquipConfig("equip");
        ReadEnumGlobal("enumGlobal");
        ReadItemConfig("item");
        ReadJobRes("JobRes");
        ReadShopRefreshConfig("ShopBattleRefresh");
        ReadTask("TaskCfg");
        ReadNPCTalk("NpcTalk");
        ReadBattleBuy("BattleBuy");
        ReadGuildLevelup("guild");
        ReadPetLevelup("guildpetlevel");
        ReadSeigeType("siegetype");
        ReadPlayerIcon("PlayerIcon");
        ReadFightShowText("FightShowText");
        ReadMoneyBuy("money");
        ReadBreadBuy("Action");
        ReadReport("report");
        ReadVIP("VIP");
        ReadGuide("guide");
        ReadNameList("namelist");
        ReadLanguage("Localization");
        ReadWordBlock("wordblock");
        ReadActivity("Activity");
        ReadGacha("gacha");
        ReadGuideText("GuideText");
        ReadArenaAward("BattleAward");
        ReadChallengeAward("ChallengeAward");
        ReadLevelUpText("LevelupText");
        ReadPet("guildpet");
        ReadPetLoveRatio("LoveRatio");
        ReadPetHungryRatio("HungryRatio");
        ReadPetSkill("petskill");
        ReadPetSeekEvent("SeekEvent");
        ReadPetTouchEvent("TouchEvent");
        ReadCodeAward("CodeReward");
        // Reads the star reward table into m_dicStarAward. GetStarAward and GetStarAwardByChapter
        // read it from there.
        ReadStarAward("StarAward");
        ReadRank("Rank");
        ReadHeadFrame("HeadFrame");
        ReadShopSpeak("ShopText");
        ReadRaidAward("RaidAward");
        ReadRaidAwardEctype("RaidEctypeAward");
        ReadBattleFailRule("FailRule");
        ReadRaidRule("RaidRule");
        ReadLoadingTip("Loadingtext");
        ReadGMCmd("GMCmd");
        ReadAttrInfoData("AttrInfoData");
        ReadSpecialEctypeGuide("SpecialEctypeGuide");
        ReadPay("Pay");
        ReadRoleVoice("RoleVoice");
        ReadRaceEvent("RaceEvent");
        ReadRaceEventQueue("RaceEventQueue");
        ReadPraySkill("PrayskillMoney");
        ReadRaceRule("RaceRule");
        ReadAchievement("Achievement");
        ReadAchievementAward("GradeShop");
        ReadProduceRule("ProduceRule");
        ReadMineAward("mineaward");
        ReadVersion("Version");
        ReadClashDot("ClashDot");
        ReadClashRule("ClashRule");
        ReadChannelServer("ChannelServer");
        ReadAnysdkChannel("AnysdkChannel");
        ReadClientTips("ClientTips");
        ReadEncounterRule("EngagementRule");
        ReadChallengeEvaluate("BraveChallenge");
        ReadJewel("jewel");
        ReadJewelStrength("jewelstrenth");
        ReadJewelWash("jewelwash");
        ReadNewActivity("NewActivity");
        ReadGuildMemberData("guildmember");
        ReadAmulet("relic");
        ReadAmuletStrength("relicstrenth");
        ReadKizunaData("Kizuna");
        // TimeSpan.ToString prints the elapsed time as hours, minutes and seconds with a fraction,
        // for example "csvload 00:00:01.2345678".
        UnityEngine.Debug.Log("csvload " + sw.Elapsed.ToString());
    }

    /// <summary>
    /// Open the file and read the data to the data table
    /// </summary>
    /// <param name="table"></param>
    /// <param name="file"></param>
    /// <returns></returns>
    private bool OpenCSVFile(ref DataTable table, string file)
    {
        // A null table fails at once. No checksum is stored, so NeedRead keeps asking for this
        // file.
        if (table == null)
        {
            return false;
        }
        // A null or blank name also fails before any file access.
        if (StringHelper.IsNullOrBlank(file))
        {
            return false;
        }
        // Every file and decode step is inside this try. Any exception ends the read with false
        // and skips the checksum update at the end.
        try
        {
            // In builds, patch can stay null when the patch asset is local but absent; the patch
            // pass is then skipped.
            System.IO.TextReader origin = null, patch = null;
            // Editor mode reads plain CSV files from the project folders; builds read ".data"
            // assets instead.
            if (LoaderManager.Editor)
            {
                var path = FileHelper.PathCombine("Assets/Data/Game/txt/", file + ".csv");
                // This test setting moves only the base table to another folder; the patch path
                // below stays fixed.
                if (PSTestSetting.UseDevelopTxt)
                {
                    path = PSTestSetting.DevelopTxtPath + "/" + file + ".csv";
                }
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing.
                var originStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                // Editor CSV files are decoded as gb2312, while build assets below are decoded as
                // UTF-8.
                origin = new System.IO.StreamReader(originStream, System.Text.Encoding.GetEncoding("gb2312"));
                // In the editor the patch file is opened unconditionally. If it is missing,
                // FileStream throws, and the whole table read fails through the catch.
                var patchStream = new System.IO.FileStream(FileHelper.PathCombine("Assets/Data/Game/txtPatch/", file + "Patch.csv"), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                patch = new System.IO.StreamReader(patchStream, System.Text.Encoding.GetEncoding("gb2312"));
            }
            else
            {
                // Assets that LoaderManager reports as local come from Unity Resources; others
                // come from the persistent data folder.
                if (CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(file + ".data"))
                {
                    // Resources.Load takes a path without extension, so the bare file name is used
                    // here.
                    var asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(System.IO.Path.Combine("Data/Game/txt/", file));
                    if (null == asset)
                    {
                        // A missing base asset fails the read without storing checksums.
                        return false;
                    }
                    origin = new System.IO.StreamReader(new System.IO.MemoryStream(asset.bytes), System.Text.Encoding.UTF8);
                }
                else
                {
                    // Downloaded tables live under persistentDataPath/Platform/ and are decrypted
                    // in memory before parsing.
                    var originStream = new System.IO.MemoryStream(LoaderManager.Decrypt(System.IO.File.ReadAllBytes(FileHelper.PathCombine(UnityEngine.Application.persistentDataPath, LoaderManager.Platform, file + ".data"))));
                    origin = new System.IO.StreamReader(originStream, System.Text.Encoding.UTF8);
                }
                if (CsharpSingleton<LoaderManager>.Instance.IsLocalAsset(file + "Patch.data"))
                {
                    var asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(System.IO.Path.Combine("Data/Game/txtPatch/", file + "Patch"));
                    // A missing local patch asset is allowed; the table is then built from the
                    // base file alone.
                    if (null != asset)
                    {
                        patch = new System.IO.StreamReader(new System.IO.MemoryStream(asset.bytes), System.Text.Encoding.UTF8);
                    }
                }
                else
                {
                    // A downloaded patch file is required. If the file is absent, ReadAllBytes
                    // throws and the read fails.
                    var patchStream = new System.IO.MemoryStream(LoaderManager.Decrypt(System.IO.File.ReadAllBytes(FileHelper.PathCombine(UnityEngine.Application.persistentDataPath, LoaderManager.Platform, file + "Patch.data"))));
                    patch = new System.IO.StreamReader(patchStream, System.Text.Encoding.UTF8);
                }
            }

            // hasHeaders is false, so both header lines arrive as ordinary records, numbered from
            // 0 by CurrentRecordIndex.
            using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(origin, false))
            {
                while (csv.ReadNextRecord())
                {
                    // Record 0 holds the descriptive header line and is skipped.
                    if (csv.CurrentRecordIndex == 0)
                    {
                        //ignore chinese description
                    }
                    else if (csv.CurrentRecordIndex == 1)
                    {
                        //add english header
                        for (int i = 0; i < csv.FieldCount; ++i)
                        {
                            // Record 1 supplies the column names that readers later use, such as
                            // "Index" or "Award1".
                            table.AddColumn(csv[i]);
                        }
                    }
                    else
                    {
                        // Each later record fills a new row by position.
                        var row = table.NewRow();
                        for (int i = 0; i < table.ColumnsCount; ++i)
                        {
                            // Short records leave their trailing cells as NewRow made them, and
                            // extra fields past the column count are dropped. For example, with 5
                            // columns a 3-field record sets cells 0 to 2 only.
                            if (i < csv.FieldCount)
                            {
                                row[i] = csv[i];
                            }
                        }
                    }
                }
            }
            // Patch rows are appended after all base rows.
            if (null != patch)
            {
                using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(patch, false))
                {
                    while (csv.ReadNextRecord())
                    {
                        // The patch's first record is skipped.
                        if (csv.CurrentRecordIndex == 0)
                        {
                            continue;
                        }
                        else if (csv.CurrentRecordIndex == 1)
                        {
                            // The patch's header line is also skipped, so its fields map onto the
                            // base table's columns by position, not by name.
                            continue;
                        }
                        else
                        {
                            // Because patch rows come last, a reader that keys by a column keeps
                            // the patch row when both files hold the same key. For example, base
                            // Index 3 followed by patch Index 3 leaves the patch values.
                            var row = table.NewRow();
                            for (int i = 0; i < table.ColumnsCount; ++i)
                            {
                                if (i < csv.FieldCount)
                                {
                                    row[i] = csv[i];
                                }
                            }
                        }
                    }
                }
            }
            // Checksums are stored only after both files were parsed. A failure anywhere above
            // leaves the old values, so NeedRead asks for a retry.
            m_AssetMD5[file] = CsharpSingleton<LoaderManager>.Instance.LatestMD5(file + ".data");
            m_AssetMD5[file + "Patch"] = CsharpSingleton<LoaderManager>.Instance.LatestMD5(file + "Patch.data");
        }
        catch (System.Exception e)
        {
            // The exception is reported and also written to the Unity error log, then false tells
            // the caller to keep its old data.
            TestinAgentHelper.LogHandledException(e);
            UnityEngine.Debug.LogError(e.Message);
            return false;
        }
        return true;
    }


    /// <summary>
    /// 读取星级奖励数据
    /// </summary>
    /// <param name="file"></param>
    private void ReadStarAward(string file)
    {
        // An unchanged table keeps the dictionary from the previous read.
        if (false == NeedRead(file))
        {
            return;
        }

        // A fresh table is built each time; rows from earlier reads are not carried over.
        DataTable starAwardTable = new DataTable(file);
        if (OpenCSVFile(ref starAwardTable, file))
        {
            // The old dictionary is replaced only after a successful open. If the open fails, the
            // previous records stay in place. Capacity is sized to the row count.
            m_dicStarAward = new Dictionary<int, StarAward>(starAwardTable.Rows.Count);

            // Walks rows in file order: base rows first, then patch rows.
            for (LinkedListNode<DataRow> iter = starAwardTable.Rows.First; iter != null; iter = iter.Next)
            {
                StarAward starAward = new StarAward();
                starAward.Index = iter.Value.ToInt("Index");
                starAward.IsHard = iter.Value.ToInt("IsHard");
                starAward.ChapterID = iter.Value.ToInt("ChapterID");
                // The star count is taken from the column named "ReachItem".
                starAward.ReachStarNum = iter.Value.ToInt("ReachItem");
                starAward.Award1 = iter.Value.ToInt("Award1");
                starAward.Number1 = iter.Value.ToInt("Number1");
                starAward.Award2 = iter.Value.ToInt("Award2");
                starAward.Number2 = iter.Value.ToInt("Number2");
                starAward.Award3 = iter.Value.ToInt("Award3");
                starAward.Number3 = iter.Value.ToInt("Number3");
                starAward.Award4 = iter.Value.ToInt("Award4");
                starAward.Number4 = iter.Value.ToInt("Number4");
                starAward.Award5 = iter.Value.ToInt("Award5");
                starAward.Number5 = iter.Value.ToInt("Number5");

                // Only slots with a positive count become rewards, kept in slot order 1 to 5. For
                // example, counts 10, 0, 5, 0, 0 give two entries: (Award1, 10) and (Award3, 5).
                if (starAward.Number1 > 0)
                {
                    starAward.ListRewards.Add(new KeyValuePair<int, int>(starAward.Award1, starAward.Number1));
                }
                if (starAward.Number2 > 0)
                {
                    starAward.ListRewards.Add(new KeyValuePair<int, int>(starAward.Award2, starAward.Number2));
                }
                if (starAward.Number3 > 0)
                {
                    starAward.ListRewards.Add(new KeyValuePair<int, int>(starAward.Award3, starAward.Number3));
                }
                if (starAward.Number4 > 0)
                {
                    starAward.ListRewards.Add(new KeyValuePair<int, int>(starAward.Award4, starAward.Number4));
                }
                if (starAward.Number5 > 0)
                {
                    starAward.ListRewards.Add(new KeyValuePair<int, int>(starAward.Award5, starAward.Number5));
                }

                // The indexer, not Add, is used here, so a repeated Index overwrites the earlier
                // row instead of throwing.
                m_dicStarAward[starAward.Index] = starAward;
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown index, or when the star reward table has not been read.
    /// </summary>
    public StarAward GetStarAward(int index)
    {
        StarAward value = null;
        if (false == m_dicStarAward.TryGetValue(index, out value))
        {
            return null;
        }
        return value;
    }

    /// <summary>
    /// Scans every loaded star reward, so the cost grows with the table size. The result also
    /// replaces this chapter's entry in m_dicStarAwardInfo.
    /// </summary>
    public List<StarAward> GetStarAwardByChapter(int chapterID, EctypeType type)
    {
        List<StarAward> values = new List<StarAward>();
        // With nothing loaded, no entry is cached and the empty list below is returned.
        if (m_dicStarAward.Count > 0)
        {
            var iter = m_dicStarAward.GetEnumerator();
            while (iter.MoveNext())
            {
                if (chapterID == iter.Current.Value.ChapterID)
                {
                    // IsHard 0 matches Normal and IsHard 1 matches Hard. Any other IsHard value,
                    // or any other EctypeType, adds nothing.
                    if (type == EctypeType.Normal && iter.Current.Value.IsHard == 0)
                    {
                        values.Add(iter.Current.Value);
                    }
                    if (type == EctypeType.Hard && iter.Current.Value.IsHard == 1)
                    {
                        values.Add(iter.Current.Value);
                    }
                }
            }
            // The cache is keyed by chapter only, so the stored list is from whichever type was
            // requested last. For example, a Hard call after a Normal call for chapter 2 leaves
            // the Hard list stored.
            m_dicStarAwardInfo[chapterID] = values;
            if (m_dicStarAwardInfo.ContainsKey(chapterID))
            {
                // The key was set just above, so the freshly built list is returned, even when it
                // is empty.
                return m_dicStarAwardInfo[chapterID];
            }
        }
        // Returned only when no star rewards are loaded at all.
        return ListEmpty<StarAward>.Empty;
    }
}
