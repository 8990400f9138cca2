/*
 * Skill cost row: base gold, an index, a name and a list of per-level cost entries.
 */
using System.Collections.Generic;

public class SkillMoney
{
    public int BaseGold;
    public int index;
    public string SkillName;
    public List<SkillMoneyDrop> m_lstSkillMoneyDrop = new List<SkillMoneyDrop>();
}
