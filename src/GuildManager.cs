/*
 * Client models for guild data built from server messages: member entries, join applications and
 * nest monsters. Each constructor casts the message's numeric fields to int and turns timestamps
 * into DateTime through DateTimeHelper. Nest monsters can also be built locally from a Monster
 * definition, with HP scaled by level.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class GuildMember
{
    public string Name = string.Empty;
    public int Level;
    public int Head;
    public clientmsg.enumGuildPosition OfficeID;
    public bool Online;
    public System.DateTime OffLineTime;
    public int EmployNum;
    public int Power;
    public int Dkp;
    public int HeadFrame;
    public int[] PetIds;

    public GuildMember(clientmsg.GuildMembersInfo info)
    {
        Name = info.char_name;
        Level = (int) info.char_lv;
        Head = (int) info.char_head;
        OfficeID = info.position;
        Online = info.online;
        EmployNum = (int) info.hire_num;
        Power = (int) info.master_power;
        Dkp = (int) info.dkp;
        HeadFrame = (int) info.headframe;
        // The pet id list arrives as a string and is turned into an int array by JsonHelper.
        PetIds = JsonHelper.ToIntArray(info.s_pet);
        // A zero offline timestamp is not converted, so OffLineTime keeps the default DateTime.
        if (info.offline_time != 0)
        {
            OffLineTime = DateTimeHelper.FromTimestamp(info.offline_time);
        }
    }
}

public class GuildApply
{
    public string RoleName = string.Empty;
    public string GuildName = string.Empty;
    public int Level;
    public int Head;
    public int HeadFrame;
    public System.DateTime ApplyTime = DateTime.MinValue;

    public GuildApply()
    {
    }

    /// <summary>
    /// Fills only GuildName and ApplyTime; the role fields keep their defaults.
    /// </summary>
    public GuildApply(clientmsg.CharRequestGuildData data)
    {
        GuildName = data.guild_name;
        ApplyTime = DateTimeHelper.FromTimestamp(data.request_time);
    }
    /// <summary>
    /// Fills the applicant's role fields and leaves GuildName empty.
    /// </summary>
    public GuildApply(clientmsg.GuildRequestData data)
    {
        RoleName = data.char_name;
        ApplyTime = DateTimeHelper.FromTimestamp(data.request_time);
        Level = (int)data.char_lv;
        Head = (int)data.char_head;
        HeadFrame = (int)data.headframe;
    }
}

public class GuildNestMonster
{
    public int MonsterSession;
    public int MonsterPos;
    public int MonsterID;
    public ObscuredInt MonsterHP;
    public int ItemID;
    public int ItemNum;

    public GuildNestMonster(clientmsg.NestMonster monster)
    {
        MonsterSession = (int)monster.monster_session;
        MonsterPos = (int)monster.monster_pos;
        MonsterID = (int)monster.monster_id;
        MonsterHP = monster.monster_hp;
        ItemID = (int)monster.kill_monster_itemid;
        ItemNum = (int)monster.kill_monster_itemnum;
    }

    /// <summary>
    /// HP grows linearly with level: hp 1000, hpAdd 50 and level 3 give 1000 + 3 * 50 = 1150, cast
    /// to int. ItemID and ItemNum stay 0.
    /// </summary>
    public GuildNestMonster(int session, int pos, Monster monster, int level)
    {
        MonsterSession = session;
        MonsterPos = pos;
        MonsterID = monster.monsterID;
        MonsterHP = (int) (monster.hp + level * monster.hpAdd);
    }
}
