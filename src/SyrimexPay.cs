/*
 * Starts an Android payment for one product by calling methods on the current Unity activity, and
 * reports the outcome through PayCallBack. Both pay buttons look up the Pay entry for _productId
 * and stop if it is missing. They then build a JSON remark holding the role, product and server
 * IDs. OnBtnWX_Pay also builds an order string, a 30-character random code and a timestamp.
 * OnPayCallBack maps the string "0" to success and "1" to failure, and ignores any other value.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using clientmsg;

public class SyrimexPay : MonoBehaviour
{
    public delegate void OnVoidHandler(bool Result);
    public OnVoidHandler PayCallBack;

    private string _productId = string.Empty;

    /// <summary>
    /// 初始化充值信息
    /// </summary>
    public void Init(string productid)
    {
    }

    public void OnBtnWX_Pay()
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (up == null)
        {
            return;
        }
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo == null)
        {
            return;
        }

        Pay info = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(_productId);
        if (info == null)
        {
            return;
        }

        // Date and time parts are joined without zero-padding, so the length varies: month 3 and
        // day 5 add "35", not "0305". Eight random characters are appended to form str2.
        string str1 = DateTimeHelper.Now.Year.ToString() + DateTimeHelper.Now.Month.ToString() + DateTimeHelper.Now.Day.ToString() + DateTimeHelper.Now.Hour.ToString() + DateTimeHelper.Now.Minute.ToString() + DateTimeHelper.Now.Second.ToString() + DateTimeHelper.Now.Millisecond.ToString();
        string str2 = str1 + GetRandomCode(8);
        string str3 = GetRandomCode(30);
        // Whole seconds elapsed from DateTimeHelper.Now back to the Unix epoch, truncated to an
        // int.
        string str4 = ((int)(DateTimeHelper.Now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds).ToString();
        int charID = PlayerData.Instance.RoleID;
        int serverID = (int)CsharpSingleton<LoginData>.Instance.ServerID;
        // The doubled braces are string.Format escapes. With role 12, product "p1" and server 3,
        // this gives {"charid":12,"productid":"p1","serverid":3}, where only productid is quoted.
        string remark = string.Format("{{\"charid\":{0},\"productid\":\"{1}\",\"serverid\":{2}}}", charID, _productId, serverID);

        jo.Call("PrePayWX", str2, str3, str4, info.ProductName, (info.Money).ToString(), remark);
    }

    public void OnBtnAli_Pay()
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (up == null)
        {
            return;
        }
        AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo == null)
        {
            return;
        }

        Pay info = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(_productId);
        if (info == null)
        {
            return;
        }
        int charID = PlayerData.Instance.RoleID;
        int serverID = (int)CsharpSingleton<LoginData>.Instance.ServerID;
        string remark = string.Format("{{\"charid\":{0},\"productid\":\"{1}\",\"serverid\":{2}}}", charID, _productId, serverID);
        // The amount is Money divided by 100 and formatted to two decimals, so a Money of 600 is
        // sent as "6.00". The WX path sends Money unscaled.
        jo.Call("PayAli", info.ProductName, (info.Money / 100).ToString("0.00"), remark);
    }

    public void OnPayCallBack(string value)
    {
        if (value.Equals("0"))
        {
            if (PayCallBack != null)
            {
                PayCallBack(true);
            }
        }
        else if (value.Equals("1"))
        {
            if (PayCallBack != null)
            {
                PayCallBack(false);
            }
        }
    }

    public void OnBtnCanCell()
    {
        this.SetActiveEx(false);
    }

    /// <summary>
    /// Builds a random code of length num; a num of 0 returns "". Each character comes from a fresh
    /// cryptographic 4-byte value taken modulo the 36-symbol alphabet, so a value of 40 gives index
    /// 4, which is 'E'.
    /// </summary>
    static private string GetRandomCode(int num)
    {
        string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        StringBuilder builder = new StringBuilder();
        RandomNumberGenerator rng = RandomNumberGenerator.Create();
        byte[] buffer = new byte[4];
        for (int i = 0; i < num; i++)
        {
            rng.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            builder.Append(chars[(int)(value % (uint)chars.Length)]);
        }
        return builder.ToString();
    }
}
