/*
 * One gift-code award row: six award id and count pairs, and the drop list.
 */
using System.Collections.Generic;

public class CodeAward
{
    public int Index;
    public string name;
    public int Award1;
    public int Number1;
    public int Award2;
    public int Number2;
    public int Award3;
    public int Number3;
    public int Award4;
    public int Number4;
    public int Award5;
    public int Number5;
    public int Award6;
    public int Number6;
    public List<ItemDrop> DropList = new List<ItemDrop>();
}
