extern alias server;
using System;
using Xunit;

// Part 9: the shop and mystery shop, tasks, achievements, sign-in, code award, first pay and handbook (jobs 28, 30-33, 35).
public class ActivityTests
{
    // the form is shown once UIManager has opened it (its OnShowForm has run)
    static bool Shown(string form) => Play.Until(() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.name == form);

    static void Close(string form, string button)
    {
        Play.Run("call " + form + " " + button);
        Assert.True(Play.Until(() => Play.Find(form) == null), form + " closes");
    }

    [Fact]
    public void ShopBuyMarksTheGoodsBought()
    {
        Play.InCity();
        SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, clientmsg.enumShopType.enumShopType_Comm);
        Assert.True(Play.Until(() => !string.IsNullOrEmpty(Play.Get<UILabel>("UI_Shop/m_GoodsList[0]/m_ItemName")?.text)), "the shop shows its goods");
        Assert.True(PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy);
        Play.Run("call UI_Shop/m_GoodsList[0] OnBuyClick", "call SceneCommon/m_MessageBoxItem OnButtonYes");
        Assert.True(Play.Until(() => !PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy), "the bought goods are sold out");
        Close("UI_Shop", "OnBtnClose");
        PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy = true;
    }

    [Fact]
    public void MysteryShopOpensOnItsNotice()
    {
        Play.InCity();
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        server::Program.Push("msgSecretShopNotyfy", "{\"star_time\":" + now + "}");
        server::Program.Push("msgCommShopRes", "{\"shop_type\":\"enumShopType_Secret\",\"item_info\":{\"shop_type\":\"enumShopType_Secret\",\"item_info\":[{\"index\":1,\"item_id\":20001,\"item_num\":1,\"can_buy\":true,\"res_type\":\"ResourceType_DIAMOND\",\"price\":50}],\"refresh_time\":" + now + "}}");
        Assert.True(Play.Until(() => UI_Shop.IsSecretShopAppear && PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Secret) != null), "the mystery shop appears");
        Play.Run("call MainCity OnSecretShop");
        Assert.True(Shown("UI_Shop"));
        string name = DataLoad.Instance.GetItemData(20001).Name;
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Shop/m_GoodsList[0]/m_ItemName")?.text == name), "the mystery shop shows its goods");
        Close("UI_Shop", "OnBtnClose");
    }

    [Fact]
    public void TaskAndSignScreensOpenWithTheirIcons()
    {
        Play.InCity();
        Play.Run("call MainCity OnTaskClick");
        Assert.True(Shown("UI_Task"), "the task screen opens");
        Close("UI_Task", "OnBtnClose");
        Play.Run("call MainCity OnBtnSign");
        Assert.True(Shown("UI_Sign"), "the sign-in screen opens");
        Assert.NotNull(Play.Get<ItemIcon>("UI_Sign/m_ItemList30").DelegateClick);
        Close("UI_Sign", "OnBtnClose");
    }

    [Fact]
    public void AchievementAndHandbookOpenAndClose()
    {
        Play.InCity();
        Play.Run("call MainCity BtnAchievement");
        Assert.True(Shown("UI_Achievement"), "the achievements open");
        Close("UI_Achievement", "BtnClose");
        Play.Run("call MainCity OnBtnHandleBook");
        Assert.True(Shown("UI_HandbookControl"), "the handbook opens");
        Close("UI_HandbookControl", "OnBtnClose");
    }

    [Fact]
    public void CodeAwardRightShowsItsDropsWrongShowsItsTip()
    {
        Play.InCity();
        Play.Run("call MainSetting/m_CodeAward OnBtnReturn", "call MainSetting BtnCDKey", "type MainSetting/m_InputCDKey GOODCODE", "call MainSetting BtnYesOnCDKeyPage");
        Assert.True(Play.Until(() => Play.Find("MainSetting/m_CodeAward") != null), "a right code shows its award");
        Play.Run("call MainSetting/m_CodeAward OnBtnReturn", "wait 1");
        server::Program.Push("msgAckCodeAward", "{\"result\":\"eResult_Error_Invalid\"}");
        string tip = DataLoad.Instance.GetClientTips("MainSetting7");
        Assert.True(Play.Until(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<UILabel>(), l => l.text == tip)), "a wrong code shows its tip");
        Assert.Null(Play.Find("MainSetting/m_CodeAward"));
    }

    [Fact]
    public void FirstPayGivesNothingUnpaid()
    {
        Play.InCity();
        int diamond = (int)PlayerData.Instance.Diamond;
        Play.Run("call MainCity OnBtnFirstPay");
        Assert.True(Shown("UI_FirstPay"), "the first pay award opens");
        Play.Run("call UI_FirstPay OnBtnAward", "wait 1");
        Assert.Equal(0, (int)PlayerData.Instance._Pay);
        Assert.Equal(diamond, (int)PlayerData.Instance.Diamond);
        Close("UI_FirstPay", "CloseBtnClick");
    }
}
