/*
 * Client-side records of level progress and of daily and lifetime counters, filled from server
 * messages. CLevelRecord holds one checkpoint's stars, pass and reset counts and the challenge
 * star types it has earned. CDailyRecord and CHistoryRecord each parse their message into counters
 * plus a dictionary of CLevelRecords keyed by checkpoint id. Counters are overwritten only by
 * positive message values, so zero never clears them; CDailyRecord.DailyReset is the step that
 * zeroes the daily state.
 */
using System.Collections.Generic;

public class CLevelRecord
{
    public int LevelID;
    public int Star;
    public int PassCount;
    public int reset_num;
    public int ChallengeValue;
    /// <summary>
    /// Empty unless filled from a CheckPointRecord; each entry is an earned challenge star type.
    /// </summary>
    public List<uint> ListChallengeStarTypes = new List<uint>();

    public CLevelRecord(int levelId, int star, int passCount, int resetNum)
    {
        LevelID = levelId;
        Star = star;
        PassCount = passCount;
        reset_num = resetNum;
    }

    public CLevelRecord(clientmsg.CheckPointRecord info)
    {
        LevelID = (int)info.checkpoint_id;
        Star = (int)info.checkpoint_star;
        PassCount = (int)info.checkpoint_count;
        reset_num = (int)info.reset_num;
        ChallengeValue = (int)info.challenge_value;
        // A missing star list, or one without a lst_star list, yields an empty list rather than
        // null; otherwise the values are copied into a new list.
        if (info.starlist != null && info.starlist.lst_star != null)
        {
            ListChallengeStarTypes = new List<uint>(info.starlist.lst_star);
        }
        else
        {
            ListChallengeStarTypes = new List<uint>();
        }
    }

    public bool IsContainChallengeStarType(uint type)
    {
        return ListChallengeStarTypes.Contains(type);
    }

    /// <summary>
    /// Returns exactly three entries for star types 1, 2 and 3, each pairing the configured text
    /// with whether that type was earned. For example, earned types {2} give text1/false,
    /// text2/true, text3/false. Returns null when the ectype has no ChallengeEvaluate.
    /// </summary>
    public List<KeyValuePair<string, bool>> GetChallengeStarDes(int ectypid)
    {
        var _ret = new List<KeyValuePair<string, bool>>();
        ChallengeEvaluate challengeEvaluate = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(ectypid);
        if (challengeEvaluate == null) 
            return null;

        if (IsContainChallengeStarType(1))
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text1, true));
        }
        else
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text1, false));
        }

        if (IsContainChallengeStarType(2))
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text2, true));
        }
        else
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text2, false));
        }

        if (IsContainChallengeStarType(3))
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text3, true));
        }
        else
        {
            _ret.Add(new KeyValuePair<string, bool>(challengeEvaluate.text3, false));
        }
        return _ret;
    }
}

public class CDailyRecord
{
    public int StrengthNum;
    public int EnchantNum;
    public int PVPOneNum;
    public int PVPFiveNum;
    public int GachaNum;
    public int PetSeekNum;
    public int COCMoveNum;
    public bool WorldChat;
    public Dictionary<int, int> MonsterData = new Dictionary<int, int>();
    public Dictionary<int, CLevelRecord> LevelData = new Dictionary<int, CLevelRecord>();

    public CDailyRecord() {}

    public CDailyRecord(clientmsg.DailyRecord daily)
    {
        MonsterData.Clear();
        LevelData.Clear();
        ParseMsg(daily);
    }

    /// <summary>
    /// A missing id gets a zeroed record that is stored, so later calls return the same instance.
    /// </summary>
    public CLevelRecord GetOrCreateLevelRecord(int levelId)
    {
        if (LevelData.ContainsKey(levelId))
        {
            return LevelData[levelId];
        }

        var record = new CLevelRecord(levelId, 0, 0, 0);
        LevelData[levelId] = record;
        return record;
    }

    public void ParseMsg(clientmsg.DailyRecord daily)
    {
        if (daily == null)
            return;

        // Only positive values overwrite, so a 0 from the server leaves the previous count. A
        // count of 5 followed by a message with str_num 0 still reads 5 until DailyReset.
        if (daily.str_num > 0)
            StrengthNum = (int)daily.str_num;

        if (daily.fm_num > 0)
            EnchantNum = (int)daily.fm_num;

        if (daily.one_jjc_num > 0)
            PVPOneNum = (int)daily.one_jjc_num;

        if (daily.five_jjc_num > 0)
            PVPFiveNum = (int)daily.five_jjc_num;

        if (daily.gacha_num > 0)
            GachaNum = (int)daily.gacha_num;

        if (daily.pet_seek_num > 0)
            PetSeekNum = (int)daily.pet_seek_num;

        if (daily.camp_move_num > 0)
            COCMoveNum = (int)daily.camp_move_num;

        // WorldChat can only be switched on here; it is cleared by DailyReset.
        if (daily.world_chat)
            WorldChat = daily.world_chat;

        // Later entries for the same monster id overwrite earlier ones; monsters absent from the
        // message keep their old counts.
        foreach (var d in daily.monster_data)
        {
            MonsterData[(int) d.monster_id] = (int) d.monster_num;
        }

        foreach (var d in daily.checkpoint)
        {
            // Each listed checkpoint replaces any existing record for that id; unlisted
            // checkpoints are kept.
            LevelData[(int)d.checkpoint_id] = new CLevelRecord(d);
        }
    }

    /// <summary>
    /// Zeroes every daily counter and empties both dictionaries.
    /// </summary>
    public void DailyReset()
    {
        StrengthNum = 0;
        EnchantNum = 0;
        PVPOneNum = 0;
        PVPFiveNum = 0;
        COCMoveNum = 0;
        GachaNum = 0;
        PetSeekNum = 0;
        WorldChat = false;
        MonsterData.Clear();
        LevelData.Clear();
    }
}

public class CHistoryRecord
{
    public int ForgeEquipNum;
    public int SeekNum;
    public int BetFirstAwardNum;
    public int DoneTaskNum;
    public int DoneDailyTaskNum;
    public int TotalGoldNum;
    public int TotalCrystalNum;
    public int ComposeNum;
    public int CoCKillPeopleNum;
    public int CoCWinNum;
    public int CoCKillAllNum;

    public Dictionary<int, CLevelRecord> LevelData = new Dictionary<int, CLevelRecord>();

    public List<int> AcquireItemEquipeData = new List<int>();
    public List<int> AcquireItemHeroData = new List<int>();

    public CHistoryRecord() { }

    public CHistoryRecord(clientmsg.HistoryRecord history)
    {
        LevelData.Clear();
        AcquireItemEquipeData.Clear();
        AcquireItemHeroData.Clear();
        ParseMsg(history);
    }

    public void ParseMsg(clientmsg.HistoryRecord history)
    {
        if (history == null)
            return;

        foreach (var d in history.checkpoint)
        {
            LevelData[(int)d.checkpoint_id] = new CLevelRecord(d);
        }

        // Item and hero ids are appended, so parsing a second message adds to the lists instead of
        // replacing them.
        for (int i = 0; i < history.item_id.Count; ++i)
        {
            AcquireItemEquipeData.Add((int)history.item_id[i]);
        }

        for (int i = 0; i < history.card_proindex.Count; ++i)
        {
            AcquireItemHeroData.Add((int)history.card_proindex[i]);
        }

        // Same positive-only rule as the daily counters: a 0 in the message keeps the current
        // value.
        if (history.forge_equip_num > 0)
            ForgeEquipNum = (int)history.forge_equip_num;
        if (history.seek_count > 0)
            SeekNum = (int)history.seek_count;
        if (history.bet_pet_1st_count > 0)
            BetFirstAwardNum = (int)history.bet_pet_1st_count;
        if (history.done_task_count > 0)
            DoneTaskNum = (int)history.done_task_count;
        if (history.done_day_task_count > 0)
            DoneDailyTaskNum = (int)history.done_day_task_count;
        if (history.total_crystal_num > 0)
            TotalCrystalNum = (int)history.total_crystal_num;
        if (history.total_gold_num > 0)
            TotalGoldNum = (int)history.total_gold_num;
        if (history.compose_num > 0)
            ComposeNum = (int)history.compose_num;
        if (history.camp_kill_one_max > 0)
            CoCKillPeopleNum = (int)history.camp_kill_one_max;
        if (history.camp_fight_win > 0)
            CoCWinNum = (int)history.camp_fight_win;
        if (history.camp_kill_total_max > 0)
            CoCKillAllNum = (int)history.camp_kill_total_max;
    }

    /// <summary>
    /// Returns null for an unknown id and, unlike GetOrCreateLevelRecord, adds no entry.
    /// </summary>
    public CLevelRecord GetLevelRecord(int ectypeId)
    {
        CLevelRecord _checkpoint;
        if (LevelData.TryGetValue(ectypeId, out _checkpoint))
            return _checkpoint;
        return null;
    }
}
