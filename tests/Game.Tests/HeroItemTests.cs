extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// Part 6: the screens of heroes, bag, equipment, jewels, amulets, pets, gacha and formation (jobs 5 to 12).
public class HeroItemTests
{
    static void Open(UIFlag flag, object exData = null)
    {
        SceneCommon.Instance.OpenUI(flag, exData);
        Assert.True(Play.Until(() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID == flag), flag + " opens");
        Play.Run("wait 1");
    }

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key) => Play.Until(() => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == key), 1);

    static bool Shows(string root, string text) => EngineHost.Find(root).GetComponentsInChildren<UILabel>().Any(l => l.text == text);

    // the bag's icon of a slot, clicked as its button fires
    static void ClickSlot(int slot)
    {
        ItemIcon icon = Play.Find("UI_Bag/_Grid/itemParent").GetComponentsInChildren<ItemIcon>().First(i => i.Index == slot);
        Play.Run("wait 0.1");
        Assert.True(EngineHost.Call(icon.gameObject, "OnClick", null));
        Play.Run("wait 0.5");
    }

    [Fact]
    public void BagSellBringsCoinsBackAndKeepsUntradeable()
    {
        Play.InCity();
        Open(UIFlag.UI_Bag);
        ClickSlot(1);
        Assert.True(Shows("UI_Bag/m_UIDescPanel", "Exp Potion"), "the slot shows its table name");
        Play.Run("call UI_Bag/m_UIDescPanel/m_UIDesc OnSell", "wait 0.5", "call SceneCommon/m_MessageBoxItemYesNo OnButtonYes");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 50350), "the coins come back");
        // Knight Soul is not tradeble: a tip, no box
        ClickSlot(4);
        Play.Run("call UI_Bag/m_UIDescPanel/m_UIDesc OnSell");
        Assert.True(Tip("UI_ItemDesc1"));
        Assert.Null(Play.Find("SceneCommon/m_MessageBoxItemYesNo"));
        Play.Run("call UI_Bag OnCloseClick", "wait 1");
        Assert.Null(Play.Find("UI_Bag"));
    }

    [Fact]
    public void BagComposeSendsTheSlotAndStopsShortOfFragments()
    {
        Play.InCity();
        Open(UIFlag.UI_Bag);
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        ClickSlot(4);
        Play.Run("call UI_Bag OnUseClick", "wait 0.5");
        Assert.NotNull(Play.Find("UI_Bag/m_UICompose"));
        Assert.Equal("[4eff00]12[-]/10", Play.Get<UILabel>("UI_Bag/m_UICompose/m_LabelNum").text);
        Play.Run("call UI_Bag/m_UICompose OnBtnCompConfirm");
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_SYNTHETIC, res.type);
        Assert.Equal(4u, res.item_index);
        // the server takes ten souls: two left are too few
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":4,\"item_id\":31001,\"item_num\":2}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(4).ItemNum == 2));
        res = null;
        Play.Run("call UI_Bag/m_UICompose OnBtnCompConfirm", "wait 0.5");
        Assert.True(Tip("UI_Compose1"));
        Assert.Null(res);
        MessageDispatcher.msgUserOperateItemRes -= h;
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":4,\"item_id\":31001,\"item_num\":12}]}");
        Play.Run("call UI_Bag OnCloseClick", "wait 1");
    }

    [Fact]
    public void GachaDrawsOnceAndTenTimesAndAsksForGold()
    {
        Play.InCity();
        Open(UIFlag.UI_Gacha);
        Play.Run("call UI_GachaControl OnMoneyClick", "wait 0.5", "call UI_GachaControl OnGachaTenClick", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo", "call UI_GachaControl OnGachaOneClick");
        Assert.True(Play.Until(() => Shows("UI_GachaControl", "Exp Potion"), 15), "the one draw is shown");
        server::Program.Push("msgRefreshResource", "{\"money\":100000,\"diamond\":300,\"guild\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100000));
        Play.Run("call UI_GachaControl OnBtnHideItem", "call UI_GachaControl OnGachaTenClick", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Shows("UI_GachaControl", "Iron Ore"), 15), "the ten draw is shown");
        Play.Run("call UI_GachaControl OnCloseClick", "wait 1");
    }
}
