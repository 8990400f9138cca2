/*
 * Loop grid binding ItemIcon cells to ItemInfo data, adding nothing to the base.
 */
using clientmsg;
using UnityEngine;

public class UI_DecomposeGrid : UI_LoopGrid<ItemIcon, ItemInfo> {

}
