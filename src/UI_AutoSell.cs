/*
 * Sends the indexes of the given items in one auto-sell message, then runs the shop tween hook if
 * one is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_AutoSell : MonoBehaviour
{
    public System.Action ShopGoodsTween;

    public void Init(List<CItem> items)
    {
        NetMsg.Instance.SendAutoSell(items.ConvertAll(item => (int)item.Index).ToArray());
        if (ShopGoodsTween != null)
        {
            ShopGoodsTween();
        }
    }
}
