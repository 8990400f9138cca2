using UnityEngine;

/// <summary>
/// Not enough of a currency: offers the place to get more (mystery shop, gold touch or pay).
/// </summary>
public class MessagePurchase : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelText;

    private PurchaseType _Type;

    public void Init(PurchaseType type)
    {
        _Type = type;
        _LabelText.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessagePurchase" + (int)type));
    }

    public void OnBtnYes()
    {
        this.SetActiveEx(false);
        if (_Type == PurchaseType.Bread)
            SceneCommon.Instance.OpenUI(UIFlag.UI_Bread);
        else if (_Type == PurchaseType.Gold)
            SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
        else if (_Type == PurchaseType.Diamond)
            SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }

    public void OnBtnNo()
    {
        this.SetActiveEx(false);
    }
}
