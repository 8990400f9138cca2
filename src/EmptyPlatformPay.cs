/*
 * Sends each purchase straight to the game server as a test pay request with the product id and
 * amount. No SDK is involved, and productName is unused.
 */
using UnityEngine;

public class EmptyPlatformPay : PlatformPay
{
    public EmptyPlatformPay()
    {
    }

    public override void Pay(string productId, string productName, int amount)
    {
        // productId - 产品ID; productName - 产品名; amount - 产品价格（分）

        clientmsg.msgReqTestPay req = new clientmsg.msgReqTestPay();
        req.productid = productId;
        req.amount = amount;
        NetMsg.Instance.Send(req);
    }
}
