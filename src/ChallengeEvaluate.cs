/*
 * One dungeon's challenge rating row, keyed by ectypeId when DataLoad reads it: three rated
 * conditions with their value lists and texts, and a star percentage for each star count.
 */
using System.Collections.Generic;

public class ChallengeEvaluate
{
    public int ectypeId;
    public int countLimit;
    public int friendLevel;
    public List<int> listFriendId = new List<int>();
    public float? addtion;
    public int type1;
    public int type2;
    public int type3;
    public List<int> listValue1 = new List<int>();
    public List<int> listValue2 = new List<int>();
    public List<int> listValue3 = new List<int>();
    public string text1;
    public string text2;
    public string text3;
    public int starPercent1;
    public int starPercent2;
    public int starPercent3;

    /// <summary>
    /// Maps a star count of 1 to 3 onto its percentage field; any other count gives 0, e.g. stars 4
    /// or stars 0 both return 0.
    /// </summary>
    public int GetStarPercentFromStars(int stars)
    {
        switch (stars)
        {
            case 1: return starPercent1;
            case 2: return starPercent2;
            case 3: return starPercent3;
        }
        return 0;
    }
}
