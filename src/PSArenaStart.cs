/*
 * Sets up an arena battle scene. Awake resets the shared PSArenaCommon singleton and fills in
 * battle-wide settings: mode, center point, formation distances, average level and halo pools for
 * both players. The Start coroutine then builds the scene in a fixed order. Roles load first, then
 * summons, which are collected from the role lists held by PSArenaCommon. Effect and audio
 * preloads are drawn from all of those lists, and summons are hidden before the battle UI scene
 * loads. Only after that load finishes is PSArenaControl enabled, the loading screen hidden and
 * the arena music started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PSArenaStart : PSBattleStart
{
    const string ARENA_MUSIC_NAME = "zhandou2";

    [SerializeField]
    Transform _leftInitPoint;
    [SerializeField]
    Transform _rightInitPoint;

    PSArenaCommon _arenaCommon;

    protected override void Awake()
    {
        base.Awake();

        // _arenaCommon is a singleton that outlives a single scene, so data left by a previous
        // battle is cleared before anything is written into it.
        _arenaCommon = CsharpSingleton<PSArenaCommon>.Instance;
        _arenaCommon.ClearAllData();

        _arenaCommon.ectypeType = GetEctypeType();

        _arenaCommon.arenaCenterPos = GetCenterPos();
        // These formation and battle settings are static, so the arena distance table is selected
        // and guild settings cleared here in Awake, before Start places any role.
        PSBattleCommon.isGuild = false;
        PSBattleFormation.UseArenaDist();
        PSBattleFormation.ClearGuildSetting();

        // 计算平均等级,传入战斗环境。
        PSBattleSetting.pvpAllRoleAverageLevel = GetAllRoleAverageLevel();

        // 加载halo，创建对象池
        AddHaloToPool(PlayerData.Instance.UsedCommSkillInfo, true);
        // The opponent's halos go in with isLeft false, so each side's pool is kept apart from the
        // local player's.
        AddHaloToPool(CsharpSingleton<GlobalSet>.Instance.PvpPlayer.UsedCommSkillInfo, false);
    }

    IEnumerator Start()
    {
        LoadLeftRole();
        LoadRightRole();

        // Summons load after the roles because their ids are read from _arenaCommon.listLeftRole
        // and listRightRole.
        LoadLeftSummon();
        LoadRightSummon();

        LoadRoleEffect();
        LoadRoleAudio();

        // Summon初始可能为显示状态，需要强行隐藏
        SetRoleActive();

        // The UI scene load is awaited, so PSArenaControl is enabled and the loading screen hidden
        // only once UI_Battle has finished loading.
        yield return StartCoroutine(CsharpSingleton<SceneLoader>.Instance.LoadUIScene("UI_Battle"));

        this.SetEnable<PSArenaControl>(true);
        SceneSingleton<UI_Load>.Instance.Hide();

        CsharpSingleton<PSMusicManager>.Instance.Play(ARENA_MUSIC_NAME);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Clears every clip cached by LoadRoleAudio. Destroying the PSArenaCommon singleton means
        // the next arena scene starts with a fresh instance.
        PSAudioController.UnLoadAllAudio();
        CsharpSingleton<PSArenaCommon>.Destroy();
    }

    void LoadLeftRole()
    {
        GameObject goLeftBattler = GameObject.Find("LeftBattler");
        // With no LeftBattler object in the scene, no left roles are loaded and the left formation
        // stays empty.
        if (null == goLeftBattler)
        {
            return;
        }
        Transform tfParent = goLeftBattler.transform;

        _arenaCommon.dicLeftBattler.Clear();

        SceneCommon.Instance.LoadBattlers(
            _arenaCommon.dicLeftBattler, 
            PlayerData.Instance.ArenaRetinue(), PlayerData.Instance.GetMasterArena(), 
            true);
        SceneCommon.Instance.SortPos(_arenaCommon.dicLeftBattler);

        // mainPos is the number of entries before the first master in sorted order. For example,
        // if the master is third, mainPos is 2; with no master it equals the entry count.
        int mainPos = 0;
        foreach (LoadParams lp in _arenaCommon.dicLeftBattler.Values)
        {
            if (lp.isMaster)
            {
                break;
            }
            mainPos++;
        }
        float[] listDis = PSBattleFormation.GetBaseFormation(mainPos);

        foreach (LoadParams lp in _arenaCommon.dicLeftBattler.Values)
        {
            _arenaCommon.AddLeftKizuan(lp.jobId);
        }

        // enemyNum is the formation slot. It advances only for roles that were created and carry a
        // PSBattleRole, so a skipped entry does not leave a gap.
        int enemyNum = 0;
        foreach (LoadParams lp in _arenaCommon.dicLeftBattler.Values)
        {
            GameObject goRole = null;
            // The leader is added with its jobId and true, while every other entry is added with
            // its retinue index and false.
            if (RoleType.Leader == lp.roleType)
            {
                goRole = _arenaCommon.AddLeftBattler(
                    lp.objRole,
                    lp.jobId,
                    true,
                    PlayerData.Instance,
                    lp.upTime,
                    false);
            }
            else
            {
                goRole = _arenaCommon.AddLeftBattler(
                    lp.objRole,
                    lp.index,
                    false,
                    PlayerData.Instance,
                    lp.upTime,
                    false);
            }
            if (null == goRole)
            {
                continue;
            }
            PSBattleRole psRole = goRole.GetComponent<PSBattleRole>();
            if (null == psRole)
            {
                continue;
            }

            if (RoleType.Leader == lp.roleType)
            {
                psRole.decharation = PlayerData.Instance.Decharation;
            }

            // If the formation table has fewer entries than there are roles, the extra roles get a
            // depth offset of 0.
            float dis = 0f;
            if (enemyNum < listDis.Length)
            {
                dis = listDis[enemyNum];
            }

            Transform tfRole = goRole.transform;
            tfRole.parent = tfParent;
            // Each slot steps one unit along +x from the left anchor. For example, the third role
            // (enemyNum 2) with listDis[2] = 1.5 sits at anchor + (2, 0, 1.5).
            psRole.rolePos = _leftInitPoint.position + new Vector3(enemyNum, 0f, dis);
            ++enemyNum;
        }
    }

    void LoadRightRole()
    {
        GameObject goRightBattler = GameObject.Find("RightBattler");
        if (null == goRightBattler)
        {
            return;
        }
        Transform tfParent = goRightBattler.transform;

        _arenaCommon.dicRightBattler.Clear();

        SceneCommon.Instance.LoadBattlers(_arenaCommon.dicRightBattler,
            CsharpSingleton<GlobalSet>.Instance.PvpPlayer,
            CsharpSingleton<GlobalSet>.Instance.PvpPlayer.CloneMasterArena(),
            true);
        // The right side follows the same steps as LoadLeftRole, using the PvP opponent's data and
        // a cloned master.
        SceneCommon.Instance.SortPos(_arenaCommon.dicRightBattler);

        int mainPos = 0;
        foreach (LoadParams lp in _arenaCommon.dicRightBattler.Values)
        {
            if (lp.isMaster)
            {
                break;
            }
            mainPos++;
        }
        float[] listDis = PSBattleFormation.GetBaseFormation(mainPos);

        foreach (LoadParams lp in _arenaCommon.dicRightBattler.Values)
        {
            _arenaCommon.AddRightKizuan(lp.jobId);
        }

        int enemyNum = 0;
        foreach (LoadParams lp in _arenaCommon.dicRightBattler.Values)
        {
            GameObject goRole = null;
            if(RoleType.Leader == lp.roleType)
            {
                goRole = _arenaCommon.AddRightBattler(
                                            lp.objRole,
                                            lp.jobId,
                                            true,
                                            CsharpSingleton<GlobalSet>.Instance.PvpPlayer,
                                            lp.upTime,
                                            false);
            }
            else
            {
                goRole = _arenaCommon.AddRightBattler(
                                            lp.objRole,
                                            lp.index,
                                            false,
                                            CsharpSingleton<GlobalSet>.Instance.PvpPlayer,
                                            lp.upTime,
                                            false);
            }
            if (null == goRole)
            {
                continue;
            }
            PSBattleRole psRole = goRole.GetComponent<PSBattleRole>();
            if (null == psRole)
            {
                continue;
            }

            if (RoleType.Leader == lp.roleType)
            {
                psRole.decharation = CsharpSingleton<GlobalSet>.Instance.PvpPlayer.Decharation;
            }

            float dis = 0f;
            if (enemyNum < listDis.Length)
            {
                dis = listDis[enemyNum];
            }

            Transform tfRole = goRole.transform;
            tfRole.parent = tfParent;
            // The right row steps along -x instead, so slot 2 sits at anchor + (-2, 0, dis),
            // mirroring the left row.
            psRole.rolePos = _rightInitPoint.position + new Vector3(-enemyNum, 0f, dis);

            // Negates the local x scale and turns the model 180° about y, which mirrors the
            // right-side roles against the left.
            tfRole.SetLocalScaleX(-1f);
            tfRole.Rotate(0f, 180f, 0f);

            ++enemyNum;
        }
    }

    void LoadLeftSummon()
    {
        GameObject goLeftBattler = GameObject.Find("LeftBattler");
        if (null == goLeftBattler)
        {
            return;
        }
        Transform tfParent = goLeftBattler.transform;

        // Summon ids from all roles are merged into one list with duplicates skipped, so each
        // summon model is instantiated once per side.
        List<int> listSummonId = new List<int>();
        foreach(PSBattleRole psBattleRole in _arenaCommon.listLeftRole)
        {
            if (null == psBattleRole)
            {
                continue;
            }

            List<int> listId = psBattleRole.GetSummonId();
            if (ListHelper.IsNullOrEmpty(listId))
            {
                continue;
            }

            foreach (int skillId in listId)
            {
                if (listSummonId.Contains(skillId))
                {
                    continue;
                }

                listSummonId.Add(skillId);
            }
        }

        if (ListHelper.IsNullOrEmpty(listSummonId))
        {
            return;
        }

        foreach (int id in listSummonId)
        {
            // Ids with no summon data, or whose model fails to instantiate, are skipped without
            // stopping the loop.
            Summon dataSummon = CsharpSingleton<DataLoad>.Instance.GetSummon(id);
            if (null == dataSummon)
            {
                continue;
            }
            string name = dataSummon.model;

            GameObject goModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(name);
            if(null == goModel)
            {
                continue;
            }
            goModel.name = name;
            GameObject goSummon = _arenaCommon.AddLeftSummonLoad(goModel, id, false);
            goSummon.transform.parent = tfParent;
            goSummon.name = name;
            float scale = dataSummon.scale;
            // Applies the summon data's scale uniformly on all three axes.
            goSummon.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    void LoadRightSummon()
    {
        GameObject goLeftBattler = GameObject.Find("LeftBattler");
        if (null == goLeftBattler)
        {
            return;
        }
        Transform tfParent = goLeftBattler.transform;

        List<int> listSummonId = new List<int>();
        foreach (PSBattleRole psBattleRole in _arenaCommon.listRightRole)
        {
            if (null == psBattleRole)
            {
                continue;
            }

            List<int> listId = psBattleRole.GetSummonId();
            if (ListHelper.IsNullOrEmpty(listId))
            {
                continue;
            }

            foreach (int skillId in listId)
            {
                if (listSummonId.Contains(skillId))
                {
                    continue;
                }

                listSummonId.Add(skillId);
            }
        }

        if (ListHelper.IsNullOrEmpty(listSummonId))
        {
            return;
        }

        foreach (int id in listSummonId)
        {
            Summon dataSummon = CsharpSingleton<DataLoad>.Instance.GetSummon(id);
            if (null == dataSummon)
            {
                continue;
            }
            string name = dataSummon.model;

            GameObject goModel = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(name);
            if (null == goModel)
            {
                continue;
            }
            goModel.name = name;
            GameObject goSummon = _arenaCommon.AddRightSummonLoad(goModel, id, false);
            goSummon.transform.parent = tfParent;
            goSummon.name = name;
            float scale = dataSummon.scale;
            goSummon.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    void LoadRoleEffect()
    {
        // Effect names from both sides' roles and summons plus the common effect paths are
        // gathered through ListHelper.AddHash before anything is created.
        List<string> listName = new List<string>();

        AddPreloadEffect(listName, _arenaCommon.listLeftRole);
        AddPreloadEffect(listName, _arenaCommon.listRightRole);
        AddPreloadEffect(listName, _arenaCommon.listLeftLoadSummon);
        AddPreloadEffect(listName, _arenaCommon.listRightLoadSummon);
        foreach (string fxPath in PSBattleCommon.commonFxPaths)
        {
            ListHelper.AddHash(listName, fxPath);
        }

        // Every preloaded effect is parented under this single InitEffectPool object.
        GameObject goPool = new GameObject("InitEffectPool");
        Transform tfPool = goPool.transform;
        for (int i = 0; i < listName.Count; i++)
        {
            string name = listName[i];
            PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect(name, true);
            if(null == effect)
            {
                continue;
            }
            effect.transform.parent = tfPool;
        }
    }

    void LoadRoleAudio()
    {
        List<string> listName = new List<string>();

        AddPreloadAudio(listName, _arenaCommon.listLeftRole);
        AddPreloadAudio(listName, _arenaCommon.listRightRole);
        AddPreloadAudio(listName, _arenaCommon.listLeftLoadSummon);
        AddPreloadAudio(listName, _arenaCommon.listRightLoadSummon);
        foreach (string fxPath in PSBattleCommon.commonFxPaths)
        {
            // A common effect's sound is queued only when both its SkillFx record and the matching
            // Audio record exist.
            SkillFx dataFx = CsharpSingleton<DataLoad>.Instance.GetSkillFx(fxPath);
            if(null == dataFx)
            {
                continue;
            }
            Audio dataAudio = CsharpSingleton<DataLoad>.Instance.GetAudio(dataFx.soundName);
            if(null == dataAudio)
            {
                continue;
            }
            ListHelper.AddHash(listName, dataFx.soundName);
        }
        for (int i = 0; i < listName.Count; i++)
        {
            string name = listName[i];
            // Each name goes through PSAudioController.LoadAudio, which caches the clip until
            // OnDestroy calls UnLoadAllAudio.
            PSAudioController.LoadAudio(name);
        }
    }

    /// <summary>
    /// Only the loaded summons are deactivated here; the roles are left as they are.
    /// </summary>
    void SetRoleActive()
    {
        SetActive(_arenaCommon.listLeftLoadSummon, false);
        SetActive(_arenaCommon.listRightLoadSummon, false);
    }

    Vector3 GetCenterPos()
    {
        // Midpoint of the two anchors. For example, with the left anchor at (-4, 0, 0) and the
        // right at (4, 0, 0), the center is (0, 0, 0).
        return 0.5f * _leftInitPoint.position + 0.5f * _rightInitPoint.position;
    }

    EctypeType GetEctypeType()
    {
        // A FriendId of -1 selects Arena; any other value selects Wrestle.
        if(-1 == CsharpSingleton<GlobalSet>.Instance.FriendId)
        {
            return EctypeType.Arena;
        }

        return EctypeType.Wrestle;
    }

    // 获取竞技场双方出战英雄的平均等级
    int GetAllRoleAverageLevel()
    {
        int roleCount = 0;
        int allLevel = 0;

        CPlayer player = PlayerData.Instance;
        if (null == player)
        {
            // If either player is missing, the result is 0 and any levels already summed are
            // discarded.
            return 0;
        }

        CHero hero = player.GetMasterArena();
        if (null != hero)
        {
            ++roleCount;
            allLevel += (int)hero.Level;
        }

        // Each side's retinue is resolved through that player's own PvPArray value.
        int pvpArr = player.PvPArray;
        List<int> listRetinue = player.ArenaRetinue();
        for (int i = 0; i < listRetinue.Count; i++)
        {
            int index = listRetinue[i];
            hero = player.GetRetinueFromIndex(index, pvpArr);
            if (null == hero)
            {
                continue;
            }
            ++roleCount;
            allLevel += (int)hero.Level;
        }
        
        player = CsharpSingleton<GlobalSet>.Instance.PvpPlayer;
        if (null == player)
        {
            return 0;
        }

        hero = player.GetMasterArena();
        if (null != hero)
        {
            ++roleCount;
            allLevel += (int)hero.Level;
        }

        pvpArr = player.PvPArray;
        listRetinue = player.ArenaRetinue();
        for (int i = 0; i < listRetinue.Count; i++)
        {
            int index = listRetinue[i];
            hero = player.GetRetinueFromIndex(index, pvpArr);
            if (null == hero)
            {
                continue;
            }
            ++roleCount;
            allLevel += (int)hero.Level;
        }

        if (0 == roleCount)
        {
            return 0;
        }

        // Integer division truncates. For example, levels 10, 11, 12 and 20 give 53 / 4 = 13.
        return allLevel / roleCount;
    }

    void AddHaloToPool(Dictionary<int, clientmsg.CommonSkillInfo> dicSkillInfo, bool isLeft)
    {
        foreach (clientmsg.CommonSkillInfo info in dicSkillInfo.Values)
        {
            if (null == info)
            {
                continue;
            }
            // Null entries are skipped, and each remaining skill id and level is cast to int
            // before being handed to PSArenaCommon.
            _arenaCommon.AddHaloToPool(0, (int)info.skillid, (int)info.level, isLeft);
        }
    }
}
