/*
 * Holds a client copy of one shop's goods as sent by the server. CShop converts each ShopItemData
 * into a CGoods and stores the refresh time and refresh count. GetGoods finds an item by its
 * server slot index rather than by its list position.
 */
using System;
using System.Collections.Generic;

public class CGoods
{
    public int Index;
    public int ItemId;
    public int ItemNum;
    public bool CanBuy;
    public clientmsg.ResourceType ResType;
    public int Price;

    public CGoods()
    {
    }

    public CGoods(clientmsg.ShopItemData info)
    {
        Index = (int)info.index;
        ItemId = (int)info.item_id;
        ItemNum = (int)info.item_num;
        CanBuy = info.can_buy;
        ResType = info.res_type;
        Price = (int)info.price;
    }
}

public class CShop
{
    public clientmsg.enumShopType ShopType;
    public List<CGoods> Goods = new List<CGoods>();
    /// <summary>
    /// Stays DateTime.MinValue unless built from a ShopItemInfo.
    /// </summary>
    public DateTime RefreshTime = DateTime.MinValue;
    public int RefreshNum;

    public CShop()
    {
    }

    public CShop(clientmsg.ShopItemInfo info)
    {
        ShopType = info.shop_type;
        RefreshTime = DateTimeHelper.FromTimestamp(info.refresh_time);
        RefreshNum = (int) info.refresh_num;
        foreach (var g in info.item_info)
        {
            Goods.Add(new CGoods(g));
        }
    }

    /// <summary>
    /// Linear search that returns the first goods with a matching Index, or null when none matches.
    /// </summary>
    public CGoods GetGoods(int index)
    {
        foreach (var g in Goods)
        {
            if (g.Index == index)
                return g;
        }

        return null;
    }
}
