/*
 * Amulet row: item, level and strength values, a skill, equip and item needs, a rank, and a list
 * of profession values.
 */
using System.Collections.Generic;

public class AmuletData
{
    public int Index;
    public int ItemID;
    public string AmuletName;
    public int LevelNeed;
    public int StrengthMax;
    public int Strength1;
    public int Strength2;
    public int Strength3;
    public int Strength4;
    public int SpercialSkillID;
    public int EquipNeed1;
    public int EquipNeed2;
    public int EquipNeed3;
    public int NeeedItemID1;
    public int NeedItemNum1;
    public int NeeedItemID2;
    public int NeedItemNum2;
    public int Rank;
    public List<int> PorfessionalNeed = new List<int>();

    /// <summary>
    /// Returns the first profession value, or 0 when the list is empty.
    /// </summary>
    public int GetProindexNeed()
    {
        return PorfessionalNeed.Count > 0 ? PorfessionalNeed[0] : 0;
    }
}
