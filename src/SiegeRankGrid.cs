/*
 * Loop grid that fills SiegeRankIcon rows from BossRank entries.
 */
using UnityEngine;
using clientmsg;

public class SiegeRankGrid : UI_LoopGrid<SiegeRankIcon,BossRank>
{
	public SiegeRankGrid()
    {

    }
}
