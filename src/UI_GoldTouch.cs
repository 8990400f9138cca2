/*
 * Runs the gold purchase window: it shows the next purchase's diamond cost, the VIP gold amount
 * and the remaining purchases, sends a buy request when allowed, and reacts to the server result.
 * Each result plays a sound and an effect, appends a colored line to a record list kept on
 * GlobalSet so it outlives the window, and spawns a floating label cloned from _LabelBtnMoney. The
 * result handler is subscribed in OnEnable and removed in OnDisable, and textures loaded on enable
 * are cleared on disable. Purchase data is always looked up at BuyMoneyTimes + 1, the next
 * purchase.
 */
using UnityEngine;

/// <summary>
/// 点金
/// </summary>
public class UI_GoldTouch : UIForm
{
    [SerializeField]
    UILabel _LabelBtnMoney;
    [SerializeField]
    UILabel _LeftTime;
    [SerializeField]
    UILabel _LabelNDiamonds;
    [SerializeField]
    UILabel _LabelNMoney;
    [SerializeField]
    UITexture _Jinbi;
    [SerializeField]
    UITexture _Guang1;
    [SerializeField]
    UITexture _Guang2;
    [SerializeField]
    UITextList _RecordList;
    [SerializeField]
    GameObject _Effect;

    void SetCenterTip()
    {
        // Leaves the labels as they are when either the next cost row or the VIP row is missing.
        MoneyBuy breadbuy = CsharpSingleton<DataLoad>.Instance.GetMoneyBuy((int)PlayerData.Instance.BuyMoneyTimes + 1);
        if (breadbuy == null)
            return;
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
            return;
        _LabelNDiamonds.SetTextEx(breadbuy.Diamonds.ToString());
        _LabelNMoney.SetTextEx(vip.MoneyNumber.ToString());
        // Shows remaining over limit in NGUI color markup: GoldFrequency 10 with 3 purchases gives
        // "[00ff00]7/[-]10".
        _LeftTime.SetTextEx("[00ff00]" + (vip.GoldFrequency - (int)(PlayerData.Instance.BuyMoneyTimes)).ToString() + "/[-]" + vip.GoldFrequency);
    }
    void OnEnable()
    {
        MessageDispatcher.msgSpotGoldRes += OnMsgSpotGoldRes;
        if (null != _RecordList)
        {
            _RecordList.Clear();
        }

        _Jinbi.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("dj-jinbi"), false);
        _Guang1.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-guang1"), false);
        _Guang2.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("tl-guang2"), false);
    }
    void OnDisable()
    {
        MessageDispatcher.msgSpotGoldRes -= OnMsgSpotGoldRes;

        _Jinbi.SetTextureEx(null, true);
        _Guang1.SetTextureEx(null, true);
        _Guang2.SetTextureEx(null, true);
    }
    void Start()
    {
        SetCenterTip();
    }
    public override void OnShowForm(object exData)
    {
        // Closes the two other purchase windows before this one shows.
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Bread);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Pay);
        if (null != _RecordList)
        {
            _RecordList.Clear();
        }
        // Rebuilds the list from the stored records, so earlier results reappear each time the
        // form opens.
        ReadRecord();
        base.OnShowForm(exData);
    }
    void ReadRecord()
    {
        for (int i = 0; i < CsharpSingleton<GlobalSet>.Instance.GoldTouchRecord.Count; i++)
        {
            if (null != _RecordList)
            {
                _RecordList.Add(CsharpSingleton<GlobalSet>.Instance.GoldTouchRecord[i]);
            }
        }
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    public void OnBtnBuyGold()
    {
        MoneyBuy breadbuy = CsharpSingleton<DataLoad>.Instance.GetMoneyBuy((int)PlayerData.Instance.BuyMoneyTimes + 1);
        if (breadbuy == null)
            return;
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (vip == null)
            return;
        // Remaining purchases must be positive; for example, a limit of 10 with 10 used shows the
        // tip instead. The diamond balance must then cover the cost, or the diamond purchase box
        // opens.
        if (vip.GoldFrequency - (int)(PlayerData.Instance.BuyMoneyTimes) > 0)
        {
            if ((int)(PlayerData.Instance.Diamond) >= breadbuy.Diamonds)
            {
                // Sends the index of the next purchase, the same index the cost was read from.
                NetMsg.Instance.SendBuyMoney((int)PlayerData.Instance.BuyMoneyTimes + 1);
            }
            else
                SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
        }
        else
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GoldTouch1"));
        }
    }
    public void OnMsgSpotGoldRes(clientmsg.msgSpotGoldRes msg)
    {
        //sound
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("huodejingbi"));
        //特效
        _Effect.SetActiveEx(false);
        // Turning the effect off and then on restarts it even while it is still playing.
        _Effect.SetActiveEx(true);
        MoneyBuy breadbuy = CsharpSingleton<DataLoad>.Instance.GetMoneyBuy((int)PlayerData.Instance.BuyMoneyTimes + 1);
        // Without a cost row for the next purchase the handler stops here, so no record, floating
        // text or label refresh happens.
        if (breadbuy == null)
            return;

        // A parameter above 1 is shown in green as a multiplier after a tip prefix, followed by
        // the gold amount; otherwise only the amount is recorded.
        if ((int)(msg.parameter) > 1)
        {
            string crit = "[00ff00]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GoldTouch2") + msg.parameter.ToString() + "[-] [d2691e]" + msg.gold_num.ToString() + "[-]";
            CsharpSingleton<GlobalSet>.Instance.GoldTouchRecord.Add(crit);
            _RecordList.Add(crit);
            SetflutterGoldNum(_LabelBtnMoney, "[00ff00]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GoldTouch3") + "[-]" + msg.gold_num.ToString());
        }
        else
        {
            string crit = "[d2691e]" + msg.gold_num.ToString() + "[-]";
            CsharpSingleton<GlobalSet>.Instance.GoldTouchRecord.Add(crit);
            _RecordList.Add(crit);
            SetflutterGoldNum(_LabelBtnMoney, msg.gold_num.ToString());
        }
        // Refreshes the center labels for the next purchase.
        SetCenterTip();
    }
    void SetflutterGoldNum(UILabel xLabel, string tex)
    {
        // Clones the label at the same position and rotation, then places it under the same parent
        // with unit scale so it appears where the original is.
        UILabel newLabel = GameObject.Instantiate(xLabel, xLabel.transform.position, xLabel.transform.rotation) as UILabel;
        if (null == newLabel)
            return;
        newLabel.transform.parent = xLabel.transform.parent;
        newLabel.transform.localScale = Vector3.one;
        UITweener[] tweens = newLabel.GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            // Resetting tweenFactor to 0 makes each tween on the clone play from its start, not
            // from the original's current progress.
            tweens[i].tweenFactor = 0f;
            tweens[i].PlayForward();
        }
        newLabel.transform.SetActiveEx(true);
        newLabel.SetTextEx(tex);
    }
}
