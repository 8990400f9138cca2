/*
 * Guild auction window that lists items for sale and the player's DKP. Opening the window clears
 * the grid, subscribes to GuildAuctionData events and asks the server for the list. Those events
 * then refresh the rows, open the bid confirmation, show a purchase tip or show the empty sign.
 * Grid rows carry positions into _listSaleId rather than sale IDs, and RefreshItem maps each
 * position to its sale ID and stored auction info. Closing raises On_Closed before hiding the
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_GuildAuction : UI_LoopGrid<Cell_GuildAuctionItem, int>
{
    public delegate void VoidHandler();

    public event VoidHandler On_Closed;

    [SerializeField] UILabel _lblUsingDkp = null;
    [SerializeField] UILabel _lblOwingDkp = null;
    [SerializeField] GameObject _sprNoAuctionItem = null;
    [SerializeField] GameObject _objRulePanel = null;
    [SerializeField] GameObject _objConfirmPanel = null;

    /// <summary>
    /// Holds sale IDs in grid order; the grid's int data is an index into this list.
    /// </summary>
    List<int> _listSaleId = new List<int>();

    void OnEnable()
    {
        _listSaleId.Clear();
        // Starts from an empty grid with RefreshItem as the row callback, so rows from a previous
        // opening are not shown.
        Init(new List<int>(), RefreshItem);
        _sprNoAuctionItem.SetActiveEx(false);

        CsharpSingleton<GuildAuctionData>.Instance.On_RefreshItemList += On_RefreshItemList;
        CsharpSingleton<GuildAuctionData>.Instance.On_ShowConfirmPanel += On_ShowConfirmPanel;
        CsharpSingleton<GuildAuctionData>.Instance.On_ShowBoughtTip += On_ShowBoughtTip;
        CsharpSingleton<GuildAuctionData>.Instance.On_NoAuctionItem += On_NoAuctionItem;

        // 向服务器请求拍卖物品
        CsharpSingleton<GuildAuctionData>.Instance.AskAuctionList();
    }

    void OnDisable()
    {
        CsharpSingleton<GuildAuctionData>.Instance.On_RefreshItemList -= On_RefreshItemList;
        CsharpSingleton<GuildAuctionData>.Instance.On_ShowConfirmPanel -= On_ShowConfirmPanel;
        CsharpSingleton<GuildAuctionData>.Instance.On_ShowBoughtTip -= On_ShowBoughtTip;
        CsharpSingleton<GuildAuctionData>.Instance.On_NoAuctionItem -= On_NoAuctionItem;
    }

    // 刷新道具列表
    void On_RefreshItemList()
    {
        RefreshDkp();

        // 拷贝拍卖物品ID
        List<int> listNewSaleId = new List<int>();
        foreach(var saleId in CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo.Keys)
        {
            listNewSaleId.Add(saleId);
        }

        // Only the tail of the grid is resized. With 5 old rows and 3 new sale IDs, rows 4 and 3
        // are removed; with 3 old and 5 new, rows 3 and 4 are pushed.
        int preCount = _listSaleId.Count;
        int count = listNewSaleId.Count;

        _listSaleId.Clear();
        _listSaleId.AddRange(listNewSaleId);

        // 重新Init
        if (preCount < count)
        {
            // 增加了
            for (int index = preCount; index < count; ++index)
            {
                PushItem(index);
            }
        }
        else if(preCount > count)
        {
            // 删除了
            for (int index = preCount - 1; index > count - 1; --index)
            {
                // Removes from the last index down, so the lower indices are not shifted while the
                // loop runs.
                RemoveItem(index);
            }
        }

        // A row that kept its position may now point at a different sale ID, so every live cell is
        // refreshed. Rows without a cell are skipped here and filled by RefreshItem through the
        // grid callback.
        for (int index = 0; index < count; ++index)
        {
            Cell_GuildAuctionItem cell = GetItem(index);
            if (null == cell)
                continue;

            RefreshItem(cell, index);
        }
    }

    // 刷新每个条目
    void RefreshItem(Cell_GuildAuctionItem cell, int itemIndex)
    {
        // If the cell index lies past the current list, or the sale has left the dictionary, the
        // cell is left as it was.
        if (_listSaleId.Count <= itemIndex)
            return;
        int saleId = _listSaleId[itemIndex];
        if (!CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo.ContainsKey(saleId))
            return;
        AuctionItemInfo auctionItemInfo = CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo[saleId];
        if (null == auctionItemInfo)
            return;

        cell.Init(saleId, auctionItemInfo.itemId, auctionItemInfo.price, auctionItemInfo.isBided, auctionItemInfo.isMyself, auctionItemInfo.dropTime);
    }

    // 展示购买确认面板
    void On_ShowConfirmPanel()
    {
        // The panel is shown before its data is checked, so for a missing sale it opens with
        // whatever it held before.
        _objConfirmPanel.SetActiveEx(true);

        UI_GuildAuctionConfirm panel = _objConfirmPanel.GetComponent<UI_GuildAuctionConfirm>();
        if(null == panel)
            return;

        // The sale ID, bid price and all-in flag come from GuildAuctionData's current purchase
        // fields.
        int saleId = CsharpSingleton<GuildAuctionData>.Instance.wantBuySaleId;
        if (!CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo.ContainsKey(saleId))
            return;
        AuctionItemInfo auctionItemInfo = CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo[saleId];
        if (null == auctionItemInfo)
            return;

        panel.Init(auctionItemInfo.saleId, auctionItemInfo.itemId, CsharpSingleton<GuildAuctionData>.Instance.wantBuyBidPrice, CsharpSingleton<GuildAuctionData>.Instance.isShowHandWangBuy);
    }

    void On_ShowBoughtTip(string strTip)
    {
        SceneCommon.Instance.ShowTips(strTip);
        // Asks for the list again so prices and bid states refresh after a purchase.
        CsharpSingleton<GuildAuctionData>.Instance.AskAuctionList();
    }

    // 没有竞拍物品
    void On_NoAuctionItem()
    {
        // This only shows the sign; OnEnable hides it again on the next opening.
        _sprNoAuctionItem.SetActiveEx(true);
    }

    // 关闭按钮响应
    public void OnBtnClose()
    {
        if(null != On_Closed)
        {
            On_Closed();
        }

        this.SetActiveEx(false);
    }

    // 规则按钮响应
    public void OnBtnHelp()
    {
        _objRulePanel.SetActiveEx(true);
    }

    void RefreshDkp()
    {
        _lblOwingDkp.text = CsharpSingleton<GuildAuctionData>.Instance.owningDkp.ToString();
        _lblUsingDkp.text = CsharpSingleton<GuildAuctionData>.Instance.usingDkp.ToString();
    }
}
