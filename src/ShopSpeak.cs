/// <summary>
/// Shop talk row: shop type, index, click and refresh texts and a VIP limit.
/// </summary>
public class ShopSpeak
{
    public clientmsg.enumShopType type;
    public int Index;
    public string strClick;
    public string strRefresh;
    public int VipLimit;
}
