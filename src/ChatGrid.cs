/// <summary>
/// Binds ChatCell views to ChatMsg items in a UI_LoopGrid.
/// </summary>
public class ChatGrid : UI_LoopGrid<ChatCell, ChatMsg> { }
