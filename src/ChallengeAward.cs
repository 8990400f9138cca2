/*
 * One challenge award row: a rank range and its award pairs, read from the challenge award table.
 */
using System.Collections.Generic;

public class ChallengeAward
{
    public int Index;
    public int RankUpLimit;
    public int RankLowerLimit;
    public Dictionary<int, int> DicAwards = new Dictionary<int, int>();
}
