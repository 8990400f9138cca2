/*
 * Payment component base: subclasses must implement Pay. Init and PayCallback do nothing here, and
 * On_PayCallback is a delegate that callers can set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class PlatformPay : MonoBehaviour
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
