/*
 * Plain holder of Tag, float Value, Text and an initially empty ItemDrop list.
 */
using System.Collections.Generic;

public class enumGlobal
{
    public string Tag;
    public float Value;
    public string Text;
    public List<ItemDrop> WrestleDropList = new List<ItemDrop>();
}
