/*
 * Looping grid that binds UI_VipAwardCell cells to integer award ids.
 */
using UnityEngine;


public class VipAwardGrid : UI_LoopGrid<UI_VipAwardCell, int> { };
