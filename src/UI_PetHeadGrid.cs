/*
 * Declares a loop-grid type whose cells are UI_PetHeadIcon views bound to int values.
 */
using UnityEngine;

public class UI_PetHeadGrid : UI_LoopGrid<UI_PetHeadIcon, int>
{
}
