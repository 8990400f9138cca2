/*
 * Shows a fund-purchase activity and handles buying it. Init looks up the event by id and fills
 * the title, description, time range and cost. It also stores the event id, the diamond cost and
 * the required VIP level from the event's check items. Buy compares the player's VIP level and
 * diamonds with these stored values, then either opens a diamond purchase box, shows a tip, or
 * sends the buy request. Pay opens the payment UI.
 */
using UnityEngine;
using clientmsg;

public class UI_ActivityBuy : MonoBehaviour 
{
    [SerializeField] UILabel _LabelActivitTime = null;
    [SerializeField] UILabel m_LabelTittle = null;
    [SerializeField] UILabel m_LabelDes = null;
    [SerializeField] UILabel m_LabelCost = null;

    int _EventID;
    int cost;
    int vip;

    public void Init(int id)
    {
        clientmsg.Event info = CsharpSingleton<ActivityData>.Instance.GetActivityInfoFromID((int)id);
        // For an unknown id, the labels and the stored id, cost and vip keep the values from an
        // earlier call, or zero before any call.
        if (null == info)
        {
            return;
        }

        _EventID = id;

        // Each month, day, hour and minute of the start and end times is padded to two digits and
        // wrapped in NGUI colour tags before it fills the tip template. For example, a start hour
        // of 9 becomes "[00ff4e]09[-]".
        string strDisplay = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Month), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Day), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Hour), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityStartTime.Minute), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Month), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Day), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Hour), "[-]"),
            StringHelper.Concat("[00ff4e]", SetShowMinutes(CsharpSingleton<ActivityData>.Instance.ActivityEndTime.Minute), "[-]"));


        m_LabelDes.SetTextEx(info.describe);
        _LabelActivitTime.SetTextEx(strDisplay);

        m_LabelTittle.SetTextEx(info.name);

        // If several items match a type, the last one wins. If none match, cost or vip keeps its
        // earlier value, which is 0 at first, so that requirement is met by any player.
        foreach (CheckItem item in info.bin.check)
        {
            if (clientmsg.CheckType.CheckType_CostDiamondBuyFund == item.type)
            {
                cost = (int)item.value;
            }
            if (clientmsg.CheckType.CheckType_VipLevel == item.type)
            {
                vip= (int)item.value;
            }
        }
        m_LabelCost.SetTextEx(cost.ToString()); 
    }

    /// <summary>
    /// Pads to two digits for every date part, not just minutes: 0 gives "00", 7 gives "07" and 15
    /// gives "15".
    /// </summary>
    string SetShowMinutes(int minutes)
    {
        if (0 == minutes)
        {
            return "00";
        }
        if (minutes < 10)
        {
            return "0" + minutes.ToString();
        }
        return minutes.ToString();
    }

    public void Pay()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay, null);
    }

    public void Buy()
    {
        // Diamonds are checked first, so a player short on both sees the purchase box rather than
        // the VIP tip.
        if (PlayerData.Instance.Vip < vip || PlayerData.Instance.Diamond < cost)
        {
            if (PlayerData.Instance.Diamond < cost)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
            }
            else if (PlayerData.Instance.Vip < vip)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityBuy1"), true, TipsType.None);
            }
        }
        else
        {
            // This is reached only when VIP >= vip and Diamond >= cost. The request carries the id
            // stored by the last Init that found its event.
            NetMsg.Instance.SendReqEventBuyFund(_EventID);
        }
    }
}
