/*
 * Names the loop grid type of UI_HadJewelIcon cells over CItem data.
 */
using UnityEngine;

public class UI_JewelFuseGrid : UI_LoopGrid<UI_HadJewelIcon, CItem>
{
    
}
