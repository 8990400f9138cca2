/*
 * Plain data: an index, a level and an int-to-int map named PosMonster.
 */
using System.Collections.Generic;

public class MonsterGroup
{
    public int Index;
    public int Level;
    public Dictionary<int, int> PosMonster = new Dictionary<int, int>();
}
