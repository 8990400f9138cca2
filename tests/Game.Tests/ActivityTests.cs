/*
 * Plays the client's city features end to end. Each fact enters the city with Play.InCity, acts
 * through Play.Run command strings, taps and direct calls, and injects protocol messages as JSON
 * through server::Program.Push. It reads the outcome from UI objects found by path and from the
 * PlayerData, ActivityData and FarmData singletons. Checks that settle only on later frames are
 * wrapped in Play.Until, whose result is asserted. The facts share one running game, so several of
 * them put back what they alter (a goods flag, task lists, events, sign counts, a pay callback,
 * message handlers), and Close shuts a form while checking that it left the tree.
 */
extern alias server;
using System;
using System.Linq;
using Xunit;

// Shop and mystery shop, tasks, achievements, activities (sign-in, code award, first pay, month card), VIP and pay, farm, handbook, GM commands.
public class ActivityTests
{
    // the form is shown once UIManager has opened it (its OnShowForm has run)
    static bool Shown(string form) => Play.Until(() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.name == form);

    /// <summary>
    /// Invokes the given method on the form with a call command, then waits for the form to leave
    /// the UI tree and fails with the form's name if it stays; a form still present would be found
    /// again by its path in later steps.
    /// </summary>
    static void Close(string form, string button)
    {
        Play.Run("call " + form + " " + button);
        Assert.True(Play.Until(() => Play.Find(form) == null), form + " closes");
    }

    /// <summary>
    /// Buys the first goods slot of the general shop through its confirm box and checks that the
    /// slot turns sold out; the refresh countdown is checked on the way.
    /// </summary>
    [Fact]
    public void ShopBuyMarksTheGoodsBought()
    {
        Play.InCity();
        Play.Tap("zhucheng_zahuodian");
        Assert.True(Shown("UI_Shop"));
        // The row or its label may not exist on early polls; the null-conditional turns that into
        // an empty name instead of a NullReferenceException.
        Assert.True(Play.Until(() => !string.IsNullOrEmpty(Play.Get<UILabel>("UI_Shop/m_GoodsList[0]/m_ItemName")?.text)), "the shop shows its goods");
        Assert.Equal("Welcome! Fresh goods every day.", Play.Get<UILabel>("UI_Shop/_LabelNpcSpeack").text);
        // Slot 1 must start buyable, or the sold-out check below would show no change.
        Assert.True(PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy);
        // the next refresh counts down within the shop's cycle
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Shop/m_LabelTime").text != ""));
        Play.Run("wait 1"); // the label counts every fifth frame: a mystery shop of the last visit left its own time in it
        string left = Play.Get<UILabel>("UI_Shop/m_LabelTime").text;
        // Both readings are parsed as TimeSpan, so the later text must give a shorter span: for
        // example, a first reading of 05:59:58 passes once the label shows 05:59:57.
        Assert.True(Play.Until(() => TimeSpan.Parse(Play.Get<UILabel>("UI_Shop/m_LabelTime").text) < TimeSpan.Parse(left)), "the refresh timer counts down from " + left);
        Play.Run("call UI_Shop/m_GoodsList[0] OnBuyClick");
        // The item box opened by the buy must quote the description of slot 1's item, looked up in
        // the item table by its ItemId.
        Assert.Contains(DataLoad.Instance.GetItemData(PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).ItemId).Description, Play.Get<UILabel>("SceneCommon/m_MessageBoxItem/_DesTextList").text);
        Play.Run("call SceneCommon/m_MessageBoxItem OnButtonYes");
        Assert.True(Play.Until(() => !PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy), "the bought goods are sold out");
        Close("UI_Shop", "OnBtnClose");
        // Restores the flag that the purchase cleared, so later facts that open this shop find
        // slot 1 buyable again.
        PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).CanBuy = true;
    }

    [Fact]
    public void MysteryShopOpensOnItsNotice()
    {
        Play.InCity();
        // star_time 0 is the closed case: the next check requires both the static flag and the
        // merchant object to be gone.
        server::Program.Push("msgSecretShopNotyfy", "{\"star_time\":0}");
        Assert.True(Play.Until(() => !UI_Shop.IsSecretShopAppear && Play.Find("TYshirenmo") == null), "no merchant in the city while the shop is closed");
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        // A start time of now opens the shop, and the goods list pushed right after gives it one
        // diamond-priced item, 20001 at 50, so the tap below has goods to show.
        server::Program.Push("msgSecretShopNotyfy", "{\"star_time\":" + now + "}");
        server::Program.Push("msgCommShopRes", "{\"shop_type\":\"enumShopType_Secret\",\"item_info\":{\"shop_type\":\"enumShopType_Secret\",\"item_info\":[{\"index\":1,\"item_id\":20001,\"item_num\":1,\"can_buy\":true,\"res_type\":\"ResourceType_DIAMOND\",\"price\":50}],\"refresh_time\":" + now + "}}");
        // Waits for both the merchant object and the secret shop's data, since the tap and the
        // name check that follow need each of them.
        Assert.True(Play.Until(() => Play.Find("TYshirenmo") != null && PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Secret) != null), "the mystery shop's merchant appears");
        Play.Tap("TYshirenmo");
        Assert.True(Shown("UI_Shop"));
        string name = DataLoad.Instance.GetItemData(20001).Name;
        // The first row's name must equal the table name of item 20001, the only goods in the
        // pushed list.
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Shop/m_GoodsList[0]/m_ItemName")?.text == name), "the mystery shop shows its goods");
        Close("UI_Shop", "OnBtnClose");
    }

    /// <summary>
    /// Only opening and closing are checked here: the task screen from its city building, the
    /// sign-in screen from MainCity's button.
    /// </summary>
    [Fact]
    public void TaskAndSignScreensOpenWithTheirIcons()
    {
        Play.InCity();
        Play.Tap("zhucheng_renwu");
        Assert.True(Shown("UI_Task"), "the task screen opens");
        Close("UI_Task", "OnBtnClose");
        Play.Run("call MainCity OnBtnSign");
        Assert.True(Shown("UI_Sign"), "the sign-in screen opens");
        // The day icon m_ItemList30 must already have a click handler set once the screen is
        // shown.
        Assert.NotNull(Play.Get<ItemIcon>("UI_Sign/m_ItemList30").DelegateClick);
        Close("UI_Sign", "OnBtnClose");
    }

    [Fact]
    public void TappedTaskShowsItsGoalAndAward()
    {
        Play.InCity();
        Play.Tap("zhucheng_renwu");
        Assert.True(Shown("UI_Task"));
        // the row of task 1 (First Steps), by its place in the list
        TaskIcon[] rows = null;
        // rows is assigned inside the predicate, so once the poll succeeds it holds the very list
        // in which task 1 was found.
        Assert.True(Play.Until(() => Array.Exists(rows = Play.Find("UI_Task/m_Grid/itemParent").GetComponentsInChildren<TaskIcon>(), i => i.Index == 1)), "the task list");
        // Clone names repeat, so the row is picked by a 1-based # index while FindIndex is
        // 0-based: a task 1 row found third in the list, at index 2, gives #3.
        Play.Run("click UI_Task/m_Grid/itemParent/itemPrefab(Clone)#" + (1 + Array.FindIndex(rows, i => i.Index == 1)));
        Assert.Equal("First Steps", Play.Get<UILabel>("UI_Task/m_LabelName").text);
        Assert.StartsWith("Clear one dungeon", Play.Get<UILabel>("UI_Task/m_LabelDesc").text);
        // The first reward icon must show task 1's first award from the task table, the key of its
        // first AwardList entry.
        Assert.Equal(DataLoad.Instance.GetTask(1).AwardList[0].Key, Play.Get<ItemIcon>("UI_Task/m_DetailRoot/m_RewardIcons0").ItemId);
        Close("UI_Task", "OnBtnClose");
    }

    /// <summary>
    /// The achievement and handbook screens each open from MainCity and close again; their contents
    /// are checked in facts further down.
    /// </summary>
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

    /// <summary>
    /// One Run carries the whole entry: the player icon opens settings, BtnCDKey opens its key
    /// page, the type command fills the input with GOODCODE, and the confirm button sends it.
    /// </summary>
    [Fact]
    public void CodeAwardRightShowsItsDropsWrongShowsItsTip()
    {
        Play.InCity();
        Play.Run("click PlayerIcon", "call MainSetting BtnCDKey", "type MainSetting/m_InfoAndCDkeyPage/m_CDKeyPage/m_InputCDKey GOODCODE", "call MainSetting BtnYesOnCDKeyPage");
        Assert.True(Play.Until(() => Play.Find("MainSetting/m_CodeAward") != null), "a right code shows its award");
        Play.Run("call MainSetting/m_CodeAward OnBtnReturn", "wait 1");
        // The failing reply is pushed directly rather than typed in; its tip text is taken from
        // client tip MainSetting7 and searched for on every UILabel.
        server::Program.Push("msgAckCodeAward", "{\"result\":\"eResult_Error_Invalid\"}");
        string tip = DataLoad.Instance.GetClientTips("MainSetting7");
        Assert.True(Play.Until(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<UILabel>(), l => l.text == tip)), "a wrong code shows its tip");
        // An invalid result must not bring back the award panel that was closed just before.
        Assert.Null(Play.Find("MainSetting/m_CodeAward"));
        Play.Run("call MainSetting OnClose");
    }

    /// <summary>
    /// Opens the first pay award from the city and presses its award button without any payment;
    /// neither the pay total nor the diamonds may change.
    /// </summary>
    [Fact]
    public void FirstPayGivesNothingUnpaid()
    {
        Play.InCity();
        // The balance before, compared with the balance after the award button.
        int diamond = (int)PlayerData.Instance.Diamond;
        Assert.NotNull(Play.Find("MainCity/m_FirstPay")); // the city offers the server's first pay event
        Play.Run("call MainCity OnBtnFirstPay");
        Assert.True(Shown("UI_FirstPay"), "the first pay award opens");
        // 30002 and 2 are the first two drops of the first-pay event written out later in this
        // file, so the Hero and Award1 icons show them in that order.
        Assert.True(Play.Until(() => Play.Get<ItemIcon>("UI_FirstPay/Hero").ItemId == 30002), "its hero");
        Assert.Equal(2, Play.Get<ItemIcon>("UI_FirstPay/Award1").ItemId);
        Assert.NotNull(Play.Find("UI_FirstPay/m_PayButton"));
        // With nothing paid, the pay button is offered and the award button is absent.
        Assert.Null(Play.Find("UI_FirstPay/m_AwardButton"));
        Play.Run("call UI_FirstPay OnBtnAward", "wait 1");
        // A second after the press, _Pay is still 0 and the diamonds are unchanged: the award
        // press credited nothing.
        Assert.Equal(0, (int)PlayerData.Instance._Pay);
        Assert.Equal(diamond, (int)PlayerData.Instance.Diamond);
        Close("UI_FirstPay", "CloseBtnClick");
    }

    // A tip or box text is on screen.
    static bool Showing(string text) => Play.Until(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<UILabel>(), l => l.text == text));

    /// <summary>
    /// Covers the refresh of both shops: the general one asks its gold price, 1000 and then 2000
    /// after one refresh, and the mystery one, short of diamonds, sends the player on to the pay
    /// screen.
    /// </summary>
    [Fact]
    public void ShopRefreshAsksThenRenewsAndShortOfDiamondsOffersPay()
    {
        Play.InCity();
        Play.Tap("zhucheng_zahuodian");
        Assert.True(Shown("UI_Shop"));
        // Replaces the general shop's goods with a single entry and refresh_num 0, so the price
        // asked next is that of a first refresh.
        server::Program.Push("msgCommShopRes", "{\"shop_type\":\"enumShopType_Comm\",\"item_info\":{\"shop_type\":\"enumShopType_Comm\",\"item_info\":[{\"index\":1,\"item_id\":10001,\"item_num\":2,\"can_buy\":true,\"res_type\":\"ResourceType_MONEY\",\"price\":100}],\"refresh_time\":" + DateTimeOffset.Now.ToUnixTimeSeconds() + ",\"refresh_num\":0}}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).RefreshNum == 0));
        Assert.Equal("1000" + DataLoad.Instance.GetClientTips("UI_Shop1"), Play.Get<UILabel>("UI_Shop/m_LabelCost").text); // in gold, as asked
        // one goods left: the second slot shows none of the goods before
        Assert.True(Play.Until(() => Play.Find("UI_Shop/m_GoodsList[1]") == null), "the second slot is empty");
        Play.Run("call UI_Shop OnBtnRefresh");
        // The yes/no box must show the first refresh's price; its yes, below, is what renews the
        // goods.
        Assert.True(Showing("Refresh the goods for 1000 gold?"), "the refresh asks its price");
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        // Slot 1 then holds item 40001, the renewed list, instead of the 10001 pushed above.
        Assert.True(Play.Until(() => PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Comm).GetGoods(1).ItemId == 40001), "the goods are renewed");
        Play.Run("call UI_Shop OnBtnRefresh");
        // After one refresh the asked price is 2000; the No that follows leaves the goods as they
        // are.
        Assert.True(Showing("Refresh the goods for 2000 gold?"), "the second refresh asks its price");
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonNo");
        Close("UI_Shop", "OnBtnClose");
        // the mystery shop refreshes for diamonds: without them the purchase box offers to pay
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        server::Program.Push("msgSecretShopNotyfy", "{\"star_time\":" + now + "}");
        // Sets the diamonds to 5 before the secret list arrives: too few for the refresh, as the
        // purchase box check below expects.
        server::Program.Push("msgRefreshResource", "{\"money\":50000,\"diamond\":5,\"honor\":120}");
        server::Program.Push("msgCommShopRes", "{\"shop_type\":\"enumShopType_Secret\",\"item_info\":{\"shop_type\":\"enumShopType_Secret\",\"item_info\":[{\"index\":1,\"item_id\":20001,\"item_num\":1,\"can_buy\":true,\"res_type\":\"ResourceType_DIAMOND\",\"price\":50}],\"refresh_time\":" + now + "}}");
        // Waits until the merchant, the 5-diamond balance and the secret shop's data are all in
        // place before tapping.
        Assert.True(Play.Until(() => Play.Find("TYshirenmo") != null && (int)PlayerData.Instance.Diamond == 5 && PlayerData.Instance.GetShop(clientmsg.enumShopType.enumShopType_Secret) != null));
        Play.Tap("TYshirenmo");
        Assert.True(Shown("UI_Shop"));
        Play.Run("call UI_Shop OnBtnRefresh", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Showing(DataLoad.Instance.GetClientTips("MessagePurchase3")), "short of diamonds, the purchase box opens");
        // The purchase box's yes must lead on to the pay screen.
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnYes");
        Assert.True(Shown("UI_Pay"), "its yes opens the pay screen");
        // Sets the diamonds to 300 and waits for the change, so the fact ends with a known
        // balance.
        server::Program.Push("msgRefreshResource", "{\"money\":50000,\"diamond\":300,\"honor\":120}");
        Assert.True(Play.Until(() => (int)PlayerData.Instance.Diamond == 300));
    }

    /// <summary>
    /// Pages the VIP table from level 1 to 2 and back, then presses pay on level 1; the answer
    /// leaves nothing credited.
    /// </summary>
    [Fact]
    public void VipPagesPageTheTableAndPayEndsUnpaid()
    {
        Play.InCity();
        int diamond = (int)PlayerData.Instance.Diamond;
        Play.Run("call PlayerIcon OnBtnVip");
        Assert.True(Shown("UI_Pay"));
        const string vip = "UI_Pay/m_VipManager/m_VipNormal";
        Assert.Equal("VIP1", Play.Get<UILabel>(vip + "/_LabelCenterLv1").text);
        // Progress toward the next VIP level starts at 0 out of 300.
        Assert.Equal("0/300", Play.Get<UILabel>(vip + "/_LabelExp").text);
        // The left-arrow panel exists only when a lower page exists: it is absent on VIP1 and
        // present on VIP2.
        Assert.Null(Play.Find("UI_Pay/m_VipManager/_LeftSignGoPanel"));
        Play.Run("call UI_Pay/m_VipManager BtnRight");
        Assert.Equal("VIP2", Play.Get<UILabel>(vip + "/_LabelCenterLv1").text);
        // Only privilege icons active in the hierarchy are counted; VIP2 shows two.
        Assert.Equal(2, Array.FindAll(Play.Find(vip + "/_VipGrid/itemParent").GetComponentsInChildren<UI_VIPPrivilegeIcon>(), i => i.gameObject.activeInHierarchy).Length);
        Assert.NotNull(Play.Find("UI_Pay/m_VipManager/_LeftSignGoPanel"));
        Play.Run("call UI_Pay/m_VipManager BtnLeft");
        Assert.Equal("VIP1", Play.Get<UILabel>(vip + "/_LabelCenterLv1").text);
        Assert.Null(Play.Find("UI_Pay/m_VipManager/_LeftSignGoPanel"));
        // the pay page: the billing service answers unpaid, and nothing is credited
        Play.Run("call " + vip + " OnBtnPayClick");
        Assert.NotNull(Play.Find("UI_Pay/_PayGo"));
        // Pays with argument 1 and waits a second; the checks after it require the pay total, the
        // VIP exp and the diamonds to be unchanged.
        Play.Run("call UI_Pay OnBtnPay 1", "wait 1");
        Assert.Equal(0, (int)PlayerData.Instance._Pay);
        Assert.Equal(0, PlayerData.Instance.VipExp);
        Assert.Equal(diamond, (int)PlayerData.Instance.Diamond);
        Close("UI_Pay", "OnBtnClose");
    }

    /// <summary>
    /// Lists the pay goods from MainCity's diamond button and pays for one row; the pay service's
    /// answer must arrive, and no diamonds may be credited.
    /// </summary>
    [Fact]
    public void DiamondButtonListsThePayGoodsAndARowPaysUnpaid()
    {
        Play.InCity();
        int diamond = (int)PlayerData.Instance.Diamond;
        Play.Run("call MainCity OnBtnDiamond");
        Assert.True(Shown("UI_Pay"));
        const string rows = "UI_Pay/_PayGo/_PayGrid/itemParent";
        // The labels come in row order, three per row: 60 Diamonds at 6 for 60, then Month Card at
        // 30 for 300, so the month card is the second row, #2 below.
        Assert.Equal(new[] { "60 Diamonds", "6", "60", "Month Card", "30", "300" }, Play.Find(rows)?.GetComponentsInChildren<UILabel>().Select(l => l.text)); // name, price, diamonds
        // Nullable, so that no answer yet (null) is told apart from an unpaid answer (false).
        bool? paid = null;
        // The callback is replaced to capture the result and cleared once the result has arrived,
        // so a later fact's payment doesn't write to this local.
        PlatformFactory.Pay.On_PayCallback = result => paid = result;
        Play.Run("call " + rows + "/itemPrefab(Clone)#2 OnBtnPay");
        Assert.True(Play.Until(() => paid == false), "the month card's order reaches the pay service, which answers unpaid");
        PlatformFactory.Pay.On_PayCallback = null;
        Assert.Equal(diamond, (int)PlayerData.Instance.Diamond);
        Close("UI_Pay", "OnBtnClose");
    }

    /// <summary>
    /// Claims the VIP 2 pack from the pay screen's VIP page, then tries again and expects the
    /// refusal tip.
    /// </summary>
    [Fact]
    public void VipPackIsClaimedOnceThenRefused()
    {
        Play.InCity();
        Play.Run("call PlayerIcon OnBtnVip");
        Assert.True(Shown("UI_Pay"));
        const string cell = "UI_Pay/m_VipManager/m_VipNormal/_VipAwards/_Grid/itemParent/itemPrefab(Clone)";
        Play.Run("call UI_Pay/m_VipManager/m_VipNormal OnBtnVipPackage");
        Assert.Equal("VIP 2 pack", Play.Get<UILabel>(cell + "/_LableName")?.text);
        // The pack must still be unclaimed at the start, or the claim below would show no change.
        Assert.False(PlayerData.Instance.IsVipAwardAllGained(2));
        Play.Run("call " + cell + " OnBtnObtain");
        Assert.True(Play.Until(() => PlayerData.Instance.IsVipAwardAllGained(2)), "the pack is claimed");
        Play.Run("call " + cell + " OnBtnObtain");
        // The second press must bring up client tip UI_VipAwardCell3.
        Assert.True(Showing(DataLoad.Instance.GetClientTips("UI_VipAwardCell3")), "a second claim is refused");
        Close("UI_Pay", "OnBtnClose");
    }

    /// <summary>
    /// Sends the first GM table command from its panel, then the same kind of command typed into
    /// MainCity's test form; each must add grid 20 to the item list, and a pushed refresh removes
    /// it again.
    /// </summary>
    [Fact]
    public void GmCommandsReachTheServerAndItsReplyLands()
    {
        Play.InCity();
        UnityEngine.EngineHost.Find("UI_GMCmd").SetActive(true); // nothing in the first commit opens the panel
        const string cell = "UI_GMCmd/itemParent/itemPrefab(Clone)";
        Assert.True(Play.Until(() => Play.Get<UILabel>(cell + "/_lblName")?.text == "Add a potion"), "the panel lists the GM table");
        // A refresh of grid 20 with item_num 0, awaited as that grid's removal from ItemList; it
        // is pushed after each command, so the next command has to add the grid anew.
        string removed = "{\"item_list\":[{\"grid_id\":20,\"item_id\":10001,\"item_num\":0}]}";
        Play.Run("call " + cell + " OnSendCmd");
        // The reply to the command must add an item in grid 20.
        Assert.True(Play.Until(() => PlayerData.Instance.ItemList.ContainsKey(20)), "the server's reply adds the item");
        server::Program.Push("msgRefreshItem", removed);
        Assert.True(Play.Until(() => !PlayerData.Instance.ItemList.ContainsKey(20)));
        // Closes the GM panel, types the additem command into the test form's input and submits it
        // with OnEnter.
        Play.Run("call UI_GMCmd OnClose", "type MainCity/m_TestForm/m_Input additem id=10001 num=1", "call MainCity/m_TestForm OnEnter");
        Assert.True(Play.Until(() => PlayerData.Instance.ItemList.ContainsKey(20)), "a typed command too");
        server::Program.Push("msgRefreshItem", removed);
        Assert.True(Play.Until(() => !PlayerData.Instance.ItemList.ContainsKey(20)));
    }

    /// <summary>
    /// Opens the valley through its city building, reads the workshop's level, exp and first
    /// compose item, pages through its levels, then digs one mine field, which must raise the mine
    /// to level 2.
    /// </summary>
    [Fact]
    public void FarmShowsFieldsAndProduceAndDiggingLevelsTheMineUp()
    {
        Play.InCity();
        Play.Tap("TYyang");
        Assert.True(Play.Until(() => Play.Find("UI_Farm/MainInfo") != null), "the valley opens");
        Assert.Equal("Workshop:Farmer", Play.Get<UILabel>("UI_Farm/m_LabelProductLevel").text);
        Play.Run("click UI_Farm/_Farm/Product"); // touching the workshop
        // Workshop exp is 3 of 100; with ?. a missing label fails the equality instead of
        // throwing.
        Assert.Equal("3/100", Play.Get<UILabel>("UI_Farm/_FarmProduct/m_LabelExp")?.text);
        Assert.True(Play.Until(() => Play.Find("UI_Farm/_FarmProduct").GetComponentsInChildren<UILabel>().Any(l => l.text == DataLoad.Instance.GetProduceText("ComposeText1")), 1), "the keeper talks");
        Assert.Equal(42, Play.Get<ItemIcon>("UI_Farm/_FarmProduct/_Grid/itemParent/itemPrefab(Clone)").ItemId); // level 1 composes the Carrot
        // two levels ahead, back to its own level: the previous level is refused there
        Play.Run("call UI_Farm/_FarmProduct ShowNextLevelCanCopose", "call UI_Farm/_FarmProduct ShowNextLevelCanCopose", "call UI_Farm/_FarmProduct BtnThisLevelCanCompose", "call UI_Farm/_FarmProduct ShowBeforeLevelCompose", "wait 0.2");
        Assert.Equal(42, Play.Get<ItemIcon>("UI_Farm/_FarmProduct/_Grid/itemParent/itemPrefab(Clone)").ItemId);
        // Closes the workshop page and opens the mine, whose grid must hold at least one field
        // icon.
        Play.Run("call UI_Farm BtnCloseProduct", "click UI_Farm/_Farm/Mine");
        Assert.NotNull(Play.Find("UI_Farm/_FarmField/_Grid/icon(Clone)"));
        Play.Run("call UI_Farm/_FarmField/_Grid/icon(Clone) BtnClick");
        Assert.True(Play.Until(() => Play.Find("UI_Farm/_MineLevelUp") != null), "the dig's reply levels the mine up");
        // The mine level is unsigned, hence 2u; after the dig's reply it reads 2.
        Assert.Equal(2u, FarmData.Instance.m_MineInfo.level);
        // The dug spot's award shows as a label reading Found: Iron Ore.
        Assert.True(Showing("Found: Iron Ore"), "the dug spot's award");
        Play.Run("call UI_Farm CloseFarm");
        // Closing the farm must lead back to a scene that has a MainCity.
        Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null), "back to the city");
    }

    /// <summary>
    /// Pushes tasks 1 and 2, claims task 1 from the screen, which opens on it, and then sees task 2
    /// shown as complete.
    /// </summary>
    [Fact]
    public void DungeonTaskIsClaimedOnceItsLevelIsCleared()
    {
        Play.InCity();
        // Resets the main task list to tasks 1 and 2; the count check waits for the list to land.
        server::Program.Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2}]}}");
        Assert.True(Play.Until(() => PlayerData.Instance.m_MainTask.Count == 2));
        // task 1 names the first dungeon level, the Forest Path, which the seed's role has cleared: the screen opens on it, to claim
        Play.Tap("zhucheng_renwu");
        Assert.True(Shown("UI_Task"));
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Task/m_LabelName").text == "First Steps" && Play.Find("UI_Task/m_DetailRoot/m_ButtonReward") != null), "task 1 to claim");
        // The claim must remove task 1 from m_MainTask.
        Play.Run("call UI_Task OnBtnReward");
        Assert.True(Play.Until(() => !PlayerData.Instance.m_MainTask.ContainsKey(1)), "task 1 is claimed");
        // The detail then moves on to task 2, with its goal and progress of 10 out of 10.
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Task/m_LabelDesc").text == "Reach team level 10\nDone 10/10"), "the next task's goal and progress");
        server::Program.Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2}]}}"); // the seed's tasks back, in the open screen's list too
        Assert.True(Play.Until(() => PlayerData.Instance.m_MainTask.Count == 2 && Play.Find("UI_Task/m_Grid/itemParent").GetComponentsInChildren<TaskIcon>().Length == 2));
        Close("UI_Task", "OnBtnClose");
    }

    /// <summary>
    /// Task 2 needs team level 10: at level 9 it offers no claim, and at level 12 it is claimed and
    /// leaves the list.
    /// </summary>
    [Fact]
    public void DoneTaskIsClaimedForItsAwardAndAnUndoneOneIsNot()
    {
        Play.InCity();
        server::Program.Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2}]}}");
        Assert.True(Play.Until(() => PlayerData.Instance.m_MainTask.Count == 2));
        Play.RoleLevel(9); // task 2 asks for team level 10
        Play.Tap("zhucheng_renwu");
        Assert.True(Shown("UI_Task"));
        // Finds a task's row among the list's TaskIcons by its Index, or gives null while the row
        // isn't shown.
        TaskIcon Icon(int id) => Array.Find(Play.Find("UI_Task/m_Grid/itemParent").GetComponentsInChildren<TaskIcon>(), i => i.Index == id);
        Assert.True(Play.Until(() => Icon(1) != null && Icon(2) != null), "the task list");
        UI_Task tasks = Play.Get<UI_Task>("UI_Task");
        tasks.OnTaskSelect(Icon(2)); // the icon's button, as the prefab wires it
        Assert.Null(Play.Find("UI_Task/m_DetailRoot/m_ButtonReward")); // a task not done offers no claim, only its go-to
        Play.RoleLevel(12);
        // Selects task 2 again after the level change, so that its detail is drawn anew with the
        // claim button.
        tasks.OnTaskSelect(Icon(2));
        Play.Run("call UI_Task OnBtnReward");
        Assert.True(Play.Until(() => !PlayerData.Instance.m_MainTask.ContainsKey(2) && Icon(2) == null), "the done task is claimed and leaves the list");
        server::Program.Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2}]}}"); // the seed's tasks back, in the open screen's list too
        Assert.True(Play.Until(() => PlayerData.Instance.m_MainTask.Count == 2 && Play.Find("UI_Task/m_Grid/itemParent").GetComponentsInChildren<TaskIcon>().Length == 2));
        Close("UI_Task", "OnBtnClose");
    }

    /// <summary>
    /// On the award tab, the 99-point award is above the player's grade and shows no button, while
    /// the 10-point one can be taken once; after that it shows as taken and offers no button.
    /// </summary>
    [Fact]
    public void AchievementAwardIsTakenOnceAndAboveTheGradeNotOffered()
    {
        Play.InCity();
        Play.Run("call MainCity BtnAchievement");
        Assert.True(Shown("UI_Achievement"));
        Play.Run("click UI_Achievement/_ToggleAward");
        // Finds an award row by the text of its m_labelDes label; Active tells whether a named
        // child of that row is active in the hierarchy.
        UI_AchievementAwardIcon Award(string text) => Array.Find(Play.Find("UI_Achievement/_AwardGridPanel/_AwardGrid/itemParent").GetComponentsInChildren<UI_AchievementAwardIcon>(), i => i.transform.Find("m_labelDes").GetComponent<UILabel>().text == text);
        bool Active(UI_AchievementAwardIcon icon, string part) => icon.transform.Find(part).gameObject.activeInHierarchy;
        Assert.True(Play.Until(() => Award("10 achievement points") != null), "the award list");
        Assert.False(Active(Award("99 achievement points"), "m_BtnAwardGobj"), "above the grade no button");
        Assert.True(Active(Award("10 achievement points"), "m_BtnAwardGobj"));
        // Calls BtnAward on the row directly, and the call's result must be true.
        Assert.True(UnityEngine.EngineHost.Call(Award("10 achievement points").gameObject, "BtnAward", null));
        Assert.True(Play.Until(() => Active(Award("10 achievement points"), "AlreadyAwardGobj")), "taken");
        Assert.False(Active(Award("10 achievement points"), "m_BtnAwardGobj"), "and not offered again");
        Close("UI_Achievement", "BtnClose");
    }

    /// <summary>
    /// Counts the msgAckNormalMonthCardAward messages handled: a tap with no award stamped today is
    /// answered once, and a tap after today's stamp is not answered.
    /// </summary>
    [Fact]
    public void MonthCardAwardIsTakenOncePerDay()
    {
        Play.InCity();
        // awardtime 0 is the Unix epoch, so ReceiveMonthCard falls long before today.
        server::Program.Push("msgAckNormalMonthCardAward", "{\"awardtime\":0}");
        Assert.True(Play.Until(() => PlayerData.Instance.ReceiveMonthCard.Year == 1970));
        int answers = 0;
        // Adds a counter to the dispatcher; it is removed before the final assert, so a failing
        // assert can't leave it attached.
        MessageHandler<clientmsg.msgAckNormalMonthCardAward>.DelegateProcess count = m => answers++;
        MessageDispatcher.msgAckNormalMonthCardAward += count;
        Play.Run("call MainCity OnMonthCardAwardClick");
        Assert.True(Play.Until(() => answers == 1), "the server answers the tap");
        // The tap's answer must show the text Gained 100 diamonds.
        Assert.True(Showing("Gained 100 diamonds"), "with the month card's daily diamonds");
        // the server's answer stamps today: a second tap the same day asks nothing
        server::Program.Push("msgAckNormalMonthCardAward", "{\"awardtime\":" + DateTimeOffset.Now.ToUnixTimeSeconds() + "}");
        // The second answer is the pushed one, which moves the stamp to a year after the epoch's.
        Assert.True(Play.Until(() => answers == 2 && PlayerData.Instance.ReceiveMonthCard.Year > 1970));
        // The second tap, followed by a one-second wait, must add no third answer.
        Play.Run("call MainCity OnMonthCardAwardClick", "wait 1");
        MessageDispatcher.msgAckNormalMonthCardAward -= count;
        Assert.Equal(2, answers);
    }

    /// <summary>
    /// Adds a daily-login event and checks its award row and the VIP tab's pack, removes the event,
    /// then replaces the event list with one that holds a top-up gift and checks that tier's title.
    /// </summary>
    [Fact]
    public void ActivityListShowsItsEventsAndTheVipTabItsPacks()
    {
        Play.InCity();
        // the activity screen from the city, on the event's tab
        void OpenTab(string name)
        {
            Play.Run("call MainCity OnBtnActivity");
            Assert.True(Shown("UI_Activity"));
            Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Activity/_GridGroup/m_ActivityToggle(Clone)/_LabelToggle")?.text == name), "the event's tab");
            Play.Run("call UI_Activity/_GridGroup/m_ActivityToggle(Clone) OnToggle true");
        }
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        // Event 7 runs from an hour ago to a day ahead, for both its play and its award window,
        // with one award of item 10001 for a single login.
        server::Program.Push("msgNotifyAddEvent", "{\"event\":[{\"ID\":7,\"type\":\"EventType_TotalLogin\",\"name\":\"Log in daily\",\"beginTime\":" + (now - 3600) + ",\"endTime\":" + (now + 86400) + ",\"awardBeginTime\":" + (now - 3600) + ",\"awardEndTime\":" + (now + 86400)
            + ",\"bin\":{\"eventAward\":[{\"ID\":1,\"check\":[{\"type\":\"CheckType_Login\",\"value\":1}],\"awardItem\":{\"drop\":[{\"id\":10001,\"num\":1}]}}]}}]}");
        Assert.True(Play.Until(() => CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(7)));
        OpenTab("Log in daily");
        // The first award icon of the event's first row must hold item 10001.
        Assert.True(Play.Find("UI_Activity/_NormalActivityPage/NormalPage/_ActivityGridPanel/_ActivityGrid/itemParent/itemPrefab(Clone)/_ListItemIcons[0]")?.GetComponent<ItemIcon>().ItemId == 10001, "its award row");
        Play.Run("call UI_Activity/_GridGroup/_VipToggle(Clone) OnVipToggleClick True");
        Assert.Equal("VIP 2 pack", Play.Get<UILabel>("UI_Activity/_VipPackage/_Grid/itemParent/itemPrefab(Clone)/_LableName")?.text);
        Close("UI_Activity", "OnBtnClose");
        // Deleting event 7 keeps it out of the activity list in later facts.
        server::Program.Push("msgNotifyDelEvent", "{\"id\":[7]}");
        Assert.True(Play.Until(() => !CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(7)));
        // the event list, as the login sends it, with a login-gift event the role has no record of yet: its tier counts no top-up so far
        string firstPay = "{\"ID\":9,\"type\":\"EventType_FirstPay\",\"name\":\"First pay\",\"beginTime\":" + (now - 3600) + ",\"endTime\":4102444800,\"awardBeginTime\":" + (now - 3600) + ",\"awardEndTime\":4102444800,"
            + "\"bin\":{\"eventAward\":[{\"ID\":1,\"awardItem\":{\"drop\":[{\"id\":30002,\"num\":1},{\"id\":2,\"num\":100},{\"id\":10001,\"num\":5}]}}]}}"; // the seed's
        // msgNotifyEvent replaces the whole list: this push carries the first-pay event and event
        // 8, and the later push with first pay alone makes event 8 go away.
        server::Program.Push("msgNotifyEvent", "{\"event\":[" + firstPay + ",{\"ID\":8,\"type\":\"EventType_Login\",\"name\":\"Top-up gift\",\"beginTime\":" + (now - 3600) + ",\"endTime\":" + (now + 86400) + ",\"awardBeginTime\":" + (now - 3600) + ",\"awardEndTime\":" + (now + 86400)
            + ",\"bin\":{\"eventAward\":[{\"ID\":1,\"check\":[{\"type\":\"CheckType_TeamLevel\",\"value\":1},{\"type\":\"CheckType_TotalPay\",\"value\":600}],\"awardItem\":{\"drop\":[{\"id\":10001,\"num\":1}]}}]}}]}");
        Assert.True(Play.Until(() => CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(8)));
        OpenTab("Top-up gift");
        // The title reads the TotalPay check's value of 600 as a top-up of 6 and marks the
        // team-level check of 1 as reached.
        Assert.Equal("Needs a top-up of 6 (level 1 reached)", Play.Get<UILabel>("UI_Activity/_NormalActivityPage/NormalPage/_ActivityGridPanel/_ActivityGrid/itemParent/itemPrefab(Clone)/_LabelTitle")?.text);
        Close("UI_Activity", "OnBtnClose");
        server::Program.Push("msgNotifyEvent", "{\"event\":[" + firstPay + "]}");
        Assert.True(Play.Until(() => !CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(8)));
    }

    /// <summary>
    /// Each of the three handbook pages is in the tree only while its own tab is chosen.
    /// </summary>
    [Fact]
    public void HandbookTabsShowOnePageEach()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnHandleBook");
        Assert.True(Shown("UI_HandbookControl"));
        string[] pages = { "_bookEquipe", "_bookHero", "_bookRelic" };
        // Joins the names of the pages present in the tree, so one page alone gives just its name,
        // while two at once would give, for example, _bookEquipe,_bookHero.
        string Open() => string.Join(",", Array.FindAll(pages, p => Play.Find("UI_HandbookControl/" + p) != null));
        Assert.True(Play.Until(() => Open() == "_bookEquipe"), "equipment first");
        Play.Run("click UI_HandbookControl/_ToggleHero");
        Assert.Equal("_bookHero", Open());
        Play.Run("click UI_HandbookControl/_ToggleRelic");
        Assert.Equal("_bookRelic", Open());
        Close("UI_HandbookControl", "OnBtnClose");
    }

    // Sign-in: today's day of a month-sign event is claimed through the server; a second claim the same day is refused.
    [Fact]
    public void SignInClaimsTodayOnceThenRefusesTheNextDay()
    {
        Play.InCity();
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        // Builds day id's award: a sign check with value id and id pieces of item 10001, so day 2
        // gives value 2 and 2 pieces.
        string Day(int id) => "{\"ID\":" + id + ",\"check\":[{\"type\":\"CheckType_Sign\",\"value\":" + id + "}],\"awardItem\":{\"drop\":[{\"id\":10001,\"num\":" + id + "}]}}";
        // Event 71 has two days, so day icons 0 and 1 exist and a third does not, as the checks
        // below require.
        server::Program.Push("msgNotifyAddEvent", "{\"event\":[{\"ID\":71,\"type\":\"EventType_MonthSign\",\"beginTime\":" + (now - 3600) + ",\"endTime\":" + (now + 86400) + ",\"awardBeginTime\":" + (now - 3600) + ",\"awardEndTime\":" + (now + 86400) + ",\"bin\":{\"eventAward\":[" + Day(1) + "," + Day(2) + "]}}]}");
        Assert.True(Play.Until(() => CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(71)));
        Play.Run("call MainCity OnBtnSign");
        Assert.True(Shown("UI_Sign"));
        Assert.Equal(10001, Play.Get<ItemIcon>("UI_Sign/m_ItemList0").ItemId);
        Assert.Null(Play.Find("UI_Sign/m_ItemList2"));
        int answers = 0;
        // Counts each msgAckEventSign handled: the click's answer makes 1, the pushed answer makes
        // 2, and the second day's click must add none.
        MessageHandler<clientmsg.msgAckEventSign>.DelegateProcess count = m => answers++;
        MessageDispatcher.msgAckEventSign += count;
        Play.Run("click UI_Sign/m_ItemList0");
        Assert.True(Play.Until(() => answers == 1), "the server answers the claim");
        // the server's answer counts the claim and stamps today
        server::Program.Push("msgAckEventSign", "{\"eventID\":71,\"awardID\":1,\"signNum\":1,\"lastEventSignTime\":" + now + "}");
        Assert.True(Play.Until(() => answers == 2 && Play.Find("UI_Sign/m_SignList[0]") != null), "day 1 is ticked");
        // The total matches the signNum of 1 in the pushed answer.
        Assert.Equal("Signed in 1 days this month", Play.Get<UILabel>("UI_Sign/m_LabelTotel").text);
        Play.Run("click UI_Sign/m_ItemList1", "wait 1");
        MessageDispatcher.msgAckEventSign -= count;
        Assert.Equal(2, answers);
        // Day 2 is refused with client tip UI_Sign3, since today is already stamped.
        Assert.True(Showing(DataLoad.Instance.GetClientTips("UI_Sign3")), "day 2 waits for tomorrow");
        Close("UI_Sign", "OnBtnClose");
        server::Program.Push("msgNotifyDelEvent", "{\"id\":[71]}");
        Assert.True(Play.Until(() => !CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(71)));
    }

    // Sign-in: a role that has signed in on four days of the month sees those four days ticked, the fifth not.
    [Fact]
    public void SignInTicksEachDaySigned()
    {
        Play.InCity();
        long now = DateTimeOffset.Now.ToUnixTimeSeconds();
        string Day(int id) => "{\"ID\":" + id + ",\"check\":[{\"type\":\"CheckType_Sign\",\"value\":" + id + "}],\"awardItem\":{\"drop\":[{\"id\":10001,\"num\":" + id + "}]}}";
        // Five days this time, built by Day for ids 1 to 5.
        server::Program.Push("msgNotifyAddEvent", "{\"event\":[{\"ID\":72,\"type\":\"EventType_MonthSign\",\"beginTime\":" + (now - 3600) + ",\"endTime\":" + (now + 86400) + ",\"awardBeginTime\":" + (now - 3600) + ",\"awardEndTime\":" + (now + 86400) + ",\"bin\":{\"eventAward\":[" + string.Join(",", Enumerable.Range(1, 5).Select(Day)) + "]}}]}");
        Assert.True(Play.Until(() => CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(72)));
        (int signed, DateTime last) = (PlayerData.Instance.SignNum, PlayerData.Instance.SignTime);
        (PlayerData.Instance.SignNum, PlayerData.Instance.SignTime) = (4, DateTimeHelper.Now); // as the login tells of a role that signed in today for the fourth time
        Play.Run("call MainCity OnBtnSign");
        Assert.True(Shown("UI_Sign"));
        Assert.Equal("Signed in 4 days this month", Play.Get<UILabel>("UI_Sign/m_LabelTotel").text);
        // Of the 31 tick slots probed, only the first four may exist, one for each day counted in
        // SignNum.
        Assert.Equal(new[] { 0, 1, 2, 3 }, Enumerable.Range(0, 31).Where(i => Play.Find("UI_Sign/m_SignList[" + i + "]") != null));
        Close("UI_Sign", "OnBtnClose");
        (PlayerData.Instance.SignNum, PlayerData.Instance.SignTime) = (signed, last);
        // Event 72 is deleted again after the sign data has been restored.
        server::Program.Push("msgNotifyDelEvent", "{\"id\":[72]}");
        Assert.True(Play.Until(() => !CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(72)));
    }

    // Feast: the fund is not sold short of the pay it needs; paid up it is bought; bought, a reached day's award is taken and
    // a day not reached is refused (the server's three answers are the seed's msgAckNewActivityInfo list).
    [Fact]
    public void FeastFundIsSoldWhenPaidUpAndPaysReachedDaysOnly()
    {
        Play.InCity();
        const string feast = "UI_Activity/_NewActivityPage";
        Play.Run("call MainCity BtnNewActivity");
        Assert.True(Shown("UI_Activity"));
        // Waits for the fund's price label to read 200 as the page's data arrives.
        Assert.True(Play.Until(() => Play.Get<UILabel>(feast + "/m_LabelCost").text == "200"), "the fund's price");
        // Finds a day row by its m_LabelTittle text; Day 1 and Day 9999 are the rows that the
        // award checks below use.
        UI_FeastActivityCell Row(string title) => Array.Find(Play.Find(feast + "/_Grid/itemParent").GetComponentsInChildren<UI_FeastActivityCell>(), c => c.transform.Find("m_LabelTittle").GetComponent<UILabel>().text == title);
        Assert.NotNull(Row("Day 1"));
        Assert.NotNull(Row("Day 9999"));
        Play.Run("call " + feast + " BuyFeast");
        // The first BuyFeast, with no box answered, must only show the shortfall text.
        Assert.True(Showing("Pay 200 more diamonds to buy this fund."), "short of its pay the fund is not sold");
        Close("UI_Activity", "OnBtnClose");
        Play.Run("call MainCity BtnNewActivity");
        Assert.True(Shown("UI_Activity"));
        // With the form reopened, BuyFeast's box is confirmed, and the bought marker must replace
        // the buy button.
        Play.Run("call " + feast + " BuyFeast", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Play.Find(feast + "/_AlreadyBuyObj") != null && Play.Find(feast + "/_BuyButtonObj") == null), "the fund is bought");
        Close("UI_Activity", "OnBtnClose");
        Play.Run("call MainCity BtnNewActivity");
        Assert.True(Shown("UI_Activity"));
        Play.Run("click " + feast + "/_ToggleLevel2", "click " + feast + "/_ToggleLevel3"); // the open form keeps its tab: another tier and back redraws the bought tier's days
        // Day 1 must offer Collect once the bought tier has been drawn.
        Assert.True(Play.Until(() => Row("Day 1")?.transform.Find("m_LabelCanGet").GetComponent<UILabel>().text == "Collect"));
        int answers = 0;
        MessageHandler<clientmsg.msgAckGetNewActivityAward>.DelegateProcess count = m => answers++;
        MessageDispatcher.msgAckGetNewActivityAward += count;
        Assert.True(UnityEngine.EngineHost.Call(Row("Day 1").gameObject, "BtnGet", null));
        Assert.True(Play.Until(() => answers == 1), "a reached day's award is taken");
        // Day 9999 is not reached: its BtnGet must show the refusal text, and no award answer may
        // follow.
        Assert.True(UnityEngine.EngineHost.Call(Row("Day 9999").gameObject, "BtnGet", null));
        Assert.True(Showing("This award cannot be collected yet."), "a day not reached is refused");
        MessageDispatcher.msgAckGetNewActivityAward -= count;
        // Exactly one award answer arrived, Day 1's.
        Assert.Equal(1, answers);
        Close("UI_Activity", "OnBtnClose");
    }

    // Each page lists its own entries: green gear, the guard and mage heroes by their type (a hero never had in grey), the relics.
    [Fact]
    public void HandbookPagesListTheirGearHeroesAndRelics()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnHandleBook");
        Assert.True(Shown("UI_HandbookControl"));
        // Names gives the text of each active icon's m_LabelShowName on a page; Grey tells whether
        // a named icon's sprite is tinted exactly gray.
        string[] Names(string page) => Array.ConvertAll(Array.FindAll(Play.Find("UI_HandbookControl/" + page + "/_Grid/itemParent").GetComponentsInChildren<ItemIcon>(), i => i.gameObject.activeInHierarchy), i => i.transform.Find("m_LabelShowName").GetComponent<UILabel>().text);
        bool Grey(string page, string name) => Array.Find(Play.Find("UI_HandbookControl/" + page + "/_Grid/itemParent").GetComponentsInChildren<ItemIcon>(), i => i.transform.Find("m_LabelShowName").GetComponent<UILabel>().text == name).transform.Find("m_SpriteIcon").GetComponent<UIWidget>().color == UnityEngine.Color.gray;
        Play.Run("click UI_HandbookControl/_bookEquipe/_ToggleGreen");
        Assert.Contains("Iron Sword", Names("_bookEquipe"));
        Assert.Contains("Iron Helmet", Names("_bookEquipe"));
        Play.Run("click UI_HandbookControl/_ToggleHero", "click UI_HandbookControl/_bookHero/_ToggleDefend");
        Assert.Equal(new[] { "Knight" }, Names("_bookHero"));
        // The page counter reads 1/1 inside black colour tags: the defence tab holds a single
        // page.
        Assert.Equal("[000000]1/1[-]", Play.Get<UILabel>("UI_HandbookControl/_bookHero/_LablePage").text);
        // A hero the player has had is shown in full colour.
        Assert.False(Grey("_bookHero", "Knight"), "a hero the player has had");
        Assert.Equal("A sturdy knight", Play.Get<UILabel>("UI_HandbookControl/_bookHero/_HeroDes/_LabelDes").text);
        Play.Run("click UI_HandbookControl/_bookHero/_ToggleMagic");
        Assert.Equal(new[] { "Mage" }, Names("_bookHero"));
        // A hero the player never had is shown in gray.
        Assert.True(Grey("_bookHero", "Mage"), "a hero never had");
        Play.Run("click UI_HandbookControl/_ToggleRelic");
        Assert.Contains("Iron Charm", Names("_bookRelic"));
        Close("UI_HandbookControl", "OnBtnClose");
    }

    // Swipe rewards (the sweep's result panel; BattleModeTests checks its gold, exp and rows): its return goes back to the
    // look-up, and a mystery shop that appears meanwhile is offered there and opens in the city.
    [Fact]
    public void SweepResultOffersAMysteryShopThatOpensInTheCity()
    {
        Play.InCity();
        const string swipe = "UI_Ectype/m_SwipeRewards";
        Play.Tap("zhucheng_fuben"); // the world map, its first level's look-up (1001, three stars)
        // Waits for the world map's first level icon before the look-up is opened.
        Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl/_mapEctype/_ListLevelIcons[0]") != null, 30));
        Play.Run("wait 1", "call UI_WorldMapControl/_mapEctype/_ListLevelIcons[0] OnBtnLevelMap");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null));
        // One sweep: a short wait, the look-up's first sweep button and the confirm box's yes; it
        // is run twice below.
        string[] sweep = { "wait 0.2", "call UI_Ectype/m_Lookup OnBtnSwip1", "call SceneCommon/m_MessageBoxYesNo OnButtonYes" };
        Play.Run(sweep);
        Assert.True(Play.Until(() => Play.Find(swipe + "/_CloseBtnGo") != null, 20), "the sweep's result");
        // Return must close the result panel and leave the look-up open.
        Play.Run("call " + swipe + " OnBtnReturn");
        Assert.Null(Play.Find(swipe));
        Assert.NotNull(Play.Find("UI_Ectype/m_Lookup"));
        Play.Run(sweep);
        Assert.True(Play.Until(() => Play.Find(swipe + "/_CloseBtnGo") != null, 20));
        // Before any notice arrives, the result panel offers no shop.
        Assert.Null(Play.Find(swipe + "/_ShopBtnGo"));
        // A notice stamped now arrives while the result panel is still open and must add its shop
        // button.
        server::Program.Push("msgSecretShopNotyfy", "{\"star_time\":" + DateTimeOffset.Now.ToUnixTimeSeconds() + "}");
        Assert.True(Play.Until(() => Play.Find(swipe + "/_ShopBtnGo") != null), "the mystery shop is offered");
        Play.Run("call " + swipe + " OnBtnShop");
        // The shop button leaves the level: the city scene must load with UI_Shop shown.
        Assert.True(Play.Until(() => UnityEngine.Object.FindObjectOfType<MainCity>() != null && CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.name == "UI_Shop", 20), "in the city the mystery shop opens");
        Close("UI_Shop", "OnBtnClose");
    }
}
