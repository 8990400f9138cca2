/*
 * Every message, whether from the server or built locally, goes through
 * Process(msgSendChatToUser): it drops black-listed senders, raises the unread counter of the
 * message's tab, moves whisper partners to the front of WhisperName, stores the message and then
 * raises DelegateChat. Guild boss awards and camp battle notices are turned into msgSendChatToUser
 * messages by AddNotice so they take that same path. Horn acknowledgements update the horn time
 * and count before DelagateHorn fires.
 */
using System;
using System.Collections.Generic;
using clientmsg;

/// <summary>
/// Chat received since login, newest first, with the unread counts of each tab, the recent whisper
/// partners, the black list and the horn state.
/// </summary>
public class ChatData : CsharpSingleton<ChatData>
{
    public delegate void DelegateChatMsg(ChatMsg msg);
    public delegate void DelegateHornResult(msgAckHorn.Result result);
    public static DelegateChatMsg DelegateChat;
    public static DelegateHornResult DelagateHorn;

    /// <summary>
    /// Process only ever increments these counters; nothing in this class resets them.
    /// </summary>
    public int WorldChatNum;
    public int GuildChatNum;
    public int WhisperChatNum;
    public int CampChatNum;
    public DateTime LastHornTime;
    public int HornCount;
    /// <summary>
    /// Process keeps each partner here once, the most recent first.
    /// </summary>
    public List<string> WhisperName = new List<string>();
    List<ChatMsg> m_ChatList = new List<ChatMsg>();
    List<BlackListInfo> m_BlackList = new List<BlackListInfo>();

    // The faction channel of the player's camp.
    public enumChatType CampChatType
    {
        get { return PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL ? enumChatType.ENUM_CHATTYPE_BL : enumChatType.ENUM_CHATTYPE_LM; }
    }

    public void Process(msgSendChatToUser msg)
    {
        // Checked before anything else, so a black-listed sender leaves no trace: no count, no
        // stored message, no event.
        if (InBlackList(msg.sender_name))
            return;
        ChatMsg chat = new ChatMsg(msg);
        // Decides which side of a whisper is the partner, and keeps the player's own whispers from
        // counting as unread.
        bool mine = chat.Sender == PlayerData.Instance.Name;
        switch (chat.Type)
        {
            case enumChatType.ENUM_CHATTYPE_GUILD:
            case enumChatType.ENUM_CHATTYPE_GUILD_SYS:
                GuildChatNum++;
                break;
            case enumChatType.ENUM_CHATTYPE_USER:
                // Example: the player whispers player A, so the Recver A moves to the front; A
                // whispers the player, so the Sender A moves to the front and WhisperChatNum rises
                // by 1.
                string other = mine ? chat.Recver : chat.Sender;
                WhisperName.Remove(other);
                WhisperName.Insert(0, other);
                if (!mine)
                    WhisperChatNum++;
                break;
            case enumChatType.ENUM_CHATTYPE_BL:
            case enumChatType.ENUM_CHATTYPE_LM:
            case enumChatType.ENUM_CHATTYPE_CAMP:
                CampChatNum++;
                break;
            case enumChatType.ENUM_CHATTYPE_SYS:
            case enumChatType.ENUM_CHATTYPE_HORN:
                // System notices and horns also scroll across the screen.
                SceneCommon.Instance.ShowNotice(chat.Content, chat.Type);
                WorldChatNum++;
                break;
            default:
                WorldChatNum++;
                break;
        }
        // Inserting at index 0 keeps the list newest first, which is the order GetChatListLast
        // returns.
        m_ChatList.Insert(0, chat);
        // Raised after the message is stored, so a handler that calls GetChatListLast already sees
        // it.
        if (DelegateChat != null)
            DelegateChat(chat);
    }

    public void Process(msgAckHorn msg)
    {
        // Without chat_info the horn time and count stay as they were, but the result is still
        // passed on.
        if (msg.chat_info != null)
        {
            LastHornTime = DateTimeHelper.FromTimestamp(msg.chat_info.lastHornTime);
            HornCount = (int)msg.chat_info.hornCount;
        }
        if (DelagateHorn != null)
            DelagateHorn(msg.result);
    }

    // The guild boss award goes to the guild channel as a system line naming the drops.
    public void Process(msgNotifyGuilldBossAward msg)
    {
        // Only a present guild_boss replaces GuildData's boss; the drop notice is posted either
        // way, even when there are no drops.
        if (msg.guild_boss != null)
            CsharpSingleton<GuildData>.Instance.Boss = msg.guild_boss;
        List<string> drops = new List<string>();
        foreach (DropItemInfo drop in msg.drop_item)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData((int)drop.id);
            // An item missing from the item table is shown by its id, e.g. an unknown id 1001 with
            // num 2 gives 1001 x2.
            drops.Add((item != null ? item.Name : drop.id.ToString()) + " x" + drop.num);
        }
        AddNotice(enumChatType.ENUM_CHATTYPE_GUILD_SYS, string.Join(", ", drops.ToArray()));
    }

    // Camp battle notices go to the shared camp channel.
    public void BuildCocNotices(string str)
    {
        AddNotice(enumChatType.ENUM_CHATTYPE_CAMP, str);
    }

    /// <summary>
    /// Builds a server-style message with no sender and the current time, then runs it through
    /// Process so it is counted, stored and announced like any received message.
    /// </summary>
    void AddNotice(enumChatType type, string content)
    {
        msgSendChatToUser msg = new msgSendChatToUser();
        msg.chat_type = type;
        msg.sender_name = string.Empty;
        msg.content = content;
        msg.send_time = (ulong)DateTimeHelper.ToTimestamp(DateTimeHelper.Now);
        Process(msg);
    }

    public void UpdateGuildBoss()
    {
    }

    public List<ChatMsg> GetChatListLast(List<enumChatType> types)
    {
        // FindAll keeps m_ChatList's order, so the result is newest first; an empty types list
        // gives an empty result.
        return m_ChatList.FindAll(chat => types.Contains(chat.Type));
    }

    public List<BlackListInfo> GetBlackListInfoList()
    {
        // A new list is returned, so callers can change it without touching m_BlackList; the
        // BlackListInfo items themselves are shared.
        return new List<BlackListInfo>(m_BlackList);
    }

    public bool InBlackList(string name)
    {
        return m_BlackList.Exists(info => info.Name == name);
    }

    public void AddBlackList(string name, int head, int headFrame)
    {
        // No duplicate check is made, so adding the same name twice keeps two entries.
        m_BlackList.Add(new BlackListInfo(name, head, headFrame));
    }

    public void RemoveBlackList(string name)
    {
        // Removes every entry with that name, duplicates included.
        m_BlackList.RemoveAll(info => info.Name == name);
    }
}
