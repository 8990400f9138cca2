/*
 * Displays one guild auction lot, works out its current and next bid prices from configured rules,
 * and updates a countdown label every second. Init must run first. It stores the lot state,
 * derives the prices and the settlement time, fills the labels and starts the repeating
 * RefreshSurplusTime, which OnDisable cancels. The two button handlers pass the stored sale id and
 * prices to GuildAuctionData: the all-in handler sends the maximum price and the bid handler sends
 * the next bid.
 */
using System;
using UnityEngine;

public class Cell_GuildAuctionItem : MonoBehaviour
{
    [SerializeField]
    private ItemIcon _itemIcon;
    [SerializeField]
    private UILabel _lblItemName;
    [SerializeField]
    private UILabel _lblcurPrice;   //当前价格
    [SerializeField]
    private UILabel _lblBidPrice; //拍卖价
    [SerializeField]
    private UILabel _lblSurplusTime;
    [SerializeField]
    private UISprite _sprBelongMine;
    //竞拍id
    private int _saleId;
    //当前价格
    private int _curPrice;
    //报价
    private int _bidPrice;
    //最低价
    private int _minPrice;
    //最高价
    private int _maxPrice;
    //是否已经有人竞价
    private bool _isBided;
    //是否自己拍卖的
    private bool _isMySelf;
    //剩余时间
    private string _strSurplusTime;
    //掉落时间
    private DateTime _dropTime;
    //结算时间
    private DateTime _settlementTime;


    public void Init(int saleId,int itemId,int price,bool isBided,bool isMyself,DateTime dropTime)
    {
        _saleId = saleId;
        _isBided = isBided;
        _isMySelf = isMyself;
        _dropTime = dropTime;
        _settlementTime = GetSettlementTime(dropTime);

        _itemIcon.Init(itemId, 0, 0);
        ItemData iData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        // With no item data the method returns here, leaving prices and labels unset and the
        // countdown not started.
        if (iData == null) return;
        //衰减天数
        int depreciateDays = (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("ItemDepreciate");
        //经过天数
        var dalateTime = DateTimeHelper.Now - _dropTime;
        // This counts the days past the grace period, rounded up. For example, a grace of 2 days
        // and a drop 3.5 days ago give ceil(1.5) = 2. Zero or a negative count means no discount
        // is applied.
        int totalDays = Mathf.CeilToInt((float)dalateTime.TotalDays - depreciateDays);
        // The configured value is divided by 10000, so a setting of 500 gives a 5% drop per day.
        float downRatio = 0.0001f * (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("PriceDownRatio1");
        _minPrice = iData.FirstPrice;
        _maxPrice = 3 * iData.FirstPrice;
        if (!_isBided)  //没有人竞价
        {
            for (int i = 0; i < totalDays; i++)
            {
                // The drop compounds with truncation at each step. For example, a first price of
                // 1000 with 5% over 2 days gives 950, then 902.
                _minPrice = (int)((1f - downRatio) * _minPrice);
            }
            _curPrice = _minPrice;
        }
        else  //已经有人竞价
        {
            // Once someone has bid, the server price is used as is and no decay applies.
            _curPrice = price;
        }

        if (!_isBided)  //没有人竞价
        {
            _bidPrice = _curPrice;
        }
        else  //已经有人竞价
        {
            // Example: a current price of 1000, PriceRiseRatio2 of 1000 and PriceRiseRatio1 of 50
            // give 1000 × 1.1 + 50 = 1150.
            _bidPrice = (int)(_curPrice * (1d + CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("PriceRiseRatio2")/10000d)
                + (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("PriceRiseRatio1"));
        }
        // The next bid never exceeds three times the first price, which is the same cap the all-in
        // button offers.
        _bidPrice = Mathf.Min(_bidPrice, _maxPrice);
        _lblItemName.text = iData.Name;
        _lblcurPrice.text = _curPrice.ToString();
        _lblBidPrice.text = StringHelper.FormatEx(CsharpSingleton < DataLoad> .Instance.GetClientTips("Cell_GuildAuctionItem1"), _bidPrice);
        _lblSurplusTime.text = string.Empty;
        _sprBelongMine.SetActiveEx(_isMySelf);
        // Cancelling first keeps a repeated Init from stacking a second one-second timer.
        CancelInvoke("RefreshSurplusTime");
        InvokeRepeating("RefreshSurplusTime", 0, 1);
    }

    void OnDisable()
    {
        CancelInvoke("RefreshSurplusTime");
    }

    private void RefreshSurplusTime()
    {
        _strSurplusTime = string.Empty;
        // A lot with a bid counts down to its settlement time. A lot without one counts down to
        // the end of the ItemDisappear period after the drop.
        if (_isBided)//有人竞标
        {
            var leftTime = _settlementTime - DateTimeHelper.Now;
            if (leftTime.TotalHours < 0)
            {
                _strSurplusTime = CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildAuctionItem2");
            }
            else
            {
                // Total hours are used, so a gap longer than a day shows as, for example, 25:03:10
                // rather than wrapping.
                int h = (int)leftTime.TotalHours;
                int m = leftTime.Minutes;
                int s = leftTime.Seconds;
                string time = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
                _strSurplusTime = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildAuctionItem3"), time);
            }
        }
        else
        {
            var dalateTime = DateTimeHelper.Now - _dropTime;
            int disappearDays = (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("ItemDisappear");
            int totalDays = (int)dalateTime.TotalDays;
            // Whole elapsed days are compared, so the expired text appears once the full disappear
            // period has passed.
            if (totalDays >= disappearDays)
            {
                _strSurplusTime = CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildAuctionItem4");
            }
            else
            {
                var endTime= _dropTime + new TimeSpan(disappearDays, 0, 0, 0);
                var leftTime = endTime - DateTimeHelper.Now;
                int d = (int)leftTime.TotalDays;
                int h = (int)leftTime.TotalHours;
                int m = leftTime.Minutes;
                int s = leftTime.Seconds;
                string time=string.Empty;
                // Gaps of a day or more show only whole days with a suffix tip. Shorter gaps
                // switch to hh:mm:ss.
                if (d >= 1)
                    time = d.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildAuctionItem5");
                else
                    time = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
                _strSurplusTime = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("Cell_GuildAuctionItem6"),time);
            }
        }
        _lblSurplusTime.text = _strSurplusTime;
    }

    private DateTime GetSettlementTime(DateTime dropTime)
    {
        // The copy drops sub-second parts, then adds the whole elapsed days plus one. This gives
        // the first 24-hour mark after the drop that is still ahead of now. Example: a drop 2.3
        // days ago gives drop + 3 days, which is 0.7 days from now.
        DateTime sTime = new DateTime(dropTime.Year, dropTime.Month, dropTime.Day,dropTime.Hour,dropTime.Minute,dropTime.Second);
        var pastTime = DateTimeHelper.Now - dropTime;
        sTime = sTime.AddDays((int)pastTime.TotalDays + 1);
        return sTime;
    }

    public void OnBtnShowhand()
    {
        // All-in offers _maxPrice and passes true. Bidding offers the capped _bidPrice and passes
        // false.
        CsharpSingleton<GuildAuctionData>.Instance.ConfirmAuctionList(_saleId,_curPrice,_maxPrice,_isMySelf,true);
    }

    public void OnBtnBidding()
    {
        CsharpSingleton<GuildAuctionData>.Instance.ConfirmAuctionList(_saleId, _curPrice, _bidPrice, _isMySelf,false);
    }
}
