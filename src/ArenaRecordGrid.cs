/*
 * Specializes UI_LoopGrid with ArenaRecordIcon cells for PVPFightRecord items.
 */
using clientmsg;


public class ArenaRecordGrid : UI_LoopGrid<ArenaRecordIcon, PVPFightRecord>
{
}
