// The tab that UI_Activity selects (exData[2])
public enum Activity_BotBtnType
{
    LimitActivity = 1,
}
