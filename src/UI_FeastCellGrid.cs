/*
 * Binds the loop grid to feast cells and reach entries, adding no members of its own.
 */
using UnityEngine;

public class UI_FeastCellGrid : UI_LoopGrid<UI_FeastActivityCell, clientmsg.NewActivityReach>
{
}
