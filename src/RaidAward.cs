/*
 * Reward row for the ranks from RankMin to RankMax: honour, gold, three award id/count pairs and a
 * list of int pairs.
 */
using System.Collections.Generic;

public class RaidAward
{
    public int Index;
    public int RankMax;
    public int RankMin;
    public int HonourNum;
    public int GoldNum;
    public int AwardID1;
    public int AwardNum1;
    public int AwardID2;
    public int AwardNum2;
    public int AwardID3;
    public int AwardNum3;
    public List<KeyValuePair<int, int>> ListRewards = new List<KeyValuePair<int, int>>();
}
