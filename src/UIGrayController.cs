using UnityEngine;

/// <summary>
/// Greys a widget out (locked, unaffordable, not reached) and back: the tint is grey, else white.
/// </summary>
public static class UIGrayController
{
    public static void ToGray(this UIWidget widget, bool gray = true)
    {
        widget.SetColorEx(gray ? Color.gray : Color.white);
    }
}
