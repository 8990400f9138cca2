/*
 * Fills one gold-touch entry from a purchase cost row, a gold amount and a multiplier, hiding the
 * multiplier label when the multiplier is 1 or less.
 */
using UnityEngine;

public class UI_GoldTouchIcon : MonoBehaviour
{
    [SerializeField]
    UILabel _LabelMoney;
    [SerializeField]
    UILabel _LabelDiamonds;
    [SerializeField]
    UILabel _LabelCrit;

    public void Init(MoneyBuy breadbuy, int money, int Crit)
    {
        _LabelDiamonds.SetTextEx(breadbuy.Diamonds.ToString());
        _LabelMoney.SetTextEx(money.ToString());
        if (Crit > 1)
        {
            _LabelCrit.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GoldTouch2") + Crit.ToString());
        }
        else
        {
            _LabelCrit.SetActiveEx(false);
        }
    }
}
