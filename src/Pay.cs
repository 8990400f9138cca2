/*
 * Plain data for a purchasable product: ids, names, price and diamond fields, a channel list that
 * starts empty, and flags. None is 0.
 */
using System.Collections.Generic;

public class Pay
{
    public const int None = 0;

    public int Index;
    public int ProductNo;
    public List<string> ListChannel = new List<string>();
    public string ProductID;
    public string ProductName;
    public int Money;
    public int Diamond;
    public int Send;
    public int ShouChongBeishu;
    public string ShouChongBeishuImage;
    public bool MonthCard;
    public bool IsOpen;
}
