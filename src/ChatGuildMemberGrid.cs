/// <summary>
/// Binds FriendIcon views to GuildMember items in a UI_LoopGrid.
/// </summary>
public class ChatGuildMemberGrid : UI_LoopGrid<FriendIcon, GuildMember> { }
