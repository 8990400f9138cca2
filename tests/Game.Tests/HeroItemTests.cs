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

    // the seed's coins again, as the server's follow-up to an item request changes them
    static void SeedCoins()
    {
        server::Program.Push("msgRefreshResource", "{\"money\":50000,\"diamond\":300,\"guild\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 50000));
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
        SeedCoins();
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
        SeedCoins();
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
        SeedCoins();
        Play.Run("call UI_GachaControl OnCloseClick", "wait 1");
    }
    [Fact]
    public void HeroEatsJustEnoughExpPotionsButNotPastThePlayer()
    {
        Play.InCity();
        Open(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        // the Mage at level 8 with 10 of 260 exp: 100-exp potions, three of them
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl BtnEatExp", "wait 0.5");
        Assert.Equal("10/260", Play.Get<UILabel>("UI_EmbattleControl/m_EatExp/m_LabelExpNum").text);
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnLevelUp");
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_USE, res.type);
        Assert.Equal(3u, res.item_num);
        // the master stands at the player's level: a tip, nothing sent
        res = null;
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnClose", "call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl BtnEatExp", "wait 0.5", "call UI_EmbattleControl/m_EatExp OnBtnLevelUp", "wait 0.5");
        Assert.True(Tip("HeroEatExp4"));
        Assert.Null(res);
        MessageDispatcher.msgUserOperateItemRes -= h;
        SeedCoins();
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void FormationTakesAHeroOffAndPutsItBack()
    {
        Play.InCity();
        Open(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
        var team = PlayerData.Instance.EctypeArray;
        Assert.Equal(5, team[1].HeroIndex);
        // picking the hero already in place takes it off; on the empty place it goes back
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl OnEmbattle 5");
        Assert.True(Play.Until(() => !team.ContainsKey(1)), "the Mage leaves the team");
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl OnEmbattle 5");
        Assert.True(Play.Until(() => team.ContainsKey(1) && team[1].HeroIndex == 5), "the Mage is back");
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }
    [Fact]
    public void BagExpPotionFeedsAHeroOnATap()
    {
        Play.InCity();
        Open(UIFlag.UI_Bag);
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        ClickSlot(1);
        Play.Run("call UI_Bag OnUseClick", "wait 0.5");
        UI_BagEatExpWater eat = Play.Get<UI_BagEatExpWater>("UI_Bag/_EatExpWater");
        Assert.True(eat.gameObject.activeInHierarchy);
        eat.OnHeroTypeToggleChange(true, 2);
        Play.Run("wait 0.5");
        HeroHeadIcon mage = eat.GetComponentsInChildren<HeroHeadIcon>().First(i => i.Index == 5);
        Assert.True(EngineHost.Call(mage.gameObject, "OnPress", "true") && EngineHost.Call(mage.gameObject, "OnPress", "false"));
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_USE, res.type);
        Assert.Equal(1u, res.item_num);
        MessageDispatcher.msgUserOperateItemRes -= h;
        SeedCoins();
        Play.Run("call UI_Bag/_EatExpWater OnBtnClose", "call UI_Bag OnCloseClick", "wait 1");
    }
}
