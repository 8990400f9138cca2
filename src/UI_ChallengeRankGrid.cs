/*
 * Holds one leaderboard row (the server entry, its 1-based rank and the board subtype), and a
 * looping grid type that binds such rows to UI_ChallengeRankIcon items.
 */
using clientmsg;

public class ChallengeRankData
{
    public SingleChallengeOrderBriefInfo Msg = null;
    public int RankNum = 0;
    public EctypeSubType SubType = EctypeSubType.None;
    
    public ChallengeRankData(SingleChallengeOrderBriefInfo msg, int rankNum, EctypeSubType subType)
    {
        Msg = msg;
        RankNum = rankNum;
        SubType = subType;
    }
}

public class UI_ChallengeRankGrid : UI_LoopGrid<UI_ChallengeRankIcon, ChallengeRankData>
{
     
}
