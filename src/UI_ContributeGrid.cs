/*
 * Loop grid that lays out contribution records as UI_ContributeIcon cells.
 */
using UnityEngine;

public class UI_ContributeGrid : UI_LoopGrid<UI_ContributeIcon, clientmsg.SingleGuildBossContributionForShow>
{

}
