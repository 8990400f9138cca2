/*
 * Fail rule row: it applies to a team level inside its limits and counts as reached once a checked
 * value meets CheckValue.
 */
using System.Collections.Generic;

public class BattleFailRule
{
    public int Index;
    public FailRuleType Type;
    public FailRuleGroupType Group;
    public int Priority;
    public string Name;
    public string Icon;
    public string Describe;
    public string Advice;
    public int TeamLevelUpperLimit;
    public int TeamLevelLowerLimit;
    public int CheckValue;
    public List<string> Lackhero = new List<string>();

    // The rule applies to team levels from TeamLevelLowerLimit to TeamLevelUpperLimit.
    public bool CheckCondition(int level)
    {
        // Both limits are inclusive: with limits 10 and 20, levels 10 and 20 both pass.
        return TeamLevelLowerLimit <= level && level <= TeamLevelUpperLimit;
    }

    public bool IsReach(int value)
    {
        return value >= CheckValue;
    }
}
