using UnityEngine;
using clientmsg;
using DG.Tweening;

/// <summary>
/// Scrolling grid of friend icons, each filled from an int.
/// </summary>
public class FriendGrid : UI_LoopGrid<FriendIcon, int>
{
}
