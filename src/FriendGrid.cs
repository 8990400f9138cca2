/*
 * Loop grid binding int values to FriendIcon cells, adding no behaviour of its own.
 */
using UnityEngine;
using clientmsg;

public class FriendGrid : UI_LoopGrid<FriendIcon, int>
{
}
