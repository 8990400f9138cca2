using System;
using System.Collections.Generic;

public abstract class PlatformPay
{
    public Action<bool> On_PayCallback;

    public virtual void Init()
    {
    }

    public abstract void Pay(string productId, string productName, int amount);

    public virtual void PayCallback(bool result, Dictionary<string, string> dic)
    {
    }
}
