/*
 * A loop grid of TaskIcon cells keyed by int, adding no members of its own.
 */
using UnityEngine;

public class GridTask : UI_LoopGrid<TaskIcon, int>
{

}
