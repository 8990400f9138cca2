/*
 * Test harness MonoBehaviour whose inspector fields describe three setups: a dungeon battle with
 * chosen heroes and monsters, a pet race bet, and prayer skills. OnEnable loads the values from
 * PlayerPrefs and OnDisable writes them back, so they carry over between sessions. Each public
 * entry method writes made-up data into shared singletons (PlayerData, GlobalSet, the DataLoad
 * tables, HandbookingerData, PSBattlePrayData). The battle and race methods then ask SceneCommon
 * to load a map, and that data must be in place before the load. The bool properties let other
 * code read the inspector toggles.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 逻辑测试场景脚本，方便测试一些功能逻辑
/// </summary>
public class PSToolTestScene : MonoBehaviour
{
    /// <summary>
    /// Left side: one master job, up to four retinue jobs, and leftSkillLv, which is given to every
    /// valid skill of all of them. Right side: one session id, five monster ids, and rightSkillLv,
    /// which is given to every skill of those monsters. Ids that do not resolve in DataLoad are
    /// skipped.
    /// </summary>
    [System.Serializable]
    public class TestRoleIdInfo
    {
        public int masterJobId;
        public int retinueJobId0;
        public int retinueJobId1;
        public int retinueJobId2;
        public int retinueJobId3;
        public int leftSkillLv;

        public int sessionId;
        public int monsterId0;
        public int monsterId1;
        public int monsterId2;
        public int monsterId3;
        public int monsterId4;
        public int rightSkillLv;
    }

    /// <summary>
    /// Values for race slot N come from petIdN and rankN. The one sign string becomes the master
    /// name of all five pets.
    /// </summary>
    [System.Serializable]
    public class TestRaceInfo
    {
        public string sign;
        public int betMineIndex;
        public int raceEventQueueId;
        public int petId1;
        public int petId2;
        public int petId3;
        public int petId4;
        public int petId5;
        public int rank1;
        public int rank2;
        public int rank3;
        public int rank4;
        public int rank5;
    }

    /// <summary>
    /// One level is shared by the three prayer skill ids.
    /// </summary>
    [System.Serializable]
    public class TestPrayInfo
    {
        public int level;
        public int skillId1;
        public int skillId2;
        public int skillId3;
    }

    /// <summary>
    /// Stored in PlayerPrefs under the key "EnterTestScene", not under a key that matches its own
    /// name.
    /// </summary>
    [SerializeField]
    private bool _enterTestEctype = false;
    public bool enterTestEctype { get { return _enterTestEctype; } }

    [SerializeField]
    private TestRoleIdInfo _testRoleIdInfo;
    /// <summary>
    /// Next Index for a generated retinue hero. It starts at 1 and goes up once per retinue that is
    /// created. This class never resets it, so a second generation in the same session goes on from
    /// where the last one stopped, for example 5, 6, 7, 8.
    /// </summary>
    private int _retinueIndex = 1;

    [SerializeField]
    private bool _enterCustomEctype = false;
    public bool enterCustomEctype { get { return _enterCustomEctype; } }

    /// <summary>
    /// No PlayerPrefs method here reads or writes this value, so it keeps its serialized inspector
    /// value.
    /// </summary>
    [SerializeField]
    private int _customEctypeId;

    [SerializeField]
    private bool _enterNoviceEctype = false;
    public bool enterNoviceEctype { get { return _enterNoviceEctype; } }

    /// <summary>
    /// As with enterNoviceEctype, this toggle is not stored in PlayerPrefs by this class.
    /// </summary>
    [SerializeField]
    private bool _skipNoviceEctype = false;
    public bool skipNoviceEctype { get { return _skipNoviceEctype; } }

    [SerializeField]
    private bool _enterRaceScene = false;
    public bool enterRaceScene { get { return _enterRaceScene; } }
    
    [SerializeField]
    private TestRaceInfo _testRaceInfo;

    [SerializeField]
    private bool _usePraySkill = false;
    public bool usePraySkill { get { return _usePraySkill; } }

    [SerializeField]
    private TestPrayInfo _testPrayInfo;

    /// <summary>
    /// Loading replaces the serialized inspector values with the stored ones. A key that was never
    /// saved reads as 0, or as an empty string for the sign.
    /// </summary>
    void OnEnable ()
    {
        GetTestRoleIdInfo();
        GetTestRaceInfo();
        GetTestPrayInfo();
    }

    /// <summary>
    /// PlayerPrefs.Save is called only inside SaveTestRoleIdInfo, and that runs before the race and
    /// prayer values are set.
    /// </summary>
    void OnDisable ()
    {
        SaveTestRoleIdInfo();
        SaveTestRaceInfo();
        SaveTestPrayInfo();
    }

    #region 地下城测试
    /// <summary>
    /// An id that is not in the table returns quietly. EctypeId is set before LoadEctype so the
    /// scene being loaded can read which dungeon it is.
    /// </summary>
    public void EnterCustomEctype()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_customEctypeId);
        if (null == ectype)
        {
            return;
        }

        CsharpSingleton<GlobalSet>.Instance.EctypeId = ectype.ectypeId;
        SceneCommon.Instance.LoadEctype(ectype.mapResourse);
    }

    /// <summary>
    /// Hands off to PSNoviceCommon; the setup happens there.
    /// </summary>
    public void EnterNoviceEctype()
    {
        CsharpSingleton<PSNoviceCommon>.Instance.EnterNoviceEctype();
    }
    #endregion

    #region 光灵争霸测试
    // 地下城
    public void EnterTestEctype()
    {
        // Test data is generated only when this dungeon and the master job exist in the table,
        // and the load is skipped otherwise.
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(99999);
        if (null == ectype || null == CsharpSingleton<DataLoad>.Instance.GetJob(_testRoleIdInfo.masterJobId))
        {
            return;
        }

        // The data is generated first so that players, formations and monsters already exist when
        // the map starts.
        GenerateTestEctypeData();

        SceneCommon.Instance.LoadEctype(ectype.mapResourse);
    }

    /// <summary>
    /// Order: clear the hero lists, add the chosen master, add the sibling masters, add retinues,
    /// build formations, then replace the monsters of ectype 99999. The formations depend on the
    /// master's ProIndex and on the indexes the retinues return.
    /// </summary>
    private void GenerateTestEctypeData ()
    {
        CsharpSingleton<GlobalSet>.Instance.EctypeId = 99999;

        // 主角信息
        PlayerData.Instance.MasterList.Clear();
        // Both lists are cleared so that heroes from the real account or an earlier run do not mix
        // with the test set.
        PlayerData.Instance.RetinueList.Clear();

        // The chosen master goes in first, keyed by its negated ProIndex.
        GenerateTestMasterInfo(_testRoleIdInfo.masterJobId, _testRoleIdInfo.leftSkillLv);

        // This cannot be null, because EnterTestEctype checks the same job before calling here.
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(_testRoleIdInfo.masterJobId);
        // Scans job ids 0 to 999. It keeps a job only if its Star is 0, its Type matches the
        // chosen master's, and its ProIndex differs. Example: the master has Type 1 and ProIndex
        // 2, and job 30 has Star 0, Type 1 and ProIndex 3, so job 30 is kept. Each kept job's
        // Profession value is passed on and looked up as a job id. If two kept jobs share a
        // ProIndex, the second MasterList.Add throws, because a Dictionary does not allow
        // duplicate keys.
        for(int i = 0; i < 1000; i++)
        {
            Job tempJob = CsharpSingleton<DataLoad>.Instance.GetJob(i);
            if (null == tempJob)
            {
                continue;
            }

            if (tempJob.Star != 0)
            {
                continue;
            }

            if (tempJob.Type != job.Type)
            {
                continue;
            }

            if (tempJob.ProIndex == job.ProIndex)
            {
                continue;
            }

            GenerateTestMasterInfo(tempJob.Profession, _testRoleIdInfo.leftSkillLv);
        }

        // A static flag in PSBattleCommon, set before the scene loads. Nothing in this class sets
        // it back.
        PSBattleCommon.closeChangeJobClamp = true;
        // 光灵信息
        int retinue0 = GenerateTestRetinueInfo(_testRoleIdInfo.retinueJobId0, _testRoleIdInfo.leftSkillLv);
        int retinue1 = GenerateTestRetinueInfo(_testRoleIdInfo.retinueJobId1, _testRoleIdInfo.leftSkillLv);
        int retinue2 = GenerateTestRetinueInfo(_testRoleIdInfo.retinueJobId2, _testRoleIdInfo.leftSkillLv);
        int retinue3 = GenerateTestRetinueInfo(_testRoleIdInfo.retinueJobId3, _testRoleIdInfo.leftSkillLv);

        // 玩家光灵布阵信息
        PlayerData.Instance.PvEArray = 1;
        // Formation sets 1 and 2 are replaced with new dictionaries. Slot 0 in each holds the
        // master as -ProIndex, the same key used in MasterList.
        PlayerData.Instance.PvPArray = 1;
        PlayerData.Instance.m_ArrayList[1] = new Dictionary<int, CFormation>();
        PlayerData.Instance.m_ArrayList[2] = new Dictionary<int, CFormation>();
        PlayerData.Instance.m_ArrayList[1][0] = new CFormation(0, -job.ProIndex);
        PlayerData.Instance.m_ArrayList[2][0] = new CFormation(0, -job.ProIndex);
        // Retinue slots 1 to 4 are filled only for retinues that were created. A skipped slot is
        // not cleared here, so it keeps whatever EctypeArray already held.
        if(retinue0 > 0)
        {
            PlayerData.Instance.EctypeArray[1] = new CFormation(1, retinue0);
        }        
        if (retinue1 > 0)
        {
            PlayerData.Instance.EctypeArray[2] = new CFormation(2, retinue1);
        }
        if (retinue2 > 0)
        {
            PlayerData.Instance.EctypeArray[3] = new CFormation(3, retinue2);
        }
        if (retinue3 > 0)
        {
            PlayerData.Instance.EctypeArray[4] = new CFormation(4, retinue3);
        }

        // 怪物信息
        GenerateTestSessionInfo();
    }

    /// <summary>
    /// Builds a level-1 hero from the job table and adds each valid skill at skillLv.
    /// ParseAttribute runs after the skills are filled, and then the hero is added to MasterList.
    /// If a job lists the same skill id twice, SkillDict.Add throws.
    /// </summary>
    private void GenerateTestMasterInfo(int jobId, int skillLv)
    {
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == job)
        {
            return;
        }

        CHero hero = new CHero();
        hero.Index = -job.ProIndex;
        hero.Profession = job.Profession;
        hero.Level = 1;
        if (FightSkill.ValidSkillId(job.AttackSkill))
        {
            hero.SkillDict.Add(job.AttackSkill, skillLv);
        }
        if (FightSkill.ValidSkillId(job.UltraSkill))
        {
            hero.SkillDict.Add(job.UltraSkill, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID1))
        {
            hero.SkillDict.Add(job.TalentID1, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID2))
        {
            hero.SkillDict.Add(job.TalentID2, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID3))
        {
            hero.SkillDict.Add(job.TalentID3, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID4))
        {
            hero.SkillDict.Add(job.TalentID4, skillLv);
        }

        PlayerData.Instance.ParseAttribute(hero, null, true);

        PlayerData.Instance.MasterList.Add(hero.Index, hero);
    }

    /// <summary>
    /// Works like GenerateTestMasterInfo, but the Index comes from _retinueIndex and the hero goes
    /// into RetinueList. For example, with all four ids valid on the first run, the calls return 1,
    /// 2, 3 and 4.
    /// </summary>
    private int GenerateTestRetinueInfo(int jobId, int skillLv)
    {
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if (null == job)
        {
            return 0;
        }

        CHero hero = new CHero();
        hero.Index = _retinueIndex++;
        hero.Profession = job.Profession;
        hero.Level = 1;
        if (FightSkill.ValidSkillId(job.AttackSkill))
        {
            hero.SkillDict.Add(job.AttackSkill, skillLv);
        }
        if (FightSkill.ValidSkillId(job.UltraSkill))
        {
            hero.SkillDict.Add(job.UltraSkill, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID1))
        {
            hero.SkillDict.Add(job.TalentID1, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID2))
        {
            hero.SkillDict.Add(job.TalentID2, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID3))
        {
            hero.SkillDict.Add(job.TalentID3, skillLv);
        }
        if (FightSkill.ValidSkillId(job.TalentID4))
        {
            hero.SkillDict.Add(job.TalentID4, skillLv);
        }

        PlayerData.Instance.ParseAttribute(hero, null, true);

        PlayerData.Instance.RetinueList.Add(hero.Index, hero);

        return hero.Index;
    }

    /// <summary>
    /// Monsters are placed at keys 1, 3, 5, 7 and 9 in the order of the inputs. A missing id leaves
    /// a gap, for example only 1 and 5. SessionMonster is cleared first, so ectype 99999 keeps only
    /// the one test session, under sessionId.
    /// </summary>
    private void GenerateTestSessionInfo ()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(99999);
        if (null == ectype)
        {
            return;
        }

        Dictionary<int, Monster> monsterDic = new Dictionary<int, Monster>();

        Monster monster0 = GenerateTestMonsterInfo(_testRoleIdInfo.monsterId0, _testRoleIdInfo.rightSkillLv);
        Monster monster1 = GenerateTestMonsterInfo(_testRoleIdInfo.monsterId1, _testRoleIdInfo.rightSkillLv);
        Monster monster2 = GenerateTestMonsterInfo(_testRoleIdInfo.monsterId2, _testRoleIdInfo.rightSkillLv);
        Monster monster3 = GenerateTestMonsterInfo(_testRoleIdInfo.monsterId3, _testRoleIdInfo.rightSkillLv);
        Monster monster4 = GenerateTestMonsterInfo(_testRoleIdInfo.monsterId4, _testRoleIdInfo.rightSkillLv);

        if (null != monster0)
        {
            monsterDic.Add(1, monster0);
        }

        if (null != monster1)
        {
            monsterDic.Add(3, monster1);
        }

        if (null != monster2)
        {
            monsterDic.Add(5, monster2);
        }

        if (null != monster3)
        {
            monsterDic.Add(7, monster3);
        }

        if (null != monster4)
        {
            monsterDic.Add(9, monster4);
        }
        
        ectype.SessionMonster.Clear();
        ectype.SessionMonster.Add(_testRoleIdInfo.sessionId, monsterDic);
    }

    /// <summary>
    /// Every skill of the monster is set to skillLv, and the object returned by GetMonster is
    /// changed in place. The keys are copied out first, because assigning to a Dictionary while a
    /// foreach walks it makes the enumerator throw InvalidOperationException. The int level is
    /// stored in the ObscuredInt values.
    /// </summary>
    private Monster GenerateTestMonsterInfo (int monsterId, int skillLv)
    {
        Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(monsterId);
        if (null == monster)
        {
            return null;
        }

        List<int> skillIdList = new List<int>();
        foreach(KeyValuePair<int, ObscuredInt> kvp in monster.dicSkill)
        {
            skillIdList.Add(kvp.Key);
        }
        foreach(int skillId in skillIdList)
        {
            monster.dicSkill[skillId] = skillLv;
        }

        return monster;
    }

    /// <summary>
    /// Each field maps to one PlayerPrefs key under the "TestRoleInfo_" prefix, and unsaved keys
    /// read as 0. The toggle is stored as 1 or 0, and any positive value counts as on.
    /// </summary>
    private void GetTestRoleIdInfo()
    {
        _enterTestEctype = PlayerPrefs.GetInt("EnterTestScene") > 0;
        _testRoleIdInfo.masterJobId = PlayerPrefs.GetInt("TestRoleInfo_MasterJobId");
        _testRoleIdInfo.retinueJobId0 = PlayerPrefs.GetInt("TestRoleInfo_RetinueJobId0");
        _testRoleIdInfo.retinueJobId1 = PlayerPrefs.GetInt("TestRoleInfo_RetinueJobId1");
        _testRoleIdInfo.retinueJobId2 = PlayerPrefs.GetInt("TestRoleInfo_RetinueJobId2");
        _testRoleIdInfo.retinueJobId3 = PlayerPrefs.GetInt("TestRoleInfo_RetinueJobId3");
        _testRoleIdInfo.leftSkillLv = PlayerPrefs.GetInt("TestRoleInfo_LeftSkillLv");
        _testRoleIdInfo.sessionId = PlayerPrefs.GetInt("TestRoleInfo_SessionId");
        _testRoleIdInfo.monsterId0 = PlayerPrefs.GetInt("TestRoleInfo_MonsterId0");
        _testRoleIdInfo.monsterId1 = PlayerPrefs.GetInt("TestRoleInfo_MonsterId1");
        _testRoleIdInfo.monsterId2 = PlayerPrefs.GetInt("TestRoleInfo_MonsterId2");
        _testRoleIdInfo.monsterId3 = PlayerPrefs.GetInt("TestRoleInfo_MonsterId3");
        _testRoleIdInfo.monsterId4 = PlayerPrefs.GetInt("TestRoleInfo_MonsterId4");
        _testRoleIdInfo.rightSkillLv = PlayerPrefs.GetInt("TestRoleInfo_RightSkillLv");
    }

    /// <summary>
    /// Mirrors GetTestRoleIdInfo key for key. Changing a key name in only one of the two methods
    /// would lose that value on the next load.
    /// </summary>
    private void SaveTestRoleIdInfo()
    {
        PlayerPrefs.SetInt("EnterTestScene", _enterTestEctype ? 1 : 0);
        PlayerPrefs.SetInt("TestRoleInfo_MasterJobId", _testRoleIdInfo.masterJobId);
        PlayerPrefs.SetInt("TestRoleInfo_RetinueJobId0", _testRoleIdInfo.retinueJobId0);
        PlayerPrefs.SetInt("TestRoleInfo_RetinueJobId1", _testRoleIdInfo.retinueJobId1);
        PlayerPrefs.SetInt("TestRoleInfo_RetinueJobId2", _testRoleIdInfo.retinueJobId2);
        PlayerPrefs.SetInt("TestRoleInfo_RetinueJobId3", _testRoleIdInfo.retinueJobId3);
        PlayerPrefs.SetInt("TestRoleInfo_LeftSkillLv", _testRoleIdInfo.leftSkillLv);
        PlayerPrefs.SetInt("TestRoleInfo_SessionId", _testRoleIdInfo.sessionId);
        PlayerPrefs.SetInt("TestRoleInfo_MonsterId0", _testRoleIdInfo.monsterId0);
        PlayerPrefs.SetInt("TestRoleInfo_MonsterId1", _testRoleIdInfo.monsterId1);
        PlayerPrefs.SetInt("TestRoleInfo_MonsterId2", _testRoleIdInfo.monsterId2);
        PlayerPrefs.SetInt("TestRoleInfo_MonsterId3", _testRoleIdInfo.monsterId3);
        PlayerPrefs.SetInt("TestRoleInfo_MonsterId4", _testRoleIdInfo.monsterId4);
        PlayerPrefs.SetInt("TestRoleInfo_RightSkillLv", _testRoleIdInfo.rightSkillLv);
        PlayerPrefs.Save();
    }
    #endregion

    #region 竞赛赌局测试
    // 竞赛赌局
    public void EnterRaceScene()
    {
        // The data is filled first, then a fixed race map name is loaded. The _enterRaceScene
        // toggle is not checked here.
        GenerateTestRaceData();

        SceneCommon.Instance.LoadEctype("Ectype_0203_pet02");
    }
    
    /// <summary>
    /// Sets today's data as current (isYesterday false) and replaces all race pets with five
    /// entries at keys 1 to 5, each using raceIndex equal to its key. The int ids and ranks are
    /// cast to uint. In C#'s default unchecked context a negative value wraps, so -1 becomes
    /// 4294967295.
    /// </summary>
    private void GenerateTestRaceData ()
    {
        CsharpSingleton<HandbookingerData>.Instance.isYesterday = false;
        CsharpSingleton<HandbookingerData>.Instance.todayData.betMineIndex = _testRaceInfo.betMineIndex;
        CsharpSingleton<HandbookingerData>.Instance.todayData.raceEventId = _testRaceInfo.raceEventQueueId;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet.Clear();

        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[1] = new RacePet();        
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[1].raceIndex = 1;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[1].petTableID = (uint)_testRaceInfo.petId1;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[1].rank = (uint)_testRaceInfo.rank1;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[1].petMasterName = _testRaceInfo.sign; 

        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[2] = new RacePet();
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[2].raceIndex = 2;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[2].petTableID = (uint)_testRaceInfo.petId2;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[2].rank = (uint)_testRaceInfo.rank2;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[2].petMasterName = _testRaceInfo.sign; 

        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[3] = new RacePet();
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[3].raceIndex = 3;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[3].petTableID = (uint)_testRaceInfo.petId3;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[3].rank = (uint)_testRaceInfo.rank3;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[3].petMasterName = _testRaceInfo.sign; 

        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[4] = new RacePet();
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[4].raceIndex = 4;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[4].petTableID = (uint)_testRaceInfo.petId4;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[4].rank = (uint)_testRaceInfo.rank4;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[4].petMasterName = _testRaceInfo.sign; 

        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[5] = new RacePet();
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[5].raceIndex = 5;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[5].petTableID = (uint)_testRaceInfo.petId5;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[5].rank = (uint)_testRaceInfo.rank5;
        CsharpSingleton<HandbookingerData>.Instance.todayData.dicRacePet[5].petMasterName = _testRaceInfo.sign;
    }

    /// <summary>
    /// GetString returns an empty string for a key that was never saved, so the sign starts empty.
    /// </summary>
    private void GetTestRaceInfo()
    {
        _enterRaceScene = PlayerPrefs.GetInt("EnterRaceScene") > 0;
        _testRaceInfo.sign = PlayerPrefs.GetString("TestRaceInfo_Sign");
        _testRaceInfo.betMineIndex = PlayerPrefs.GetInt("TestRaceInfo_BetMineIndex");
        _testRaceInfo.raceEventQueueId = PlayerPrefs.GetInt("TestRaceInfo_RaceEventQueueId");
        _testRaceInfo.petId1 = PlayerPrefs.GetInt("TestRaceInfo_PetId1");
        _testRaceInfo.petId2 = PlayerPrefs.GetInt("TestRaceInfo_PetId2");
        _testRaceInfo.petId3 = PlayerPrefs.GetInt("TestRaceInfo_PetId3");
        _testRaceInfo.petId4 = PlayerPrefs.GetInt("TestRaceInfo_PetId4");
        _testRaceInfo.petId5 = PlayerPrefs.GetInt("TestRaceInfo_PetId5");
        _testRaceInfo.rank1 = PlayerPrefs.GetInt("TestRaceInfo_Rank1");
        _testRaceInfo.rank2 = PlayerPrefs.GetInt("TestRaceInfo_Rank2");
        _testRaceInfo.rank3 = PlayerPrefs.GetInt("TestRaceInfo_Rank3");
        _testRaceInfo.rank4 = PlayerPrefs.GetInt("TestRaceInfo_Rank4");
        _testRaceInfo.rank5 = PlayerPrefs.GetInt("TestRaceInfo_Rank5");
    }

    /// <summary>
    /// This method does not call PlayerPrefs.Save; the values are set and then written whenever
    /// PlayerPrefs is next flushed.
    /// </summary>
    private void SaveTestRaceInfo()
    {
        PlayerPrefs.SetInt("EnterRaceScene", _enterRaceScene ? 1 : 0);
        PlayerPrefs.SetString("TestRaceInfo_Sign", _testRaceInfo.sign);
        PlayerPrefs.SetInt("TestRaceInfo_BetMineIndex", _testRaceInfo.betMineIndex);
        PlayerPrefs.SetInt("TestRaceInfo_RaceEventQueueId", _testRaceInfo.raceEventQueueId);
        PlayerPrefs.SetInt("TestRaceInfo_PetId1", _testRaceInfo.petId1);
        PlayerPrefs.SetInt("TestRaceInfo_PetId2", _testRaceInfo.petId2);
        PlayerPrefs.SetInt("TestRaceInfo_PetId3", _testRaceInfo.petId3);
        PlayerPrefs.SetInt("TestRaceInfo_PetId4", _testRaceInfo.petId4);
        PlayerPrefs.SetInt("TestRaceInfo_PetId5", _testRaceInfo.petId5);
        PlayerPrefs.SetInt("TestRaceInfo_Rank1", _testRaceInfo.rank1);
        PlayerPrefs.SetInt("TestRaceInfo_Rank2", _testRaceInfo.rank2);
        PlayerPrefs.SetInt("TestRaceInfo_Rank3", _testRaceInfo.rank3);
        PlayerPrefs.SetInt("TestRaceInfo_Rank4", _testRaceInfo.rank4);
        PlayerPrefs.SetInt("TestRaceInfo_Rank5", _testRaceInfo.rank5);
    }
    #endregion

    #region 祈神测试
    // 使用祈神技能
    public void UsePraySkill()
    {
        // Each of the three ids is added at the one shared level, and ParseSkill then runs once
        // after all three are added. What AddSkill does with an id of 0 is up to PSBattlePrayData.
        CsharpSingleton<PSBattlePrayData>.Instance.AddSkill(_testPrayInfo.skillId1, _testPrayInfo.level);
        CsharpSingleton<PSBattlePrayData>.Instance.AddSkill(_testPrayInfo.skillId2, _testPrayInfo.level);
        CsharpSingleton<PSBattlePrayData>.Instance.AddSkill(_testPrayInfo.skillId3, _testPrayInfo.level);
        CsharpSingleton<PSBattlePrayData>.Instance.ParseSkill();
    }

    /// <summary>
    /// Any positive stored value turns the toggle on; the unsaved level and skill ids read as 0.
    /// </summary>
    private void GetTestPrayInfo()
    {
        _usePraySkill = PlayerPrefs.GetInt("UsePraySkill") > 0;
        _testPrayInfo.level = PlayerPrefs.GetInt("TestPrayInfo_Level");
        _testPrayInfo.skillId1 = PlayerPrefs.GetInt("TestPrayInfo_SkillId1");
        _testPrayInfo.skillId2 = PlayerPrefs.GetInt("TestPrayInfo_SkillId2");
        _testPrayInfo.skillId3 = PlayerPrefs.GetInt("TestPrayInfo_SkillId3");
    }

    /// <summary>
    /// Uses the same keys as GetTestPrayInfo; the toggle is stored as 1 or 0.
    /// </summary>
    private void SaveTestPrayInfo()
    {
        PlayerPrefs.SetInt("UsePraySkill", _usePraySkill ? 1 : 0);
        PlayerPrefs.SetInt("TestPrayInfo_Level", _testPrayInfo.level);
        PlayerPrefs.SetInt("TestPrayInfo_SkillId1", _testPrayInfo.skillId1);
        PlayerPrefs.SetInt("TestPrayInfo_SkillId2", _testPrayInfo.skillId2);
        PlayerPrefs.SetInt("TestPrayInfo_SkillId3", _testPrayInfo.skillId3);
    }
    #endregion
}
