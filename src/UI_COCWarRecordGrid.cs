/*
 * A loop grid of war-record icons keyed by int; InitScrow resets the parent scroll view to zero
 * drag.
 */
using UnityEngine;

public class UI_COCWarRecordGrid : UI_LoopGrid<COCdotWarRecordIcon, int>
{
    public void InitScrow()
    {
        UIScrollView scrow = NGUITools.FindInParents<UIScrollView>(gameObject);
        scrow.SetDragAmount(0, 0, false);
    }

}
