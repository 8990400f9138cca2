/*
 * Plain record of one guide step: its kind, the module and button it refers to, button size and
 * pivot, three positions, texts and display time, and two int links to other step indexes.
 */
using UnityEngine;

public class GuideData
{
    public int Index;
    public GuideType Kind;
    public string Module;
    public string Button;
    public Vector2 ButtonSize;
    public UIWidget.Pivot Pivot;
    public Vector3 LMPosition;
    public Vector3 BLPosition;
    public Vector3 SecPos;
    public string Head;
    public string Lihui;
    public string Text;
    public float TextTime;
    public int Next;
    public int RelayIndex;
}
