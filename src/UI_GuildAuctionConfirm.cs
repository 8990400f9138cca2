/*
 * Bid confirmation popup for one auction item. Init stores the sale ID, price and isShowhand flag,
 * then lays out the text and DKP icons in one of two layouts. BtnYes sends those stored values to
 * GuildAuctionData.AskBuyItem and closes the popup, while BtnNo only closes it. Init must run
 * before BtnYes, since the stored fields start at 0 and false.
 */
using UnityEngine;

public class UI_GuildAuctionConfirm : MonoBehaviour 
{
    [SerializeField] ItemIcon _itemIcon = null;
    [SerializeField] UILabel _lblItemName = null;
    [SerializeField] UILabel _lblConfirmInfo = null;
    [SerializeField] UILabel _lblComfirmNote = null;

    [SerializeField] UISprite _sprDkp0 = null;
    [SerializeField] UISprite _sprDkp1 = null;

    int _saleId = 0;
    int _finalPrice = 0;
    bool _isShowhand = false;

    public void Init(int saleId, int itemId, int price, bool isShowhand)
    {
        _saleId = saleId;

        if(null != _itemIcon)
        {
            _itemIcon.Init(itemId);
        }
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        // Without item data, the name label keeps its previous text.
        if(null != itemData)
        {
            _lblItemName.text = itemData.Name;
        }

        _finalPrice = price;
        _isShowhand = isShowhand;
        // Positions are set on every Init because the two layouts place _sprDkp0 differently and
        // the popup is reused between bids.
        if (_isShowhand)
        {
            _lblConfirmInfo.text = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm1") + "    " + price.ToString();
            _lblComfirmNote.text = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm2");
            _sprDkp0.SetActiveEx(true);
            _sprDkp1.SetActiveEx(false);
            _sprDkp0.transform.localPosition = new Vector3(76, 120,0);
        }
        else
        {
            _lblConfirmInfo.text = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm3") + "    " + price.ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm4");
            _lblComfirmNote.text = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm5") + "(    )" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildAuctionConfirm6");
            _sprDkp0.SetActiveEx(true);
            _sprDkp1.SetActiveEx(true);
            _sprDkp0.transform.localPosition = new Vector3(-97f, 120f, 0f);
            _sprDkp1.transform.localPosition = new Vector3(-17f, 82f, 0f);
        }
    }

    // 是响应
    public void BtnYes()
    {
        // Sends the price and flag captured in Init rather than re-reading them from
        // GuildAuctionData, so later changes there do not alter this bid.
        CsharpSingleton<GuildAuctionData>.Instance.AskBuyItem(_saleId, _finalPrice, _isShowhand);
        this.SetActiveEx(false);
    }

    // 否响应
    public void BtnNo()
    {
        this.SetActiveEx(false);
    }
}
