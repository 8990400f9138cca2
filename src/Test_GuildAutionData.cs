/*
 * Builds fake guild auction data and feeds it to GuildAuctionData as if it came from the server.
 * The private constructor fills eight sale items once, so the singleton instance always starts
 * with them. SendGuildItemList pushes the current list, and SendAuctionGuildItem runs a scripted
 * auction outcome per sale id, changing the list and the local DKP totals before it sends the ack.
 */
using System.Collections.Generic;
using clientmsg;
using UnityEngine;

public class Test_GuildAutionData : CsharpSingleton<Test_GuildAutionData>
{
    #region data
    private Test_GuildAutionData()
    {
        GenerateInitItemList();
    }


    enum ItemBelongType
    {
        None,
        Mine,
        Other
    }

    public static bool useTestData = false;



    /// <summary>
    /// Fake DKP totals: the amount tied up in pending bids and the amount still available, starting
    /// at 0 and 1800.
    /// </summary>
    private int _usingDkp = 0;
    public int usingDkp
    {
        get { return _usingDkp; }
    }
    private int _owningDkp = 1800;
    public int owningDkp
    {
        get { return _owningDkp; }
    }

    private List<SingleGuildItem> _listGuildItem = new List<SingleGuildItem>();

    #endregion


    #region function
    public void SendGuildItemList()
    {
        msgAckGuildItemList msg = new msgAckGuildItemList();
        // Hands over the field's own list, so later changes made by SendAuctionGuildItem act on
        // that same object.
        msg.guild_item = _listGuildItem;
        GuildAuctionData.Instance.Process(msg);
    }

    private void GenerateInitItemList()
    {
        _listGuildItem.Clear();
        _listGuildItem.Add(GetGuildItem(101, 9999, 22, 5, ItemBelongType.None, 777));
        _listGuildItem.Add(GetGuildItem(102, 9999, 22, 5, ItemBelongType.Other, 211));
        _listGuildItem.Add(GetGuildItem(103, 1530, 22, 5, ItemBelongType.Mine, 217));
        _listGuildItem.Add(GetGuildItem(104, 1525, 22, 5, ItemBelongType.Other, 323));
        _listGuildItem.Add(GetGuildItem(105, 11000, 21, 15, ItemBelongType.None));
        _listGuildItem.Add(GetGuildItem(106, 11008, 12, 5, ItemBelongType.None));
        _listGuildItem.Add(GetGuildItem(107, 11017, 9, 12, ItemBelongType.None));
        _listGuildItem.Add(GetGuildItem(108, 11067, 8, 17, ItemBelongType.None));
    }

    /// <summary>
    /// Makes one item whose unique_id is the sale id and whose drop time is built from the given
    /// day and hour. Mine attaches a bid by the current role, Other attaches a bid by the role id
    /// plus 1 to 99, and None leaves auction unset.
    /// </summary>
    private SingleGuildItem GetGuildItem(int saleId, int itemId, int days, int hours, ItemBelongType itemBelongType, int dkp = 777)
    {
        SingleGuildItem guildItem = new SingleGuildItem();
        guildItem.unique_id = (uint)saleId;
        guildItem.item_id = (uint)itemId;
        guildItem.drop_time = (ulong)GetTicks(new System.DateTime(2015, 9, days, hours, 0, 0));
        if (itemBelongType == ItemBelongType.Mine)
        {
            SingleAuction singleAuction = new SingleAuction();
            singleAuction.user_id = (uint)PlayerData.Instance.RoleID;
            singleAuction.dpk = (uint)dkp;
            guildItem.auction = singleAuction;
        }
        else if (itemBelongType == ItemBelongType.Other)
        {
            SingleAuction singleAuction = new SingleAuction();
            singleAuction.user_id = (uint)(PlayerData.Instance.RoleID + Random.Range(1, 100));
            singleAuction.dpk = (uint)dkp;
            guildItem.auction = singleAuction;
        }
        return guildItem;
    }

    /// <summary>
    /// Scripted outcomes: sale 101 always fails and is removed. A normal bid on 102 fails on the
    /// DKP limit and raises the rival bid by 100. Any other normal bid makes the player the bidder.
    /// A showhand bid, on any sale but 101, deducts the price and removes the item.
    /// </summary>
    public void SendAuctionGuildItem(int saleId, msgReqAuctionGuildItem.AuctionType auctionType, int price)
    {
        msgAckAuctionGuildItem msgAuction = new msgAckAuctionGuildItem();
        if (saleId == 101)
        {
            msgAuction.result = msgAckAuctionGuildItem.Result.Result_Fail_AuctionedOrAbortive;
            _listGuildItem.RemoveAll(info => info.unique_id == saleId);
        }
        else if (saleId == 102)
        {
            if (auctionType == msgReqAuctionGuildItem.AuctionType.AuctionType_Normal)
            {
                msgAuction.result = msgAckAuctionGuildItem.Result.Result_Fail_DkpLimit;
                foreach (var item in _listGuildItem)
                {
                    if (item.unique_id == saleId)
                    {
                        // Safe from null because sale 102 is created with an Other bid; a removed
                        // 102 simply matches nothing.
                        item.auction.dpk += 100;
                        break;
                    }
                }
            }
            else
            {
                _owningDkp -= price; 
                msgAuction.result = msgAckAuctionGuildItem.Result.Result_Succ_Showhand;
                _listGuildItem.RemoveAll(info => info.unique_id == saleId);
            }
        }
        else
        {
            // Example: a normal bid of 300 on sale 105 sets the player as bidder at 300, so
            // usingDkp goes 0→300 and owningDkp 1800→1500. A sale id not in the list still gets
            // Succ_Wait, with no change.
            if (auctionType == msgReqAuctionGuildItem.AuctionType.AuctionType_Normal)
            {
                msgAuction.result = msgAckAuctionGuildItem.Result.Result_Succ_Wait;
                foreach (var item in _listGuildItem)
                {
                    if (item.unique_id == saleId)
                    {
                        if (item.auction == null)
                        {
                            item.auction = new SingleAuction();
                        }
                        item.auction.user_id = (uint)PlayerData.Instance.RoleID;
                        item.auction.dpk = (uint)price;
                        _usingDkp += price;
                        _owningDkp -= price;
                    }
                }
            }
            else
            {
                _owningDkp -= price;
                msgAuction.result = msgAckAuctionGuildItem.Result.Result_Succ_Showhand;
                _listGuildItem.RemoveAll(info => info.unique_id == saleId);
            }
        }
        GuildAuctionData.Instance.Process(msgAuction);
    }

    /// <summary>
    /// Converts a DateTime to whole seconds from the Unix epoch shifted by eight hours; dividing by
    /// 10,000,000 turns 100-nanosecond ticks into seconds.
    /// </summary>
    private long GetTicks(System.DateTime dateTime)
    {
        return (dateTime - new System.DateTime(1970, 1, 1, 8, 0, 0)).Ticks / 10000000;
    }
    #endregion
}
