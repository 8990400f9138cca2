/*
 * Binds the looping grid to guild boss team records, one UI_BossRainIcon per team.
 */
using UnityEngine;

public class UI_GuildBossTeamGrid : UI_LoopGrid<UI_BossRainIcon, clientmsg.GuildBossTeam>
{
}
