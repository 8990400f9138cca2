using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 充值: the pay goods page, or the VIP page when opened with true (the VIP button). The pay goods page
/// lists the Pay table's open rows; a row's button pays its row through the platform's pay service.
/// </summary>
public class UI_Pay : UIForm
{
    [SerializeField]
    private UI_VIPManager m_VipManager;
    [SerializeField]
    private GameObject _PayGo;
    [SerializeField]
    private UI_PayGrid _PayGrid;

    public override void OnShowForm(object exData)
    {
        bool vip = exData is bool && (bool)exData;
        _PayGo.SetActiveEx(!vip);
        m_VipManager.SetActiveEx(vip);
        if (vip)
        {
            m_VipManager.Init();
        }
        _PayGrid.Init(new List<Pay>(CsharpSingleton<DataLoad>.Instance.m_Pay.Values).FindAll(pay => pay.IsOpen), OnPayInit);
    }

    private void OnPayInit(UI_PayCell cell, Pay pay)
    {
        cell.Init(pay);
        cell.DelegatePay = OnBtnPay;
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

public class UI_PayGrid : UI_LoopGrid<UI_PayCell, Pay> { }

/// <summary>
/// One pay goods row: its name, price (the table's cents in whole units) and diamonds; its button pays it.
/// </summary>
public class UI_PayCell : MonoBehaviour
{
    public System.Action<int> DelegatePay;

    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelMoney;
    [SerializeField]
    private UILabel _LabelDiamond;

    private int m_Index;

    public void Init(Pay pay)
    {
        m_Index = pay.Index;
        _LabelName.SetTextEx(pay.ProductName);
        _LabelMoney.SetTextEx((pay.Money / 100).ToString());
        _LabelDiamond.SetTextEx(pay.Diamond.ToString());
    }

    public void OnBtnPay()
    {
        if (DelegatePay != null)
        {
            DelegatePay(m_Index);
        }
    }
}
