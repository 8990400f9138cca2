/*
 * Groups an award index with two lists of item drops.
 */
using System.Collections.Generic;

public class EctypeAward
{
    public int Index;
    public List<ItemDrop> DropList = new List<ItemDrop>();
    public List<ItemDrop> WillDropList = new List<ItemDrop>();
}
