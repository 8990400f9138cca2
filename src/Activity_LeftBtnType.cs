// The mode that UI_Activity opens in (exData[1])
public enum Activity_LeftBtnType
{
    GetItem = 2,
}
