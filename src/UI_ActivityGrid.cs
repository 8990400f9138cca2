/*
 * Specialises the loop grid for UI_ActivityCell items carrying int data, adding no members of its
 * own.
 */
using UnityEngine;

public class UI_ActivityGrid : UI_LoopGrid<UI_ActivityCell, int>
{
}
