/*
 * Bridges in-app purchases to AnySDK. Init registers this component as the IAP listener. Pay
 * builds the order parameters from player and login data and submits them through the payment
 * plugin. The SDK later reports the outcome through IAPExternalCall, which sends success and
 * failure to PayCallback. PayCallback may report the order to the game server before raising
 * On_PayCallback. An order that is already in progress leads to PayNowPaying and an optional state
 * reset. The channel row found by the current inner channel decides English-only text, server
 * reporting and whether a reset is offered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnyPlatformPay : PlatformPay
{
    public AnyPlatformPay()
    {
    }

    // ==== setListener =============================================================
    // !!! 函数名一定不能改动
    // AnySDK在IAP操作完成之后, 会调用这个MonoBehaviour的IAPExternalCall方法
    private void IAPExternalCall(string msg)
    {
        Debug.Log("IAPExternalCall(" + msg + ")");

        // The SDK message is parsed into key/value pairs and must contain "code". Codes with no
        // case in the switch are ignored, and no callback is raised for them.
        Dictionary<string, string> dic = anysdk.AnySDKUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(dic["code"]);
        switch (code)
        {
            case (int)AnysdkIapCode.PAY_SUCCED:
                PayCallback(true, dic);
                break;
            case (int)AnysdkIapCode.PAY_NETWORK_ERROR:
            case (int)AnysdkIapCode.PAY_PAYMENT_ERROR:
            case (int)AnysdkIapCode.PAY_OTHERR_ERROR:
            case (int)AnysdkIapCode.PAY_USER_CANCEL:
                PayCallback(false, dic);
                break;
            case (int)AnysdkIapCode.PAY_NOW_PAYING:
                PayNowPaying();
                break;
        }
    }

    public override void Init()
    {
        // setListener
        anysdk.AnySDKIAP.getInstance().setListener(this, "IAPExternalCall");
    }

    public override void Pay(string productId, string productName, int amount)
    {
        // 需要区分渠道，部分渠道要求英文

        bool onlyEnglishPay = false;
        // The channel row is looked up by the framework's inner channel. With no row,
        // onlyEnglishPay stays false and the Chinese names are used.
        AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannelFromInnerChannel(PlatformFactory.Framework.InnerChannel);
        if (null != anysdkChannel)
        {
            onlyEnglishPay = anysdkChannel.OnlyEnglishPay;
        }

        string currency = "钻石";
        string roleName = PlayerData.Instance.Name.ToString();
        if (onlyEnglishPay)
        {
            // For English-only channels, the product name is rewritten and the coin name becomes
            // Diamond. The role name is also replaced by the numeric role id.
            productName = productName.Replace("钻石", "Diamond").Replace("月卡", "MonthlyCard");
            
            currency = "Diamond";
            roleName = PlayerData.Instance.RoleID.ToString();
        }

        //获取订单插件
        List<string> list = anysdk.AnySDKIAP.getInstance().getPluginId();
        // An order is submitted only when the SDK reports exactly one payment plugin. With zero or
        // several plugins nothing is sent, and no pay callback follows from this call.
        if (list.Count == 1)
        {
            string pluginId = list[0];

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["Product_Id"] = productId;
            parameters["Product_Name"] = productName;
            // amount is given in hundredths and is divided with integer division, so 600 gives
            // "6".
            parameters["Product_Price"] = (amount / 100).ToString();
            parameters["Product_Count"] = "1";
            parameters["Coin_Name"] = currency;
            parameters["Coin_Rate"] = "10";
            parameters["Role_Id"] = PlayerData.Instance.RoleID.ToString();
            parameters["Role_Name"] = roleName;
            parameters["Role_Grade"] = PlayerData.Instance.Level.ToString();
            parameters["Role_Balance"] = PlayerData.Instance.Diamond.ToString();
            parameters["Server_Id"] = LoginData.Instance.ServerID.ToString();

            anysdk.AnySDKIAP.getInstance().payForProduct(parameters, pluginId);
        }
        // 注：一次只能下一个订单
    }

    public override void PayCallback(bool result, Dictionary<string, string> dic)
    {
        if (result)
        {
            // Only successful payments on channels flagged IsStatisticsPay are reported to the
            // server, together with the SDK order id and any "msg" text from the callback.
            AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannelFromInnerChannel(PlatformFactory.Framework.InnerChannel);
            if (null != anysdkChannel && anysdkChannel.IsStatisticsPay)
            {
                string channel = PlatformFactory.Framework.Channel;
                int roleId = PlayerData.Instance.RoleID;

                string orderId = anysdk.AnySDKIAP.getInstance().getOrderId("");
                string msg = string.Empty;
                if (dic.ContainsKey("msg"))
                {
                    msg = dic["msg"];
                }
                
                NetMsg.Instance.SendMsgBillOrder(channel, roleId, orderId, msg);
            }
        }

        // Listeners are told every result, success or failure, after any server report has been
        // sent.
        if (null != On_PayCallback)
        {
            On_PayCallback(result);
        }
    }

    private void PayNowPaying()
    {
        AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannelFromInnerChannel(PlatformFactory.Framework.InnerChannel);
        // If the channel allows it, the player is asked whether to reset the SDK's paying state.
        // Otherwise only a notice is shown.
        if (null != anysdkChannel && anysdkChannel.CanResetPayState)
        {
            SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("AnyPlatformPay1"), On_ResetPay);
        }
        else
        {
            SceneCommon.Instance.OpenMessageBox(DataLoad.Instance.GetClientTips("AnyPlatformPay2"));
        }
    }

    private void On_ResetPay(bool yes, object param)
    {
        // Only a yes answer resets the SDK pay state and shows a confirmation. A no answer does
        // nothing.
        if (true == yes)
        {
            anysdk.AnySDKIAP.getInstance().resetPayState();
            SceneCommon.Instance.OpenMessageBox(DataLoad.Instance.GetClientTips("AnyPlatformPay3"));
        }
    }
}
