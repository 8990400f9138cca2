/*
 * Table row pairing an index with a list of event ints.
 */
using System.Collections.Generic;

public class RaceEventQueue
{
    public int Index;
    public List<int> events = new List<int>();
}
