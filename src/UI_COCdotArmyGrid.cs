/*
 * A loop grid of army icons keyed by int that adds nothing to UI_LoopGrid.
 */
using UnityEngine;

public class UI_COCdotArmyGrid : UI_LoopGrid<COCdotArmyIcon, int>
{

}
