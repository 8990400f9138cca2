/*
 * Specializes UI_LoopGrid with ArenaRankIcon cells for PVPDBData items.
 */
using clientmsg;


public class ArenaRankGrid : UI_LoopGrid<ArenaRankIcon, PVPDBData>
{
}
