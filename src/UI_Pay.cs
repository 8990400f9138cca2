using UnityEngine;

/// <summary>
/// 充值: the pay goods page, or the VIP page when opened with true (the VIP button). A pay goods'
/// button pays its Pay table row through the platform's pay service.
/// </summary>
public class UI_Pay : UIForm
{
    [SerializeField]
    private UI_VIPManager m_VipManager;
    [SerializeField]
    private GameObject _PayGo;

    public override void OnShowForm(object exData)
    {
        bool vip = exData is bool && (bool)exData;
        _PayGo.SetActiveEx(!vip);
        m_VipManager.SetActiveEx(vip);
        if (vip)
        {
            m_VipManager.Init();
        }
    }

    public void OnBtnPay(int index)
    {
        Pay pay;
        if (!CsharpSingleton<DataLoad>.Instance.m_Pay.TryGetValue(index, out pay))
        {
            return;
        }
        // productId - 产品ID; productName - 产品名; amount - 产品价格（分）
        PlatformFactory.Pay.Pay(pay.ProductID, pay.ProductName, pay.Money);
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
}
