/*
 * Table row with an index and lists of dot ints, float times and description strings.
 */
using System.Collections.Generic;

public class RaceEvent
{
    public int Index;
    public List<int> dots = new List<int>();
    public List<float> dotTimes = new List<float>();
    public List<string> dotDess = new List<string>();
}
