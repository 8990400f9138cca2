/*
 * Binds the generic loop grid to HeadFrame cells fed by integer frame ids.
 */
using UnityEngine;

public class FrameGrid : UI_LoopGrid<HeadFrame, int>
{
}
