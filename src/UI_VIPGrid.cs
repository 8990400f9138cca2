/*
 * Loop grid that shows privilege strings in UI_VIPPrivilegeIcon cells.
 */
using UnityEngine;

public class UI_VIPGrid : UI_LoopGrid<UI_VIPPrivilegeIcon, string>
{

}
