/*
 * Holds the client's friend state: the friend list, incoming friend applications, pending outgoing
 * requests and per-friend fight counts. The Process overloads apply server replies and
 * notifications to these collections. Most of them then raise the matching static delegate, so UI
 * code subscribed to those delegates can redraw. Wrestle data counts fights per friend character
 * id for the current day. The daily count is checked against the "BattleNumMax" setting and
 * cleared by DailyReset.
 */
using System;
using System.Collections.Generic;
using clientmsg;
using UnityEngine;

public class FriendData : CsharpSingleton<FriendData>
{
    /// <summary>
    /// Callback signatures for the static change events below; each handler receives the affected
    /// friend, or the role id of a removed entry.
    /// </summary>
    public delegate void DelegateFriend(Friend friend);
    public delegate void DelegateInt(int roleId);
    public delegate void DelegateWrestleHandler(int FriendId, toUserPVPFightData paler);


    /// <summary>
    /// Friends keyed by RoleID; replaced wholesale by the full-list reply and edited entry by entry
    /// by update notifications.
    /// </summary>
    public Dictionary<int, Friend> m_FriendList = new Dictionary<int, Friend>();
    /// <summary>
    /// Incoming friend applications keyed by RoleID; filled by AddFriendNotify and emptied only
    /// through RemoveApply.
    /// </summary>
    public Dictionary<int, Friend> m_ApplyList = new Dictionary<int, Friend>();
    /// <summary>
    /// Pending requests checked before sending a new one; an entry is removed by name when a
    /// refusal arrives.
    /// </summary>
    public List<SendFriendRequestList> m_RequestList = new List<SendFriendRequestList>();
    /// <summary>
    /// Per-friend fight record keyed by friend char id; its play_num counts fights since the last
    /// DailyReset.
    /// </summary>
    public Dictionary<int, FBPlayData> m_WrestleData = new Dictionary<int, FBPlayData>();

    /// <summary>
    /// Static, so one set of handlers is shared by every caller; each is raised only after the
    /// collection already reflects the change.
    /// </summary>
    public static DelegateFriend DelegateFriendAdd;
    public static DelegateFriend DelegateFriendUpdate;
    public static DelegateFriend DelegateApplyAdd;
    public static DelegateInt DelegateFriendRemove;
    public static DelegateInt DelegateApplyRemove;
    public static DelegateWrestleHandler DelegateWrestle;

    public Friend GetFriend(int roleId)
    {
        if (m_FriendList.ContainsKey(roleId))
        {
            return m_FriendList[roleId];
        }

        return null;
    }

    /// <summary>
    /// Linear scan with case-sensitive string equality on each friend's Name.
    /// </summary>
    public bool IsFriendFromName(string name)
    {
        foreach (KeyValuePair<int, Friend> pair in m_FriendList)
        {
            if (pair.Value.Name.Equals(name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares against the decimal text of RoleID, so "7" matches role 7 but "007" does not.
    /// </summary>
    public bool IsFriendFromID(string ID)
    {
        foreach (KeyValuePair<int, Friend> pair in m_FriendList)
        {
            if (pair.Value.RoleID.ToString().Equals(ID))
            {
                return true;
            }
        }
        return false;
    }

    public Friend GetApply(int roleId)
    {
        if (m_ApplyList.ContainsKey(roleId))
        {
            return m_ApplyList[roleId];
        }

        return null;
    }

    public FBPlayData GetWrestledatafromCharId(int charId)
    {
        if (m_WrestleData.ContainsKey(charId))
        {
            return m_WrestleData[charId];
        }
        return null;
    }

    /// <summary>
    /// With no record the friend has not been fought since the reset, so a fight is allowed. For
    /// example, with BattleNumMax 3 a play_num of 2 still allows one more fight, while 3 does not.
    /// </summary>
    public bool IsHaveWrestleNums(int charId)
    {
        var tempdat = GetWrestledatafromCharId(charId);
        if (tempdat == null)
            return true;
        return (int)tempdat.play_num < CsharpSingleton<DataLoad>.Instance.enumValue("BattleNumMax");
    }

    /// <summary>
    /// True only right after the first recorded fight of the day; a friend with no record counts as
    /// not yet fought.
    /// </summary>
    public bool IsWrestleFirst(int charId)
    {
        var tempdat = GetWrestledatafromCharId(charId);
        if (tempdat == null)
            return false;
        return tempdat.play_num == 1;
    }

    public bool IsWrestled(int charId)
    {
        var tempdat = GetWrestledatafromCharId(charId);
        if (tempdat == null)
            return false;
        return tempdat.play_num >= 1;
    }

    /// <summary>
    /// Full refresh: earlier entries are dropped and no delegates fire. If two entries share a
    /// RoleID, the later one wins.
    /// </summary>
    public void Process(RequestUserFriendListRes msg)
    {
        m_FriendList.Clear();

        foreach (UserFriendListInfo info in msg.friendlist)
        {
            Friend tmpFriend = new Friend(info);
            m_FriendList[tmpFriend.RoleID] = tmpFriend;
        }
    }

    /// <summary>
    /// Sends one add-friend request for a fixed role id. It returns early when the player's name
    /// starts with "User", when the player is that role, when the role is already a friend, or when
    /// a pending request matches by name or id.
    /// </summary>
    public void SendFriendRequest_test()
    {
        int tmpFriendID = 5001;
        string name = "测试角色甲";
        if (PlayerData.Instance.Name.StartsWith("User"))
        {
            return;
        }
        if (PlayerData.Instance.RoleID == tmpFriendID)
        {
            return;
        }
        KeyValuePair<int, Friend> itemII;
        foreach (var item in CsharpSingleton<FriendData>.Instance.m_FriendList)
        {
            itemII = item;
            if (itemII.Value.RoleID == tmpFriendID)
            {
                return;
            }
        }

        foreach (SendFriendRequestList frienreqlst in CsharpSingleton<FriendData>.Instance.m_RequestList)
        {
            if (frienreqlst.name == name || frienreqlst.charid==tmpFriendID)
            {
                return;
            }
        } 

        NetMsg.Instance.SendRequestAddFriend(string.Empty, IntHelper.Parse(tmpFriendID.ToString()));
        Debug.LogError("成功请求");
    }

    /// <summary>
    /// A missing friendinfo is ignored, and so are db_type values other than delete, insert and
    /// update.
    /// </summary>
    public void Process(UpdateFriendNotify msg)
    {
        if (msg.friendinfo == null)
        {
            return;
        }

        if (msg.db_type == OrderProcDBType.enumOrderDB_Delete)
        {
            // Removing an absent key is a no-op, but the remove delegate still fires with that id.
            m_FriendList.Remove((int)msg.friendinfo.charid);
            if (DelegateFriendRemove != null)
            {
                DelegateFriendRemove((int)msg.friendinfo.charid);
            }
        }
        else if (msg.db_type == OrderProcDBType.enumOrderDB_Insert)
        {
            // Insert and update both overwrite the entry with a freshly built Friend; they differ
            // only in which delegate is raised.
            Friend temp = new Friend(msg.friendinfo);
            m_FriendList[temp.RoleID] = temp;
            if (DelegateFriendAdd != null)
            {
                DelegateFriendAdd(temp);
            }
        }
        else if (msg.db_type == OrderProcDBType.enumOrderDB_Update)
        {
            Friend temp = new Friend(msg.friendinfo);
            m_FriendList[temp.RoleID] = temp;
            if (DelegateFriendUpdate != null)
            {
                DelegateFriendUpdate(temp);
            }
        }
    }

    public void Process(AddFriendNotify msg)
    {
        // Overwrites any earlier application from the same role, and raises ApplyAdd even when it
        // replaced an entry.
        Friend temp = new Friend(msg.friendinfo);
        m_ApplyList[temp.RoleID] = temp;
        if (DelegateApplyAdd != null)
        {
            DelegateApplyAdd(temp);
        }
    }

    /// <summary>
    /// The remove delegate fires only when an entry actually existed.
    /// </summary>
    public void RemoveApply(int roleId)
    {
        if (m_ApplyList.ContainsKey(roleId))
        {
            m_ApplyList.Remove(roleId);
            if (DelegateApplyRemove != null)
            {
                DelegateApplyRemove(roleId);
            }
        }
    }

    /// <summary>
    /// Updates the matching friend in place rather than replacing it, then raises the update
    /// delegate once and stops at the first match.
    /// </summary>
    public void Process(NotifyOnlineState msg)
    {
        foreach (KeyValuePair<int, Friend> pair in m_FriendList)
        {
            if (pair.Value.RoleID == msg.charid)
            {
                pair.Value.Name = msg.name;
                pair.Value.Online = msg.online;
                if (DelegateFriendUpdate != null)
                {
                    DelegateFriendUpdate(pair.Value);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Builds a new record instead of changing the old one, carrying over the previous count plus
    /// one. No record gives 1, and a record of 1 gives 2, after which IsWrestleFirst is false and
    /// IsWrestled stays true.
    /// </summary>
    public void Process(msgRequestFriendPlayRes msg)
    {
        FBPlayData tempdata = new FBPlayData();
        tempdata.char_id = msg.fd_char_id;

        var lastWrestle = GetWrestledatafromCharId((int)tempdata.char_id);
        if (lastWrestle != null)
        {
            tempdata.play_num = lastWrestle.play_num;
        }
        tempdata.play_num += 1;


        m_WrestleData[(int)msg.fd_char_id] = tempdata;

        if (DelegateWrestle != null)
        {
            DelegateWrestle((int)msg.fd_char_id, msg.data);
        }
    }

    public void Process(msgNotifyRefuseFriend msg)
    {
        foreach (SendFriendRequestList frienreqlst in m_RequestList)
        {
            if (msg.name == frienreqlst.name)
            {
                // Returning right after Remove leaves the foreach before the modified list is
                // enumerated again; only the first request with that name is removed.
                m_RequestList.Remove(frienreqlst);
                return;
            }
        }
    }

    /// <summary>
    /// Clears every fight count, so IsHaveWrestleNums is true again for all friends.
    /// </summary>
    public void DailyReset()
    {
        m_WrestleData.Clear();
    }
}
