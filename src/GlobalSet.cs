/*
 * Holds mutable values shared through one CsharpSingleton instance: the current Ectype id, the PvP
 * opponent, task and map cache data, mail and friend values, and several return and display flags.
 */
using System.Collections.Generic;

public class GlobalSet : CsharpSingleton<GlobalSet>
{
    public int EctypeId;
    public CPVPPlayer PvpPlayer;
    public TaskData TaskData;
    public NextEctypeDate NextEctypeData;
    public WorldMapCacheDate WorldMapCacheDate;
    public List<string> GoldTouchRecord = new List<string>();
    public bool GuildMail;
    public bool FriendMail;
    public int FriendId = -1;
    public string FriendName = string.Empty;
    public float FriendBarValue;
    public bool HuntMark;
    public bool CanReturnEmbattle;
    public int ArrayIndex;
    public bool IsReturnChallenge;
    public bool IsReturnActivityEctype;
    public bool ShowUIFirstPayAward;
    public bool CanShowMapTween;
    public int ActivityEctypeIndex;

    public void ClearBattleData()
    {
        // Resets only the Ectype id and the PvP player; every other field keeps its value.
        EctypeId = 0;
        PvpPlayer = null;
    }
}
