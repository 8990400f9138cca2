/*
 * Describes one award package as public fields: prices, a purchase limit, texts, a subtype and
 * listAwardItems, a list of VipDrop pairs that starts empty.
 */
using System.Collections.Generic;

public class VipPackageAward
{
    public const int Type_3 = 3;

    public int AwardID;
    public int Group;
    public int Type;
    public int RegularPrice;
    public int CurrentPrice;
    public bool IsMutiPurchase;
    public int PurchaseLimit;
    public string Name;
    public string AwardDes;
    public int SubType;
    public string SubText;
    public List<VipDrop> listAwardItems = new List<VipDrop>();
}
