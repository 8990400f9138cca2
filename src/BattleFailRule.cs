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
}
