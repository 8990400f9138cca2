/*
 * Record of one KizunaData row: five Proindex fields and five SkillID lists, each list created
 * empty so callers can add without a null check.
 */
using System.Collections.Generic;

public class KizunaData
{
    public int Index;
    public int Proindex1;
    public int Proindex2;
    public int Proindex3;
    public int Proindex4;
    public int Proindex5;
    public List<int> SkillID1 = new List<int>();
    public List<int> SkillID2 = new List<int>();
    public List<int> SkillID3 = new List<int>();
    public List<int> SkillID4 = new List<int>();
    public List<int> SkillID5 = new List<int>();
}
