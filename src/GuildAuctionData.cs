/*
 * Keeps the client side of the guild auction: the item list keyed by sale id, the player's owned
 * and committed DKP, and the bid the player is about to confirm. AskAuctionList and
 * ConfirmAuctionList both request the item list. The list reply then either refreshes the view or,
 * for a pending confirmation whose price has not moved, checks DKP and raises the confirm panel.
 * AskBuyItem sends the bid, and its reply deducts DKP and raises a tip. When test data is on, each
 * request goes to Test_GuildAutionData instead of NetMsg.
 */
using System;
using System.Collections.Generic;

public class GuildAuctionData : CsharpSingleton<GuildAuctionData>
{
	public
		// Delegates
		delegate void VoidHandler();
	public
		// Delegates
		delegate void StringHandler(string stringValue);

	// Events
	public event VoidHandler On_RefreshItemList;
	/// <summary>
	/// Raised only from the list reply, for a confirmation that passed both the price check and the
	/// DKP check.
	/// </summary>
	public event VoidHandler On_ShowConfirmPanel;
	public event StringHandler On_ShowBoughtTip;
	/// <summary>
	/// Raised after a list reply that contains no non-null items.
	/// </summary>
	public event VoidHandler On_NoAuctionItem;
	
	// 商品信息
	Dictionary<int, AuctionItemInfo> _dicAuctionItemInfo = new Dictionary<int, AuctionItemInfo>();

	int _roleId; // 角色ID
	/// <summary>
	/// The sum of the current top prices held by this role, rebuilt from zero on every list reply.
	/// </summary>
	int _usingDkp; // 消耗DKP
	int _owningDkp; // 拥有DKP
	int _wantBuySaleId; // 想购买的商品拍卖ID
	int _wantBuyBidPrice; // 想购买的商品的出价
	int _wantBuyBasePrice; // 想购买的商品的底价
	/// <summary>
	/// When true, the checks and deductions use the bid minus the base price instead of the full
	/// bid.
	/// </summary>
	bool _wantBuyIsMyself; // 想购买的的商品的当前最高价是否为自己
	bool _isShowHandWantBuy; // 按秀手买
	bool _isConfirmAuctionList; // 是否为购买确认
	bool _canAddToShoppingCart = false; // 匹配成功

	public int roleId
	{
		get { return _roleId; }
	}

	public int usingDkp
	{
		get { return _usingDkp; }
	}
	
	public int owningDkp
	{
		get { return _owningDkp; }
	}

	public int wantBuySaleId
	{
		get { return _wantBuySaleId; }
	}

	public int wantBuyBidPrice
	{
		get { return _wantBuyBidPrice; }
	}

	public bool isShowHandWangBuy
	{
		get { return _isShowHandWantBuy; }
	}
	
	public bool isConfirmAuctionList
	{
		get { return _isConfirmAuctionList; }
	}
	
	public bool canAddToShoppingCart
	{
		get { return _canAddToShoppingCart; }
	}

	public Dictionary<int, AuctionItemInfo> dicAuctionItemInfo
	{
		get { return _dicAuctionItemInfo; }
	}
	
	/// <summary>
	/// 刷新拥有钻
	/// </summary>
	public void RefreshOwningDkp()
	{
		// In test mode both owned and used DKP come from the test object. Otherwise only owned DKP
		// is read here, and used DKP waits for the next list reply.
		if (Test_GuildAutionData.useTestData)
		{
			_owningDkp = CsharpSingleton<Test_GuildAutionData>.Instance.owningDkp;
			_usingDkp = CsharpSingleton<Test_GuildAutionData>.Instance.usingDkp;
		}
		else
		{
			GuildMember guildMember = GuildData.Instance.SelfMember;
			if (guildMember != null)
			{
				_owningDkp = guildMember.Dkp;
			}
		}
	}

	/// <summary>
	/// 保存拥有钻
	/// </summary>
	public void SaveOwningDkp()
	{
		if (!Test_GuildAutionData.useTestData)
		{
			GuildMember guildMember = GuildData.Instance.SelfMember;
			if (guildMember != null)
			{
				// Writes the local balance back to the member record, so later RefreshOwningDkp
				// calls read the deducted value.
				guildMember.Dkp = _owningDkp;
			}
		}
	}

	/// <summary>
	/// 请求拍卖行列表
	/// </summary>
	public void AskAuctionList()
	{
		// The role id is captured here because the list reply compares each bidder against it to
		// mark this role's own bids.
		_roleId = PlayerData.Instance.RoleID;
		RefreshOwningDkp();
		// Clearing the confirm flag makes the coming reply a plain refresh.
		_isConfirmAuctionList = false;
        _canAddToShoppingCart = false;
		if (Test_GuildAutionData.useTestData)
		{
			CsharpSingleton<Test_GuildAutionData>.Instance.SendGuildItemList();
		}
		else
		{
			NetMsg.Instance.SendGuildItemList();
		}
	}

	/// <summary>
	/// 购物确认请求
	/// </summary>
	/// <param name="saleId">商品ID</param>
	/// <param name="basePrice">出价底线</param>
	/// <param name="bidPrice">自己的出价</param>
	/// <param name="isMyself">是否是自己出的价</param>
	public void ConfirmAuctionList(int saleId, int basePrice, int bidPrice, bool isMyself, bool isShowHand)
	{
		_wantBuySaleId = saleId;
		_wantBuyBasePrice = basePrice;
		_wantBuyBidPrice = bidPrice;
		_wantBuyIsMyself = isMyself;
		_isShowHandWantBuy = isShowHand;
		// This sends the same list request as AskAuctionList, but the flag makes the reply run the
		// confirmation checks against the stored sale.
		_isConfirmAuctionList = true;
		_canAddToShoppingCart = false;
		if (Test_GuildAutionData.useTestData)
		{
			CsharpSingleton<Test_GuildAutionData>.Instance.SendGuildItemList();
		}
		else
		{
			NetMsg.Instance.SendGuildItemList();
		}
	}

	/// <summary>
	/// 请求拍卖
	/// </summary>
	/// <param name="saleId">商品ID</param>
	/// <param name="price">价格</param>
	/// <param name="isShowHand">秀手的方式</param>
	public void AskBuyItem(int saleId, int price, bool isShowHand)
	{
		clientmsg.msgReqAuctionGuildItem.AuctionType showHand = isShowHand ? clientmsg.msgReqAuctionGuildItem.AuctionType.AuctionType_Showhand : clientmsg.msgReqAuctionGuildItem.AuctionType.AuctionType_Normal;
		if (Test_GuildAutionData.useTestData)
		{
			CsharpSingleton<Test_GuildAutionData>.Instance.SendAuctionGuildItem(saleId, showHand, price);
		}
		else
		{
			NetMsg.Instance.SendAuctionGuildItem(saleId, showHand, price);
		}
	}
	
	/// <summary>
	/// 拍卖行列表返回
	/// </summary>
	public void Process(clientmsg.msgAckGuildItemList msg)
	{
        // Reset so the sum below covers only the bids in this reply. For example, own top bids of
        // 50 and 30 give 80.
        _usingDkp = 0;
        Dictionary<int, AuctionItemInfo> dicNewAuctionItemInfo = new Dictionary<int, AuctionItemInfo>();

        List<clientmsg.SingleGuildItem> listAuctionItem = msg.guild_item;
        int auctionItemCount = 0;
        foreach (clientmsg.SingleGuildItem item in listAuctionItem)
        {
            if (item == null) continue;

            AuctionItemInfo auctionItemInfo = new AuctionItemInfo();
            auctionItemInfo.saleId = (int)item.unique_id;
            auctionItemInfo.itemId = (int)item.item_id;
            auctionItemInfo.dropTime = DateTimeHelper.FromTimestamp(item.drop_time);
            if (item.auction != null)
            {
                auctionItemInfo.isBided = true;
                auctionItemInfo.price = (int)item.auction.dpk;
                if (_roleId == (int)item.auction.user_id)
                {
                    auctionItemInfo.isMyself = true;
                    _usingDkp += auctionItemInfo.price;
                }
            }
            // Add throws ArgumentException if the reply repeats a unique_id.
            dicNewAuctionItemInfo.Add(auctionItemInfo.saleId, auctionItemInfo);
            auctionItemCount++;
        }
	    _canAddToShoppingCart = false;
        //判定购买的商品是否还存在
        if (_isConfirmAuctionList && dicNewAuctionItemInfo.ContainsKey(_wantBuySaleId) && _dicAuctionItemInfo.ContainsKey(_wantBuySaleId))
        {
            int newPrice = dicNewAuctionItemInfo[_wantBuySaleId].price;
            int oldPrice = _dicAuctionItemInfo[_wantBuySaleId].price;
            //判定出价是否等价
            if (newPrice == oldPrice)
            {
                _canAddToShoppingCart = true;
            }
        }

		// Replaced only after the comparison above, which needs the old prices.
		_dicAuctionItemInfo = new Dictionary<int, AuctionItemInfo>(dicNewAuctionItemInfo);

        if (_canAddToShoppingCart)
        {
            //判断是否是自己出的价
            if (_wantBuyIsMyself)
            {
                // For example, a bid of 120 over a base of 100 on an item this role already leads
                // needs 20 DKP; otherwise the full 120 is needed.
                int payDkp = _wantBuyBidPrice - _wantBuyBasePrice;
                if (payDkp > _owningDkp)
                {
                    // The early return shows the tip and raises no event, and it skips the
                    // empty-list check below too.
                    SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("GuildAuctionData1"), true, TipsType.None);
                    return;
                }
            }
            else if (_wantBuyBidPrice > _owningDkp)
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("GuildAuctionData1"), true, TipsType.None);
                return;
            }
            if (On_ShowConfirmPanel != null) On_ShowConfirmPanel();
        }
        else
        {
            if (On_RefreshItemList != null) On_RefreshItemList();
        }

        if (auctionItemCount == 0 && On_NoAuctionItem != null) On_NoAuctionItem();
	}
	
	public void Process(clientmsg.msgAckAuctionGuildItem msg)
	{
		string tips = string.Empty;
		// Only the two success results deduct DKP, using the amounts stored by ConfirmAuctionList
		// rather than those passed to AskBuyItem. Results not listed here send an empty tip.
		switch (msg.result)
		{
			case clientmsg.msgAckAuctionGuildItem.Result.Result_Succ_Wait:
				tips = DataLoad.Instance.GetClientTips("GuildAuctionData2");
				if (_wantBuyIsMyself)
				{
					_owningDkp -= _wantBuyBidPrice - _wantBuyBasePrice;
				}
				else
				{
					_owningDkp -= _wantBuyBidPrice;
				}
				SaveOwningDkp();
				break;
			case clientmsg.msgAckAuctionGuildItem.Result.Result_Succ_Showhand:
				tips = DataLoad.Instance.GetClientTips("GuildAuctionData3");
				if (_wantBuyIsMyself)
				{
					_owningDkp -= _wantBuyBidPrice - _wantBuyBasePrice;
				}
				else
				{
					_owningDkp -= _wantBuyBidPrice;
				}
				SaveOwningDkp();
				break;
			case clientmsg.msgAckAuctionGuildItem.Result.Result_Fail_DkpLimit:
				tips = DataLoad.Instance.GetClientTips("GuildAuctionData4");
				break;
			case clientmsg.msgAckAuctionGuildItem.Result.Result_Fail_AuctionedOrAbortive:
				tips = DataLoad.Instance.GetClientTips("GuildAuctionData5");
				break;
		}
		if (On_ShowBoughtTip != null) On_ShowBoughtTip(tips);
	}

	public void Process(clientmsg.msgNotifyCurDkp msg)
	{
		// The server value overwrites the local balance. A fresh list request then recomputes used
		// DKP and clears any pending confirmation.
		_owningDkp = (int)msg.dkp;
		SaveOwningDkp();
		AskAuctionList();
	}
}

/// <summary>
/// isBided and isMyself stay false, and price stays 0, for items that have no auction entry.
/// </summary>
public class AuctionItemInfo
{
	public int saleId;
	public int itemId;
	public bool isBided = false;
	public bool isMyself = false;
	public int price = 0;
	public DateTime dropTime;
}
