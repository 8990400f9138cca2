using System.Collections.Generic;

public class PraySkill
{
    public int SkillId;
    public int LevelUpperLimit;
    public List<int> ListDiamond = new List<int>();

    // The price of the prayer that raises the skill from level lv.
    public int GetPrayLvUpDiamond(int lv)
    {
        if (lv < 0 || lv >= ListDiamond.Count)
        {
            return 0;
        }
        return ListDiamond[lv];
    }
}
