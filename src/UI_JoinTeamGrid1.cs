/*
 * A loop grid that binds UI_GuildBossRainTeamJoin items to toUserPVPFightData entries and adds
 * nothing.
 */
using UnityEngine;

public class UI_JoinTeamGrid1 : UI_LoopGrid<UI_GuildBossRainTeamJoin,clientmsg.toUserPVPFightData>
{

}
