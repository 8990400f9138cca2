/*
 * Builds read-only power summaries of another player for display. The CPVPPlayer constructor
 * copies profile fields and turns each hero of the player's arena and ectype formations into a
 * PowerInfo, resolving arena heroes against PvPArray and ectype heroes against PvEArray.
 * ArenaPower and EctypePower are recomputed on every read by summing those lists.
 */
using System.Collections.Generic;

public class PowerInfo
{
    public bool Master;
    public int Index;
    public int Profession;
    public int Level;
    public int Power;

    public PowerInfo()
    {
    }
}

public class LookupInfo
{
    public int RoleID;
    public int Level;
    public int Head;
    public int HeadFrame;
    public int Rank;
    public CPVPPlayer m_PlayerInfo;
    public string Name = string.Empty;
    public List<PowerInfo> ArenaArray = new List<PowerInfo>();
    public List<PowerInfo> EctypeArray = new List<PowerInfo>();

    public LookupInfo()
    {
    }

    public LookupInfo(CPVPPlayer player)
    {
        RoleID = player.RoleID;
        Name = player.Name;
        Level = player.Level;
        Head = player.Head;
        HeadFrame = player.HeadFrame;
        Rank = player.Rank;
        m_PlayerInfo = player;

        // Formation entries whose hero index cannot be resolved are skipped, so a list can be
        // shorter than its formation.
        foreach (var form in player.ArenaArray)
        {
            CHero hero = player.GetRoleAttribute(form.Value.HeroIndex, player.PvPArray);
            if (hero == null)
                continue;

            ArenaArray.Add(CreatePowerInfo(hero));
        }

        foreach (var form in player.EctypeArray)
        {
            CHero hero = player.GetRoleAttribute(form.Value.HeroIndex, player.PvEArray);
            if (hero == null)
                continue;

            EctypeArray.Add(CreatePowerInfo(hero));
        }
    }

    /// <summary>
    /// Only m_PlayerInfo is filled here; the lists stay empty, so both power totals read 0.
    /// </summary>
    public LookupInfo(clientmsg.msgViewOtherDataRes msg)
    {
        m_PlayerInfo = new CPVPPlayer(msg.user_data);
    }

    public int ArenaPower
    {
        get
        {
            int total = 0;
            for (int i = 0; i < ArenaArray.Count; ++i)
            {
                total += ArenaArray[i].Power;
            }
            return total;
        }
    }

    public int EctypePower
    {
        get
        {
            int total = 0;
            for (int i = 0; i < EctypeArray.Count; ++i)
            {
                total += EctypeArray[i].Power;
            }
            return total;
        }
    }

    private static PowerInfo CreatePowerInfo(CHero hero)
    {
        var info = new PowerInfo();
        // Master is true whenever the hero's index is negative; the signed index is still kept in
        // Index.
        info.Master = (int)hero.Index < 0;
        info.Index = (int)hero.Index;
        info.Profession = (int)hero.Profession;
        info.Level = (int)hero.Level;
        info.Power = (int)hero.Power;
        return info;
    }
}
