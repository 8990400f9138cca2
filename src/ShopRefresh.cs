/// <summary>
/// Row with a refresh count and gold and diamond cost fields named per shop.
/// </summary>
public class ShopRefresh
{
    public int RefreshNum;
    public int DiamondCost;
    public int NormalGold;
    public int NormalDiamond;
    public int GuildDiamond;
    public int SecretDiamond;
    public int ClashDiamond;
}
