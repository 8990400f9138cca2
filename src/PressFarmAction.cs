/*
 * Shows and handles the farm energy controls. While the player holds the control, each frame shows
 * either a full-energy notice or a countdown to the next energy point, using the static helpers on
 * UI_Farm. Separately, IsBuyAction prices the next energy purchase and opens a yes/no box.
 * BuyAction is that box's callback: it checks diamonds and then sends the buy request.
 */
using UnityEngine;
using System.Collections.Generic;

public class PressFarmAction : MonoBehaviour 
{
    [SerializeField]
    private GameObject _PressGo;

    [SerializeField]
    UILabel _LabelNextReverTime;

    [SerializeField]
    UILabel _LabelFullTip;

    /// <summary>
    /// Set by OnPress, so the labels in Update refresh only while the control is held down.
    /// </summary>
    private bool _IsPress = false;
    void Update()
    {
        if (_IsPress == false)
            return;

        // IsFull is also true when no recovery timestamp has been set yet, so the countdown is
        // hidden in that case.
        if (UI_Farm.IsFull())
        {
            _LabelFullTip.SetActiveEx(true);
            _LabelNextReverTime.SetActiveEx(false);
        }
        else
        {

            _LabelNextReverTime.SetActiveEx(true);
            _LabelFullTip.SetActiveEx(false);
            // Only the hour, minute and second parts of the span are formatted, so a span over 24
            // hours loses its days.
            System.TimeSpan ts = UI_Farm.GetNextActionTime() - DateTimeHelper.Now;
            _LabelNextReverTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds));
        }
    }
    public void OnPress(bool press)
    {
        _IsPress = press;
        _PressGo.SetActiveEx(press);
    }
    public void IsBuyAction()
    {
        // Each purchase costs the entry at the index equal to the purchases made so far. With
        // costs [20, 50, 100] and buyCount 1, the price is 50. At buyCount 3 the list is used up
        // and a tip is shown instead.
        List<int> lstCost = new List<int>(CsharpSingleton<DataLoad>.Instance.GetProduceConditionNum("EnergyBuyCost"));
        if (ListHelper.IsNullOrEmpty(lstCost) == true)
            return;
        int nCost = 0;

        if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo.buyCount >= lstCost.Count)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("PressFarmAction1"));
            return;
        }
        else
            nCost = lstCost[(int)CsharpSingleton<FarmData>.Instance.m_ProduceInfo.buyCount];

        int buyAction = CsharpSingleton<DataLoad>.Instance.GetProduceNum("EnergyBuy");
        string sz = string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("FarmData3"), nCost, buyAction);
        // BuyAction runs only when the player answers the box, so it reads the cost again at that
        // point.
        SceneCommon.Instance.OpenMessageBoxYesNo(sz, BuyAction);
    }

    void BuyAction(bool y , object parm)
    {
        if (y)
        {
            List<int> lstCost = new List<int>(CsharpSingleton<DataLoad>.Instance.GetProduceConditionNum("EnergyBuyCost"));
            if (ListHelper.IsNullOrEmpty(lstCost) == true)
                return;
            int nCost = 0;
            {
                nCost = lstCost[(int)CsharpSingleton<FarmData>.Instance.m_ProduceInfo.buyCount];
            }


            // If the player has too few diamonds, a diamond purchase box opens and no request is
            // sent.
            if (nCost > (int)PlayerData.Instance.Diamond)
            {
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
                return;
            }

            NetMsg.Instance.SendmsgReqBuyProduceEnergy();
        }
    }
    
}
