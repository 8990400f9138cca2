/*
 * Loop grid that binds UI_HandbookingerResultIcon cells to RacePet entries.
 */
using UnityEngine;
using clientmsg;

public class UI_HandbookingerResultGrid : UI_LoopGrid<UI_HandbookingerResultIcon,RacePet>
{

}
