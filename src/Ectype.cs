/*
 * Holds one Ectype's settings, reward data and monsters. Monsters are kept per session and then
 * per position, with a separate per-session level map. The lookup methods return null or 0 when a
 * session or position is missing, and GetBoss, GetGoldBoss and GetTowerFloorModle scan those maps
 * to pick a single monster.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ectype
{
    public int ectypeId;
    public EctypeType ectypeType;
    public EctypeSubType subType;
    public int ChapterID;
    public string ChapterName;
    public string mapDispName;
    public string mapResourse;
    public string IconResourse;
    public string Describe;
    public int LevelLimit;
    public int ActionCost;
    public int EnterLimit;
    public int TimeLimit;
    public float sameSkillCd;
    public int wayLineId;
    public Vector3 Pos;
    public LinkedList<int> PreList = new LinkedList<int>();
    public LinkedList<int> FollList = new LinkedList<int>();
    public List<int> StartTime = new List<int>();
    public List<int> ListProRecommend = new List<int>();
    public List<int> ListEctypeSkill = new List<int>();
    public int ReconmendFightValue;
    public int AwardGold;
    public int TeamExpAward;
    public int roleExpAward;
    public int AwardCredit;
    public int AwardCreditNum;
    public List<int> RaidAward = new List<int>();
    public EctypeAward FirstReward;
    public EctypeAward NormalReward;
    public EctypeAward CertainReward1;
    public EctypeAward CertainReward2;
    /// <summary>
    /// The outer key is the session number and the inner key the position within that session.
    /// </summary>
    public Dictionary<int, Dictionary<int, Monster>> SessionMonster = new Dictionary<int, Dictionary<int, Monster>>();
    public Dictionary<int, int> SessionLevel = new Dictionary<int, int>();

    public Dictionary<int, Monster> GetMonsterListFromSession(int session)
    {
        Dictionary<int, Monster> monsters = null;
        SessionMonster.TryGetValue(session, out monsters);
        return monsters;
    }

    public int GetMonsterLevelFromSession(int session)
    {
        int level = 0;
        SessionLevel.TryGetValue(session, out level);
        return level;
    }

    public Monster GetMonsterFromSessionPos(int session, int pos)
    {
        Dictionary<int, Monster> monsters = GetMonsterListFromSession(session);
        Monster monster = null;
        if (monsters != null)
        {
            monsters.TryGetValue(pos, out monster);
        }
        return monster;
    }

    // The boss of the last session that holds one.
    public Monster GetBoss()
    {
        Monster boss = null;
        // Every boss found replaces the one kept before, so the result is the last boss in
        // enumeration order of sessions and positions.
        foreach (Dictionary<int, Monster> monsters in SessionMonster.Values)
        {
            foreach (Monster monster in monsters.Values)
            {
                if (monster.isBoss)
                {
                    boss = monster;
                }
            }
        }
        return boss;
    }

    public Monster GetGoldBoss()
    {
        // Returns at the first monster whose bossType is Glod, unlike GetBoss, which keeps the
        // last match.
        foreach (Dictionary<int, Monster> monsters in SessionMonster.Values)
        {
            foreach (Monster monster in monsters.Values)
            {
                if (monster.bossType == BossType.Glod)
                {
                    return monster;
                }
            }
        }
        return null;
    }

    // The tower floor shows its boss, or else the first monster of the last session.
    public Monster GetTowerFloorModle()
    {
        Monster boss = GetBoss();
        if (boss != null)
        {
            return boss;
        }
        // SessionMonster.Count is used as the session key, so this reaches the last session only
        // when sessions are numbered 1 to Count; with 3 sessions it looks up session 3.
        Dictionary<int, Monster> monsters = GetMonsterListFromSession(SessionMonster.Count);
        if (monsters != null)
        {
            // Returns the first monster in enumeration order; an empty session falls through to
            // null.
            foreach (Monster monster in monsters.Values)
            {
                return monster;
            }
        }
        return null;
    }
}
