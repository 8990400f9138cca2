/*
 * Displays one shop entry and runs its purchase. Init fills the icon, name, description, price and
 * currency sprite from a CGoods and its ItemData, then grays the entry out if it can't be bought.
 * A buy click opens a confirmation box. On "yes", OnMessageBox checks currency through ShopVerify
 * and then bag space. It sends the buy request with the shop type and goods index stored by Init,
 * then shows a tip and plays a sound. m_Goods is set only by Init, so every handler relies on an
 * earlier successful Init.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_Goods : MonoBehaviour {
    [SerializeField]
    UILabel m_ItemName;
    [SerializeField]
    UILabel m_Desc;
    [SerializeField]
    UILabel m_Cost;
    [SerializeField]
    ItemIcon m_ItemIcon;
	[SerializeField]
	List<UISprite> _listSprits = new List<UISprite>();
	[SerializeField]
	List<UITexture> _listTexture = new List<UITexture>();
	[SerializeField]
	List<UILabel> _listLabel = new List<UILabel>();

    [SerializeField]
    UISprite m_Coin;
    [SerializeField]
    UISprite m_Mask;

    /// <summary>
    /// Stays null until an Init call finds item data, so Index returns 0 and OnBuyClick does
    /// nothing until then.
    /// </summary>
    CGoods m_Goods;
    clientmsg.enumShopType m_ShopType;

    public int Index { get { return (null == m_Goods) ? 0 : m_Goods.Index; } }

    /// <summary>
    /// Returns before touching any state when the item id has no ItemData, so a failed call leaves
    /// the previous goods displayed and in effect.
    /// </summary>
    public void Init(CGoods goods, clientmsg.enumShopType shopType) {
        ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(goods.ItemId);
        if (null == item)
            return;

        m_Goods = goods;
        m_ShopType = shopType;
        m_ItemIcon.Init(goods.ItemId, goods.ItemNum, 0);
        m_ItemName.SetTextEx(item.Name);
		// Turns literal backslash-n sequences in the data text into real line breaks.
		m_Desc.SetTextEx(item.Description.Replace("\\n", "\n"));
        m_Cost.SetTextEx(m_Goods.Price.ToString());
        m_Coin.SetSpriteEx(CoinSprite(goods.ResType), false);
		m_Mask.SetActiveEx(!m_Goods.CanBuy);

		SetColor(m_Goods.CanBuy);
    }

    /// <summary>
    /// Buyable goods get the item's quality color on the name. The cost turns red when the player's
    /// balance in that currency is below the price, e.g. price 100 with 60 held. Unbuyable goods
    /// get a gray name and cost.
    /// </summary>
    void SetLabelColor(bool canbuy) {
        ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(m_Goods.ItemId);
        if (null == item)
            return;

        if (canbuy) {
			m_ItemName.SetColorEx(item.QualityColor);
            if (PlayerData.Instance.GetCoin(m_Goods.ResType) < m_Goods.Price) {
                m_Cost.SetColorEx(Color.red);
            }
        } else {
            m_ItemName.SetColorEx(Color.gray);
            m_Cost.SetColorEx(Color.gray);
        }
    }

    // 置灰
    void SetColor(bool canbuy) {
        m_ItemIcon.SetIconToGray(!canbuy);

		for (int i = 0; i < _listSprits.Count; i++) {
			UIGrayController.ToGray(_listSprits[i], !canbuy);
		}

		for (int i = 0; i < _listTexture.Count; i++) {
			UIGrayController.ToGray(_listTexture[i], !canbuy);
		}

		// 文字
		if (canbuy) {
			for (int i = 0; i < _listLabel.Count; i++) {
				_listLabel[i].SetColorEx(Color.white);
			}
		} else {
			for (int i = 0; i < _listLabel.Count; i++) {
				_listLabel[i].SetColorEx(Color.gray);
			}
		}
        // Runs after the list loops so its name and cost colors take precedence for any label that
        // is also in _listLabel.
        SetLabelColor(canbuy);
    }

    public void OnBuyClick() {
        // Ends the shop guide step on every click, before any check can return.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Shop", "Goods1");
        if (null == m_Goods)
            return;
        if (!m_Goods.CanBuy) {
            return;
        }

        ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(m_Goods.ItemId);
        if (null == item)
            return;
        string tips = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods1"), m_Goods.Price, CoinName(m_Goods.ResType), m_Goods.ItemNum.ToString(), item.ColorString, item.Name);
        // Nothing is bought until the box calls OnMessageBox with yes.
        SceneCommon.Instance.OpenMessageBoxItem(tips, m_Goods.ItemId, m_Goods.ItemNum, OnMessageBox);
    }

    void OnMessageBox(bool yes, object param) {
        if (yes) {
            // When the balance is short, ShopVerify has already shown a purchase box or tip, and
            // the purchase stops here.
            if (!ShopVerify(m_Goods)) {
                return;
            }

            if (CsharpSingleton<UICommom>.Instance.IsBagFull()) {
                return;
            }

            // The success tip and sound follow right after sending, without waiting for a reply.
            NetMsg.Instance.SendShopBuy(m_ShopType, m_Goods.Index);

            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(m_Goods.ItemId);
            if (null == item)
                return;
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods2"), m_Goods.ItemNum, item.Name), true, TipsType.None);
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("daojuchuxian"));
        }
    }

    // 校验货币
    bool ShopVerify(CGoods goods) {
        // Returns true when the balance covers the price. Otherwise diamond and money shortfalls
        // open a purchase box, and honor, guild and conquer shortfalls show a tip, with the method
        // returning what that call returns. A shortfall in any other currency type still returns
        // true.
        if (PlayerData.Instance.GetCoin(m_Goods.ResType) < goods.Price) {
            if (goods.ResType == clientmsg.ResourceType.ResourceType_DIAMOND) {   // 元宝
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond, false);
            }
            else if (goods.ResType == clientmsg.ResourceType.ResourceType_MONEY) {    // 金币
                return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
            }
            else if (goods.ResType == clientmsg.ResourceType.ResourceType_HONOR) {   // 荣誉
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods3"), false, TipsType.None);
            }
            else if (goods.ResType == clientmsg.ResourceType.ResourceType_GUILD) {   // 仙元
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods4"), false, TipsType.None);
            }
            else if (goods.ResType == clientmsg.ResourceType.ResourceType_CONQUER) {   // 征服点数
                return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods5"), false, TipsType.None);
            }
        }
        return true;
    }

    /// <summary>
    /// Looks up the localized currency name used in the confirmation text; unlisted types use a
    /// fallback tip key.
    /// </summary>
    string CoinName(clientmsg.ResourceType type) {
        if (type == clientmsg.ResourceType.ResourceType_DIAMOND) {
            return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods6");
        }
        else if (type == clientmsg.ResourceType.ResourceType_MONEY) {
            return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods7");
        }
        else if (type == clientmsg.ResourceType.ResourceType_HONOR) {
            return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods8");
        }
        else if (type == clientmsg.ResourceType.ResourceType_GUILD) {
            return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods9");
        }
        else if (type == clientmsg.ResourceType.ResourceType_CONQUER) {
            return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods10");
        }
        return CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Goods11");
    }

    /// <summary>
    /// Names the sprite shown beside the price; unlisted types fall back to "money".
    /// </summary>
    string CoinSprite(clientmsg.ResourceType type) {
        if (type == clientmsg.ResourceType.ResourceType_DIAMOND) {
            return "zuanshi";
        }
        else if (type == clientmsg.ResourceType.ResourceType_MONEY) {
            return "jinbi";
        }
        else if (type == clientmsg.ResourceType.ResourceType_HONOR) {
            return "ICONjijingchangrongyu";
        }
        else if (type == clientmsg.ResourceType.ResourceType_GUILD) {
            return "ghbk4";
        }
        else if (type == clientmsg.ResourceType.ResourceType_CONQUER) {
            return "zhengfudianshu2";
        }
        return "money";
    }
}
