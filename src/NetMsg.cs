/*
 * Builds request messages from the clientmsg namespace and hands each one to the Send method
 * inherited from NetSocket, reached through one lazily created shared instance. Nearly every
 * method follows one pattern: create a fresh message, copy its arguments into it (casting int to
 * uint), call Send, and then call SceneCommon.Instance.ShowLoading with the paired reply type,
 * usually named with a Res or Ack suffix. Some methods skip that loading call, and a few read
 * shared state from the LoginData, PlayerData or PlatformFactory singletons, so that state must be
 * filled before they run. Fight-end methods return the message they sent so the caller can keep
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

/// <summary>
/// Groups its request builders into #region blocks by game feature. Every method creates a new
/// message object, so no message is shared between calls. The only instance state is the pair of
/// gate fields.
/// </summary>
public class NetMsg : NetSocket
{

    /// <summary>
    /// Stays null until Instance is first read, and then holds the one object that every later read
    /// returns.
    /// </summary>
    static NetMsg s_instance;
    public static NetMsg Instance
    {
        get
        {
            // Creates the instance on first access only. Every caller then shares one socket
            // object and one pair of gate fields.
            if (s_instance == null)
            {
                s_instance = new NetMsg();
            }
            return s_instance;
        }
    }

    //Gate Info
    public string gateip = string.Empty;
    /// <summary>
    /// Together with gateip, this holds the gate address. Both start as an empty string and zero,
    /// and no method in this class assigns them, so they keep those values until code outside the
    /// class sets them.
    /// </summary>
    public int gateport = 0;

    /// <summary>
    /// Account and session are read from the LoginData singleton at call time, not passed in, so
    /// login data must already be filled before this runs. The same channel string goes into both
    /// channel and logQuDao. The loading indicator is keyed to ClientInit rather than to a Res or
    /// Ack type.
    /// </summary>
    public void SendLoginGame(bool reset, string uid, string channel, string deviceId, string ad,uint serverId)
    {
        LoginGame lg = new LoginGame();
        lg.user_account = CsharpSingleton<LoginData>.Instance.Account;
        lg.session = CsharpSingleton<LoginData>.Instance.Session;
        lg.reset = reset;
        lg.channel = channel;
        lg.udid = deviceId;
        lg.ad = ad;
        lg.uid = uid;
        lg.serverid = serverId;
        lg.logQuDao = channel;

        Send(lg);

        // Runs only after Send has been called, so the loading view appears once the request is
        // already queued or written.
        SceneCommon.Instance.ShowLoading<ClientInit>();
    }

    /// <summary>
    /// Takes the role id from PlayerData and the account from LoginData, both read at call time.
    /// Unlike most methods here, it shows no loading indicator afterwards.
    /// </summary>
    public void SendExitGame()
    {
        ClientExit ce = new ClientExit();
        ce.charid = (uint)PlayerData.Instance.RoleID;
        ce.user_account = CsharpSingleton<LoginData>.Instance.Account;
        Send(ce);
    }

    /// <summary>
    /// Sends an empty time-sync request with no fields set and shows no loading indicator.
    /// </summary>
    public void SendReqSyncTime()
    {
        msgReqSyncTime msg = new msgReqSyncTime();
        Send(msg);
    }

    /// <summary>
    /// The job type is cast from int to uint. In the default unchecked context a negative value
    /// wraps, so -1 becomes 4294967295.
    /// </summary>
    public void SendCreateRole(int type, string name, enumCampType Camp)
    {
        msgCreatRole msg = new msgCreatRole();
        msg.job_type = (uint)type;
        msg.name = name;
        msg.camp = Camp;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgCreatRoleRes>();
    }

    /// <summary>
    /// The command string is copied as given with no check. No loading indicator follows.
    /// </summary>
    public void SendGMCmd(string cmd)
    {
        msgUserGmCmd msg = new msgUserGmCmd();
        msg.str = cmd;

        Send(msg);
    }

    /// <summary>
    /// Keys the loading view to msgSetBaseInfoRes after sending the head id.
    /// </summary>
    public void SendSetBaseInfo(int head)
    {
        msgSetBaseInfo msg = new msgSetBaseInfo();
        msg.head = (uint)head;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgSetBaseInfoRes>();
    }

    #region  副本

    /// <summary>
    /// The dungeon id is cast to uint and sent. The loading view waits on msgFightRequestRes.
    /// </summary>
    public void SendFightRequest(int ectypeId)
    {
        msgFightRequest msg = new msgFightRequest();
        msg.ectype_id = (uint)ectypeId;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgFightRequestRes>();
    }
    /// <summary>
    /// Each dictionary entry becomes one MonsterData, so {101:3, 205:1} yields two entries, (101,3)
    /// and (205,1), in the dictionary's enumeration order. An empty dictionary adds none, and a
    /// null one throws at the foreach before anything is sent. The same message object is returned
    /// after Send.
    /// </summary>
    public msgFightEnd SendFightResults(bool win, int rating, int ectypeId, Dictionary<int, int> monsterData, int basePower)
    {
        msgFightEnd msg = new msgFightEnd();
        msg.win = win;
        msg.rating = (uint)rating;
        msg.ectype_id = (uint)ectypeId;
        foreach (var item in monsterData)
        {
            MonsterData monsterdata = new MonsterData();
            monsterdata.monster_id = (uint)item.Key;
            monsterdata.monster_num = (uint)item.Value;
            msg.monster_data.Add(monsterdata);
        }
        // A new ChecKWG is attached before fight_power is written, so basePower always travels in
        // a freshly built check block.
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgFightEndRes>();

        // Returns the message that was just sent, not a reply, so callers can keep the submitted
        // values such as rating and monster counts.
        return msg;
    }
    /// <summary>
    /// Always reports a win and carries no monster data. Instead it fills challenge_fight_info:
    /// expendItems {3001:2} becomes one DropItemInfo with id 3001 and num 2, and listStar [1,0,1]
    /// becomes lst_star 1,0,1 in the same order.
    /// </summary>
    public msgFightEnd SendChallengeFightResults(int rating, int ectypeId, int challengValue, Dictionary<int, int> expendItems, List<int> listStar, int basePower)
    {
        msgFightEnd msg = new msgFightEnd();
        msg.win = true;
        msg.rating = (uint)rating;
        msg.ectype_id = (uint)ectypeId;
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;

        msg.challenge_fight_info = new ChallengeFightInfo();
        msg.challenge_fight_info.challenge_value = (uint)challengValue;
        // The used-item list is replaced with a new empty list right before the loop fills it, so
        // only the entries from expendItems are present.
        msg.challenge_fight_info.lst_use_item = new List<DropItemInfo>();
        foreach (var item in expendItems)
        {
            DropItemInfo useItem = new DropItemInfo();
            useItem.id = (uint)item.Key;
            useItem.num = (uint)item.Value;
            msg.challenge_fight_info.lst_use_item.Add(useItem);
        }
        // The star list object is created here before any star is added. Each int is cast to uint
        // in list order.
        msg.challenge_fight_info.starlist = new ChallengeStarList();
        foreach (var star in listStar)
        {
            msg.challenge_fight_info.starlist.lst_star.Add((uint)star);
        }
        // Shares the msgFightEndRes loading key with SendFightResults. It returns the message
        // after sending it.
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgFightEndRes>();

        return msg;
    }

    #endregion 副本

    #region 猎塔

    /// <summary>
    /// Builds the same msgTowerFight message as SendTowerFight in the later tower region: the floor
    /// is written to curr_layer.
    /// </summary>
    public void SendTowerFightRequest(int floor)
    {
        msgTowerFight msg = new msgTowerFight();
        msg.curr_layer = (uint)floor;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgTowerFightRes>();
    }

    /// <summary>
    /// Sends the finished layer and the win flag. The loading view waits on msgTowerFightEndRes.
    /// </summary>
    public void SendTowerFightEnd(int curLayer, bool IsWin)
    {
        msgTowerFightEnd msg = new msgTowerFightEnd();
        msg.curr_layer = (uint)curLayer;
        msg.win = IsWin;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgTowerFightEndRes>();
    }

    #endregion 猎塔

    #region 法术

    /// <summary>
    /// The gacha type enum is passed through without conversion.
    /// </summary>
    public void SendGacha(enumGachaType enumGachaType)
    {
        msgUserGacha msg = new msgUserGacha();
        msg.type = enumGachaType;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserGachaRes>();
    }
    #endregion

    #region 道具

    /// <summary>
    /// The item methods in this region all build msgUserOperateItem and differ only in the
    /// ItemUseType and the fields set. All of them key the loading view to msgUserOperateItemRes.
    /// </summary>
    public void SendItemCompose(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_SYNTHETIC;
        msg.item_index = (uint)itemIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// This is the one-key variant of the compose request. Only the type constant differs from
    /// SendItemCompose.
    /// </summary>
    public void SendItemComposeFast(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_SYNTHETIC_OneKey;
        msg.item_index = (uint)itemIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// Sets item_num from num. Because a single-argument call such as SendItemUse(5) matches the
    /// one-parameter overload exactly, C# overload resolution picks that overload instead, and
    /// item_num is not set there. This one is reached only when a count is passed.
    /// </summary>
    public void SendItemUse(int itemIndex,int num=1)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_USE;
        msg.item_index = (uint)itemIndex;
        msg.item_num = (uint)num;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// Sends a growth request for the item at itemIndex.
    /// </summary>
    public void SendEquipStr(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_GROWTH;
        msg.item_index = (uint)itemIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// This is the one-key growth variant of SendEquipStr.
    /// </summary>
    public void SendOneKeyEquipStr(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_GROWTH_OneKey;
        msg.item_index = (uint)itemIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// Appends every index as uint in list order. An empty list still sends a message with no
    /// indices, and the loading view still waits on msgFenJieItemRes.
    /// </summary>
    public void SendFenjieItem(List<int> _list)
    {
        msgFenJieItem msg = new msgFenJieItem();
        foreach (int index in _list)
        {
            msg.item_index.Add((uint)index);
        }
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgFenJieItemRes>();
    }

    /// <summary>
    /// Sends an FM request for one item index.
    /// </summary>
    public void SendEquipFm(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_FM;
        msg.item_index = (uint)itemIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// This is the one-key FM variant. The index parameter goes into item_index.
    /// </summary>
    public void SendOnKeyEnchant(int index)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_FM_OneKey;
        msg.item_index = (uint)index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// Returns without sending or showing loading when the array is null or empty. Otherwise each
    /// element is cast to uint and appended.
    /// </summary>
    public void SendAutoSell(int[] itemList)
    {
        if (ArrayHelper.IsNullOrEmpty(itemList))
            return;
        msgAutoSellingItem msg = new msgAutoSellingItem();
        foreach (var item in itemList)
        {
            msg.item_index.Add((uint)item);
        }
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAutoSellingItemRes>();
    }

    /// <summary>
    /// Sends a sell request for a single item index.
    /// </summary>
    public void SendItemSell(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_SELL;
        msg.item_index = (uint)itemIndex;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// This is the one-argument overload selected by SendItemUse(x). It sets only type and
    /// item_index, so item_num keeps the message's default.
    /// </summary>
    public void SendItemUse(int itemIndex)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_USE;
        msg.item_index = (uint)itemIndex;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    /// <summary>
    /// This is the fullest use overload. It also targets a role through role_index and flags the
    /// master role through IsMater.
    /// </summary>
    public void SendItemUse(int itemIndex, int ItemNum, int roleIndex, bool IsMater)
    {
        msgUserOperateItem msg = new msgUserOperateItem();
        msg.type = ItemUseType.ItemUseType_USE;
        msg.item_index = (uint)itemIndex;
        msg.item_num = (uint)ItemNum;
        msg.role_index = (uint)roleIndex;
        msg.master = IsMater;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserOperateItemRes>();
    }

    #endregion


    #region 扫荡
    /// <summary>
    /// 副本扫荡
    /// </summary>
    public void SendFighterSweep(int ectypeId,int num, bool costDimond = false)
    {
        // num goes into count. costDimond defaults to false, so b_diamond is false unless a caller
        // passes true.
        var msg = new msgFighterSweep();
        msg.ectype_id = (uint)ectypeId;
        msg.count = (uint)num;
        msg.b_diamond = costDimond;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgFighterSweepRes>();
    }
    #endregion

    /// <summary>
    /// 技能升级
    /// </summary>
    public void SendSkillUp(bool isMaster, int roleId, int skillId, int Uplv)
    {
        // isMaster is written to the role field and roleId to id. No loading indicator is shown
        // after this request.
        msgUserSkillUp msg = new msgUserSkillUp();
        msg.role = isMaster;
        msg.id = (uint)roleId;
        msg.skill_id = (uint)skillId;
        msg.up_lv = (uint)Uplv;
        Send(msg);
    }


    #region 阵型 
    /// <summary>
    /// Returns silently, with nothing sent and no loading shown, if PlayerData has no role at
    /// heroindex. Otherwise it builds one Formation for team slot arraypos, with b_up set to true,
    /// and attaches the hero's power as currently held locally.
    /// </summary>
    public void SendEctypeOnArray(int arraypos, int formationIndex, int heroindex, bool master = false)
    {
        var ismaster = master;
        var hero = PlayerData.Instance.GetRoleAttribute(heroindex);
        if (hero == null)
            return;
        msgUserSetFormation msg = new msgUserSetFormation();
        msg.b_up = true;
        msg.formation_index = (uint)formationIndex;

        Formation formation = new Formation();
        // b_master comes only from the sign of heroindex and is independent of the master
        // argument. For example, heroindex -2 with master false gives b_master true.
        formation.b_master = (heroindex < 0);
        // With master true, role_index carries the hero's Profession instead of an index. With
        // master false, heroindex is cast directly, so a negative index wraps: -1 becomes
        // 4294967295.
        if (ismaster)
        {
            //这个地方要注意下 对于masterhero 类型传的职业
            formation.role_index = (uint)hero.Profession;

        }
        else
            formation.role_index = (uint)heroindex;

        // The power sent is the value PlayerData holds at call time.
        formation.power = (uint)hero.Power;
        formation.team_pos = (uint)arraypos;

        msg.formation = formation;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserSetFormationRes>();
    }

    /// <summary>
    /// Only team_pos identifies the slot being cleared. b_up false marks removal, and no hero
    /// lookup or guard happens here.
    /// </summary>
    public void SendEctypeOffArray(int formationIndex, int arraypos)
    {
        msgUserSetFormation msg = new msgUserSetFormation();
        msg.b_up = false;
        msg.formation_index = (uint)formationIndex;

        Formation formation = new Formation();
        formation.team_pos = (uint)arraypos;

        msg.formation = formation;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserSetFormationRes>();
    }

    /// <summary>
    /// Selects which formation is in use for the given EFormationType. It shows no loading
    /// indicator.
    /// </summary>
    public void ChoseArray(int formationIndex,EFormationType type)
    {
        msgUserFormationUse msg = new msgUserFormationUse();
        msg.formation_index = (uint)formationIndex;
        msg.type = type;
        Send(msg);
    }

    /// <summary>
    /// Returns without sending if the hero, the item or the item's EquipData is missing. The hero
    /// lookup serves only as a guard, and heroIndex itself is not written to the message.
    /// </summary>
    public void SendEctypeOnEquip(int arrayPos, int heroIndex, int itemIndex, int formationIndex)
    {
        var hero = PlayerData.Instance.GetRoleAttribute(heroIndex);
        if (hero == null)
            return;
        var item = PlayerData.Instance.GetItemFromIndex(itemIndex);
        if (item == null)
            return;
        var equipData = item.EquipData;
        if (equipData == null)
            return;
        var equipType = equipData.EquipType;

        msgUserEquipSet msg = new msgUserEquipSet();
        msg.b_up = true;
        msg.formation_index = (uint)formationIndex;


        Formation formation = new Formation();
        formation.team_pos = (uint)arrayPos;

        var partEquip = new PartsEquip();
        // The equipment type is cast to enumPartsType to name the slot. equip_id receives the
        // inventory index passed in, not a value read from the item.
        partEquip.parts_type = (enumPartsType)equipType;
        partEquip.equip_id = (uint)itemIndex;
        formation.equip_index.Add(partEquip);

        msg.formation = formation;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUserEquipSetRes>();
    }

    /// <summary>
    /// Runs the same three guards as SendEctypeOnEquip, but the PartsEquip sent carries only
    /// parts_type with no equip_id. The slot type alone names what to take off, with b_up set to
    /// false.
    /// </summary>
    public void SendEctypeOffEquip(int arrayPos, int heroIndex, int itemIndex, int formationindex)
    {
        var hero = PlayerData.Instance.GetRoleAttribute(heroIndex);
        if (hero == null)
            return;
        var item = PlayerData.Instance.GetItemFromIndex(itemIndex);
        if (item == null)
            return;
        var equipData = item.EquipData;
        if (equipData == null)
            return;
        var equipType = equipData.EquipType;

        msgUserEquipSet msg = new msgUserEquipSet();
        msg.b_up = false;
        msg.formation_index = (uint)formationindex;


        Formation formation = new Formation();
        formation.team_pos = (uint)arrayPos;

        var partEquip = new PartsEquip();
        partEquip.parts_type = (enumPartsType)equipType;
        formation.equip_index.Add(partEquip);

        msg.formation = formation;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserEquipSetRes>();


    }

    #endregion

    #region 时间刷新副本

    /// <summary>
    /// The dungeon id is sent in msgHardDayReset. The loading view waits on msgHardDayResetRes.
    /// </summary>
    public void SendRefreshEctypeTime(int ectid)
    {
        msgHardDayReset msg = new msgHardDayReset();
        msg.ectype_id = (uint)ectid;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgHardDayResetRes>();
    }
    /// <summary>
    /// Sends an empty world-boss reset request.
    /// </summary>
    public void SendRefreshWorldBossTime()
    {
        msgWorldBossDayReset msg = new msgWorldBossDayReset();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgWorldBossDayResetRes>();
    }
    #endregion

    #region 升星
    /// <summary>
    /// isMaster goes into role and charId into id. This mirrors the field layout of SendSkillUp.
    /// </summary>
    public void SendUserStarUp(bool isMaster, int charId)
    {
        msgUserStarUp msg = new msgUserStarUp();
        msg.id = (uint)charId;
        msg.role = isMaster;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserStarUpRes>();
    }

    #endregion

    #region 竞技场

    /// <summary>
    /// Every arena request in this region fixes rank_type to CharacterOrder.FivePVPOrder. Callers
    /// cannot pick another ranking.
    /// </summary>
    public void RequestArenaRanking()
    {
        msgRequestRanking msg = new msgRequestRanking();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgRequestRankingRes>();
    }

    /// <summary>
    /// Unlike SendEctypeOnArray, role_index here is always heroIndex cast to uint, even for the
    /// master. So heroIndex -1 sends b_master true with role_index 4294967295. It returns silently
    /// when the hero lookup fails.
    /// </summary>
    public void SendMsg_ArenaOnArray(int arrayPos, int heroIndex)
    {
        var hero = PlayerData.Instance.GetRoleAttribute(heroIndex);
        if (hero == null)
            return;
        msgSetJJCTeam msg = new msgSetJJCTeam();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        msg.b_up = true;
        Formation formation = new Formation();
        formation.b_master = (heroIndex < 0);
        formation.role_index = (uint)heroIndex;

        formation.team_pos = (uint)arrayPos;

        msg.pvp_formation.Add(formation);

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSetJJCTeamRes>();
    }

    /// <summary>
    /// Only team_pos is set on the single Formation, with b_up false.
    /// </summary>
    public void SendMsg_ArenaOffArray(int arrayPos)
    {
        msgSetJJCTeam msg = new msgSetJJCTeam();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        msg.b_up = false;
        Formation formation = new Formation();
        formation.team_pos = (uint)arrayPos;

        msg.pvp_formation.Add(formation);

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSetJJCTeamRes>();
    }

    /// <summary>
    /// Carries only the fixed rank type.
    /// </summary>
    public void SendMsg_PVPFightRequest()
    {
        msgPVPFightRequest msg = new msgPVPFightRequest();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgPVPFightRequestRes>();
    }
    /// <summary>
    /// The caller builds the PVPFightRecord, and this method attaches it together with the fight
    /// check value and base power. It returns the sent message.
    /// </summary>
    public msgPVPFightEnd SendMsg_ArenaBattleEnd(PVPFightRecord data, int fightCheck, int basePower)
    {
        msgPVPFightEnd msg = new msgPVPFightEnd();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        msg.pvp_fight_record = data;
        msg.check = (uint)fightCheck;
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgPVPFightEndRes>();

        return msg;
    }

    /// <summary>
    ///竞技场 刷新挑战次数
    /// </summary>
    public void SendMsg_ResetPVPFightTime()
    {
        // Sends a refresh of the arena challenge count for the fixed ranking.
        msgPVPFightTimeRefresh msg = new msgPVPFightTimeRefresh();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgPVPFightTimeRefreshRes>();
    }

    /// <summary>
    /// 刷新竞技场玩家
    /// </summary>
    public void SendMsg_RefreshArenaPlayers()
    {
        // Requests a new set of arena opponents. The loading view waits on msgRankOtherDataRes.
        msgRankOtherData msg = new msgRankOtherData();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgRankOtherDataRes>();
    }

    /// <summary>
    /// Identifies the target by both name and char id. The loading view is keyed to
    /// msgRankOtherDataRes, the same reply type that SendMsg_RefreshArenaPlayers waits on.
    /// </summary>
    public void RequestArenaRevenge(string name, int roleId)
    {
        msgPVPRevengeData msg = new msgPVPRevengeData();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        msg.name = name;
        msg.charid = (uint)roleId;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgRankOtherDataRes>();
    }

    /// <summary>
    /// Sends the same name-plus-id pair as RequestArenaRevenge, but keys the loading view to
    /// msgViewOtherDataRes.
    /// </summary>
    public void RequestViewOtherData(string name, int roleId)
    {
        msgViewOtherData msg = new msgViewOtherData();
        msg.rank_type = CharacterOrder.FivePVPOrder;
        msg.name = name;
        msg.charid = (uint)roleId;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgViewOtherDataRes>();
    }

    #endregion

    #region 商店

    /// <summary>
    /// Requests the contents of the shop named by the enum.
    /// </summary>
    public void SendShopRequest(enumShopType type)
    {
        msgCommShop msg = new msgCommShop();
        msg.shop_type = type;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgCommShopRes>();
    }

    /// <summary>
    /// index selects the item within the chosen shop and is cast to uint.
    /// </summary>
    public void SendShopBuy(enumShopType type, int index)
    {
        msgCommShopBuy msg = new msgCommShopBuy();
        msg.shop_type = type;
        msg.item_index = (uint)index;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgCommShopBuyRes>();
    }

    /// <summary>
    /// Sends msgCommShopbyDiamond but waits on msgCommShopRes, the same reply type as
    /// SendShopRequest.
    /// </summary>
    public void SendShopRefresh(enumShopType type)
    {
        msgCommShopbyDiamond msg = new msgCommShopbyDiamond();
        msg.shop_type = type;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgCommShopRes>();
    }
    #endregion

    #region 任务
    /// <summary>
    /// 领取任务
    /// </summary>
    /// <param name="taskIndex"></param>
    public void SendTaskReceive(int taskIndex)
    {
        // The value passed as taskIndex is written to task_id unchanged, apart from the uint cast.
        msgCompleteTask msg = new msgCompleteTask();
        msg.task_id = (uint)taskIndex;
        Send(msg);


        SceneCommon.Instance.ShowLoading<msgCompleteTaskRes>();
    }
    #endregion

    #region 公会

    /// <summary>
    /// Most guild requests in this region carry at most a name or one id, and each waits on its own
    /// Res or Ack type.
    /// </summary>
    public void SendGuildRequest()
    {
        msgGuildInfo msg = new msgGuildInfo();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildInfoRes>();
    }

    public void SendGuildList()
    {
        msgGuildList msg = new msgGuildList();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildListRes>();
    }

    /// <summary>
    /// The guild name string is sent as given.
    /// </summary>
    public void SendGuildCreate(string guildName)
    {
        msgCreateGuild msg = new msgCreateGuild();
        msg.guild_name = guildName;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgCreateGuildRes>();
    }

    /// <summary>
    /// Applies to join the guild named by the string.
    /// </summary>
    public void SendGuildApply(string guildName)
    {
        msgAddToGuild msg = new msgAddToGuild();
        msg.guild_name = guildName;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAddToGuildRes>();
    }

    /// <summary>
    /// Answers one membership application by character name. This is one of the requests that shows
    /// no loading indicator.
    /// </summary>
    public void SendGuildApplyDeal(bool isAgree, string roleName)
    {
        msgDealApply msg = new msgDealApply();
        msg.agreed = isAgree;
        msg.char_name = roleName;

        Send(msg);
    }

    public void SendGuildDismiss()
    {
        msgDestroyGuild msg = new msgDestroyGuild();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgDestroyGuildRes>();
    }

    public void SendGuildExit()
    {
        msgQuitFromGuild msg = new msgQuitFromGuild();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgQuitFromGuildRes>();
    }

    /// <summary>
    /// The member to remove is named by character name, not by id.
    /// </summary>
    public void SendGuildKick(string charName)
    {
        msgKickingGuildMembers msg = new msgKickingGuildMembers();
        msg.char_name = charName;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgKickingGuildMembersRes>();
    }

    /// <summary>
    /// The enum is written straight to guild_position; the cast to its own type does not change the
    /// value.
    /// </summary>
    public void SendGuildOfficeSet(string charName, enumGuildPosition officeId)
    {
        msgGuildPositionSet msg = new msgGuildPositionSet();
        msg.guild_position = (enumGuildPosition)officeId;
        msg.char_name = charName;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildPositionSetRes>();
    }

    public void SendGuildLevelup()
    {
        msgGuildUp msg = new msgGuildUp();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildUpRes>();
    }

    /// <summary>
    /// Sends the new guild description text.
    /// </summary>
    public void SendGuildDescribe(string describe)
    {
        msgGuildDescribe msg = new msgGuildDescribe();
        msg.describe = describe;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildDescribeRes>();
    }

    public void SendGuildSign()
    {
        msgGuildSign msg = new msgGuildSign();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildSignRes>();
    }

    /// <summary>
    /// The loading view is keyed to msgAckGuildItemList, which follows the Req/Ack naming used by
    /// newer messages.
    /// </summary>
    public void SendGuildItemList()
    {
        msgReqGuildItemList msg = new msgReqGuildItemList();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGuildItemList>();

    }

    /// <summary>
    /// saleId goes into unique_id, and price is cast from int to uint.
    /// </summary>
    public void SendAuctionGuildItem(int saleId, msgReqAuctionGuildItem.AuctionType auctionType, int price)
    {
        msgReqAuctionGuildItem msg = new msgReqAuctionGuildItem();
        msg.unique_id = (uint)saleId;
        msg.auction_type = (msgReqAuctionGuildItem.AuctionType)auctionType;
        msg.price = (uint)price;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckAuctionGuildItem>();
    }

    /// <summary>
    /// Sends the pet index whose hunt reward is being claimed.
    /// </summary>
    public void SendGuildPetReward(int petindex)
    {
        msgGetHuntReward msg = new msgGetHuntReward();
        msg.pet_index = (uint)petindex;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgGetHuntRewardRes>();
    }
    #endregion 公会

    #region 转职
    /// <summary>
    /// The job id goes into the id field.
    /// </summary>
    public void SendChangeJob(int JobId)
    {
        msgChangeJob msg = new msgChangeJob();
        msg.id = (uint)JobId;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgChangeJobRes>();
    }
    #endregion

    #region 公会领地

    public void SendGuildNest()
    {
        msgGuildNestInfo msg = new msgGuildNestInfo();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildNestInfoRes>();
    }
    /// <summary>
    /// Sends the dungeon id of the nest entry to view.
    /// </summary>
    public void SendGuildNestEctype(int ectypeId)
    {
        msgViewGuildNestInfo msg = new msgViewGuildNestInfo();
        msg.ectype_id = (uint)ectypeId;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgViewGuildNestInfoRes>();
    }

    public void SendGuildHireList()
    {
        msgGuildMembersList msg = new msgGuildMembersList();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildMembersListRes>();
    }

    /// <summary>
    /// Appends every hired member id from lst in order. The list is read through AddRange, so it
    /// must not be null.
    /// </summary>
    public void SendGuildFightStart(int ectypeId, List<uint> lst)
    {
        msgGuildNestFight msg = new msgGuildNestFight();
        msg.ectype_id = (uint)ectypeId;
        msg.hire_member_id.AddRange(lst);

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgGuildNestFightRes>();
    }

    /// <summary>
    /// Each GuildNestMonster is converted field by field into a NestMonster (session, position, id,
    /// hp, each cast to uint), preserving list order. For example, 3 monsters yield 3 NestMonster
    /// entries. It returns the sent message.
    /// </summary>
    public msgGuildNestFightEnd SendGuildFightEnd(int ectypeId, List<GuildNestMonster> monsterList, int damage, int basePower)
    {
        msgGuildNestFightEnd msg = new msgGuildNestFightEnd();
        msg.ectype_id = (uint)ectypeId;
        msg.damage = (uint)damage;
        foreach (var item in monsterList)
        {
            NestMonster mon = new NestMonster();
            mon.monster_session = (uint)item.MonsterSession;
            mon.monster_pos = (uint)item.MonsterPos;
            mon.monster_id = (uint)item.MonsterID;
            mon.monster_hp = (uint)item.MonsterHP;
            msg.nest_monster.Add(mon);
        }
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgGuildNestFightEndRes>();

        return msg;
    }

    /// <summary>
    /// 公会排名
    /// </summary>
    public void SendGuildRank(int chapterId)
    {
        // Sends the chapter id whose guild ranking is requested.
        msgGuildRank msg = new msgGuildRank();
        msg.chapter_id = (uint)chapterId;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgGuildRankRes>();
    }

    /// <summary>
    /// Sends the dungeon id whose guild ranking is requested.
    /// </summary>
    public void SendGuildEctypeRank(int ectypeid)
    {
        msgGuildEctypeRank msg = new msgGuildEctypeRank();
        msg.ectype_id = (uint)ectypeid;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGuildEctypeRankRes>();
    }

    /// <summary>
    /// Sends the on/off flag for limiting guild applications.
    /// </summary>
    public void SendGuildApplyLimit(bool limit)
    {
        msgSetAddToGuildType msg = new msgSetAddToGuildType();
        msg.limit = limit;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSetAddToGuildTypeRes>();

    }

    /// <summary>
    /// Takes the level as uint already, so no cast happens here.
    /// </summary>
    public void SendGuildApplyLvLimit(uint lv)
    {
        msgReqSetGuildApplyLv msg = new msgReqSetGuildApplyLv();
        msg.lv = lv;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckSetGuildApplyLv>();
    }
    #endregion

    #region 公会战

    /// <summary>
    /// Sends the chapter id of the guild raid to open.
    /// </summary>
    public void SendOpenGuildRaid(int chapterId)
    {
        msgReqOpenGuildBoss msg = new msgReqOpenGuildBoss();
        msg.chapter_id = (uint)chapterId;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckOpenGuildBoss>();
    }

    /// <summary>
    /// Sends the team id to fight with.
    /// </summary>
    public void SendGuildBossTeamFight(int teamId)
    {
        msgReqGuildBossTeamFight msg = new msgReqGuildBossTeamFight();
        msg.team_id = (uint)teamId;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGuildBossTeamFight>();
    }

    /// <summary>
    /// Sends no loading request. After Send it calls OnClientRaidFightEndRes on the scene's
    /// UI_BattleControl directly, passing jobLocationType. That value is only handed to the UI and
    /// is never written into the message.
    /// </summary>
    public void SendRaidBossFightEnd(int ectypeId, int teamId, JobLocationType jobLocationType, List<SingleGuildBossFightResult> listPlayerResult, List<SingleGuildBossFightResult> listPlayerResultShow, List<SingleGuildBossMonsterDropHp> listMonsterSubHpInfo, int basePower)
    {
        msgNotifyServerGuildBossTeamFightSelfResult msg = new msgNotifyServerGuildBossTeamFightSelfResult();
        msg.ectype_id = (uint)ectypeId;
        msg.team_id = (uint)teamId;
        msg.user_fight_result = listPlayerResult;
        msg.user_fight_result_for_show = listPlayerResultShow;
        msg.monster_drop_hp = listMonsterSubHpInfo;
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;

        Send(msg);

        UI_BattleControl battleControl = SceneSingleton<UI_BattleControl>.Instance;
        // The scene singleton may be null outside battle, so the UI callback runs only when a
        // battle control exists. The message is sent either way.
        if (null != battleControl)
        {
            battleControl.OnClientRaidFightEndRes(jobLocationType);
        }
    }

    #endregion

    #region 猎塔

    /// <summary>
    /// 猎塔 刷新
    /// </summary>
    public void SendTowerRefresh()
    {
        // Sends an empty tower refresh request.
        msgTowerRefresh msg = new msgTowerRefresh();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgTowerRefreshRes>();
    }

    /// <summary>
    /// 猎塔 排名
    /// </summary>
    public void SendTowerRank()
    {
        msgTowerRank msg = new msgTowerRank();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgTowerRankRes>();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetTowerReward()
    {
        // Sends an empty request to claim the tower reward.
        msgGetTowerReward msg = new msgGetTowerReward();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgGetTowerRewardRes>();
    }

    /// <summary>
    /// 猎塔 扫荡
    /// </summary>
    public void SendTowerSweepFight()
    {
        // Sends an empty tower sweep request.
        msgTowerSweepFight msg = new msgTowerSweepFight();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgTowerSweepFightRes>();
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public void SendTowerFight(int floor)
    {
        // Builds exactly what SendTowerFightRequest builds: a msgTowerFight with curr_layer and
        // the same loading key.
        msgTowerFight msg = new msgTowerFight();
        msg.curr_layer = (uint)floor;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgTowerFightRes>();
    }

    #endregion

    #region 邮件

    public void SendMailGetList()
    {
        // Requests the mail list. The loading view waits on msgGetMailListRes.
        msgGetMailList msg = new msgGetMailList();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgGetMailListRes>();
    }

    /// <summary>
    /// Returns without sending when the list is null or empty. Otherwise it copies each id into a
    /// new uint list, for example [7, 12] becoming [7u, 12u]. No loading indicator is shown.
    /// </summary>
    public void SendMailRead(List<int> list)
    {
        if (ListHelper.IsNullOrEmpty(list))
            return;
        List<uint> mailId = new List<uint>();
        for (int i = 0; i < list.Count; i++)
        {
            mailId.Add((uint)list[i]);
        }
        msgReadMail msg = new msgReadMail();
        msg.mail_id = mailId;
        Send(msg);
    }

    /// <summary>
    /// Has no empty check: an empty collection still sends a message with no ids, and a null one
    /// throws at the foreach before Send.
    /// </summary>
    public void SendMailDelete(IList<uint> mailIds)
    {
        msgDelMail msg = new msgDelMail();
        foreach (var mail_id in mailIds)
        {
            msg.mail_id.Add(mail_id);
        }
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgDelMailRes>();
    }

    public void SendMailWrite(string title, string Addressee, string content)
    {
        // Addressee goes into toname. The title and body are sent as given.
        msgSendMail msg = new msgSendMail();
        msg.body = content;
        msg.title = title;
        msg.toname = Addressee;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSendMailRes>();
    }

    #endregion

    #region 世界BOSS
    public void SendRequestWorldBoss()
    {
        // Requests the current world-boss state.
        msgRequestWorldBoss msg = new msgRequestWorldBoss();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgRequestWorldBossRes>();
    }

    public void SendWorldBossRank()
    {
        msgWorldBossRank msg = new msgWorldBossRank();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgWorldBossRankRes>();
    }

    /// <summary>
    /// isCrazy is written to the message's crazy flag.
    /// </summary>
    public void SendWorldBossFight(bool isCrazy)
    {
        msgWorldBossFight msg = new msgWorldBossFight();
        msg.crazy = isCrazy;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgWorldBossFightRes>();
    }

    /// <summary>
    /// The float damage is cast to uint, which drops the fraction, so 1234.9 is sent as 1234. It
    /// returns the sent message.
    /// </summary>
    public msgWorldBossFightEnd SendWorldBossFightEnd(float hp, int fightCheck, int basePower)
    {
        msgWorldBossFightEnd msg = new msgWorldBossFightEnd();
        msg.boss_damage = (uint)hp;
        msg.check = (uint)fightCheck;
        msg.check_wg = new ChecKWG();
        msg.check_wg.fight_power = (uint)basePower;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgWorldBossFightEndRes>();
        return msg;
    }
    #endregion

    #region 聊天
    public void SendChatToMessage(enumChatType type, string target, string content)
    {
        // Sends the chat type, receiver name and content. The loading view waits on
        // msgSendToMessageRes.
        msgSendToMessage msg = new msgSendToMessage();
        msg.chat_type = type;
        msg.receiver_name = target;
        msg.content = content;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSendToMessageRes>();
    }
    #region 喇叭
    /// <summary>
    /// 喇叭
    /// </summary>
    /// <param name="text">话</param>
    public void SendMsgReqHorn(string text)
    {

        // Sends the horn text in content. The loading view waits on msgAckHorn.
        var msg = new msgReqHorn();
        msg.content = text;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckHorn>();
    }

    #endregion 喇叭
    #endregion

    #region 签到
    /// <summary>
    /// 购吉币
    /// </summary>
    public void SendBuyMoney(int Index)
    {
        // Index picks the purchase option and is cast to uint.
        msgSpotGold msg = new msgSpotGold();
        msg.index = (uint)Index;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSpotGoldRes>();

    }

    /// <summary>
    /// 购买体力
    /// </summary>
    public void SendBuyBread(int Index)
    {
        // Index picks the purchase option and is cast to uint. The loading view waits on
        // msgBuyActionRes.
        msgBuyAction msg = new msgBuyAction();
        msg.index = (uint)Index;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgBuyActionRes>();
    }

    /// <summary>
    /// 签到
    /// </summary>
    public void SendSign()
    {
        // Sends an empty sign-in request.
        msgSignIn msg = new msgSignIn();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSignInRes>();

    }

    /// <summary>
    /// 开福袋
    /// </summary>
    public void SendSignBox(int index)
    {
        // The box index is cast to uint and written to box_index.
        msgSignInBox msg = new msgSignInBox();
        msg.box_index = (uint)index;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSignInBoxRes>();
    }
    #endregion

    #region 好友
    /// <summary>
    /// 刷新列表
    /// </summary>
    public void SendRequestFriendList()
    {
        // Requests the friend list.
        RequestUserFriendList msg = new RequestUserFriendList();
        Send(msg);

        SceneCommon.Instance.ShowLoading<RequestUserFriendListRes>();
    }
    /// <summary>
    /// Shows no loading indicator. When charId is omitted it defaults to 0, so only the name
    /// identifies the friend on that path.
    /// </summary>
    public void SendRequestAddFriend(string friendName, int charId = 0)
    {
        RequestAddFriend msg = new RequestAddFriend();
        msg.name = friendName;
        msg.charid = (uint)charId;

        Send(msg);
    }
    /// <summary>
    /// 好友处理
    /// </summary>
    public void SendFriendDispose(string name, bool accept, int id)
    {
        // Accepts or rejects a friend request, identified by both name and id. No loading
        // indicator follows.
        ResponseAddOther msg = new ResponseAddOther();
        msg.accept = accept;
        msg.name = name;
        msg.charid = (uint)id;

        Send(msg);
    }
    /// <summary>
    /// 好友删除
    /// </summary>
    public void SendFriendDelete(string name)
    {
        // Sends a single name in the names field. No loading indicator follows.
        RequestDelFriend msg = new RequestDelFriend();
        msg.names = name;

        Send(msg);
    }

    /// <summary>
    /// 好友推荐
    /// </summary>
    public void SendFriendRecommended()
    {
        // Sends an empty request for friend recommendations.
        FriendRecommended msg = new FriendRecommended();

        Send(msg);
        SceneCommon.Instance.ShowLoading<FriendRecommendedRes>();
    }
    /// <summary>
    /// 好友切磋
    /// </summary>
    public void SendFriendWrestle(int CharId)
    {
        // The friend's char id goes into fd_char_id.
        msgRequestFriendPlay msg = new msgRequestFriendPlay();
        msg.fd_char_id = (uint)CharId;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgRequestFriendPlayRes>();
    }
    #endregion

    #region 特殊存储
    /// <summary>
    /// Stores one key/value pair through msgSetNewbieGuide, with key cast to uint. The tag defaults
    /// to enumNewbieGuideTag_NONE. No loading indicator follows.
    /// </summary>
    public void SendExtraData(int key, string value, enumNewbieGuideTag tag = enumNewbieGuideTag.enumNewbieGuideTag_NONE)
    {
        msgSetNewbieGuide msg = new msgSetNewbieGuide();
        NewbieGuide guide = new NewbieGuide();
        guide.key = (uint)key;
        guide.value = value;
        msg.newbie_guide = guide;
        msg.tag = tag;
        Send(msg);
    }
    #endregion

    #region 解锁
    /// <summary>
    /// 解锁职业
    /// </summary>
    public void SendUnLockJob(int profesion)
    {
        // The profession index goes into job_proindex.
        var msg = new msgUnlockJob();
        msg.job_proindex = (uint)profesion;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUnlockJobRes>();
    }
    /// <summary>
    /// 解锁技能
    /// </summary>
    public void SendUnLockSkill(int jobType)
    {
        // Sends the job type whose skill is to be unlocked.
        var msg = new msgUnlockSkill();
        msg.job_type = (uint)jobType;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgUnlockSkillRes>();
    }
    #endregion

    #region 天赋
    /// <summary>
    /// 天赋技能升级
    /// </summary>
    public void SendUserTalentSkillUp(int skillId, int UpLv)
    {
        // Shows no loading indicator after sending the skill id and level step.
        var msg = new msgUserTalentSkillUp();
        msg.skill_id = (uint)skillId;
        msg.up_lv = (uint)UpLv;
        Send(msg);
    }

    /// <summary>
    /// 设置技能
    /// </summary>
    public void SendSetSkill(int sloteSkill1, int sloteSkill2, int sloteSkill3)
    {
        // Sends all three slot ids together, so each call replaces the full set of three.
        var msg = new msgSetSkill();
        msg.slot_one = (uint)sloteSkill1;
        msg.slot_two = (uint)sloteSkill2;
        msg.slot_three = (uint)sloteSkill3;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgSetSkillRes>();
    }

    #endregion

    #region 活动
    /// <summary>
    /// 领奖
    /// </summary>
    /// <param name="id"></param>
    public void SendReqActivityAward(int id)
    {
        // Sends the activity id whose award is claimed.
        var msg = new msgReqActivityAward();
        msg.id = (uint)id;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckActivityAward>();
    }

    /// <summary>
    /// Sends an empty request whose loading view waits on msgAckActionAward.
    /// </summary>
    public void SendReqActionAward()
    {
        var msg = new msgReqActionAward();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckActionAward>();
    }

    /// <summary>
    /// Sends an empty first-recharge award request.
    /// </summary>
    public void SendReqFirstRechargeAward()
    {
        var msg = new msgReqFirstRechargeAward();

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckFirstRechargeAward>();
    }
    #endregion

    /// <summary>
    /// 中转分解服
    /// </summary>
    public void SendReqDecomposeHero(List<int> list)
    {
        // Copies every role index into a new uint list in order. A null list throws at list.Count,
        // while an empty list sends a message with no indices.
        msgReqDecomposeHero msg = new msgReqDecomposeHero();
        List<uint> roleindex = new List<uint>();
        for (int i = 0; i < list.Count; i++)
        {
            roleindex.Add((uint)list[i]);
        }

        msg.roleindex = roleindex;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckDecomposeHero>();
    }

    #region 阵型魔法
    /// <summary>
    /// 一键魔法
    /// </summary>
    /// <param name="formationIndex"></param>
    /// <param name="HeroIndex"></param>
    /// <param name="ismaster"></param>
    public void SendMsgOneKeyFM(int formationIndex, int HeroIndex, bool ismaster)
    {
        // Sends the formation index, the role index and the master flag together.
        msgReqOneKeyFM msg = new msgReqOneKeyFM();
        msg.formationIndex = (uint)formationIndex;
        msg.roleIndex = (uint)HeroIndex;
        msg.bMaster = ismaster;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckOneKeyFM>();
    }
    #endregion
    #region 宠物
    /// <summary>
    /// 公会宠物上阵
    /// </summary>
    /// <param name="downIndex"></param>
    /// <param name="upIndex"></param>
    public void SendUpDownGuildPet(int downIndex, int upIndex)
    {
        // Sends both the index being taken down and the index being put up in one message, for the
        // guild pet version.
        var msg = new msgReqUpDownGuildPet();
        msg.down_pet_index = (uint)downIndex;
        msg.up_pet_index = (uint)upIndex;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckUpDownGuildPet>();
    }
    /// <summary>
    /// 宠物上阵
    /// </summary>
    /// <param name="downIndex"></param>
    /// <param name="upIndex"></param>
    public void SendUpDownPet(int downIndex, int upIndex)
    {
        // Uses the same down/up pair as SendUpDownGuildPet, but with the player pet message and
        // reply type.
        var msg = new msgReqUpDownPet();
        msg.down_pet_index = (uint)downIndex;
        msg.up_pet_index = (uint)upIndex;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckUpDownPet>();
    }

    /// <summary>
    /// 喂宠物
    /// </summary>
    /// <param name="petIndex"></param>
    /// <param name="itemIndex"></param>
    public void SendFeedPet(int petIndex, int itemIndex)
    {
        // itemIndex is written to food_pos. No loading indicator follows.
        var msg = new msgReqFeedPet();
        msg.pet_index = (uint)petIndex;
        msg.food_pos = (uint)itemIndex;
        Send(msg);
    }

    /// <summary>
    /// 宠物抚摸
    /// </summary>
    /// <param name="petIndex"></param>
    public void SendTouchPet(int petIndex)
    {
        // Sends the pet index for a touch action.
        var msg = new msgReqTouchPet();
        msg.pet_index = (uint)petIndex;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckTouchPet>();
    }

    /// <summary>
    /// 宠物探险
    /// </summary>
    /// <param name="petIndex"></param>
    public void SendSeekPet(int petIndex)
    {
        // Sends the pet index for an explore action.
        var msg = new msgReqSeekPet();
        msg.pet_index = (uint)petIndex;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckSeekPet>();
    }
    #endregion

    #region  CD-KEY

    public void SendCDKey(string value)
    {
        // The code string is sent as entered.
        var msg = new msgReqCodeAward();
        msg.code = value;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckCodeAward>();
    }

    #endregion

    #region 变身
    public void SendChangeShowWing()
    {
        // Sends an empty request to change the shown wing.
        var msg = new msgReqChangeShowWing();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckChangeShowWing>();
    }

    #endregion

    #region  
    public void SendChangeDecharation(string value)
    {
        // Always sends exactly one declaration, with its type fixed to DeclarationType_BOSS.
        var declaration = new CharDeclaration();
        declaration.type = DeclarationType.DeclarationType_BOSS;
        declaration.text = value;

        var msg = new msgSetDeclaration();
        msg.char_declaration.Add(declaration);

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgSetDeclarationRes>();
    }
    #endregion

    #region
    /// <summary>
    /// 领取星级奖励
    /// </summary>
    public void SendReqStarAward(int index)
    {
        // The chapter star award index is cast to uint.
        var msg = new msgReqChapterStarAward();
        msg.index = (uint)index;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckChapterStarAward>();
    }
    #endregion

    #region
    public void SendReqRankInfo(EOrderType type)
    {
        // The ranking type enum is passed through to eOrderType.
        var msg = new msgReqOrderInfo();
        msg.eOrderType = type;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckOrderInfo>();
    }

    public void SendSetHeadFrame(int frameId)
    {
        // Sends the frame id in head_frame.
        var msg = new msgReqSetHeadFrame();
        msg.head_frame = (uint)frameId;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckSetHeadFrame>();
    }
    #endregion

    #region 公会战2.0

    /// <summary>
    /// 公会战团队贡献列表
    /// </summary>
    public void ReqGuildContributeList()
    {
        // Sends an empty request for the guild-war contribution list.
        var msg = new msgReqGuildBossContributionList();

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckGuildBossContributionList>();
    }

    /// <summary>
    /// 公会战团队列表
    /// </summary>
    public void ReqGuildBossRaidTeamList()
    {
        // Sends an empty request for the guild-war team list.
        var msg = new msgReqGuildBossTeamList();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGuildBossTeamList>();
    }

    /// <summary>
    /// 请求创建公会战团队
    /// </summary>
    public void ReqCreatBossRaidTeam(string name)
    {
        // Sends the team name for a new guild-war team.
        var msg = new msgReqCreateGuildBossTeam();
        msg.team_name = name;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckCreateGuildBossTeam>();
    }

    /// <summary>
    /// 进入公会战
    /// </summary>
    public void ReqEnterGuildBossTeam(uint id)
    {
        // The team id is already uint, so it is passed through.
        var msg = new msgReqEnterGuildBossTeam();
        msg.team_id = id;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEnterGuildBossTeam>();
    }

    /// <summary>
    /// 离开公会战
    /// </summary>
    public void ReqLeaveGuildBossTream(uint id)
    {
        // Uses the same uint team id as ReqEnterGuildBossTeam, with the exit message and reply
        // type.
        msgReqExitGuildBossTeam msg = new msgReqExitGuildBossTeam();
        msg.team_id = id;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckExitGuildBossTeam>();
    }


    #endregion

    #region
    public void SendForge(int itemId, List<uint> list)
    {
        // item_index receives the list argument itself rather than elements appended one by one.
        var msg = new msgUserForging();
        msg.item_id = (uint)itemId;
        msg.item_index = list;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgUserForgingRes>();
    }
    #endregion

    #region
    public void SnedKickGuildBossMember(int teamid, int userid)
    {
        // Both ids are cast from int to uint.
        var msg = new msgReqKickGuildBossTeamMember();
        msg.team_id = (uint)teamid;
        msg.user_id = (uint)userid;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckKickGuildBossTeamMember>();
    }

    #endregion

    #region
    /// <summary>
    /// Event award requests in this region share the fields eventID, awardID and chooseItemID.
    /// ChooseID defaults to 0 when no item choice is made.
    /// </summary>
    public void SendReqGetEventAward(int EventID, int AwardID, int ChooseID = 0)
    {
        msgReqGetEventAward msg = new msgReqGetEventAward();
        msg.awardID = (uint)AwardID;
        msg.eventID = (uint)EventID;
        msg.chooseItemID = (uint)ChooseID;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckGetEventAward>();
    }

    /// <summary>
    /// Same three fields as SendReqGetEventAward, in the newbie-growth event message.
    /// </summary>
    public void SendReqGetEventNewbieGrowAward(int EventID, int AwardID, int ChooseID = 0)
    {
        msgReqGetEventNewbieGrowAward msg = new msgReqGetEventNewbieGrowAward();
        msg.awardID = (uint)AwardID;
        msg.eventID = (uint)EventID;
        msg.chooseItemID = (uint)ChooseID;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckGetEventNewbieGrowAward>();
    }
    /// <summary>
    /// Same three fields again, for the arena event award.
    /// </summary>
    public void SendReqGetJJcAward(int EventID, int AwardID, int ChooseID = 0)
    {
        msgReqGetEventJJCAward msg = new msgReqGetEventJJCAward();
        msg.awardID = (uint)AwardID;
        msg.eventID = (uint)EventID;
        msg.chooseItemID = (uint)ChooseID;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckGetEventJJCAward>();
    }

    /// <summary>
    /// Takes AwardID before EventID, the reverse of SendReqGetEventAward, so positional callers
    /// must swap accordingly. ChooseID has no default here.
    /// </summary>
    public void SendReqEventSign(int AwardID, int EventID, int ChooseID)
    {
        msgReqEventSign msg = new msgReqEventSign();
        msg.awardID = (uint)AwardID;
        msg.eventID = (uint)EventID;
        msg.chooseItemID = (uint)ChooseID;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEventSign>();
    }

    /// <summary>
    /// Sends only the event id.
    /// </summary>
    public void SendReqEventBuyFund(int EventID)
    {
        msgReqEventBuyFund msg = new msgReqEventBuyFund();
        msg.eventID = (uint)EventID;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEventBuyFund>();
    }
    /// <summary>
    /// 限时礼包领取奖励
    /// </summary>
    /// <param name="id"></param>
    /// <param name="index"></param>
    /// <param name="chooseitem"></param>
    public void SendReqEventGetLimitBox(int id, int index, int chooseitem = 0)
    {
        // id becomes eventID and index becomes awardID. The loading view is keyed to
        // msgAckEventGetEventBox.
        msgReqEventGetLimitBox msg = new msgReqEventGetLimitBox();
        msg.awardID = (uint)index;
        msg.eventID = (uint)id;
        msg.chooseItemID = (uint)chooseitem;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEventGetEventBox>();
    }
    /// <summary>
    /// 限时礼包领取次数
    /// </summary>
    /// <param name="eventid"></param>
    /// <param name="index"></param>
    public void SendReqEventLimitBoxNum(int eventid, int index)
    {
        // The field mapping matches SendReqEventGetLimitBox, but without a choice id.
        msgReqEventLimitBoxNum msg = new msgReqEventLimitBoxNum();
        msg.eventID = (uint)eventid;
        msg.awardID = (uint)index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEventLimitBoxNum>();
    }

    public void SendReqUserEventJJCRank(int id)
    {
        // Sends the event id whose arena ranking is requested.
        var msg = new msgReqUserEventJJCRank();
        msg.eventID = (uint)id;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckUserEventJJCRank>();
    }

    public void SendReqEventGetOnlineTimeAward(int EventID, int AwardIID, int chooseID = 0)
    {
        // Same field layout as SendReqGetEventAward, with the online-time message.
        msgReqEventGetOnlineTimeAward msg = new msgReqEventGetOnlineTimeAward();
        msg.eventID = (uint)EventID;
        msg.awardID = (uint)AwardIID;
        msg.chooseItemID = (uint)chooseID;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEventGetOnlineTimeAward>();
    }

    #endregion

    #region 活动
    public void SendReqVipLvAward(int AwardID)
    {
        // Sends only the award id for the VIP level reward.
        msgReqGetVipLvAward msg = new msgReqGetVipLvAward();
        msg.awardID = (uint)AwardID;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckGetVipLvAward>();
    }
    #endregion

    #region 宠物
    public void SendInitPet()
    {
        // Sends an empty pet initialisation request with no loading indicator.
        msgReqInitPet msg = new msgReqInitPet();

        Send(msg);
    }
    #endregion

    #region
    public void SendMsgWorldChat()
    {
        // Sends an empty world-chat message with no loading indicator.
        msgWorldChat msg = new msgWorldChat();
        Send(msg);
    }
    #endregion

    #region 

    public void SendmsgReqRaceInfo(bool yesterday)
    {
        // The yesterday flag chooses which day's race info is asked for.
        var msg = new msgReqRaceInfo();
        msg.yesterday = yesterday;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckRaceInfo>();
    }

    public void SendReqBetRace(uint index)
    {
        // The race index is already uint and is sent unchanged.
        var msg = new msgReqBetRace();
        msg.raceIndex = index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckBetRace>();
    }

    #endregion

    #region 月卡
    public void SendMsgReceiveMonthCard()
    {
        // Sends an empty month-card claim with no loading indicator.
        var msg = new msgReqNormalMonthCardAward();
        Send(msg);
    }
    #endregion

    #region

    public void SendMsgReqPriaseTrample(string name, bool IsPraise, uint chaid)
    {
        // lasttime is always sent as 0. The target is named by both name and char id, and IsPraise
        // goes into praise.
        var msg = new msgReqPriaseTrample();
        msg.name = name;
        msg.praise = IsPraise;
        msg.lasttime = 0;
        msg.charid = chaid;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckPraiseTrample>();
    }

    #endregion

    #region

    public void SendmsgReqGuildApplyLv(uint guildid)
    {
        // Sends the guild id whose application level is requested.
        var msg = new msgReqGuildApplyLv();
        msg.guildID = guildid;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGuildApplyLv>();
    }

    #endregion

    /// <summary>
    /// 领取月返现
    /// </summary>
    public void SendMsgReqPayRebate()
    {
        // Reads the platform account from PlatformFactory.User.MosaicUid and the role id from
        // PlayerData at call time. The loading view is keyed to msgtoGameNotifyPayReturn.
        var msg = new msgGetPayReturn();
        msg.platform_account = PlatformFactory.User.MosaicUid;
        msg.charid = (uint)PlayerData.Instance.RoleID;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgtoGameNotifyPayReturn>();
    }

    public void SendWorldBossBuff(int skillid)
    {
        // The skillid argument is written to buff_id.
        var msg = new msgWorldBossBuff();
        msg.buff_id = (uint)skillid;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgWorldBossBuffRes>();
    }

    #region

    public void SendmsgReqArchievementReach(uint achievementID, uint formationIndex, uint Proindex, uint ItemIndex, List<uint> lstItemIndex, uint petID, uint ProType, uint proID = 0, bool Master = false)
    {
        // Copies the scalar ids one to one, and appends lstItemIndex with AddRange, so that list
        // must not be null. proID defaults to 0 and Master to false.
        var msg = new msgReqArchievementReach();
        msg.formation_index = formationIndex;
        msg.grid = ItemIndex;
        msg.id = achievementID;
        msg.lstgrid.AddRange(lstItemIndex);
        msg.pet_id = petID;
        msg.pro_type = ProType;
        msg.proindex = Proindex;
        msg.pro_id = proID;
        msg.master = Master;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckArchievementReach>();
    }

    public void SendmsgReqGradeShopAward(uint id)
    {
        // Sends the grade shop award id.
        var msg = new msgReqGradeShopAward();
        msg.id = id;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGradeShopAward>();
    }

    #endregion

    #region 采矿
    //采矿请求
    public void SendmsgReqProduceInfo()
    {
        // Sends an empty request for production info.
        var msg = new msgReqProduceInfo();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckProduceInfo>();
    }

    //采矿主界面
    public void SendmsgReqMineInfo()
    {
        // Sends an empty request for the mine overview.
        msgReqMineInfo msg = new msgReqMineInfo();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckMineInfo>();
    }

    //购买体力
    public void SendmsgReqBuyProduceEnergy()
    {
        // Sends an empty request to buy production energy.
        msgReqBuyProduceEnergy msg = new msgReqBuyProduceEnergy();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckBuyProduceEnergy>();
    }

    //请求采集
    public void SendmsgReqMine(uint _Index)
    {
        // The grid number to mine is already uint.
        msgReqMine msg = new msgReqMine();
        msg.gridNum = _Index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckMine>();
    }
    #endregion

    #region 合成

    public void SendmsgReqComposeInfo()
    {
        // Sends an empty request for compose info.
        msgReqComposeInfo msg = new msgReqComposeInfo();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckComposeInfo>();
    }
    public void SendmsgReqCompose(uint id, List<uint> lst)
    {
        // Appends every grid index from lst, which must not be null because AddRange reads it.
        msgReqCompose msg = new msgReqCompose();
        msg.itemid = id;
        msg.lstgrid.AddRange(lst);
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckCompose>();
    }
    #endregion

    #region
    public void SendMsgCampInfo()
    {
        // Sends an empty request for camp info.
        var msg = new msgCampInfo();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgCampInfoRes>();
    }
    #endregion

    #region
    public void SendMsgCampJoin()
    {
        // Sends an empty camp join request.
        var msg = new msgCampJoin();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgCampJoinRes>();
    }
    #endregion

    #region
    public void SendMsgCampMove(int index)
    {
        // The target position is cast to uint.
        var msg = new msgCampMove();
        msg.pos = (uint)index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgCampMoveRes>();
    }
    #endregion

    #region
    public void SendMsgReqPosInfo(int index)
    {
        // Asks for the info of one position, cast to uint.
        var msg = new msgReqPosInfo();
        msg.pos = (uint)index;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgReqPosInfoRes>();
    }

    #endregion 区域战

    #region /全体人
    public void SendMsgReqCampAllPlay()
    {
        // Sends an empty request covering all camp players.
        var msg = new msgReqCampAllPlay();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgReqCampAllPlayRes>();
    }
    #endregion

    #region
    public void SendMsgExitCampFight()
    {
        // Sends the camp-fight exit with no loading indicator.
        var msg = new msgExitCampFight();
        Send(msg);
    }
    #endregion

    #region 复活
    public void SendMsgReqCampFuhuot()
    {
        // Sends an empty camp revive request.
        var msg = new msgReqCampFuhuo();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgReqCampFuhuoRes>();
    }
    #endregion

    #region 战圣光复

    public void SendMsgReqCampAction()
    {
        // Sends an empty camp action request.
        var msg = new msgReqCampAction();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgReqCampActionRes>();
    }

    #endregion

    #region 宝石

    public void SendmsgReqEquipJewel(uint heroindex, uint jewelid, bool master = false)
    {
        // The jewel requests in this region put the hero index into id and use master to mark the
        // master role. master defaults to false.
        var msg = new msgReqEquipJewel();
        msg.id = heroindex;
        msg.jewelID = jewelid;
        msg.master = master;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEquipJewel>();
    }

    public void SendmsgReqUnEquipJewel(uint heroindex, uint jewelid, bool master = false)
    {
        // Takes the same three values as SendmsgReqEquipJewel, with the unequip message.
        var msg = new msgReqUnEquipJewel();
        msg.id = heroindex;
        msg.jewelID = jewelid;
        msg.master = master;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckUnEquipJewel>();
    }

    public void SendmsgReqStrJewel(uint heroindex, uint jewelid, bool master = false, bool oneKey = false)
    {
        // oneKey defaults to false, which sends a single strengthen step unless the caller opts
        // in.
        var msg = new msgReqStrJewel();
        msg.id = heroindex;
        msg.jewelID = jewelid;
        msg.onekey = oneKey;
        msg.master = master;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckStrJewel>();
    }

    public void SendmsgReqWashJewel(uint heroindex, uint jewelid, bool master, WashJewelType type)
    {
        // Unlike the other jewel fields, the jewel id field here is named JewelID. The wash type
        // enum is passed through.
        var msg = new msgReqWashJewel();
        msg.id = heroindex;
        msg.JewelID = jewelid;
        msg.master = master;
        msg.type = type;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckWashJewel>();
    }

    public void SendmsgReqSaveWashJewel(uint heroindex, uint jewelid, bool master = false)
    {
        // Sends the same identifying fields as the wash request, without a type.
        var msg = new msgReqSaveWashJewel();
        msg.id = heroindex;
        msg.JewelID = jewelid;
        msg.master = master;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckSaveWashJewel>();
    }

    public void SendmsgReqRecoinJewel(uint heroindex, uint jewelid, bool master = false)
    {
        // Sends hero index, jewel id and master flag.
        var msg = new msgReqRecoinJewel();
        msg.id = heroindex;
        msg.JewelID = jewelid;
        msg.master = master;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckRecoinJewel>();
    }

    public void SendmsgReqFuseJewel(uint heroindex, uint jewelid, bool master, uint _index)
    {
        // _index goes into grid_id.
        var msg = new msgReqFuseJewel();
        msg.id = heroindex;
        msg.JewelID = jewelid;
        msg.master = master;
        msg.grid_id = _index;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckFuseJewel>();
    }

    #endregion

    #region 活动
    public void SendmsgReqGetNewActivityAward(int index)
    {
        // Sends the award index for the new activity.
        var msg = new msgReqGetNewActivityAward();
        msg.index = (uint)index;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGetNewActivityAward>();
    }

    public void SendmsgReqNewActivityInfo()
    {
        // Sends an empty request for new activity info.
        var msg = new msgReqNewActivityInfo();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckNewActivityInfo>();
    }

    public void SendmsgReqBuyPartyFund(int type)
    {
        // The fund type is cast to uint.
        var msg = new msgReqBuyPartyFund();
        msg.type = (uint)type;

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckBuyPartyFund>();
    }
    #endregion

    public void SendmsgWexin()
    {
        // Sends an empty request and waits on msgWexinRes.
        var msg = new msgWexin();
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgWexinRes>();
    }

    #region 游客转账号
    public void SendRegisterPlatform(string bindName,string platformAccount,string platformPassWord,string deviceNumber,string passWordBack,bool oneKey = false,bool isLock = false)
    {
        // Copies every binding field as given. oneKey and isLock default to false.
        var msg = new msgBindPlatform();
        msg.bind_name= bindName;
        msg.platform_account= platformAccount;
        msg.platform_pass_word= platformPassWord;
        msg.device_number= deviceNumber;
        msg.pass_word_back= passWordBack;
        msg.one_key=oneKey;
        msg.is_lock=isLock;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgBindPlatformRes>();

    }
    #endregion

    #region
    public void SendmsgReqGuildBossTeamNum()
    {
        // Sends an empty request with no loading indicator.
        var msg = new msgReqGuildBossTeamNum();
        Send(msg);
    }
    #endregion

    #region 公会弹劾
    public void SendmsgReqGuildImpeach()
    {
        // Sends an empty impeach request.
        var msg = new msgReqGuildImpeach();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckGuildImpeach>();
    }
    #endregion

    #region 正弦心跳
    public void SendMsgReqSendHttps(string uniqueID, string url, string content, msgReqSendHttps.Method method)
    {
        // Packs an id, url, body and method enum into one message for the server. The loading view
        // waits on msgAckSendHttps.
        var msg = new msgReqSendHttps();
        msg.uniqueID = uniqueID;
        msg.url = url;
        msg.content = content;
        msg.method = method;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckSendHttps>();

    }
    #endregion

    #region

    public void SendMsgEngagementHelp()
    {
        // Requests in this region carry no fields apart from the fight-end call, and each waits on
        // its own Ack type.
        var msg = new msgReqEngagementHelp();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEngagementHelp>();

    }

    public void SendMsgEngagementData()
    {
        // Sends an empty engagement data request.
        var msg = new msgReqEngagementData();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEngagementData>();

    }


    public void SendMsgEngagementFight()
    {
        // Sends an empty engagement fight request.
        var msg = new msgReqEngagementFight();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEngagementFight>();

    }

    public void SendMsgEngagementFightEnd(uint checknum, bool win)
    {
        // checknum is written to checkRandom beside the win flag.
        var msg = new msgReqEngagementFightEnd();
        msg.checkRandom = checknum;
        msg.win = win;
        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEngagementFightEnd>();

    }
    public void SendMsgEngagementChangeData()
    {
        // Sends an empty request to change engagement data.
        var msg = new msgReqEngagementChangeData();

        Send(msg);
        SceneCommon.Instance.ShowLoading<msgAckEngagementChangeData>();

    }
    #endregion

    #region 符文

    public void SendmsgReqCompoundRelic(List<uint> index, uint HeroIndex, uint itemid, bool master = false)
    {
        // gridid receives the index list itself. HeroIndex goes into id.
        var msg = new msgReqCompoundRelic();
        msg.gridid = index;
        msg.id = HeroIndex;
        msg.itemid = itemid;
        msg.master = master;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckCompoundRelic>();
    }

    public void SendmsgReqStrRelic(uint heroIndex, uint itemid, uint grid, bool master, uint level)
    {
        // grid is written to strid and level to uplv. No loading indicator is shown.
        var msg = new msgReqStrRelic();
        msg.id = heroIndex;
        msg.itemid = itemid;
        msg.master = master;
        msg.strid = grid;
        msg.uplv = level;

        Send(msg);
    }

    public void SendmsgReqUnEquipRelic(uint heroIndex, uint itemid, bool master = false)
    {
        // Sends hero index, item id and master flag.
        var msg = new msgReqUnEquipRelic();
        msg.id = heroIndex;
        msg.itemid = itemid;
        msg.master = master;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckUnEquipRelic>();
    }

    public void SendmsgReqEquipRelic(uint grid, uint heroindex, bool master = false)
    {
        // grid goes into gridid and heroindex into id.
        var msg = new msgReqEquipRelic();
        msg.gridid = grid;
        msg.id = heroindex;
        msg.master = master;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckEquipRelic>();
    }

    #endregion

    public void SendMsgBillOrder(string channel, int roleId, string orderId, string productId)
    {
        // Copies the channel, role id (cast to uint), order id and product id. No loading
        // indicator follows.
        var msg = new msgBillOrder();
        msg.channel = channel;
        msg.char_id = (uint)roleId;
        msg.order = orderId;
        msg.productid = productId;

        Send(msg);
    }


    public void SendMsgChalle()
    {

        // Sends an empty request for challenge subtypes.
        msgReqChallengeSubtype msg = new msgReqChallengeSubtype();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckChallengeSubtype>();

    }


    public void SendMsgChallengeOrderInfo(int subType)
    {

        // The subtype is cast to uint.
        msgReqChallengeOrderInfo msg = new msgReqChallengeOrderInfo();
        msg.subtype = (uint)subType;
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckChallengeOrderInfo>();

    }

    public void SendMsgReqChallengeSelfRank()
    {

        // Sends an empty request for the player's own challenge rank.
        msgReqChallengeSelfRank msg = new msgReqChallengeSelfRank();
        Send(msg);

        SceneCommon.Instance.ShowLoading<msgAckChallengeSelfRank>();

    }

    public void SendmsgChangeName(int itemindex, string name)
    {
        // The index of the item consumed for renaming goes in with the new name.
        msgChangeName msg = new msgChangeName();
        msg.item_index = (uint)itemindex;
        msg.new_name = name;

        Send(msg);

        SceneCommon.Instance.ShowLoading<msgChangeNameRes>();
    }
}
