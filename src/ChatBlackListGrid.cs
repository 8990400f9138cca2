/// <summary>
/// Binds ChatBlackListCell views to BlackListInfo items in a UI_LoopGrid.
/// </summary>
public class ChatBlackListGrid : UI_LoopGrid<ChatBlackListCell, BlackListInfo> { }
