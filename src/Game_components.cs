/*
 * Turns static config from DataLoad and server messages from clientmsg into plain client-side
 * state, and adds two scene MonoBehaviours. Guild nest state is nested: a GuildNestChapter keys
 * GuildNestEctype objects by ectype id, and each ectype holds GuildNestMonster entries tagged with
 * a session (wave) and a position. The progress, session and completion queries compare that live
 * state against the config HP and monster lists fetched again from the DataLoad singleton on every
 * call. CFormation groups a hero's equipped items by set id, looking heroes and items up in a
 * player object. CitySceneSetting applies fog and lightmaps each time it is enabled, and
 * CreateRoleAvtarControl builds a level-1 preview hero and steps through a skill showcase one call
 * at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// State of one guild nest dungeon: which member is in it, whether it is fully killed, and the
/// monsters of its three sessions.
/// </summary>
public     class GuildNestEctype
{
    public int EctypeID;
    public bool Complete;
    public string CurrMemberName = string.Empty;
    /// <summary>
    /// Stays DateTime.MinValue until the server constructor fills it.
    /// </summary>
    public DateTime CurrMemberTime = DateTime.MinValue;
    public List<GuildNestMonster> MonsterList = new List<GuildNestMonster>();

    /// <summary>
    /// Builds the list from config, appending sessions 1, 2 and 3 in order, so the list is grouped
    /// by session; a session with no config list adds nothing because GenerateMonster returns an
    /// empty list.
    /// </summary>
    public GuildNestEctype(Ectype ectype)
    {
        this.EctypeID = ectype.ectypeId;

        this.MonsterList.AddRange(GenerateMonster(1, ectype.GetMonsterListFromSession(1), ectype.GetMonsterLevelFromSession(1)));               //第一波
        this.MonsterList.AddRange(GenerateMonster(2, ectype.GetMonsterListFromSession(2), ectype.GetMonsterLevelFromSession(2)));               //第二波
        this.MonsterList.AddRange(GenerateMonster(3, ectype.GetMonsterListFromSession(3), ectype.GetMonsterLevelFromSession(3)));               //第三波
    }

    /// <summary>
    /// Builds from a server message, taking the completion flag, the current member and the monster
    /// states as sent.
    /// </summary>
    public GuildNestEctype(global::clientmsg.NestEctype ectype)
    {
        this.EctypeID = (int)ectype.ectype_id;
        this.Complete = ectype.complete_kill;
        this.CurrMemberName = ectype.curr_member_name;
        this.CurrMemberTime = DateTimeHelper.FromTimestamp(ectype.curr_member_time);

        foreach (var monster in ectype.nest_monster)
        {
            this.MonsterList.Add(new GuildNestMonster(monster));
        }
    }

    /// <summary>
    /// Linear search in list order that returns the first monster matching both session and
    /// position, or null if none matches; if a pair appears twice, the first one wins.
    /// </summary>
    public GuildNestMonster GetMonsterFromSessionPos(int session, int pos)
    {
        foreach (var monster in this.MonsterList)
        {
            if (monster.MonsterSession == session && monster.MonsterPos == pos)
            {
                return monster;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first monster in list order whose MonsterID equals bossId, or null; lists built
    /// from config put session 1 first.
    /// </summary>
    public GuildNestMonster GetMonsterFromID(int bossId)
    {
        foreach (var monster in this.MonsterList)
        {
            if (monster.MonsterID == bossId)
            {
                return monster;
            }
        }

        return null;
    }

    /// <summary>
    /// Fraction of the ectype's total HP already removed, from 0 to 1. The maximum comes from
    /// config, summed over every session as hp + hpAdd * session level. Example: two monsters with
    /// hp 100, hpAdd 10 and level 2 give 120 each, so maxHP is 240; if 60 HP remains in the list,
    /// the result is 1 - 60/240 = 0.75. With no config, it reports 1 (finished).
    /// </summary>
    public float Progress
    {
        get
        {
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(this.EctypeID);

            if (ectype == null)
            {
                return 1.0f;
            }

            int maxHP = 0;

            foreach (var session in ectype.SessionMonster)     //计算最大HP
            {
                foreach (var monster in session.Value)
                {
                    maxHP += monster.Value.hp + monster.Value.hpAdd * ectype.GetMonsterLevelFromSession(session.Key);
                }
            }

            // Raises a zero or negative total to 1 so the division below cannot divide by zero;
            // positive totals pass unchanged.
            maxHP = Mathf.Clamp(maxHP, 1, maxHP);

            int curHP = 0;

            foreach (var monster in this.MonsterList)      //计算当前HP
            {
                // Only positive HP is summed, so dead monsters at zero or below cannot lower the
                // remaining total.
                if (monster.MonsterHP > 0)
                {
                    // MonsterHP is truncated to int before it is added.
                    curHP += (int)monster.MonsterHP;
                }
            }

            return 1.0f - (float)curHP / (float)maxHP;
        }
    }

    /// <summary>
    /// Current wave: the first session from 1 to 3 that still has a config monster whose matching
    /// nest monster has HP above 0. If nothing is alive, it returns the number of config sessions,
    /// for example 3. It returns 0 if the config is missing.
    /// </summary>
    public int Session
    {
        get
        {
            Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(this.EctypeID);

            if (ectype == null)
            {
                return 0;
            }

            for (int i = 1; i < 4; i++)
            {
                Dictionary<int, Monster> oneMonsterList = ectype.GetMonsterListFromSession(i);      //得到当前轮的怪物列表

                if (oneMonsterList == null)
                {
                    continue;
                }

                foreach (var monster in oneMonsterList)
                {
                    // Config positions with no matching nest monster are skipped, so they never
                    // count as alive.
                    GuildNestMonster nestMonster = this.GetMonsterFromSessionPos(i, monster.Key);

                    if (nestMonster != null && nestMonster.MonsterHP > 0)
                    {
                        return i;
                    }
                }
            }

            return ectype.SessionMonster.Count;
        }
    }

    /// <summary>
    /// Fraction of one monster's HP lost. A monster absent from the list counts as 1 (gone), and
    /// missing config counts as 0. Example: hp 200, hpAdd 20 and session level 3 give a maximum of
    /// 260; with 65 HP left, the result is 1 - 65/260 = 0.75.
    /// </summary>
    public float MonsterProgress(int session, int pos)
    {
        GuildNestMonster nestMonster = this.GetMonsterFromSessionPos(session, pos);

        if (nestMonster == null)
        {
            return 1.0f;
        }

        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(this.EctypeID);

        if (ectype == null)
        {
            return 0.0f;
        }

        Monster csvMonster = ectype.GetMonsterFromSessionPos(session, pos);

        if (csvMonster == null)
        {
            return 0.0f;
        }

        // MonsterHP is cast to int first, so any fractional HP is dropped before the division.
        return 1.0f - ((float)(int)nestMonster.MonsterHP / (float)(csvMonster.hp + ectype.GetMonsterLevelFromSession(session) * csvMonster.hpAdd));
    }

    /// <summary>
    /// Wraps each config entry of one session into a GuildNestMonster, using the dictionary key as
    /// the position and tagging it with the session and level; a null config list yields an empty
    /// list.
    /// </summary>
    private List<GuildNestMonster> GenerateMonster(int session, Dictionary<int, Monster> monsterList, int level)
    {
        List<GuildNestMonster> list = new List<GuildNestMonster>();

        if (monsterList == null)
        {
            return list;
        }

        foreach (var monster in monsterList)
        {
            list.Add(new GuildNestMonster(session, monster.Key, monster.Value, level));
        }

        return list;
    }
}

/// <summary>
/// One chapter of the guild nest, with its ectypes keyed by EctypeID; a Passtime other than zero
/// marks the chapter as passed.
/// </summary>
public     class GuildNestChapter
{
    public int ChapterID;
    public ulong Passtime;
    public Dictionary<int, GuildNestEctype> EctypeList = new Dictionary<int, GuildNestEctype>();

    /// <summary>
    /// Starts a chapter that holds just one ectype, stored under that ectype's own id.
    /// </summary>
    public GuildNestChapter(int chapterId, GuildNestEctype nest)
    {
        this.ChapterID = chapterId;
        this.EctypeList[nest.EctypeID] = nest;
    }

    /// <summary>
    /// Loads a chapter from the server; an ectype id sent twice overwrites the earlier entry
    /// because the indexer is used rather than Add.
    /// </summary>
    public GuildNestChapter(global::clientmsg.GuildNestData data)
    {
        this.ChapterID = (int)data.chapter_id;
        this.Passtime = data.pass_time;

        foreach (var ectype in data.nest_ectype)
        {
            this.EctypeList[(int)ectype.ectype_id] = new GuildNestEctype(ectype);
        }
    }

    /// <summary>
    /// Returns null when the chapter does not hold this ectype.
    /// </summary>
    public GuildNestEctype GetEctype(int ectypeId)
    {
        if (this.EctypeList.ContainsKey(ectypeId))
        {
            return this.EctypeList[ectypeId];
        }

        return null;
    }

    /// <summary>
    /// Returns null when either the ectype or the session and position pair is not found.
    /// </summary>
    public GuildNestMonster GetMonster(int ectypeId, int session, int pos)
    {
        if (this.EctypeList.ContainsKey(ectypeId))
        {
            return this.EctypeList[ectypeId].GetMonsterFromSessionPos(session, pos);
        }

        return null;
    }

    /// <summary>
    /// Checks ectypes in dictionary enumeration order and returns the first monster found with this
    /// id, or null.
    /// </summary>
    public GuildNestMonster GetMonsterFromID(int bossId)
    {
        foreach (var ectype in this.EctypeList)
        {
            var monster = ectype.Value.GetMonsterFromID(bossId);

            if (monster != null)
            {
                return monster;
            }
        }

        return null;
    }

    /// <summary>
    /// A chapter is complete if it has a pass time, or if config lists no guild ectypes for it.
    /// Otherwise every config ectype must exist locally and be marked Complete. Local ectypes that
    /// are not in config do not affect the result.
    /// </summary>
    public bool Complete
    {
        get
        {
            if (this.Passtime != 0)
            {
                return true;
            }

            List<Ectype> ectypeList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(this.ChapterID, EctypeType.Guild);

            if (ectypeList == null || ectypeList.Count == 0)
            {
                return true;
            }

            foreach (var ectype in ectypeList)
            {
                if (this.EctypeList.ContainsKey(ectype.ectypeId) == false)
                {
                    return false;
                }

                if (this.EctypeList[ectype.ectypeId].Complete == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}

/// <summary>
/// One chat line converted from a server message.
/// </summary>
public     class ChatMsg
{
    public Guid UniqueID;
    public DateTime Time;
    public global::clientmsg.enumChatType Type;
    public int SendHead;
    public int SendHeadFrame;
    public int RecverHead;
    public int RecverHeadFrame;
    public string Content = string.Empty;
    public string Sender = string.Empty;
    public string Recver = string.Empty;

    public ChatMsg(global::clientmsg.msgSendChatToUser msg)
    {
        // A new Guid per instance, so two messages with identical content are still told apart.
        UniqueID = Guid.NewGuid();
        Type = msg.chat_type;
        Content = msg.content;
        Recver = msg.recver_name;
        RecverHead = (int)msg.recver_head;
        RecverHeadFrame = (int)msg.recver_headframe;
        // For system, GM and guild-system messages, the sender is shown as "SYSTEM" with the fixed
        // head value 41. The message's own sender fields are ignored, and SendHeadFrame stays 0.
        if( msg.chat_type == global::clientmsg.enumChatType.ENUM_CHATTYPE_SYS ||  msg.chat_type == global::clientmsg.enumChatType.ENUM_CHATTYPE_GM|| msg.chat_type == global::clientmsg.enumChatType.ENUM_CHATTYPE_GUILD_SYS)
        {
            Sender = "SYSTEM";
            SendHead = 41;
        }
        else
        {
            Sender = msg.sender_name;
            SendHead = (int)msg.sender_head;
            SendHeadFrame = (int)msg.sender_headframe;
        }
        Time = DateTimeHelper.FromTimestamp(msg.send_time);
    }
}

/// <summary>
/// Friend-list entry; the unsigned message fields are cast to int.
/// </summary>
public     class Friend
{
    public int RoleID;
    public int Vip;
    public int Level;
    public int Head;                    //参考RoleAttribute.Facade
    public int HeadFrame;
    public bool Online;
    public string Name;
    public DateTime Time;

    public Friend(global::clientmsg.UserFriendListInfo info)
    {
        RoleID = (int)info.charid;
        Vip = (int)info.vip;
        Level = (int)info.lv;
        Head = (int)info.head;
        HeadFrame = (int)info.headframe;
        Name = info.name;
        Online = info.online;
        // request_time is widened to long before conversion to DateTime.
        Time = DateTimeHelper.FromTimestamp((long)info.request_time);
    }
}
/// <summary>
/// Pairs a chapter id with the map mode it was shown in.
/// </summary>
public     class WorldMapCacheDate
{
    public int ChapterID;
    public EctypeType mode;
    public WorldMapCacheDate(int ChapterID, EctypeType mode)
    {
        this.ChapterID = ChapterID;
        this.mode = mode;
    }
}
/// <summary>
/// Target of a following ectype; `from` is WorldMap unless a caller changes it after construction.
/// </summary>
public     class NextEctypeDate
{
    public int ChapterID;
    public int EctypeId;
    public EctypeType mode;
    public EctypeParam.enumComeFrom from=EctypeParam.enumComeFrom.WorldMap;
    public NextEctypeDate(int ChapterID, EctypeType mode, int EctypeId)
    {
        this.ChapterID = ChapterID;
        this.mode = mode;
        this.EctypeId = EctypeId;
    }
}
/// <summary>
/// One activity group with its cells keyed by id, built either from config defaults or from server
/// state.
/// </summary>
public     class DataActivityGroup
{
    public int type;
    public int CheckValue = 0;
    public Dictionary<int, DataActivityCell> DicActivityCells = new Dictionary<int, DataActivityCell>();

    //构造默认的活动列表
    public DataActivityGroup(int type, int value)
    {
        // Default group: every config activity of this type gets a cell that is not yet awarded.
        this.type = type;
        this.CheckValue = value;
        LinkedList<Activity> Activitylist = CsharpSingleton<DataLoad>.Instance.GetActivityFromType(type);

        // Walks the linked list in order; a repeated Index overwrites the earlier cell because the
        // indexer is used.
        for (LinkedListNode<Activity> iter = Activitylist.First; iter != null; iter = iter.Next)
        {
            DicActivityCells[iter.Value.Index] = new DataActivityCell(iter.Value.Index, false);
        }
    }

    //构造服务器数据
    public DataActivityGroup(global::clientmsg.ActivitySingle activty)
    {
        // Server group: each id from all_one becomes a cell carrying the award flag as sent.
        this.type = (int)activty.type;
        this.CheckValue = (int)activty.checkValue;

        DicActivityCells.Clear();
        for (int i = 0; i < activty.all_one.Count; i++)
        {
            // Add throws an ArgumentException if the message repeats an id.
            DicActivityCells.Add((int)activty.all_one[i].id,new DataActivityCell(activty.all_one[i]));
        }
    }

    /// <summary>
    /// Returns null for an id the group does not hold.
    /// </summary>
    public DataActivityCell GetCellFromId(int id)
    {
        if (DicActivityCells.ContainsKey(id))
        {
            return DicActivityCells[id];
        }
        return null;
    }
}
/// <summary>
/// Award state of one activity entry; IsAward is false unless it is set.
/// </summary>
public     class DataActivityCell
{
    public int Id;
    public bool IsAward;
    public DataActivityCell(int id, bool isReward=false)
    {
        this.Id = id;
        this.IsAward = isReward;
    }
    public DataActivityCell(global::clientmsg.OneActivityInfo info)
    {
        this.Id = (int)info.id;
        this.IsAward = info.is_award;
    }
}

/// <summary>
/// pvp匹配规则
/// </summary>
public     class RaidRule
{
    /// <summary>
    /// The numeric rule value is a float here, while PetRaceRule uses an int; all text fields start
    /// empty rather than null.
    /// </summary>
    public float floatValue;
    public string Tag = string.Empty;
    public string Text = string.Empty;
    public string Des = string.Empty;

    public RaidRule()
    { }
}
/// <summary>
/// pvp匹配规则
/// </summary>
public     class PetRaceRule
{
    public int Value;
    public string Tag = string.Empty;
    public string Text = string.Empty;
    public string Des = string.Empty;

    public PetRaceRule()
    { }
}

/// <summary>
/// 生产规则
/// </summary>
public     class ProduceRule
{
    /// <summary>
    /// Inter is a plain integer value; the text fields start empty rather than null.
    /// </summary>
    public int Inter;
    public string Tag = string.Empty;
    public string Text = string.Empty;
    public string Des = string.Empty;

    public List<ItemDrop> m_lstInfo = new List<ItemDrop>();             //生产规则列表
    public List<int> m_lstNum = new List<int>();                        //每个生产规则的数量

    public ProduceRule()
    { }
}
/// <summary>
/// 勇者之路竞技场表数据
/// </summary>
public     class CFormation
{
    public int ArrayPos;        //中间层次数（除去队长位置），表示位置关系，队长用所有包含的职业数量表示
    public int HeroIndex;         //英雄编号，别人的对觉用1表示
    public ulong UpTime;           //出击时间
    public Dictionary<global::clientmsg.enumPartsType, int> PartEquip = new Dictionary<global::clientmsg.enumPartsType, int>();


    public CFormation()
    {}

    /// <summary>
    /// For the leader (b_master), HeroIndex becomes the negated job ProIndex, so a ProIndex of 3
    /// gives -3, the same negative index CreateRoleAvtarControl uses for its hero. Other members
    /// keep role_index. If the job is unknown, the constructor returns early, leaving HeroIndex and
    /// UpTime at 0 and no equipment.
    /// </summary>
    public CFormation(global::clientmsg.Formation formation)
    {
        this.ArrayPos = (int)formation.team_pos;

        if (formation.b_master == true)         //队长
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)formation.role_index);
            if (job == null)
            {
                return;
            }

            this.HeroIndex = -job.ProIndex;
        }
        else
        {
            this.HeroIndex = (int)formation.role_index;
        }
        this.UpTime = formation.up_time;

        // A part type sent twice keeps the last equip id.
        for (int i = 0; i < formation.equip_index.Count; i++)      //导入装备列表
        {
            this.PartEquip[formation.equip_index[i].parts_type] = (int)formation.equip_index[i].equip_id;
        }
    }

    public CFormation(int pos, int heroIndex)
    {
        this.ArrayPos = pos;
        this.HeroIndex = heroIndex;
    }

    /// <summary>
    /// Returns 0 when nothing is equipped in that part.
    /// </summary>
    public int GetEquipFromPart(global::clientmsg.enumPartsType part)
    {
        if (this.PartEquip.ContainsKey(part))
        {
            return this.PartEquip[part];
        }
        return 0;
    }

    /// <summary>
    /// True only if every set found in the formation meets every piece-count threshold in its
    /// AttrList keys. Example: thresholds 2 and 4 with 3 pieces fails on 4. A set with no config
    /// data fails. A formation with no sets returns true. It uses the global PlayerData with the
    /// level check on.
    /// </summary>
    public bool IsAllSetActive()
    {
        Dictionary<int, List<int>> SetList = this.GetSetFromFormation();

        foreach (var set in SetList)
        {
            EquipSetData equipSetData = CsharpSingleton<DataLoad>.Instance.GetEquipSetData(set.Key);

            if (equipSetData == null)
            {
                return false;
            }

            foreach (var action in equipSetData.AttrList)
            {
                if (set.Value.Count < action.Key)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Groups equipped item ids by set id using the global PlayerData. Items not found, with no
    /// equip data or no set, and, when IsLevelNeed is true, items above the hero's level are
    /// skipped. An unknown hero gives an empty result.
    /// </summary>
    public Dictionary<int,List<int>> GetSetFromFormation(bool IsLevelNeed = true)
    {
        Dictionary<int,List<int>> setList = new Dictionary<int,List<int>>();
        CHero hero = PlayerData.Instance.GetRoleAttribute(this.HeroIndex);

        if (hero == null)
        {
            return setList;
        }

        foreach (var equip in this.PartEquip)
        {
            CItem item = PlayerData.Instance.GetItemFromIndex(equip.Value);

            if (item == null)
            {
                continue;
            }

            var data = item.EquipData;

            if (data == null || data.SetAttr == null)
            {
                continue;
            }

            if (IsLevelNeed)
            {
                if ((int)hero.Level < data.LevelNeed)
                {
                    continue;
                }
            }

            if (setList.ContainsKey(data.SetAttr.SetID))
            {
                setList[data.SetAttr.SetID].Add(data.ItemId);
            }
            else
            {
                setList[data.SetAttr.SetID] = new List<int>() { data.ItemId };
            }
        }

        return setList;
    }

    /// <summary>
    /// Same grouping as the overload above, but the hero and items are looked up in the given
    /// CPlayer instead of the global PlayerData.
    /// </summary>
    public Dictionary<int,List<int>> GetSetFromFormation(CPlayer Player,bool IsLevelNeed = true)
    {
        Dictionary<int,List<int>> setList = new Dictionary<int,List<int>>();
        CHero hero = Player.GetRoleAttribute(this.HeroIndex);

        if (hero == null)
        {
            return setList;
        }

        foreach (var equip in this.PartEquip)
        {
            CItem item = Player.GetItemFromIndex(equip.Value);

            if (item == null)
            {
                continue;
            }

            var data = item.EquipData;

            if (data == null || data.SetAttr == null)
            {
                continue;
            }

            if (IsLevelNeed)
            {
                if ((int)hero.Level < data.LevelNeed)
                {
                    continue;
                }
            }

            if (setList.ContainsKey(data.SetAttr.SetID))
            {
                setList[data.SetAttr.SetID].Add(data.ItemId);
            }
            else
            {
                setList[data.SetAttr.SetID] = new List<int>() { data.ItemId };
            }
        }

        return setList;
    }
}
/// <summary>
/// 点赞和讨厌的时间
/// </summary>
public class CPraiseTrample
{
    /// <summary>
    /// The parameterless constructor leaves both times at DateTime.MinValue.
    /// </summary>
    private DateTime _ClickPraiseTime;
    private DateTime _ClickTrampleTime;
    public CPraiseTrample()
    {
    }
    public CPraiseTrample(DateTime clickPraiseTime, DateTime clickTrampleTime)
    {
        _ClickPraiseTime = clickPraiseTime;
        _ClickTrampleTime = clickTrampleTime;
    }
    public DateTime ClickPraiseTime
    {
        get { return _ClickPraiseTime; }
        set { _ClickPraiseTime = value; }
    }
    public DateTime ClickTrampleTime
    {
        get { return _ClickTrampleTime; }
        set { _ClickTrampleTime = value; }
    }
}
/// <summary>
/// 充值返利信息
/// </summary>
public class PayRebate
{
    /// <summary>
    /// Defaults to false and 0 until set.
    /// </summary>
    private bool _IsPayRebate;
    private int _PayRebate;
    public PayRebate()
    {

    }
    public PayRebate(bool IsPayRebate,int amount)
    {
        _IsPayRebate = IsPayRebate;
        _PayRebate = amount;
    }
    public bool IsPayRebate
    {
        get { return _IsPayRebate; }
        set { _IsPayRebate = value; }
    }
    public int PayRebates
    {
        get { return _PayRebate; }
        set { _PayRebate = value; }
    }
}
/// <summary>
/// Applies one of two prebuilt lighting setups to the main city whenever the component is enabled.
/// </summary>
public   class CitySceneSetting : MonoBehaviour
{
    #region 数据
    [SerializeField]
    private RenderInfo _renderInfoLM;

    [SerializeField]
    private RenderInfo _renderInfoBL;

    [SerializeField]
    private LightProbes lightProbesMainCityLm;

    [SerializeField]
    private LightProbes lightProbesMainCityBL;

    [SerializeField]
    private Texture2D lightmapfarMiancityLM = null;
    [SerializeField]
    private Texture2D lightmapfarMiancityBL0 = null;
    [SerializeField]
    private Texture2D lightmapfarMiancityBL1 = null;
    /// <summary>
    /// Selects the LM setup when true and the BL setup when false.
    /// </summary>
    public bool IsLM;
    #endregion
    void OnEnable()
    {
        SetSceneInfo();
    }

    /// <summary>
    /// A null RenderInfo changes nothing, leaving the current RenderSettings in place.
    /// </summary>
    public void SetSceneRenderInfo(RenderInfo _renderInfo)
    {
        if (_renderInfo == null)
        {
            return;
        }

        RenderSettings.fog = _renderInfo.fog;
        RenderSettings.fogColor = _renderInfo.fogColor;
        RenderSettings.fogMode = _renderInfo.fogmode;
        RenderSettings.fogDensity = _renderInfo.fogDensity;
        RenderSettings.fogStartDistance = _renderInfo.linearFogStart;
        RenderSettings.fogEndDistance = _renderInfo.linearFogEnd;
        RenderSettings.ambientLight = _renderInfo.ambientLight;
        RenderSettings.skybox = _renderInfo.skyboxMaterial;
        RenderSettings.haloStrength = _renderInfo.haloStrength;
        RenderSettings.flareStrength = _renderInfo.flareStrength;
        RenderSettings.flareFadeSpeed = _renderInfo.flareFadeSpeed;
    }

    public void SetSceneInfo()
    {
        if (IsLM)
        {
            SetSceneRenderInfo(_renderInfoLM);
            // Lightmap slot order matters because renderers pick their lightmap by index into this
            // array; the LM setup fills only slot 0 and leaves slot 1's far map null.
            LightmapData[] datas = new LightmapData[2];
            LightmapData data1 = new LightmapData();
            data1.lightmapFar = lightmapfarMiancityLM;
            LightmapData data2 = new LightmapData();
            data2.lightmapFar = null;
            datas[0] = data1;
            datas[1] = data2;
            LightmapSettings.lightmaps = datas;
            LightmapSettings.lightProbes = lightProbesMainCityLm;
        }
        else
        {
            SetSceneRenderInfo(_renderInfoBL);
            // The BL setup fills both slots with separate far maps and swaps in its own light
            // probes.
            LightmapData[] datas = new LightmapData[2];
            LightmapData data1 = new LightmapData();
            data1.lightmapFar = lightmapfarMiancityBL0;
            LightmapData data2 = new LightmapData();
            data2.lightmapFar = lightmapfarMiancityBL1;

            datas[0] = data1;
            datas[1] = data2;
            LightmapSettings.lightmaps = datas;
            LightmapSettings.lightProbes = lightProbesMainCityBL;
        }

    }
}
/// <summary>
/// Drives the character-creation preview: builds a level-1 hero for a profession, spawns it in the
/// arena and plays its showcase one step per call.
/// </summary>
public class CreateRoleAvtarControl : MonoBehaviour
{
    private const int MAX_SKILL_NUM = 2;

    private PSBattleRole _curRole;
    private int _curTypeId = 0;
    private int _skillIndex = 0;
    private List<int> _listUsedTypeId = new List<int>();

    /// <summary>
    /// Releases the effects, audio and arena singleton the preview used.
    /// </summary>
    void OnDestroy()
    {
        CsharpSingleton<PSEffectManager>.Instance.DestroyAllEffect();
        PSAudioController.UnLoadAllAudio();
        CsharpSingleton<PSArenaCommon>.Destroy();
    }
    /// <summary>
    /// Moves both arena center points under this object at pos, then builds the hero. A typeId seen
    /// for the first time sets the skill index to MAX_SKILL_NUM, so its first step is the win pose;
    /// a repeated typeId keeps its place in the cycle. Returns null if the profession, job, battler
    /// or PSBattleRole is missing.
    /// </summary>
    public GameObject GetPlayer(int typeId, GameObject obj,Vector3 pos)
    {
        _curTypeId = typeId;
        if (!_listUsedTypeId.Contains(typeId))
        {
            _listUsedTypeId.Add(typeId);
            _skillIndex = MAX_SKILL_NUM;
        }
        Transform leftPoint = CsharpSingleton<PSArenaCommon>.Instance.leftCenterPoint;
        Transform rightPoint = CsharpSingleton<PSArenaCommon>.Instance.rightCenterPoint;
        leftPoint.parent = transform;
        rightPoint.parent = transform;
        leftPoint.position = pos;
        rightPoint.position = pos;

        ProfessionInfo pProfessionInfo = CsharpSingleton<CreateRoleDate>.Instance.GetProfession(typeId);
        if (pProfessionInfo == null)
            return null;

        // Clears the roster so only this preview hero is registered under its negative ProIndex.
        PlayerData.Instance.MasterList.Clear();
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob(pProfessionInfo.baseJobId);
        if (job == null)
        {
            return null;
        }

        CHero uphero = new CHero();
        uphero.Index =- job.ProIndex;
        uphero.Profession = job.Profession;
        uphero.Level = 1;

        // Only nonzero skill ids that exist in config are added, each with value 0.
        if (ValidSkillId(job.AttackSkill))
            uphero.SkillDict[job.AttackSkill] = 0;
        if (ValidSkillId(job.UltraSkill))
            uphero.SkillDict[job.UltraSkill] = 0;
        if (ValidSkillId(job.TalentID1))
            uphero.SkillDict[job.TalentID1] = 0;
        if (ValidSkillId(job.TalentID2))
            uphero.SkillDict[job.TalentID2] = 0;
        if (ValidSkillId(job.TalentID3))
            uphero.SkillDict[job.TalentID3] = 0;
        if (ValidSkillId(job.TalentID4))
            uphero.SkillDict[job.TalentID4] = 0;

        // Attributes are parsed before the hero is registered and spawned.
        PlayerData.Instance.ParseAttribute(uphero, null, true);

        PlayerData.Instance.MasterList[uphero.Index] = uphero;
        
        GameObject go = CsharpSingleton<PSArenaCommon>.Instance.AddLeftBattler(obj, pProfessionInfo.baseJobId, true, PlayerData.Instance);
        if (null == go)
        {
            return null;
        }
        _curRole = go.GetComponent<PSBattleRole>();
        if (null == _curRole)
        {
            return null;
        }
        _curRole.EnterBattleScene();
        // Delays the first showcase step by about one frame, so it runs after EnterBattleScene.
        Invoke("RandomPlaySkill", Time.deltaTime);
        return go;
        
    }
    /// <summary>
    /// 随机释放技能
    /// </summary>
    public void RandomPlaySkill()
    {
        if (null == _curRole)
        {
            return;
        }
        if (_curTypeId == 0)
        {
            return;
        }
        PSRoleAnim roleAnim = _curRole.roleAnim;
        if (null == roleAnim)
        {
            return;
        }
        if (_skillIndex >= MAX_SKILL_NUM)
        {
            _curRole.EnterNoneState();
            roleAnim.Play("Win");
            // Turns the model -27 degrees for the win pose; the skill branch resets the rotation
            // to zero.
            roleAnim.transform.localEulerAngles = new Vector3(0, -27f, 0);
            CsharpSingleton<PSVoiceManager>.Instance.PlayVoice(transform, _curRole.modelName, VoiceType.Born, null);
        }
        else
        {
            roleAnim.transform.localEulerAngles = Vector3.zero;
            int skillId = CsharpSingleton<CreateRoleDate>.Instance.GetSkillId(_curTypeId, _skillIndex);
            _curRole.ForceUseSkill(skillId);
        }
        _skillIndex++;
        if (_skillIndex>MAX_SKILL_NUM)
        {
            _skillIndex = 0;
        }
    }
    /// <summary>
    /// Rejects id 0 and any id with no skill config entry.
    /// </summary>
    private bool ValidSkillId(int skillId)
    {
        if (skillId == 0)
        {
            return false;
        }
        var skill= CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skill == null)
        {
            return false;
        }

        return true;

    }
}
