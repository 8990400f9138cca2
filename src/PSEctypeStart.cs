/*
 * Sets up a battle instance in two phases. Awake resets the shared PSEctypeCommon state and fills
 * it from the instance config and type-specific data: the random seed, substitution limits, halo
 * and pray skills, and temporary helper and master heroes. The Start coroutine then creates the
 * enemy side, the player side, helpers, summons and guards, lays out the player formation, and
 * preloads effects and audio. After that it waits for the "UI_Battle" scene, enables the instance
 * controller and frees the camera. Almost every loader registers objects through PSEctypeCommon
 * and later steps read its role lists, so the call order in Start matters. OnDestroy removes the
 * temporary data added in Awake and destroys the PSEctypeCommon singleton.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

//战斗副本启用信息
public class PSEctypeStart : PSBattleStart
{
    public delegate void VoidHandler();
    /// <summary>
    /// Raised once at the end of Start, after the UI scene has loaded and the music has started, so
    /// subscribers see a fully built battle.
    /// </summary>
    public event VoidHandler On_EnterEctype;

    /// <summary>
    /// Spawn point for the player team when the first enemy group is 1; it is also the fallback for
    /// any other group value.
    /// </summary>
    [SerializeField]
    private Transform _initPoint = null;            //出生地址
    /// <summary>
    /// Spawn point used when the lowest enemy group present is 2.
    /// </summary>
    [SerializeField]
    private Transform _initPoint2 = null;           //出生地址2（2队）
    /// <summary>
    /// Spawn point used when the lowest enemy group present is 3.
    /// </summary>
    [SerializeField]
    private Transform _initPoint3 = null;           //出生地址3（3队）

    private PSEctypeCommon _ectypeCommon = null;
    private PSSpecialEctypeCommon _specialEctypeCommmon = null;
    private int _ectypeId = 0;
    /// <summary>
    /// Stays 0 until Start has loaded every role and calls GetInitGroudId, so initPoint returns
    /// _initPoint for the whole of Awake and the loading phase.
    /// </summary>
    private int _initSessionId = 0;                 //默认出生地（不同的地形对不同的出生地）
    private EctypeType _ectypeType = EctypeType.None;
    private PSEctypeControl _ectypeControl = null;
    private PSDefenderInfo _defenderInfo = null;
    /// <summary>
    /// Cached across calls so Generate2dEffectCamera creates the effect camera at most once per
    /// instance; an object already in the scene with the same name is reused.
    /// </summary>
    private GameObject _obj2dEffectCamera = null;           //2D特效摄像机
    private string CAMERA_2D_EFFECT_NAME = "Full2dEffectCamera";
    /// <summary>
    /// GetRandomMusicName picks one of these at random unless the instance id forces the second
    /// entry.
    /// </summary>
    private string[] MUSIC_NAMES = new string[] { "zhandou1", "zhandou3" };  //随机播放的音乐（3是boss战）
    private PSBattleCamera _battleCamera = null;                        //主摄像机
    /// <summary>
    /// Written by LoadSoloBattlers or LoadBattlers from the leader's load parameters, then read by
    /// LoadLeaders. Start therefore loads battlers before leaders, so the extra leaders rise at the
    /// same time as the main one.
    /// </summary>
    private ulong _leaderUpTime = 0;
    /// <summary>
    /// Records which job ids GenerateFirstBossData added to PlayerData.MasterList, so
    /// DestroyFirstBossData removes exactly those entries and leaves the player's own heroes alone.
    /// </summary>
    private List<int> _listAddMasterJobId = new List<int>();                    //虚拟的主血脉（首创Boss）
    /// <summary>
    /// Maps the session id chosen in Start to one of the three serialized spawn points; 1 and any
    /// unmatched value both give _initPoint.
    /// </summary>
    public Transform initPoint
    {
        get
        {
            if(_initSessionId == 1)
            {
                return _initPoint;
            }
            else if(_initSessionId == 2)
            {
                return _initPoint2;
            }
            else if(_initSessionId == 3)
            {
                return _initPoint3;
            }

            return _initPoint;
        }
    }

    protected override void Awake()
    {
        // Base setup runs first; everything below fills the shared singletons that Start and the
        // battle controller read.
        base.Awake();

        //初始化单例
        _ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;
        // Clears data left by a previous instance before anything new is added. The same singleton
        // is destroyed in OnDestroy, so each battle starts from an empty state.
        _ectypeCommon.ClearAllData();

        _ectypeId = CsharpSingleton<GlobalSet>.Instance.EctypeId;
        _specialEctypeCommmon = CsharpSingleton<PSSpecialEctypeCommon>.Instance;
        // Special-instance data is initialised with the id before GenerateData runs at the end of
        // Awake and before Load is called from Start.
        _specialEctypeCommmon.Init(_ectypeId);

        _battleCamera = FindObjectOfType<PSBattleCamera>();
        if(null != _battleCamera)
        {
            // The camera stays frozen while Start loads the scene; Start sets stopMove back to
            // false once loading is done.
            _battleCamera.stopMove = true;
        }

        _ectypeControl = FindObjectOfType<PSEctypeControl>();
        // Without an instance controller or a config entry, Awake stops here. The type stays None,
        // no halo or seed setup happens and no effect camera is made, so Start falls back to the
        // default monster loading.
        if(null == _ectypeControl)
        {
            return;
        }
        _ectypeControl.ectypeId = _ectypeId;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_ectypeId);
        if(ectype == null)
        {
            return;
        }
        _ectypeType = ectype.ectypeType;
        _ectypeCommon.ectypeId = _ectypeId;
        _ectypeCommon.ectypeType = _ectypeType;
        _ectypeCommon.timeLimit = ectype.TimeLimit;
        _ectypeCommon.sameSkillCd = ectype.sameSkillCd;

        //战斗种子
        if(_ectypeType == EctypeType.Raid)
        {
            // A Raid battle seeds MTRandom with the guild raid team id, so the random sequence of
            // the fight is keyed to that team rather than left unseeded. It also forces auto
            // battle.
            MTRandom.seed = CsharpSingleton<GuildData>.Instance.RaidTeamId;

            _ectypeCommon.autoBattle = true;
        }

        //特效摄像机
        Generate2dEffectCamera();

        //最大替补次数设置
        if(PSBattleCommon.closeChangeJobClamp || _ectypeId == 90001)
        {
            _ectypeCommon.maxChangeJobNum = 999999;
            _ectypeCommon.curChangeJobNum = 999999;
        }
        else
        {
            _ectypeCommon.maxChangeJobNum = GetMaxChangeJobNum();
            _ectypeCommon.curChangeJobNum = GetMaxChangeJobNum();
        }

        //设置为副本默认的阵型设置（公会战、世界boss、斗法、觉醒装备、王座挑战）
        PSBattleFormation.UseEctypeDist();
        if(_ectypeType == EctypeType.Guild)
        {
            PSBattleFormation.UseGuildSetting();
            PSBattleCommon.isGuild = true;
        }
        else
        {
            PSBattleFormation.ClearGuildSetting();
            PSBattleCommon.isGuild = false;
        }

        //临时设置成当前副本类型
        if(_ectypeType == EctypeType.Challenge)
        {
            int helperLevel = CsharpSingleton<ChallengeData>.Instance.GetHelperLevel(_ectypeId);
            List<int> listHelperJobId = CsharpSingleton<ChallengeData>.Instance.GetHelperJobIds(_ectypeId);
            foreach(int helperId in listHelperJobId)
            {
                ForgeHelper(helperId, helperLevel);
            }
        }

        //临时设置成当前主角光环技能
        if(_ectypeType != EctypeType.Raid)
        {
            foreach(KeyValuePair<int, clientmsg.CommonSkillInfo> info in PlayerData.Instance.UsedCommSkillInfo)
            {
                if(info.Value == null)
                {
                    continue;
                }

                _ectypeCommon.AddHaloToPool(0, (int)info.Value.skillid, (int)info.Value.level, true);
            }
        }

        // Each instance skill is looked up in the skill table and ids with no entry are skipped.
        // Halo skills go to the halo pool; any other type overwrites startSkillId, so the last
        // non-halo skill in the list is the one kept.
        List<int> ectypeSkills = ectype.ListEctypeSkill;
        foreach(int skillId in ectypeSkills)
        {
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
            if(skill == null)
            {
                continue;
            }

            //添加光环（例如覆盖策略）
            //PS：除了光环以外，目前外界没有需求设置罩类、准备类技能
            if(skill.skillType == SkillType.Halo)
            {
                // Halo level defaults to 1. Encounter uses the enemy skill level and Challenge
                // uses the team halo level for this instance.
                int haloLevel = 1;
                if(_ectypeType == EctypeType.Encounter)
                {
                    haloLevel = CsharpSingleton<EncounterData>.Instance.EnemySkillLevel;
                }
                else if(_ectypeType == EctypeType.Challenge)
                {
                    haloLevel = CsharpSingleton<ChallengeData>.Instance.GetTeamAddHaloLevel(_ectypeId);
                }
                _ectypeCommon.AddHaloToPool(0, skill.id, haloLevel, true);
            }
            else
            {
                _ectypeCommon.startSkillId = skill.id;
            }
        }

        //设置主角忠诚值状态（在主角出来前设置，否则主角动画出不来）
        if(_ectypeType == EctypeType.Siege)
        {
            foreach(KeyValuePair<int, PrayData> info in CsharpSingleton<SiegeData>.Instance.mDicPray)
            {
                if(info.Value == null)
                {
                    continue;
                }

                CsharpSingleton<PSBattlePrayData>.Instance.AddSkill(info.Value.PraySkillId, info.Value.PrayNum);
            }
            CsharpSingleton<PSBattlePrayData>.Instance.ParseSkill();
        }

        // The parsed pray halos are added for Siege and for instance 99999. OnDestroy clears
        // PSBattlePrayData under the same condition.
        if(_ectypeType == EctypeType.Siege || _ectypeId == 99999)
        {
            foreach(KeyValuePair<int, int> info in CsharpSingleton<PSBattlePrayData>.Instance.dicHaloSkill)
            {
                //添加光环
                _ectypeCommon.AddHaloToPool(0, info.Key, info.Value, true);
            }
        }

        //首创Boss的虚拟数据
        if(_ectypeId == 90001)
        {
            GenerateFirstBossData();
        }

        // Runs last, after PSEctypeCommon has been filled, so the special-instance data is built
        // on top of the settings above.
        _specialEctypeCommmon.GenerateData();
    }

    /// <summary>
    /// Runs after Awake as a coroutine. The steps are ordered because each one reads lists filled
    /// by the earlier ones: enemies, then switch forms, player side, helpers, summons, formation,
    /// effects and audio, NPCs and CG. After that it yields until the UI scene has loaded and only
    /// then hands control over.
    /// </summary>
    IEnumerator Start()
    {
        //防御信息
        _defenderInfo = _ectypeCommon.defenderInfo;

        //加载怪物
        if(_ectypeType == EctypeType.Tower)
        {
            //副本闯关的塔和其他副本塔类型名字重复
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_ectypeId);
            if(ectype == null)
            {
                yield break;
            }
            bool isTowerPlayer = CsharpSingleton<TowerData>.Instance.IsPlayerFloorFromFloor(ectype.ChapterID);
            if(isTowerPlayer)
            {
                LoadTowerPlayer();
            }
            else
            {
                LoadMonsters();
            }
        }
        else if(_ectypeType == EctypeType.Encounter)
        {
            LoadEncounterPlayer();
        }
        else if(_ectypeType == EctypeType.Guild)
        {
            LoadGuildMonsters();
        }
        else if(_ectypeType == EctypeType.Raid)
        {
            LoadRaidMonsters();
        }
        else
        {
            LoadMonsters();
        }

        // Must follow the enemy loaders because it walks listRightRole to find defenders that can
        // transform.
        LoadSwitchMonsters();

        //加载战斗队伍
        if(_ectypeType == EctypeType.Raid)
        {
            LoadRaidBattlers();
        }
        else if(_ectypeType == EctypeType.Challenge && CsharpSingleton<ChallengeData>.Instance.IsSoloType(_ectypeId))
        {
            LoadSoloBattlers();
            LoadLeaders();
        }
        else
        {
            //加载玩家，玩家从配置中读取
            LoadBattlers();
            LoadLeaders();
        }

        //加载协助者
        if(_ectypeType == EctypeType.Guild)
        {
            LoadGuildHelpers();
        }
        if(_ectypeType == EctypeType.Encounter)
        {
            LoadEncounterHelpers();
        }
        if(_ectypeType == EctypeType.Challenge)
        {
            LoadChallengeHelpers();
        }
        if(_ectypeId == 90001)
        {
            LoadFirstBossHelper();
        }

        //加载特殊副本支援
        _specialEctypeCommmon.Load();

        //加载召唤兽
        LoadLeftSummon();
        LoadRightSummon();

        //初始化玩家队伍
        InitLeftFormation();

        //加载战斗特效、音效
        LoadBattleEffect();
        LoadBattleAudio();

        //加载场景NPC
        LoadSceneNpc();

        //加载CG
        if(null != CsharpSingleton<PSEctypeCommon>.Instance.cgInfo)
        {
            CsharpSingleton<PSEctypeCommon>.Instance.cgInfo.Load();
        }

        //防御设置初始序列号
        _initSessionId = GetInitGroudId();

        //加载战斗场景
        yield return StartCoroutine(CsharpSingleton<SceneLoader>.Instance.LoadUIScene("UI_Battle"));

        if(null != _ectypeControl)
        {
            // The controller is enabled only after everything has loaded, so battle logic never
            // runs on half-built teams.
            _ectypeControl.enabled = true;
        }

        SceneSingleton<UI_Load>.Instance.Hide();

        //播放背景音乐
        CsharpSingleton<PSMusicManager>.Instance.Play(GetRandomMusicName());

        //进入副本日志
        if(On_EnterEctype != null)
        {
            On_EnterEctype();
        }

        //可以摄像机移动
        if(null != _battleCamera)
        {
            // Releases the camera frozen in Awake, then calls its height adjustment.
            _battleCamera.stopMove = false;

            _battleCamera.ReapirHeight();
        }
    }

    protected override void OnDestroy()
    {
        // Cleanup mirrors Awake: each block undoes data that Awake added under the same condition.
        base.OnDestroy();

        if(_ectypeType == EctypeType.Siege || _ectypeId == 99999)
        {
            CsharpSingleton<PSBattlePrayData>.Instance.ClearAllData();
        }

        //记录进入的副本Id
        PSBattleCommon.EnterEctypeRecord(_ectypeId);

        // Releases the clips loaded in LoadBattleAudio.
        PSAudioController.UnLoadAllAudio();

        if(_ectypeId == 90001)
        {
            DestroyFirstBossData();
        }

        if(_ectypeType == EctypeType.Challenge)
        {
            // Uses the same helper query as Awake, so each forged retinue entry is removed by its
            // job id.
            List<int> listHelperJobId = CsharpSingleton<ChallengeData>.Instance.GetHelperJobIds(_ectypeId);
            foreach(int helperId in listHelperJobId)
            {
                UnForgeHelper(helperId);
            }
        }

        _specialEctypeCommmon.DestroyData();

        // Destroys the shared instance state last, after the cleanup above has read what it needs.
        CsharpSingleton<PSEctypeCommon>.Destroy();
    }

    //加载公会战——玩家战斗信息
    void LoadRaidBattlers()
    {
        // Returns without loading anyone when the scene has no "Player" object; every loader on
        // the left side has the same guard.
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // Server entries are wrapped as CRaidPlayer, null entries skipped, so each teammate's main
        // hero can be built from their own data.
        List<CRaidPlayer> listRaidPlayer = new List<CRaidPlayer>();
        foreach(clientmsg.toUserPVPFightData info in CsharpSingleton<GuildData>.Instance.ListRaidPlayer)
        {
            if(info == null)
            {
                continue;
            }
            CRaidPlayer raidPlayer = new CRaidPlayer(info);
            listRaidPlayer.Add(raidPlayer);
        }

        //主角
        int retinueIndex = 0;
        foreach(CRaidPlayer raidPlayer in listRaidPlayer)
        {
            if(raidPlayer == null)
            {
                continue;
            }

            //加载模型
            CHero master = raidPlayer.GetMasterEctype();
            if(master == null)
            {
                continue;
            }
            string modelName = master.Model;
            Job job = master.Job;
            if(job == null)
            {
                continue;
            }
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(modelName);
            if(null == objAvatar)
            {
                continue;
            }
            objAvatar.name = modelName;
            objAvatar.MulLocalScale(job.Scale);

            //添加角色
            GameObject objLeftRole = _ectypeCommon.AddLeftRole(objAvatar, (int)master.Profession, true, 0, raidPlayer, false);
            objLeftRole.transform.parent = leftTrans;
            PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            roleCom.decharation = raidPlayer.Decharation;
            if(retinueIndex > 0)
            {
                roleCom.fightInfo.roleType = RoleType.Retinue;
            }
            roleCom.roleId = raidPlayer.RoleID;
            roleCom.showName = raidPlayer.Name;
            retinueIndex++;
        }

        //先加载，角色排序
        _ectypeCommon.listLeftRole.Sort();
    }

    //加载挑战活动——玩家战斗信息
    void LoadSoloBattlers()
    {
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // The dictionary is cleared and refilled with an empty retinue list, so only the main hero
        // is loaded; the loop below keeps only Leader entries.
        _ectypeCommon.dicLeftBattler.Clear();
        SceneCommon.Instance.LoadBattlers(_ectypeCommon.dicLeftBattler, new List<int>(), PlayerData.Instance.GetMasterEctype());
        SceneCommon.Instance.SortPos(_ectypeCommon.dicLeftBattler);

        foreach(LoadParams loadParams in _ectypeCommon.dicLeftBattler.Values)
        {
            if(loadParams.roleType != RoleType.Leader)
            {
                continue;
            }

            GameObject objLeftRole = null;
            //主角上浮时间
            _leaderUpTime = loadParams.upTime;
            //主角
            objLeftRole = _ectypeCommon.AddLeftRole(loadParams.objRole, loadParams.jobId, true, loadParams.upTime, null, false);
            //保存主角血条所需的信息（只处理有血条的数据）
            PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            roleCom.decharation = PlayerData.Instance.Decharation;
            // Each role starts at its behave position; the comment in LoadSwitchMonsters calls
            // this the underground spot before rising.
            roleCom.rolePos = roleCom.behavePos;
            objLeftRole.transform.parent = leftTrans;
        }
    }

    //加载战斗角色(伪)
    void LoadBattlers()
    {
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // Fills the dictionary with the main hero and the instance retinue, then orders positions.
        // The same dictionary stays in PSEctypeCommon for later use.
        _ectypeCommon.dicLeftBattler.Clear();
        SceneCommon.Instance.LoadBattlers(_ectypeCommon.dicLeftBattler, PlayerData.Instance.EctypeRetinue(), PlayerData.Instance.GetMasterEctype());
        SceneCommon.Instance.SortPos(_ectypeCommon.dicLeftBattler);

        //添加技能不需要特效（只添加图标）
        foreach(LoadParams loadParams in _ectypeCommon.dicLeftBattler.Values)
        {
            _ectypeCommon.AddLeftKizuan(loadParams.jobId);
        }

        //先加载，角色排序
        foreach(LoadParams loadParams in _ectypeCommon.dicLeftBattler.Values)
        {
            GameObject objLeftRole = null;
            if(loadParams.roleType == RoleType.Leader)
            {
                //主角上浮时间
                _leaderUpTime = loadParams.upTime;
            }
            // Leaders are added by job id with the leader flag. Retinue members are added by their
            // load index instead, which AddLeftRole uses to find the hero.
            if(loadParams.roleType == RoleType.Leader)
            {
                //主角
                objLeftRole = _ectypeCommon.AddLeftRole(loadParams.objRole, loadParams.jobId, true, loadParams.upTime, null, false);
            }
            else
            {
                //随从
                objLeftRole = _ectypeCommon.AddLeftRole(loadParams.objRole, loadParams.index, false, loadParams.upTime, null, false);
            }

            //保存我方己方角色的血条所需的信息（只处理有血条的数据）
            PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }

            // Only the leader gets the player's declaration; retinue roles keep what AddLeftRole
            // gave them.
            if(loadParams.roleType == RoleType.Leader)
            {
                roleCom.decharation = PlayerData.Instance.Decharation;
            }

            roleCom.rolePos = roleCom.behavePos;
            objLeftRole.transform.parent = leftTrans;
        }
    }

    //加载玩家主角
    void LoadLeaders()
    {
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // The other leaders are the player's masters of the same Type as the main hero. The main
        // hero's own profession is skipped because LoadBattlers has already created it.
        CHero master = PlayerData.Instance.GetMasterEctype();
        if(master == null)
        {
            return;
        }

        foreach(CHero leader in PlayerData.Instance.GetMasterFromType(master.Type))
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)leader.Profession);
            if(job == null || (int)leader.Profession == (int)master.Profession)
            {
                continue;
            }

            //加载模型
            string model = job.Model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }
            objAvatar.name = model;
            objAvatar.MulLocalScale(job.Scale);

            //    --新的主角站立点特效
            GameObject objForeEffect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("zhujuebiaoshi");
            if(null == objForeEffect)
            {
                continue;
            }
            objForeEffect.transform.parent = objAvatar.transform;
            objForeEffect.transform.localPosition = Vector3.zero;

            //翅膀（脚底的特效在换肤里加）
            EquipData wingData = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
            //伪：显示翅膀的属性还要判断坐骑状态
            if(wingData != null && PlayerData.Instance.ShowWing)
            {
                Transform wingParent = objAvatar.transform.GetBestAllChild("Bip01 Spine1");
                if(null == wingParent)
                {
                    return;
                }
                GameObject objWing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(wingData.Model);
                if(null == objWing)
                {
                    return;
                }
                objWing.transform.InitParentAndTransform(wingParent);
            }

            //神器
            if(leader.m_lstAmuletInfo.Count != 0)
            {
                Transform showTrans = objAvatar.transform.GetBestAllChild("Bip01 Spine1");
                if(null == showTrans)
                {
                    return;
                }

                GameObject amuletEffect = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
                if(null == amuletEffect)
                {
                    return;
                }
                amuletEffect.name = "AmuletEffect";

                amuletEffect.transform.InitParentAndTransform(showTrans);
                amuletEffect.transform.localEulerAngles = new Vector3(0, 0, 90);
                amuletEffect.SetActiveEx(true);
            }

            //添加玩家模型
            GameObject objRole = _ectypeCommon.AddLeftLeader(objAvatar, (int)job.Profession, _leaderUpTime);

            //父节点赋值（先隐藏）
            PSBattleRole roleCom = objRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            roleCom.rolePos = roleCom.behavePos;
            objRole.transform.parent = leftTrans;
        }
    }

    //加载怪物
    void LoadMonsters()
    {
        // Monsters are placed under the scene's "Monster" object; without it, nothing on the enemy
        // side is loaded.
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_ectypeId);
        if(ectype == null)
        {
            return;
        }

        // SessionMonster is keyed by session, which is also the group id, then by position within
        // that session. Every monster gets the level set for its session.
        foreach(KeyValuePair<int, Dictionary<int, Monster>> monsters in ectype.SessionMonster)
        {
            foreach(KeyValuePair<int, Monster> monster in monsters.Value)
            {
                string model = monster.Value.model;
                GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
                if(null == objAvatar)
                {
                    continue;
                }
                objAvatar.name = model;

                GameObject objSession = _ectypeCommon.AddRightRole(objAvatar, monsters.Key, monster.Key, monster.Value.monsterID, ectype.GetMonsterLevelFromSession(monsters.Key), monster.Value.isBoss);
                PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
                if(null == roleCom)
                {
                    continue;
                }
                //设置父节点
                objSession.transform.parent = rightTrans;

                //获取位置做调整
                Transform tmpPoint = _defenderInfo.GetPoint(monsters.Key, monster.Key);
                if(null != tmpPoint)
                {
                    roleCom.rolePos = tmpPoint.position;
                    objSession.transform.rotation = tmpPoint.rotation;
                }

                //特殊缩放（缩小或者放大）
                float scale = monster.Value.scale;
                // The negative x scale mirrors the model so it faces the player side, while the
                // config scale still resizes it: a scale of 1.5 gives (-1.5, 1.5, 1.5).
                objSession.transform.localScale = new Vector3(-scale, scale, scale);
            }
        }
    }

    //加载敌方玩家数据
    void LoadTowerPlayer()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        CPVPPlayer player = null;
        // Loads the recorded tower opponent for this instance. With no record, the player's own
        // arena team is mirrored, and rivalData falls back to PlayerData.
        TowerPlayerData towerPlayerData = CsharpSingleton<TowerData>.Instance.GetTowerPlayerFromEctypeId(_ectypeId);
        if(towerPlayerData != null)
        {
            player = towerPlayerData.Player;
        }
        CPlayer rivalData = (CPlayer)player ?? PlayerData.Instance;

        //加载战斗角色
        Dictionary<int, LoadParams> rightBattlerList = new Dictionary<int, LoadParams>();
        if(player != null)
        {
            SceneCommon.Instance.LoadBattlers(rightBattlerList, player, player.CloneMasterArena());
        }
        else
        {
            SceneCommon.Instance.LoadBattlers(rightBattlerList, PlayerData.Instance.ArenaRetinue(), PlayerData.Instance.GetMasterArena());
        }
        SceneCommon.Instance.SortPos(rightBattlerList);

        //先设置技能（技能与模型的特效同级）
        foreach(LoadParams loadParams in rightBattlerList.Values)
        {
            // Bond entries for every enemy battler are registered before any enemy role is
            // created, as on the player side.
            _ectypeCommon.AddRightKizuan(loadParams.jobId);
        }

        // All enemy battlers share group 1 and take even positions: the first gets 2, then 4, 6
        // and so on. Each index is used both for AddRightRole and for the defender spawn lookup.
        int groupId = 1;
        int index = 2;
        foreach(LoadParams loadParams in rightBattlerList.Values)
        {
            GameObject objSession = null;
            if(loadParams.roleType == RoleType.Leader)
            {
                objSession = _ectypeCommon.AddRightRole(loadParams.objRole, groupId, index, loadParams.jobId, true, rivalData, LoadRoleDataFromType.Pvp);
            }
            else
            {
                objSession = _ectypeCommon.AddRightRole(loadParams.objRole, groupId, index, loadParams.index, false, rivalData, LoadRoleDataFromType.Pvp);
            }
            PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            //设置父节点
            objSession.transform.parent = rightTrans;

            //获取位置做调整
            Transform tmpPoint = _defenderInfo.GetPoint(groupId, index);
            if(null != tmpPoint)
            {
                roleCom.rolePos = tmpPoint.position;
                objSession.transform.rotation = tmpPoint.rotation;
            }
            // Flips the role on x so the player-style team faces the player side.
            objSession.MulLocalScaleX(-1);
            index += 2;
        }
    }

    //加载敌方玩家数据
    void LoadEncounterPlayer()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        // Same steps as LoadTowerPlayer, using the encounter rival, or the player's own arena team
        // when there is none. The only extra step is giving the rival leader the rival's name.
        CPVPPlayer enemyData = CsharpSingleton<EncounterData>.Instance.EncounterRivalData;
        CPlayer rivalData = (CPlayer)enemyData ?? PlayerData.Instance;
        //加载战斗角色
        Dictionary<int, LoadParams> rightBattlerList = new Dictionary<int, LoadParams>();
        if(enemyData != null)
        {
            SceneCommon.Instance.LoadBattlers(rightBattlerList, enemyData, enemyData.CloneMasterArena());
        }
        else
        {
            SceneCommon.Instance.LoadBattlers(rightBattlerList, PlayerData.Instance.ArenaRetinue(), PlayerData.Instance.GetMasterArena());
        }
        SceneCommon.Instance.SortPos(rightBattlerList);

        //先设置技能（技能与模型的特效同级）
        foreach(LoadParams loadParams in rightBattlerList.Values)
        {
            _ectypeCommon.AddRightKizuan(loadParams.jobId);
        }

        int groupId = 1;
        int index = 2;
        foreach(LoadParams loadParams in rightBattlerList.Values)
        {
            GameObject objSession = null;
            if(loadParams.roleType == RoleType.Leader)
            {
                objSession = _ectypeCommon.AddRightRole(loadParams.objRole, groupId, index, loadParams.jobId, true, rivalData, LoadRoleDataFromType.Pvp);
            }
            else
            {
                objSession = _ectypeCommon.AddRightRole(loadParams.objRole, groupId, index, loadParams.index, false, rivalData, LoadRoleDataFromType.Pvp);
            }
            PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            if(loadParams.roleType == RoleType.Leader)
            {
                roleCom.showName = rivalData.Name;
            }
            //设置父节点
            objSession.transform.parent = rightTrans;

            //获取位置做调整
            Transform tmpPoint = _defenderInfo.GetPoint(groupId, index);
            if(null != tmpPoint)
            {
                roleCom.rolePos = tmpPoint.position;
                objSession.transform.rotation = tmpPoint.rotation;
            }
            objSession.MulLocalScaleX(-1);
            index += 2;
        }
    }

    //加载转换怪物
    void LoadSwitchMonsters()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        // Every loaded enemy that is a PSBattleDefender gets its transform forms preloaded, in the
        // same group and position and at its level.
        List<PSBattleRole> listRightRole = _ectypeCommon.listRightRole;
        foreach(PSBattleRole att in listRightRole)
        {
            if(null == att)
            {
                continue;
            }

            PSBattleDefender defender = att as PSBattleDefender;
            if(null == defender)
            {
                continue;
            }

            // The list excludes the monster itself. It holds every form reachable through chains
            // of switch skills; see GetSwitchMonsterIdList.
            List<int> listMonster = GetSwitchMonsterIdList(att.fightInfo.id);
            if(listMonster.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int monsterId in listMonster)
            {
                Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(monsterId);
                if(monster == null)
                {
                    continue;
                }
                string model = monster.model;
                GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
                if(null == objAvatar)
                {
                    continue;
                }

                //添加模型
                GameObject objSession = _ectypeCommon.AddRightSwitch(objAvatar, defender.groupId, defender.posId, monsterId, defender.fightInfo.level, monster.isBoss);
                PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
                if(null == roleCom)
                {
                    continue;
                }
                //父节点
                objSession.transform.parent = rightTrans;

                //未上浮前放在地底下（所有角色都上浮）
                roleCom.rolePos = roleCom.behavePos;

                //特殊缩放（缩小或者放大）
                float scale = monster.scale;
                objSession.transform.localScale = new Vector3(-scale, scale, scale);
            }
        }
    }

    //加载辅助者
    void LoadGuildHelpers()
    {
        // Each guild helper's main hero joins the left team with the helper flag set and the
        // helper's name and declaration. It is not parented under "Player" here.
        List<CPVPPlayer> listPlayer = CsharpSingleton<GuildData>.Instance.GetBattleHelperList();
        if(listPlayer.IsNullOrEmpty())
        {
            return;
        }

        foreach(CPVPPlayer player in listPlayer)
        {
            if(player == null)
            {
                continue;
            }

            CHero master = player.CloneMasterEctype();
            if(master == null)
            {
                return;
            }

            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(master.Model);
            if(null == objAvatar)
            {
                continue;
            }

            Job job = master.Job;
            if(job == null)
            {
                continue;
            }

            objAvatar.name = master.Model;
            objAvatar.MulLocalScale(job.Scale);

            //添加模型
            GameObject objLeftRole = _ectypeCommon.AddLeftRole(objAvatar, (int)master.Profession, true, 0, player, true);
            if(null == objLeftRole)
            {
                continue;
            }
            //展示用的角色信息直接修改
            PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            roleCom.showName = player.Name;
            roleCom.decharation = player.Decharation;
            roleCom.rolePos = roleCom.behavePos;
        }
    }

    //加载辅助者(伪)
    void LoadEncounterHelpers()
    {
        // At most one encounter helper is loaded. It follows the same steps as a guild helper.
        CPVPPlayer player = CsharpSingleton<EncounterData>.Instance.EncounterHelperData;
        if(player == null)
        {
            return;
        }

        CHero master = player.CloneMasterEctype();
        if(master == null)
        {
            return;
        }
        GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(master.Model);
        if(null == objAvatar)
        {
            return;
        }

        Job job = master.Job;
        if(job == null)
        {
            return;
        }

        objAvatar.name = master.Model;
        objAvatar.MulLocalScale(job.Scale);

        //添加模型
        GameObject objLeftRole = _ectypeCommon.AddLeftRole(objAvatar, (int)master.Profession, true, 0, player, true);
        if(null == objLeftRole)
        {
            return;
        }
        //展示用的角色信息直接修改
        PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
        if(null == roleCom)
        {
            return;
        }
        roleCom.showName = player.Name;
        roleCom.decharation = player.Decharation;
        roleCom.rolePos = roleCom.behavePos;
    }

    //加载辅助者（挑战活动）
    void LoadChallengeHelpers()
    {
        // Builds the retinue heroes forged in Awake as left-side roles, passing the job id instead
        // of a load index, the non-leader flag and the player's data. The display name comes from
        // the job.
        List<int> listJobId = CsharpSingleton<ChallengeData>.Instance.GetHelperJobIds(_ectypeId);
        foreach(int jobId in listJobId)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
            if(job == null)
            {
                continue;
            }

            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
            objAvatar.name = job.Model;
            objAvatar.MulLocalScale(job.Scale);

            //添加模型
            GameObject objLeftRole = CsharpSingleton<PSEctypeCommon>.Instance.AddLeftRole(objAvatar, jobId, false, 0, PlayerData.Instance, true);
            if(null == objLeftRole)
            {
                continue;
            }
            //展示用的角色信息直接修改
            PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            roleCom.showName = job.Name;
        }
    }

    //加载怪物（公会副本）
    void LoadRaidMonsters()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        // Raid monsters come from the server's guild boss state, not from the instance config.
        GuildBoss boss = CsharpSingleton<GuildData>.Instance.Boss;
        if(boss == null)
        {
            return;
        }

        List<SingleGuildBossMonsterInfo> listMonstger = boss.lst_monster_info;
        if(listMonstger.IsNullOrEmpty())
        {
            return;
        }

        foreach(SingleGuildBossMonsterInfo info in listMonstger)
        {
            if(info == null)
            {
                continue;
            }

            // Monsters with no health left are skipped, so a raid resumes with only the survivors.
            if(info.last_hp <= 0)
            {
                continue;
            }

            Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster((int)info.id);
            if(monster == null)
            {
                continue;
            }

            string model = monster.model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }
            objAvatar.name = model;

            // The server's wave and position act as group and slot, and level is passed as 0.
            GameObject objSession = _ectypeCommon.AddRightRole(objAvatar, (int)info.wave, (int)info.position, (int)info.id, 0, monster.isBoss);
            PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            //设置父节点
            objSession.transform.parent = rightTrans;

            //获取位置做调整
            Transform tmpPoint = _defenderInfo.GetPoint((int)info.wave, (int)info.position);
            roleCom.rolePos = tmpPoint.position;
            objSession.transform.rotation = tmpPoint.rotation;

            //特殊缩放（缩小或者放大）
            float scale = monster.scale;
            objSession.transform.localScale = new Vector3(-scale, scale, scale);
        }
    }

    //加载怪物（公会副本）
    void LoadGuildMonsters()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        // Guild nest monsters come from the guild's current nest instance, with group and slot
        // taken from each entry's session and position.
        GuildNestEctype ectype = CsharpSingleton<GuildData>.Instance.Ectype;
        if(ectype == null)
        {
            return;
        }

        List<GuildNestMonster> listMonster = ectype.MonsterList;
        if(listMonster.IsNullOrEmpty())
        {
            return;
        }

        foreach(GuildNestMonster monsters in listMonster)
        {
            if(monsters == null)
            {
                continue;
            }

            Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(monsters.MonsterID);
            if(monster == null)
            {
                continue;
            }

            string model = monster.model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }
            objAvatar.name = model;

            GameObject objSession = _ectypeCommon.AddRightRole(objAvatar, monsters.MonsterSession, monsters.MonsterPos, monsters.MonsterID, 0, monster.isBoss);
            PSBattleRole roleCom = objSession.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }
            //设置父节点
            objSession.transform.parent = rightTrans;

            //获取位置做调整
            Transform tmpPoint = _defenderInfo.GetPoint(monsters.MonsterSession, monsters.MonsterPos);
            roleCom.rolePos = tmpPoint.position;
            objSession.transform.rotation = tmpPoint.rotation;

            //特殊缩放（缩小或者放大）
            float scale = monster.scale;
            objSession.transform.localScale = new Vector3(-scale, scale, scale);
        }
    }

    //加载我方召唤兽资源
    void LoadLeftSummon()
    {
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // Summon ids from regular left roles and from leaders are merged into one list; Contains
        // keeps each id once, so each summon model loads a single time even if several roles share
        // it.
        List<int> listSummonId = new List<int>();
        foreach(PSBattleRole att in _ectypeCommon.listLeftRole)
        {
            if(null == att)
            {
                continue;
            }

            List<int> list = att.GetSummonId();
            if(list.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int id in list)
            {
                if(listSummonId.Contains(id))
                {
                    continue;
                }
                listSummonId.Add(id);
            }
        }
        foreach(PSBattleLeader att in _ectypeCommon.listLeftLeader)
        {
            if(null == att)
            {
                continue;
            }

            List<int> list = att.GetSummonId();
            if(list.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int id in list)
            {
                if(listSummonId.Contains(id))
                {
                    continue;
                }
                listSummonId.Add(id);
            }
        }
        // Returns when no role has a summon, so nothing is instantiated.
        if(listSummonId.IsNullOrEmpty())
        {
            return;
        }

        foreach(int summonId in listSummonId)
        {
            Summon summon = CsharpSingleton<DataLoad>.Instance.GetSummon(summonId);
            if(summon == null)
            {
                continue;
            }
            string model = summon.model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }

            objAvatar.name = model;
            GameObject objSummon = _ectypeCommon.AddLeftSummonLoad(objAvatar, summonId, false, null);
            PSBattleRole roleCom = objSummon.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }

            //父节点
            objSummon.transform.parent = leftTrans;

            objSummon.name = model;
            roleCom.rolePos = roleCom.behavePos;

            //特殊缩放（缩小或者放大）
            float scale = summon.scale;
            // Left-side summons keep a positive x scale because they face the enemy in the model's
            // own direction.
            objSummon.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    //加载敌方召唤兽资源
    void LoadRightSummon()
    {
        GameObject objRight = GameObject.Find("Monster");
        if(null == objRight)
        {
            return;
        }
        Transform rightTrans = objRight.transform;

        List<int> listSummonId = new List<int>();
        foreach(PSBattleRole att in _ectypeCommon.listRightRole)
        {
            if(null == att)
            {
                continue;
            }

            List<int> list = att.GetSummonId();
            if(list.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int id in list)
            {
                if(listSummonId.Contains(id))
                {
                    continue;
                }
                listSummonId.Add(id);
            }
        }
        // Switch forms are included so that summons used only after a transform are loaded as
        // well.
        foreach(PSBattleRole att in _ectypeCommon.listRightSwitch)
        {
            if(null == att)
            {
                continue;
            }

            List<int> list = att.GetSummonId();
            if(list.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int id in list)
            {
                if(listSummonId.Contains(id))
                {
                    continue;
                }
                listSummonId.Add(id);
            }
        }
        foreach(int summonId in listSummonId)
        {
            Summon summon = CsharpSingleton<DataLoad>.Instance.GetSummon(summonId);
            if(summon == null)
            {
                continue;
            }
            string model = summon.model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }

            objAvatar.name = model;
            GameObject objSummon = _ectypeCommon.AddRightSummonLoad(objAvatar, summonId, false, null);
            PSBattleRole roleCom = objSummon.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }

            //父节点
            objSummon.transform.parent = rightTrans;

            objSummon.name = model;
            roleCom.rolePos = roleCom.behavePos;

            //特殊缩放（缩小或者放大）
            float scale = summon.scale;
            objSummon.transform.localScale = new Vector3(-scale, scale, scale);
        }

        //增加守护怪
        List<int> listGuardId = new List<int>();
        foreach(PSBattleRole att in _ectypeCommon.listRightRole)
        {
            if(null == att)
            {
                continue;
            }

            List<int> list = att.GetGuardIdList();
            if(list.IsNullOrEmpty())
            {
                continue;
            }

            foreach(int id in list)
            {
                if(listGuardId.Contains(id))
                {
                    continue;
                }
                listGuardId.Add(id);
            }
        }

        foreach(int jobId in listGuardId)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
            if(job == null)
            {
                continue;
            }

            string model = job.Model;
            GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(model);
            if(null == objAvatar)
            {
                continue;
            }

            objAvatar.name = model;
            GameObject objSummon = _ectypeCommon.AddRightSummonLoad(objAvatar, jobId, true, null);
            PSBattleRole roleCom = objSummon.GetComponent<PSBattleRole>();
            if(null == roleCom)
            {
                continue;
            }

            //父节点
            objSummon.transform.parent = rightTrans;

            roleCom.rolePos = roleCom.behavePos;

            float scale = job.Scale;
            objSummon.transform.localScale = new Vector3(-scale, scale, scale);
        }
    }

    //初始化我方队伍
    void InitLeftFormation()
    {
        GameObject objLeft = GameObject.Find("Player");
        if(null == objLeft)
        {
            return;
        }
        Transform leftTrans = objLeft.transform;

        // Index of the first leader in the sorted list, or 0 when there is none. It selects the
        // base formation offsets.
        int checkRoleIndex = 0;
        //排序（初始站位不同）
        _ectypeCommon.listLeftRole.Sort();
        for(int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
        {
            if(null == _ectypeCommon.listLeftRole[i])
            {
                continue;
            }

            if(_ectypeCommon.listLeftRole[i].fightInfo.roleType == RoleType.Leader)
            {
                checkRoleIndex = i;
                break;
            }
        }

        Vector3 initPos = Vector3.zero;
        // Spawn point for the lowest enemy group present. Without one, the formation starts at the
        // world origin.
        Transform tmpPoint = GetInitPoint();
        if(null != tmpPoint)
        {
            initPos = tmpPoint.position;
        }

        float[] tmpFormation = PSBattleFormation.GetBaseFormation(checkRoleIndex);

        // Non-null roles are laid out along x in 1.2-unit steps, with z taken from the formation
        // table. With a spawn point at (5, 0, 3), the third role (index 2) goes to x = 7.4 and z =
        // tmpFormation[2] + 3. The table needs an entry for each non-null role.
        int index = 0;
        foreach(PSBattleRole att in _ectypeCommon.listLeftRole)
        {
            if(null == att)
            {
                continue;
            }

            att.transform.parent = leftTrans;
            Vector3 rolePos = Vector3.zero;
            rolePos.z = tmpFormation[index] + initPos.z;
            rolePos.x = 1.2f * index + initPos.x;
            att.rolePos = rolePos;
            ++index;
        }
    }

    //加载战斗特效
    void LoadBattleEffect()
    {
        // Paths are gathered from every role list, then each effect is created once ahead of time
        // so nothing loads mid-battle.
        List<string> listEffectPath = new List<string>();

        //主将特效
        foreach(PSBattleLeader att in _ectypeCommon.listLeftLeader)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }

            listEffectPath.AddRangeHash(component.GetFxPathList());
            // Leaders are hidden once their paths are read. Regular left and right roles below
            // stay active, while switch forms and summons are also hidden.
            att.gameObject.SetActive(false);
        }
        foreach(PSBattleDefender att in _ectypeCommon.listRightSwitch)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }

            listEffectPath.AddRangeHash(component.GetFxPathList());
            att.gameObject.SetActive(false);
        }

        //攻击和替补特效
        foreach(PSBattleRole att in _ectypeCommon.listLeftRole)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }
            listEffectPath.AddRangeHash(component.GetFxPathList());
        }
        foreach(PSBattleRole att in _ectypeCommon.listRightRole)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }
            listEffectPath.AddRangeHash(component.GetFxPathList());
        }

        //召唤兽特效
        foreach(PSBattleRole att in _ectypeCommon.listLeftLoadSummon)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }
            listEffectPath.AddRangeHash(component.GetFxPathList());
            att.gameObject.SetActive(false);
        }
        foreach(PSBattleRole att in _ectypeCommon.listRightLoadSummon)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleEffectControl>();
            if(null == component)
            {
                continue;
            }

            listEffectPath.AddRangeHash(component.GetFxPathList());
            att.gameObject.SetActive(false);
        }

        //常驻特效（主将展示用）
        foreach(string fxPath in PSBattleCommon.commonFxPaths)
        {
            listEffectPath.AddHash(fxPath);
        }

        //提前加载
        GameObject objPool = new GameObject("InitEffectPool");
        Transform poolTrans = objPool.transform;
        foreach(string effectPath in listEffectPath)
        {
            PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect(effectPath, true);
            if(null != effect)
            {
                effect.transform.parent = poolTrans;
            }
        }
    }

    //加载战斗音效
    void LoadBattleAudio()
    {
        // Sound names are gathered from the same role lists as LoadBattleEffect and each one is
        // loaded through PSAudioController. OnDestroy unloads them all with UnLoadAllAudio.
        List<string> listAudio = new List<string>();
        //主将音效
        foreach(PSBattleLeader att in _ectypeCommon.listLeftLeader)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }

            listAudio.AddRangeHash(component.GetSoundNameList());
            att.gameObject.SetActive(false);
        }
        foreach(PSBattleDefender att in _ectypeCommon.listRightSwitch)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }

            listAudio.AddRangeHash(component.GetSoundNameList());
            att.gameObject.SetActive(false);
        }

        //攻击和替补音效
        foreach(PSBattleRole att in _ectypeCommon.listLeftRole)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }
            listAudio.AddRangeHash(component.GetSoundNameList());
        }
        foreach(PSBattleRole att in _ectypeCommon.listRightRole)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }
            listAudio.AddRangeHash(component.GetSoundNameList());
        }

        //召唤兽音效
        foreach(PSBattleRole att in _ectypeCommon.listLeftLoadSummon)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }
            listAudio.AddRangeHash(component.GetSoundNameList());
            att.gameObject.SetActive(false);
        }
        foreach(PSBattleRole att in _ectypeCommon.listRightLoadSummon)
        {
            if(null == att)
            {
                continue;
            }

            var component = att.GetComponent<PSRoleSoundControl>();
            if(null == component)
            {
                continue;
            }

            listAudio.AddRangeHash(component.GetSoundNameList());
            att.gameObject.SetActive(false);
        }

        //常驻音效（主将展示用）
        foreach(string fxPath in PSBattleCommon.commonFxPaths)
        {
            SkillFx now_SkillFx = CsharpSingleton<DataLoad>.Instance.GetSkillFx(fxPath);
            if(now_SkillFx == null)
            {
                continue;
            }
            Audio audio = CsharpSingleton<DataLoad>.Instance.GetAudio(now_SkillFx.soundName);
            if(audio == null)
            {
                continue;
            }
            listAudio.AddHash(now_SkillFx.soundName);
        }

        foreach(string audioName in listAudio)
        {
            PSAudioController.LoadAudio(audioName);
        }
    }

    //加载场景NPC
    void LoadSceneNpc()
    {
        // Scene NPCs come from the scene info in PSEctypeCommon; a missing scene info or empty NPC
        // array skips this step.
        PSSceneInfo tmpScene = _ectypeCommon.sceneInfo;
        if(null == tmpScene)
        {
            return;
        }

        if(tmpScene.sceneNpcs.IsNullOrEmpty())
        {
            return;
        }

        int len = tmpScene.sceneNpcs.Length;
        //初始化所有NPC，加载模型
        for(int i = 0; i < len; i++)
        {
            GameObject npcObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(tmpScene.sceneNpcs[i].prefabName);
            if(null == npcObj)
            {
                continue;
            }
            tmpScene.sceneNpcs[i].SetModel(npcObj, 1.0f);
        }

        //播放所有NPC
        for(int i = 0; i < len; i++)
        {
            tmpScene.sceneNpcs[i].Play();
        }
    }

    //生成显示特效的专用摄像机
    void Generate2dEffectCamera()
    {
        // The camera is only looked for or created while the cached field is empty.
        if(null == _obj2dEffectCamera)
        {
            _obj2dEffectCamera = GameObject.Find(CAMERA_2D_EFFECT_NAME);
            if(null == _obj2dEffectCamera)
            {
                _obj2dEffectCamera = new GameObject(CAMERA_2D_EFFECT_NAME);
                // Placed at (0, 3, 10), since 150 - 140 = 10, turned 180 degrees about y and
                // tilted 5 degrees about x.
                _obj2dEffectCamera.transform.position = new Vector3(0.0f, 3.0f, 150.0f - 140.0f);

                ////摄像机的旋转（垂直偏下） 
                _obj2dEffectCamera.transform.eulerAngles = new Vector3(5.0f, -180.0f, 0.0f);

                Camera camera = _obj2dEffectCamera.AddComponent<Camera>();

                // It renders only the "Full2dEffect" layer and clears depth only. With depth 3.99
                // it draws over cameras of lower depth and overlays those effects on the frame.
                camera.cullingMask = LayerMaskExtensions.Create("Full2dEffect");
                camera.clearFlags = CameraClearFlags.Depth;
                camera.isOrthoGraphic = false;
                camera.fieldOfView = 30.0f;
                camera.depth = 3.99f;

                _obj2dEffectCamera.AddComponent<UICameraAdjustor>();
            }
        }
    }

    //获取出生地的序列号
    int GetInitGroudId()
    {
        // Returns the smallest group id from 1 to 3 that any enemy role has. If enemies exist only
        // in groups 2 and 3, the result is 2. If none of them is in 1 to 3, it logs an error and
        // returns 1.
        int groudId = 0;
        bool findOne = false;
        for(int i = 1; i <= 3; i++)
        {
            foreach(PSBattleRole att in _ectypeCommon.listRightRole)
            {
                if(i == att.groupId)
                {
                    groudId = i;
                    findOne = true;
                    break;
                }
            }

            if(findOne)
            {
                break;
            }
        }

        if(!findOne)
        {
            groudId = 1;
            Debug.LogError("Init groud id fail! Please check monster list.");
        }
        return groudId;
    }

    //获取最大替人员次数
    int GetMaxChangeJobNum()
    {
        // Counts all of the player's masters with the same Type as the main hero, main hero
        // included. It returns 0 when there is no main hero.
        int number = 0;
        CHero master = PlayerData.Instance.GetMasterEctype();
        if(master == null)
        {
            return number;
        }

        return PlayerData.Instance.GetMasterFromType(master.Type).Count;
    }

    //获取出生位置
    Transform GetInitPoint()
    {
        // Recomputes the group from the current enemy list rather than reading _initSessionId, so
        // it also works before Start has stored the id. A group outside 1 to 3 returns null.
        int checkGroupId = GetInitGroudId();

        if(checkGroupId == 1)
        {
            return _initPoint;
        }
        else if(checkGroupId == 2)
        {
            return _initPoint2;
        }
        else if(checkGroupId == 3)
        {
            return _initPoint3;
        }
        return null;
    }

    //随机音乐
    string GetRandomMusicName()
    {
        if(MUSIC_NAMES.IsNullOrEmpty())
        {
            return string.Empty;
        }

        //Boss战音乐
        //51002楚暮沉 51004柳骁然 51003乔之凡
        if(_ectypeId == 51002 || _ectypeId == 51004 || _ectypeId == 51003)
        {
            return "zhandou3";
        }

        //其他的随机音乐
        int musicLen = MUSIC_NAMES.Length;
        // The int overload of Random.Range leaves out the upper bound, so with two names the index
        // is 0 or 1.
        int rand = UnityEngine.Random.Range(0, musicLen);
        return MUSIC_NAMES[rand];
    }

    //获取转换怪物的Id列表
    List<int> GetSwitchMonsterIdList(int monsterId)
    {
        // Follows switch skills as a breadth-first chain. An id with no monster entry gives an
        // empty list; otherwise the list starts with the monster itself.
        List<int> listMonster = new List<int>();

        //检查自身
        if(CsharpSingleton<DataLoad>.Instance.GetMonster(monsterId) == null)
        {
            return listMonster;
        }
        listMonster.Add(monsterId);

        //检查怪物(是否存在转换技能)
        for(int i = 0, max = 1; i < max; i++)
        {
            Monster monster = CsharpSingleton<DataLoad>.Instance.GetMonster(listMonster[i]);

            foreach(int skillId in monster.dicSkill.Keys)
            {
                Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
                if(skill == null)
                {
                    continue;
                }
                if(skill.skillType != SkillType.Switch)
                {
                    continue;
                }

                //检查是否存在转换对象
                if(skill.listSpecial.IsNullOrEmpty())
                {
                    continue;
                }

                // Only the first entry of a switch skill's special list is treated as the target
                // monster.
                int switchMonsterId = skill.listSpecial[0];
                Monster switchMonster = CsharpSingleton<DataLoad>.Instance.GetMonster(switchMonsterId);
                if(switchMonster == null)
                {
                    continue;
                }
                if(listMonster.Contains(switchMonsterId))
                {
                    continue;
                }

                listMonster.Add(switchMonsterId);
                max++;
            }
        }

        // The starting monster is removed, leaving only its other forms: [10, 11, 12] becomes [11,
        // 12].
        listMonster.Remove(monsterId);

        return listMonster;
    }

    //锻造协助Npc
    protected void ForgeHelper(int jobId, int level)
    {
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
        if(job == null)
        {
            return;
        }

        // Negative levels become 0.
        if(level < 0)
        {
            level = 0;
        }

        // Builds a minimal hero keyed by the job id. Each valid attack, ultra and talent skill is
        // set to level 1, and attributes are worked out before the hero is stored in RetinueList,
        // replacing any entry with the same key.
        CHero hero = new CHero();
        hero.Index = jobId;
        hero.Profession = job.Profession;
        hero.Level = level;
        if(FightSkill.ValidSkillId(job.AttackSkill))
        {
            hero.SkillDict[job.AttackSkill] = 1;
        }
        if(FightSkill.ValidSkillId(job.UltraSkill))
        {
            hero.SkillDict[job.UltraSkill] = 1;
        }
        if(FightSkill.ValidSkillId(job.TalentID1))
        {
            hero.SkillDict[job.TalentID1] = 1;
        }
        if(FightSkill.ValidSkillId(job.TalentID2))
        {
            hero.SkillDict[job.TalentID2] = 1;
        }
        if(FightSkill.ValidSkillId(job.TalentID3))
        {
            hero.SkillDict[job.TalentID3] = 1;
        }
        if(FightSkill.ValidSkillId(job.TalentID4))
        {
            hero.SkillDict[job.TalentID4] = 1;
        }
        PlayerData.Instance.ParseAttribute(hero);
        PlayerData.Instance.RetinueList[hero.Index] = hero;
    }

    //释放协助Npc
    protected void UnForgeHelper(int jobId)
    {
        // Removes the retinue entry keyed by this job id, the same key ForgeHelper used.
        PlayerData.Instance.RetinueList.Remove(jobId);
    }

    //加载先驱的助手（还有技能特效、ui特效、音效）
    void LoadFirstBossHelper()
    {
        const int BossJobId = 20008;

        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(BossJobId);
        if(job == null)
        {
            return;
        }

        GameObject objAvatar = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
        objAvatar.name = job.Model;

        // The job is added as a left role with the leader flag and the player's data, and with an
        // empty display name.
        GameObject objLeftRole = _ectypeCommon.AddLeftRole(objAvatar, BossJobId, true, 0, PlayerData.Instance, true);
        PSBattleRole roleCom = objLeftRole.GetComponent<PSBattleRole>();
        roleCom.showName = "";
    }

    //生成先驱的助手Boss的虚拟数据
    void GenerateFirstBossData()
    {
        CHero master = PlayerData.Instance.GetMasterEctype();
        if(master == null)
        {
            return;
        }

        // Every virtual hero copies the main hero's level. Only jobs of the same Type and Star as
        // the main hero, other than its own profession, are chosen.
        int level = (int)master.Level;
        Dictionary<int, Job> tmpMap = CsharpSingleton<DataLoad>.Instance.GetJobDic();
        foreach(KeyValuePair<int, Job> tmpJobData in tmpMap)
        {
            //跳过主角
            if(tmpJobData.Key == (int)master.Profession)
            {
                continue;
            }

            //必须是主角同类型的血脉
            if(tmpJobData.Value.Type != master.Type || tmpJobData.Value.Star != master.Star)
            {
                continue;
            }

            //玩家中没有这个血脉
            if(PlayerData.Instance.MasterList.ContainsKey(-tmpJobData.Value.ProIndex))
            {
                continue;
            }

            _listAddMasterJobId.Add(tmpJobData.Key);
        }

        //添加血脉
        foreach(int jobId in _listAddMasterJobId)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
            if(job == null)
            {
                continue;
            }

            CHero hero = new CHero();
            hero.Index = -job.ProIndex;
            hero.Profession = job.Profession;
            // Skill levels come from the hero level. At level 30, attack is 1, ultra and talents 1
            // and 4 are 30, talent 2 is 20 and talent 3 is 15.
            hero.Level = level;
            if(FightSkill.ValidSkillId(job.AttackSkill))
            {
                hero.SkillDict[job.AttackSkill] = 1;
            }
            if(FightSkill.ValidSkillId(job.UltraSkill))
            {
                hero.SkillDict[job.UltraSkill] = level;
            }
            if(FightSkill.ValidSkillId(job.TalentID1))
            {
                hero.SkillDict[job.TalentID1] = level;
            }
            if(FightSkill.ValidSkillId(job.TalentID2))
            {
                hero.SkillDict[job.TalentID2] = level - 10;
            }
            if(FightSkill.ValidSkillId(job.TalentID3))
            {
                hero.SkillDict[job.TalentID3] = level - 15;
            }
            if(FightSkill.ValidSkillId(job.TalentID4))
            {
                hero.SkillDict[job.TalentID4] = level;
            }
            PlayerData.Instance.ParseAttribute(hero);
            PlayerData.Instance.MasterList[hero.Index] = hero;
        }

        //添加先驱的助手Boss的血脉
        Job jobData = CsharpSingleton<DataLoad>.Instance.GetJob(20008);
        if(jobData == null)
        {
            return;
        }
        // The boss helper uses a fixed level of 16, which gives attack 1, ultra and talents 1 and
        // 4 at 16, talent 2 at 6 and talent 3 at 1.
        int helperLevel = 16;
        CHero firstBossHero = new CHero();
        firstBossHero.Index = -jobData.ProIndex;
        firstBossHero.Profession = jobData.Profession;
        firstBossHero.Level = helperLevel;
        if(FightSkill.ValidSkillId(jobData.AttackSkill))
        {
            firstBossHero.SkillDict[jobData.AttackSkill] = 1;
        }
        if(FightSkill.ValidSkillId(jobData.UltraSkill))
        {
            firstBossHero.SkillDict[jobData.UltraSkill] = helperLevel;
        }
        if(FightSkill.ValidSkillId(jobData.TalentID1))
        {
            firstBossHero.SkillDict[jobData.TalentID1] = helperLevel;
        }
        if(FightSkill.ValidSkillId(jobData.TalentID2))
        {
            firstBossHero.SkillDict[jobData.TalentID2] = helperLevel - 10;
        }
        if(FightSkill.ValidSkillId(jobData.TalentID3))
        {
            firstBossHero.SkillDict[jobData.TalentID3] = helperLevel - 15;
        }
        if(FightSkill.ValidSkillId(jobData.TalentID4))
        {
            firstBossHero.SkillDict[jobData.TalentID4] = helperLevel;
        }
        // The helper entry is added only when no hero already uses that key.
        if(!PlayerData.Instance.MasterList.ContainsKey(firstBossHero.Index))
        {
            PlayerData.Instance.ParseAttribute(firstBossHero);
            PlayerData.Instance.MasterList[firstBossHero.Index] = firstBossHero;
        }
    }

    //释放专属先驱的虚拟数据
    void DestroyFirstBossData()
    {
        // Remove master
        foreach(int jobId in _listAddMasterJobId)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(jobId);
            if(job == null)
            {
                continue;
            }

            if(!PlayerData.Instance.MasterList.ContainsKey(-job.ProIndex))
            {
                continue;
            }

            PlayerData.Instance.MasterList.Remove(-job.ProIndex);
        }

        Job jobData = CsharpSingleton<DataLoad>.Instance.GetJob(20008);
        if(jobData == null)
        {
            return;
        }
        // The job 20008 entry is then removed from MasterList when present.
        if(PlayerData.Instance.MasterList.ContainsKey(-jobData.ProIndex))
        {
            PlayerData.Instance.MasterList.Remove(-jobData.ProIndex);
        }
    }
}
