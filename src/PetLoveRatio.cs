/*
 * Plain data of love values by type, plus a list of int pairs that starts empty.
 */
using System.Collections.Generic;

public class PetLoveRatio
{
    public int Type;
    public int Love;
    public int SpeicialValue;
    public int DaliyAttenuaton;
    public List<KeyValuePair<int, int>> ListAtte = new List<KeyValuePair<int, int>>();
}
