/*
 * Drives the game client's hero, bag, gear, jewel, relic, pet, gacha, profession and formation
 * screens the way a player would, against an in-process server reached through the server alias.
 * Each test starts in the city, opens a screen by tapping a building, runs script steps through
 * Play.Run ("call path Method", "click path", "wait seconds"), and polls with Play.Until for the
 * resulting state. server::Program.Push injects JSON messages so a test can set up or restore data
 * without playing for it. A handler added to MessageDispatcher holds the latest message of one
 * type, which is how a test sees whether a request went through; it is reset to null before an
 * expected refusal and removed before the test ends. All tests share one player, so each one puts
 * back the coins, bag slots, levels and handlers it changed before it closes its screen.
 */
extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The screens of heroes, bag, equipment, jewels, amulets, pets, gacha and formation.
public class HeroItemTests
{
    // a screen the city opens on a tap on one of its buildings
    static void Open(string building, UIFlag flag)
    {
        // Play.Tap takes a scene object's name; the shared helpers below expect the city to be
        // loaded, so every test calls Play.InCity before this.
        Play.Tap(building);
        // The condition polls UIManager's current screen and passes only once that screen's UIID
        // equals the flag; the null-conditional keeps the poll from throwing while no screen is up
        // yet, and the message names the flag when the wait fails.
        Assert.True(Play.Until(() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID == flag), flag + " opens");
        // Gives the new screen a second before the caller drives its buttons; the steps that
        // follow call methods on child objects the screen builds.
        Play.Run("wait 1");
    }

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key, params object[] args) => Play.Until(() => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == string.Format(DataLoad.Instance.GetClientTips(key), args)), 1);

    /// <summary>
    /// Matches a label's text exactly, colour tags included, so callers pass strings such as
    /// "[ffd700]Iron Set[2/2][-]". GetComponentsInChildren without its include-inactive flag skips
    /// inactive objects, so a label that is hidden never matches.
    /// </summary>
    static bool Shows(string root, string text) => EngineHost.Find(root).GetComponentsInChildren<UILabel>().Any(l => l.text == text);

    // the bag from the city: its All tab shows an icon for each item that it counts
    static void OpenBag()
    {
        // Every bag test starts here; the icon lookups in ClickSlot rely on the grid that this
        // screen builds.
        Open("zhucheng_baoguo", UIFlag.UI_Bag);
        // The count label must begin with the number of ItemIcons in the grid, wrapped in the
        // green colour tag; with 5 icons it must start with "[02fe6b]5[-]". StartsWith leaves
        // whatever follows the closing tag unchecked.
        Assert.StartsWith("[02fe6b]" + Play.Find("UI_Bag/_BagContentGo/_Grid/itemParent").GetComponentsInChildren<ItemIcon>().Length + "[-]", Play.Get<UILabel>("UI_Bag/m_LabelNum").text);
    }

    // the bag's icon of a slot, clicked as its button fires
    static void ClickSlot(int slot)
    {
        // First throws when no icon has that Index, so a slot the bag never shows fails the test
        // here rather than at a later assert.
        ItemIcon icon = Play.Find("UI_Bag/_BagContentGo/_Grid/itemParent").GetComponentsInChildren<ItemIcon>().First(i => i.Index == slot);
        // A short pause before the click gives the grid time to settle; the click then goes
        // straight to the icon's OnClick method and does not pass through input.
        Play.Run("wait 0.1");
        // The assert fails if EngineHost.Call returns false; the null is the argument list, which
        // OnClick does not take.
        Assert.True(EngineHost.Call(icon.gameObject, "OnClick", null));
        // Half a second gives the description panel time to fill in before callers read its
        // labels.
        Play.Run("wait 0.5");
    }

    // bag slots a job brings along (grid, item, count), given as the server refreshes the bag; a count of 0 takes one back
    static void Bag(params (int grid, int item, int num)[] slots)
    {
        // Builds one msgRefreshItem whose item_list holds one entry per tuple. Bag((5, 20002, 1))
        // pushes {"item_list":[{"grid_id":5,"item_id":20002,"item_num":1}]}. Slots that are left
        // out are not named in the message.
        server::Program.Push("msgRefreshItem", "{\"item_list\":[" + string.Join(",", slots.Select(g => "{\"grid_id\":" + g.grid + ",\"item_id\":" + g.item + ",\"item_num\":" + g.num + "}")) + "]}");
        // An empty grid reads as 0 through the ?? fallback, so a tuple with count 0 passes once
        // its slot is gone. The wait covers every tuple, so the next step never sees a bag that is
        // only half updated.
        Assert.True(Play.Until(() => slots.All(g => (PlayerData.Instance.GetItemFromIndex(g.grid)?.ItemNum ?? 0) == g.num)));
    }

    // the seed's coins again, as the server's follow-up to an item request changes them
    static void SeedCoins()
    {
        // Puts all four resource values back together; tests that lower the coins to 100 to force
        // the gold offer rely on this to restore them.
        server::Program.Push("msgRefreshResource", "{\"money\":50000,\"diamond\":300,\"guild\":120,\"honor\":120}");
        // Only money is checked. The other three values come in the same message, so the test
        // treats them as arriving with it.
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 50000));
    }

    [Fact]
    public void BagSellBringsCoinsBackAndKeepsUntradeable()
    {
        // Every test begins by putting the client in the city, because Open and the building taps
        // look for city objects.
        Play.InCity();
        OpenBag();
        // Slot 1 holds the Exp Potion whose table name and description the next two asserts read.
        ClickSlot(1);
        Assert.True(Shows("UI_Bag/_BagContentGo/m_UIDescPanel", "Exp Potion"), "the slot shows its table name");
        Assert.Equal("Gives a hero 100 exp", Play.Get<UILabel>("UI_Bag/_BagContentGo/m_UIDescPanel/m_UIDesc/_DesTextList").text);
        // OnSell opens a yes/no item box, and the sale goes out only when its yes button is
        // pressed; the wait lets the box appear before it is confirmed.
        Play.Run("call UI_Bag/_BagContentGo/m_UIDescPanel/m_UIDesc OnSell", "wait 0.5", "call SceneCommon/m_MessageBoxItemYesNo OnButtonYes");
        // The sale brings 350 coins: the seed's 50000 becomes 50350 once the server refreshes the
        // resources.
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 50350), "the coins come back");
        // Knight Soul is not tradeble: a tip, no box
        ClickSlot(4);
        // Slot 4 is the Knight Soul, and its sell must be refused on the client side.
        Play.Run("call UI_Bag/_BagContentGo/m_UIDescPanel/m_UIDesc OnSell");
        // Tip with no arguments formats the table's tip for UI_ItemDesc1 and looks for a label
        // with that text under SceneCommon.
        Assert.True(Tip("UI_ItemDesc1"));
        // No yes/no box may open for an item that cannot be traded, so a refused sell can never be
        // confirmed.
        Assert.Null(Play.Find("SceneCommon/m_MessageBoxItemYesNo"));
        // Puts the coins back to 50000 after the sale raised them, for the tests that follow.
        SeedCoins();
        Play.Run("call UI_Bag OnCloseClick", "wait 1");
        // Closing removes the bag's object altogether, not just hides it.
        Assert.Null(Play.Find("UI_Bag"));
    }

    [Fact]
    public void BagComposeSendsTheSlotAndStopsShortOfFragments()
    {
        Play.InCity();
        OpenBag();
        // The handler stores each msgUserOperateItemRes the dispatcher delivers, so res != null
        // means the compose request was answered.
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        // Slot 4 holds the 12 Knight Souls; Use on a soul opens the compose panel, not a direct
        // use.
        ClickSlot(4);
        Play.Run("call UI_Bag OnUseClick", "wait 0.5");
        Assert.NotNull(Play.Find("UI_Bag/m_UICompose"));
        // Have over need: 12 souls against the 10 a Knight takes, in green because the count is
        // enough.
        Assert.Equal("[4eff00]12[-]/10", Play.Get<UILabel>("UI_Bag/m_UICompose/m_LabelNum").text);
        Assert.Equal("Knight", Play.Get<UILabel>("UI_Bag/m_UICompose/m_LabelName").text); // the hero the souls make
        Play.Run("call UI_Bag/m_UICompose OnBtnCompConfirm");
        // The first confirm is answered because 12 is at least 10.
        Assert.True(Play.Until(() => res != null));
        // The answer carries the synthetic use type and grid 4, the slot the souls are in.
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_SYNTHETIC, res.type);
        Assert.Equal(4u, res.item_index);
        // the server takes ten souls: two left are too few
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":4,\"item_id\":31001,\"item_num\":2}]}");
        // The wait makes sure the client has read the lowered count before the second confirm
        // checks it.
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(4).ItemNum == 2));
        // Cleared so that only a new answer could make the assert at 96 fail.
        res = null;
        Play.Run("call UI_Bag/m_UICompose OnBtnCompConfirm", "wait 0.5");
        // With 2 souls against 10, the panel refuses on the client: a tip, and no request goes
        // out.
        Assert.True(Tip("UI_Compose1"));
        Assert.Null(res);
        // Removed before the restore so this test's handler does not stay on the shared
        // dispatcher.
        MessageDispatcher.msgUserOperateItemRes -= h;
        // Puts grid 4 back to 12 souls so later tests find the Knight Souls as the seed has them.
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":4,\"item_id\":31001,\"item_num\":12}]}");
        SeedCoins();
        Play.Run("call UI_Bag OnCloseClick", "wait 1");
    }

    [Fact]
    public void GachaDrawsOnceAndTenTimesAndAsksForGold()
    {
        Play.InCity();
        // The recruiting building opens the gacha screen.
        Open("zhucheng_yingxiongzhaomu", UIFlag.UI_Gacha);
        // The money tab's ten draw costs more than the seed's 50000 coins, so it opens the
        // purchase box and does not draw.
        Play.Run("call UI_GachaControl OnMoneyClick", "wait 0.5", "call UI_GachaControl OnGachaTenClick", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        // Declining the box sends nothing; the single draw that follows fits within the coins.
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo", "call UI_GachaControl OnGachaOneClick");
        // Draw results animate in, hence the longer poll limit of 15; the Exp Potion is the label
        // the one draw must show.
        Assert.True(Play.Until(() => Shows("UI_GachaControl", "Exp Potion"), 15), "the one draw is shown");
        // 100000 coins lets the money ten draw go ahead; the wait makes sure the client sees the
        // new amount before the draw checks it.
        server::Program.Push("msgRefreshResource", "{\"money\":100000,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100000));
        // The last result is hidden first. This time the ten draw asks for a yes/no confirmation,
        // not the purchase box, and yes sends the draw.
        Play.Run("call UI_GachaControl OnBtnHideItem", "call UI_GachaControl OnGachaTenClick", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Shows("UI_GachaControl", "Iron Ore"), 15), "the ten draw is shown");
        // The diamond tab's single draw is paid from the 300 diamonds, and the server answers it
        // with Iron Ore as well.
        Play.Run("call UI_GachaControl OnBtnHideItem", "call UI_GachaControl OnDiamondClick", "wait 0.5", "call UI_GachaControl OnGachaOneClick");
        Assert.True(Play.Until(() => Shows("UI_GachaControl", "Iron Ore"), 15), "the diamond draw is shown");
        // Coins back to 50000 after the raise to 100000.
        SeedCoins();
        Play.Run("call UI_GachaControl OnCloseClick", "wait 1");
    }
    [Fact]
    public void HeroEatsJustEnoughExpPotionsButNotPastThePlayer()
    {
        Play.InCity();
        // The player's exp bar reads current exp over 1200; the client lets a hero reach the
        // player's level, so this shows the limit that the master meets below.
        Assert.Equal(PlayerData.Instance.RoleExp + "/1200", Play.Get<UILabel>("PlayerIcon/m_LabelArrayExp").text); // level 12 is not the top
        // The "Master" object opens the hero screen that most of the following tests use.
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        // Captures the use-item answer, which is the proof that the feeding request went out.
        MessageDispatcher.msgUserOperateItemRes += h;
        // the Mage at level 8 with 10 of 260 exp: 100-exp potions, three of them
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl BtnEatExp", "wait 0.5");
        // The feeding panel reads current over needed exp for the Mage: 10 of 260.
        Assert.Equal("10/260", Play.Get<UILabel>("UI_EmbattleControl/m_EatExp/m_LabelExpNum").text);
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnLevelUp");
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_USE, res.type);
        // Three potions are just enough: 10 + 3 × 100 = 310 reaches 260, while two would stop at
        // 210. The client sends the count it needs and not the whole stack.
        Assert.Equal(3u, res.item_num);
        // the master stands at the player's level: a tip, nothing sent
        res = null;
        // Closes the Mage's feeding panel, picks hero 0 (the master) and tries to level him. His
        // level already equals the player's, so the panel refuses.
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnClose", "call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl BtnEatExp", "wait 0.5", "call UI_EmbattleControl/m_EatExp OnBtnLevelUp", "wait 0.5");
        Assert.True(Tip("HeroEatExp4"));
        Assert.Null(res);
        // Handler off and coins restored before the screen closes, as every test does.
        MessageDispatcher.msgUserOperateItemRes -= h;
        SeedCoins();
        Play.Run("call UI_EmbattleControl/m_EatExp OnBtnClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void FormationTakesAHeroOffAndPutsItBack()
    {
        Play.InCity();
        Open("Master", UIFlag.UI_Embattle);
        // Place 1 of the current team holds hero index 5, the Mage. The polls below read this one
        // reference, so they see the Mage leave and come back only if the data keeps this
        // dictionary object.
        var team = PlayerData.Instance.EctypeArray;
        Assert.Equal(5, team[1].HeroIndex);
        // the teams' drop-down and the exp feeding wait for their buttons
        Assert.All(new[] { "m_Fubenxiala", "m_EatExp" }, part => Assert.Null(Play.Find("UI_EmbattleControl/" + part)));
        // ShowChangeArryButton builds the team drop-down, and CloseChoseArray removes it again
        // before the line-up is changed.
        Play.Run("call UI_EmbattleControl ShowChangeArryButton");
        Assert.NotNull(Play.Find("UI_EmbattleControl/m_Fubenxiala"));
        Play.Run("call UI_EmbattleControl CloseChoseArray");
        // picking the hero already in place (the change button, then its head atop the list) takes it off; the empty place opens the
        // list itself, and the hero goes back
        const string Head = "call UI_EmbattleControl/m_Embattle/m_Grid/itemParent/itemPrefab(Clone) OnButtonClick";
        // The pick list does not exist until a place is chosen, so the first pick below opens a
        // new one.
        Assert.Null(Play.Find("UI_EmbattleControl/m_Embattle"));
        // With the Mage in place 1, the change button opens the pick list, and the head at the top
        // of it, the Mage himself, is what Head clicks.
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl OnBtnChangeHero", "wait 0.5", Head);
        // Both must hold together: place 1 is empty and the pick list has closed itself.
        Assert.True(Play.Until(() => !team.ContainsKey(1) && Play.Find("UI_EmbattleControl/m_Embattle") == null), "the Mage leaves the team, the pick list closes");
        // An empty place opens the pick list straight away, with no change button, and the first
        // head puts the Mage back.
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", Head);
        // Index 5 must be the same hero that left, not another one taking the empty place.
        Assert.True(Play.Until(() => team.ContainsKey(1) && team[1].HeroIndex == 5), "the Mage is back");
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }
    // A closed screen goes with its close: with a hero outside the line-up, the hero screen's second open shows the list of all
    // heroes again (the first's close destroyed its own)
    [Fact]
    public void HeroScreenShowsAllHeroesOnItsSecondOpen()
    {
        Play.InCity();
        // msgInitCard adds a hero at index 602 with card id 1002 and level 1, who is not in any
        // team.
        server::Program.Push("msgInitCard", "{\"card_init\":[{\"index\":602,\"id\":1002,\"level\":1}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.RetinueList.ContainsKey(602)), "a hero outside the line-up");
        // try/finally removes hero 602 even when an assert fails, so later tests never see the
        // extra hero.
        try
        {
            // The loop opens and closes the screen twice; the second round checks that the list is
            // built again after the first close destroyed it.
            for (int i = 0; i < 2; i++)
            {
                Open("Master", UIFlag.UI_Embattle);
                Play.Run("call UI_EmbattleControl OnBtnHeroAll");
                Assert.NotNull(Play.Find("UI_EmbattleControl/m_AllHero"));
                // The grid may not exist yet, so ?. can yield null; comparing with true keeps the
                // poll false until the head for 602 shows its "lv 1" label.
                Assert.True(Play.Until(() => Play.Find("UI_EmbattleControl/m_AllHero/m_ContainerHeros/m_Grid")?.GetComponentsInChildren<HeroHeadIcon>()
                    .Any(h => h.Index == 602 && h.GetComponentsInChildren<UILabel>().Any(l => l.text == "[f7c411]lv[-]1")) == true), "the panel lists the hero outside the line-up");
                // Paging is checked only on the second open, the case where a rebuilt list could
                // fall out of step with the pages.
                if (i == 1)
                {
                    // the page of the hero outside the line-up pages on to the line-up's heroes: left shows the Mage
                    HeroHeadIcon other = Play.Find("UI_EmbattleControl/m_AllHero/m_ContainerHeros/m_Grid").GetComponentsInChildren<HeroHeadIcon>().First(h => h.Index == 602);
                    // Waits a second so the rebuilt list has settled before its head is clicked.
                    Play.Run("wait 1");
                    Assert.True(EngineHost.Call(other.gameObject, "OnButtonClick", null));
                    Play.Run("wait 0.5");
                    // Hero 602's page shows his level 1 in the job level label.
                    Assert.Equal("lv1", Play.Get<UILabel>("UI_EmbattleControl/m_AllHero/m_Equip/m_LabelJobLv").text);
                    // Left from the outside hero pages on to the line-up, and the label must then
                    // read the Mage's level, read live from PlayerData and not written into the
                    // test.
                    Play.Run("call UI_EmbattleControl/m_AllHero OnLeftPageClick", "wait 0.5");
                    Assert.Equal("lv" + PlayerData.Instance.GetRoleAttribute(5, 0).Level, Play.Get<UILabel>("UI_EmbattleControl/m_AllHero/m_Equip/m_LabelJobLv").text);
                }
                Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
            }
        }
        finally
        {
            // Takes hero 602 out on the client alone, through the same RemoveRetinues call that a
            // decompose answer goes through; the server is not asked.
            PlayerData.Instance.RemoveRetinues(new clientmsg.msgAckDecomposeHero { roleindex = { 602 } });
        }
    }

    [Fact]
    public void BagExpPotionFeedsAHeroOnATap()
    {
        Play.InCity();
        OpenBag();
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        // The feeding panel does not exist until the potion is used.
        Assert.Null(Play.Find("UI_Bag/_EatExpWater"));
        // Slot 1 is the Exp Potion; Use on it opens the feeding panel in place of the grid.
        ClickSlot(1);
        Play.Run("call UI_Bag OnUseClick", "wait 0.5");
        UI_BagEatExpWater eat = Play.Get<UI_BagEatExpWater>("UI_Bag/_EatExpWater");
        Assert.True(eat.gameObject.activeInHierarchy);
        Assert.Null(Play.Find("UI_Bag/_BagContentGo")); // in place of the bag's grid and item panel
        // The retinue toggle switches the panel to the heroes outside the master, where the Mage's
        // head is found.
        Play.Run("click UI_Bag/_EatExpWater/_ToggleRetinue", "wait 0.5");
        // First throws if the Mage's head is missing, which fails the test here.
        HeroHeadIcon mage = eat.GetComponentsInChildren<HeroHeadIcon>().First(i => i.Index == 5);
        // A press followed by a release counts as one tap. && skips the release if the press call
        // fails, and one tap feeds one potion.
        Assert.True(EngineHost.Call(mage.gameObject, "OnPress", "true") && EngineHost.Call(mage.gameObject, "OnPress", "false"));
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_USE, res.type);
        // A single tap sends a count of 1, unlike the hero screen's button, which sends the number
        // needed.
        Assert.Equal(1u, res.item_num);
        MessageDispatcher.msgUserOperateItemRes -= h;
        SeedCoins();
        // Closing the feeding panel must bring back the grid that it replaced.
        Play.Run("call UI_Bag/_EatExpWater OnBtnClose");
        Assert.NotNull(Play.Find("UI_Bag/_BagContentGo")); // back to the bag
        Play.Run("call UI_Bag OnCloseClick", "wait 1");
    }

    [Fact]
    public void GearIsWornMakesASetAndIsStrengthenedAndEnchanted()
    {
        Play.InCity();
        // Adds the Iron Helmet (20002) in grid 5, 5 strengthening crystals (item 20) in grid 6 and
        // 4 weapon runes (item 27) in grid 7. The end of the test clears all three.
        Bag((5, 20002, 1), (6, 20, 5), (7, 27, 4));
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgUserOperateItemRes res = null;
        MessageHandler<clientmsg.msgUserOperateItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUserOperateItemRes += h;
        // the master wears the Iron Sword; the Iron Helmet of its set goes on from the bag
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnHelmetClick", "wait 0.5");
        // The equipment list shows bag icons by grid index, so index 5 is the helmet that was just
        // added.
        ItemIcon helmet = Play.Find("UI_EmbattleControl/m_ContainerEquipe").GetComponentsInChildren<ItemIcon>().First(i => i.Index == 5);
        Assert.True(EngineHost.Call(helmet.gameObject, "OnClick", null));
        // m_Btnleft is the details panel's wear button for gear from the bag.
        Play.Run("wait 0.5", "click UI_EmbattleControl/_ItemDes/m_Btnleft");
        // Formation is read once; the waits below poll its helmet part through this reference.
        CFormation hero = CsharpSingleton<EmbattleData>.Instance.Formation;
        // GetEquipFromPart returns the grid index of the piece worn there, 5 for the helmet, and 0
        // once the part is empty.
        Assert.True(Play.Until(() => hero.GetEquipFromPart(clientmsg.enumPartsType.enumParts_Helmet) == 5), "the helmet is worn");
        // The set panel counts the worn pieces of the sword's set: with the sword and helmet both
        // on, "[2/2]".
        Play.Run("wait 0.5", "call UI_EmbattleControl OnBtnEquipeSet", "wait 0.5");
        Assert.True(Shows("SceneCommon/_EquipeSet", "[ffd700]Iron Set[2/2][-]"), "both pieces of the set count");
        // strengthen the sword: 1000 coins and 2 of the 5 crystals; with 100 coins the gold offer opens instead
        Play.Run("call SceneCommon/_EquipeSet OnCloseClick", "call UI_EmbattleControl OnWeaponClick", "wait 0.5", "click UI_EmbattleControl/m_EquipMgr/m_ToggleStrength", "wait 0.5");
        // Have over need for the strengthening material: 5 crystals against 2, in green.
        Assert.Equal("[4eff00]5[-]/2", Play.Get<UILabel>("UI_EmbattleControl/m_ContainerStr/m_LabelMaterial").text);
        // 100 coins is less than the 1000 the strengthening costs, so the next click must open the
        // purchase box.
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        Play.Run("call UI_EmbattleControl/m_ContainerStr OnStrengthClick", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        // No use-item answer may arrive while the purchase box stands in for the request.
        Assert.Null(res);
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        Play.Run("call UI_EmbattleControl/m_ContainerStr OnStrengthClick");
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_GROWTH, res.type);
        // The strengthening request names grid 2, where the worn Iron Sword sits.
        Assert.Equal(2u, res.item_index);
        // at +1 the next level asks for player level 99: a tip, nothing sent
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":2,\"item_id\":20001,\"item_num\":1,\"growth_lv\":1}]}");
        // StrengthLv comes from the growth_lv the test pushed, 1.
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(2).StrengthLv == 1));
        // Cleared so that only a request sent at +1 would fail the null check.
        res = null;
        Play.Run("call UI_EmbattleControl/m_ContainerStr OnStrengthClick", "wait 0.5");
        Assert.True(Tip("Your level is too low for the next strengthening."));
        Assert.Null(res);
        // enchant with 3 of the 4 weapon runes; at the top enchant level a tip
        Play.Run("click UI_EmbattleControl/m_EquipMgr/m_ToggleEnchant", "wait 0.5");
        Assert.Equal("Physical Attack +71", Play.Get<UILabel>("UI_EmbattleControl/m_ContainerEnchant/m_LabelAttributeAfter").text); // 50 + 10 at +1 and 10%, and the enchant's 10, on one line
        Play.Run("call UI_EmbattleControl/m_ContainerEnchant OnEnchantClick");
        Assert.True(Play.Until(() => res != null));
        // The enchanting answer carries the FM use type.
        Assert.Equal(clientmsg.ItemUseType.ItemUseType_FM, res.type);
        // The test writes the enchant level 1 itself through fm_parts_info, keeping the strength
        // level at 1.
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":2,\"item_id\":20001,\"item_num\":1,\"growth_lv\":1,\"fm_parts_info\":{\"fm_lv\":1}}]}");
        // The client must record the enchant level before the second click checks it against the
        // top.
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(2).EnchantLv == 1));
        // Reset so that a request from the refused click would show at 283.
        res = null;
        Play.Run("call UI_EmbattleControl/m_ContainerEnchant OnEnchantClick", "wait 0.5");
        Assert.True(Tip("Fully enchanted."));
        Assert.Null(res);
        MessageDispatcher.msgUserOperateItemRes -= h;
        // the helmet off again and the bag as the seed has it
        server::Program.Push("msgUserEquipSetRes", "{\"formation\":{\"team_pos\":0,\"equip_index\":[{\"parts_type\":\"enumParts_Helmet\",\"equip_id\":5}]},\"b_up\":false,\"formation_index\":1}");
        // b_up false removes the helmet; the wait ends when the helmet part reads 0 again.
        Assert.True(Play.Until(() => hero.GetEquipFromPart(clientmsg.enumPartsType.enumParts_Helmet) == 0));
        // Grid 2 keeps the sword at count 1 with no growth level, and grids 5, 6 and 7 are
        // emptied, which puts back what this test added.
        Bag((2, 20001, 1), (5, 20002, 0), (6, 20, 0), (7, 27, 0));
        Play.Run("call UI_EmbattleControl BtnEquioClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    // A bag gear's tap shows its details over the hero screen (level, description, stats, its wear button); the button wears it, and
    // the worn gear's tap shows its details with the take-off button
    [Fact]
    public void GearDetailsShowOnATapAndTheirButtonWearsIt()
    {
        Play.InCity();
        // Only the helmet is added, in grid 5.
        Bag((5, 20002, 1));
        Open("Master", UIFlag.UI_Embattle);
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnHelmetClick", "wait 0.5");
        // The helmet's bag icon is clicked straight away; the assert fails if the call returns
        // false.
        Assert.True(EngineHost.Call(Play.Find("UI_EmbattleControl/m_ContainerEquipe").GetComponentsInChildren<ItemIcon>().First(i => i.Index == 5).gameObject, "OnClick", null));
        Play.Run("wait 0.5");
        // The description joins level, text and stat lines with \n and ends with the label's
        // closing colour tag; ?. makes a missing panel fail as a mismatch and not as an exception.
        Assert.Equal("Lv.1\nA plain helmet\nPhysical Defense +30\nMax HP +100[-]", Play.Find("UI_EmbattleControl/_ItemDes/_DesTextList")?.GetComponent<UILabel>().text);
        // tx-10 is the left button's sprite while it wears gear from the bag.
        Assert.Equal("tx-10", Play.Get<UISprite>("UI_EmbattleControl/_ItemDes/m_SpriteLeft").spriteName);
        Play.Run("click UI_EmbattleControl/_ItemDes/m_Btnleft");
        CFormation hero = CsharpSingleton<EmbattleData>.Instance.Formation;
        // The left button wears the helmet in the helmet part.
        Assert.True(Play.Until(() => hero.GetEquipFromPart(clientmsg.enumPartsType.enumParts_Helmet) == 5), "the helmet is worn");
        // A tap on the now-worn helmet's slot opens its details again, this time as worn gear.
        Play.Run("wait 0.5", "call UI_EmbattleControl OnHelmetClick", "wait 0.5");
        Assert.Equal("Iron Helmet", Play.Find("UI_EmbattleControl/_ItemDes/m_LabelName")?.GetComponent<UILabel>().text);
        // Worn gear switches the same button to the take-off sprite, tx-9.
        Assert.Equal("tx-9", Play.Get<UISprite>("UI_EmbattleControl/_ItemDes/m_SpriteLeft").spriteName);
        // the helmet off again and the bag as the seed has it
        server::Program.Push("msgUserEquipSetRes", "{\"formation\":{\"team_pos\":0,\"equip_index\":[{\"parts_type\":\"enumParts_Helmet\",\"equip_id\":5}]},\"b_up\":false,\"formation_index\":1}");
        // Waits until the helmet part is empty before the bag's helmet is taken back.
        Assert.True(Play.Until(() => hero.GetEquipFromPart(clientmsg.enumPartsType.enumParts_Helmet) == 0));
        // Empties grid 5 so the bag is back to the seed's contents.
        Bag((5, 20002, 0));
        Play.Run("call UI_EmbattleControl BtnEquioClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void GearIsDecomposedButNotWhatIsWorn()
    {
        Play.InCity();
        // The helmet in grid 5 is the only bag gear this test decomposes.
        Bag((5, 20002, 1));
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgFenJieItemRes res = null;
        // msgFenJieItemRes is the answer that the decompose sends back; the handler keeps the
        // latest one.
        MessageHandler<clientmsg.msgFenJieItemRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgFenJieItemRes += h;
        // the decompose tab lists the bag's gear; nothing picked is a tip
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnWeaponClick", "wait 0.5", "click UI_EmbattleControl/m_EquipMgr/m_ToggleDecompose", "wait 0.5",
            "click UI_EmbattleControl/m_EquipMgr/_EquipDisposal/_EquipFilter/_ToggleFilters[0]", "wait 0.5", "call UI_EmbattleControl/m_EquipMgr/_EquipDisposal/_EquipFilter OnBtnConfirm", "wait 0.5");
        // Confirming with a filter that picks nothing gives the tip and no request.
        Assert.True(Tip("EquipsDisposalFilter2"));
        // The disposal list is read once; the icons found here are the ones the next asserts use.
        ItemIcon[] icons = Play.Find("UI_EmbattleControl/m_EquipMgr/_EquipDisposal").GetComponentsInChildren<ItemIcon>();
        // the worn sword is left out; the bag's helmet is picked and sent on yes
        Assert.DoesNotContain(icons, i => i.Index == 2);
        // First throws if the bag helmet is not listed; clicking it picks it for the decompose.
        Assert.True(EngineHost.Call(icons.First(i => i.Index == 5).gameObject, "OnClick", null));
        // Confirm opens a yes/no box, and only its yes sends the decompose.
        Play.Run("call UI_EmbattleControl/m_EquipMgr/_EquipDisposal/_EquipFilter OnBtnConfirm", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => res != null));
        MessageDispatcher.msgFenJieItemRes -= h;
        // Grid 5 is emptied even if the server's answer already took the helmet; a count of 0
        // passes for an empty slot.
        Bag((5, 20002, 0));
        Play.Run("call UI_EmbattleControl BtnEquioClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void RelicIsForgedForCoinsAndOreAndTakenOff()
    {
        Play.InCity();
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgAckCompoundRelic made = null;
        MessageHandler<clientmsg.msgAckCompoundRelic>.DelegateProcess h = m => made = m;
        MessageDispatcher.msgAckCompoundRelic += h;
        // the Knight has none yet: his first, the Iron Charm, takes 2000 coins and 5 Iron Ore; with 100 coins the gold offer
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl BtnAmulet", "wait 0.5");
        // The Knight has no relic yet, so the panel offers the first one in his line, the Iron
        // Charm.
        Assert.Equal("Iron Charm", Play.Get<UILabel>("UI_EmbattleControl/_Amulet/m_LabelItemName").text);
        // 100 coins is less than the charm's 2000, so BtnLevelUp must open the purchase box and
        // send nothing.
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        Play.Run("call UI_EmbattleControl/_Amulet BtnLevelUp", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        Assert.Null(made);
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        // With 50000 coins back the forging goes out and the server answers it.
        Play.Run("call UI_EmbattleControl/_Amulet BtnLevelUp");
        Assert.True(Play.Until(() => made != null));
        // The Knight is read through the same GetRoleAttribute(-1, 1) call that the later checks
        // in this test use.
        CHero knight = PlayerData.Instance.GetRoleAttribute(-1, 1);
        // Single demands exactly one relic, and its item id must be the Iron Charm's 60001.
        Assert.Equal(60001u, knight.m_lstAmuletInfo.Single().itemid);
        // the next grade is asked for at once (4000 coins, 10 ore); the server's answer names it
        made = null;
        // A second BtnLevelUp asks at once for the next grade.
        Play.Run("call UI_EmbattleControl/_Amulet BtnLevelUp");
        Assert.True(Play.Until(() => made != null));
        // The test pushes the answer itself, relic index 2 under item id 60001; the panel must
        // then name the charm Steel Charm.
        server::Program.Push("msgAckCompoundRelic", "{\"relicInfo\":{\"itemid\":60001,\"relicindex\":2}}");
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_EmbattleControl/_Amulet/m_LabelAmuletName").text == "Steel Charm"));
        // taken off again, the panel closes
        Play.Run("call UI_EmbattleControl/_Amulet TakeOffAmulet");
        // TakeOffAmulet must leave the Knight with no relics at all.
        Assert.True(Play.Until(() => PlayerData.Instance.GetRoleAttribute(-1, 1).m_lstAmuletInfo.Count == 0));
        Assert.Null(Play.Find("UI_EmbattleControl/_Amulet"));
        // the Mage's own relic
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl BtnAmulet", "wait 0.5");
        Assert.Equal("Ember Charm", Play.Get<UILabel>("UI_EmbattleControl/_Amulet/m_LabelItemName").text);
        MessageDispatcher.msgAckCompoundRelic -= h;
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void JewelIsInlaidAndStrengthenedButNotPastTheHerosLevel()
    {
        Play.InCity();
        // Puts a Ruby (50001) into bag grid 8 with its own jewel info, the jewel that is later
        // fused.
        server::Program.Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":8,\"item_id\":50001,\"item_num\":1,\"recoinJewelInfo\":{\"jewelID\":50001}}]}");
        // Only the slot's presence is waited on; its contents are checked later through the fuse
        // list.
        Assert.True(Play.Until(() => PlayerData.Instance.GetItemFromIndex(8) != null));
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgAckEquipJewel put = null;
        clientmsg.msgAckStrJewel str = null;
        // Two handlers: put catches the inlay answer and str the strengthening answer.
        MessageHandler<clientmsg.msgAckEquipJewel>.DelegateProcess h1 = m => put = m;
        MessageHandler<clientmsg.msgAckStrJewel>.DelegateProcess h2 = m => str = m;
        MessageDispatcher.msgAckEquipJewel += h1;
        MessageDispatcher.msgAckStrJewel += h2;
        // the Mage holds a Ruby and a Great Ruby (level 10): the ruby slot lists both
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl OnWeaponClick", "wait 0.5", "click UI_EmbattleControl/m_EquipMgr/m_ToggleJewel", "wait 0.5",
            "call UI_EmbattleControl/m_EquipMgr/_Jewel BtnJewelDown 1", "wait 0.5");
        // At least two active jewel icons must show in the ruby slot's list: the Ruby and the
        // Great Ruby.
        Assert.True(Play.Find("UI_EmbattleControl/m_EquipMgr/_Jewel").GetComponentsInChildren<JewelIcon>().Count(i => i.gameObject.activeInHierarchy) >= 2);
        // The Great Ruby (50007) is picked first; BtnPutOn must refuse it because it needs a
        // higher hero level.
        Play.Run("call UI_EmbattleControl/m_EquipMgr/_Jewel BtnDetialDown 50007", "wait 0.5", "call UI_EmbattleControl/_JewelStrength BtnPutOn", "wait 0.5");
        // The tip's text is formatted with the required level, 10.
        Assert.True(Tip("UI_JewelStrengthAndlevelUp8", 10));
        Assert.Null(put);
        Play.Run("call UI_EmbattleControl/m_EquipMgr/_Jewel BtnDetialDown 50001", "wait 0.5");
        Assert.Equal("Ruby", Play.Get<UILabel>("UI_EmbattleControl/_JewelStrength/m_LabelJewelName").text);
        // The Ruby's put-on is sent and answered with jewelID 50001.
        Play.Run("call UI_EmbattleControl/_JewelStrength BtnPutOn");
        Assert.True(Play.Until(() => put != null));
        Assert.Equal(50001u, put.jewelID);
        // +1 costs 500 coins and 2 of the 20 Iron Ore; with 100 coins the gold offer opens instead
        Assert.Equal("[4eff00]20[-]/[4eff00]2", Play.Get<UILabel>("UI_EmbattleControl/_JewelStrength/m_lstlabelCost[0]").text);
        // 100 coins is less than the 500 a strengthening costs, so the next click must open the
        // purchase box.
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        Play.Run("call UI_EmbattleControl/_JewelStrength LevelUpBtnDown", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        // No strengthening answer may arrive while the gold offer stands in for it.
        Assert.Null(str);
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        Play.Run("call UI_EmbattleControl/_JewelStrength LevelUpBtnDown");
        Assert.True(Play.Until(() => str != null));
        // With the coins back the strengthening goes out for the inlaid Ruby, 50001.
        Assert.Equal(50001u, str.jewelID);
        // fuse the bag's Ruby into it: nothing picked is a tip; the picked one is sent on yes
        clientmsg.msgAckFuseJewel fuse = null;
        MessageHandler<clientmsg.msgAckFuseJewel>.DelegateProcess h3 = m => fuse = m;
        MessageDispatcher.msgAckFuseJewel += h3;
        // The fuse panel opens, and confirming with nothing picked must give the tip.
        Play.Run("call UI_EmbattleControl/_JewelStrength BtnFuse", "wait 0.5", "call UI_EmbattleControl/_JewelStrength/_JewelFuse BtnSureClick", "wait 0.5");
        Assert.True(Tip("UI_JewelStrengthAndlevelUp24"));
        // Single demands that exactly one fuse candidate sits in bag grid 8, the Ruby pushed at
        // the start.
        UI_HadJewelIcon bagRuby = Play.Find("UI_EmbattleControl/_JewelStrength/_JewelFuse").GetComponentsInChildren<UI_HadJewelIcon>().Single(i => i.ItemIndex == 8);
        // BtnDownClick is called directly to pick the Ruby, without a press.
        bagRuby.BtnDownClick();
        // Confirm opens a yes/no box, and yes sends the fuse.
        Play.Run("call UI_EmbattleControl/_JewelStrength/_JewelFuse BtnSureClick", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => fuse != null));
        // After the fuse the panel shows the jewel at level 2.
        Assert.Equal("2", Play.Get<UILabel>("UI_EmbattleControl/_JewelStrength/m_LabelJewelLevel").text);
        // its +3 asks for hero level 10 (the Mage is 8): a tip, nothing sent
        System.Func<int> low = () => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Count(l => l.text == "Your hero must be level 10.");
        // Labels with this text may already be on screen from earlier steps, so the test counts
        // them first and expects exactly one more.
        int lows = low();
        str = null;
        // At +2 the next level asks for hero level 10 against the Mage's 8, so the click must be
        // refused.
        Play.Run("call UI_EmbattleControl/_JewelStrength LevelUpBtnDown", "wait 0.5");
        Assert.Equal(lows + 1, low());
        Assert.Null(str);
        // washed for coins, its roll (+25) is saved: the jewel's lines hold it and its wash awards count it (two tiers of three reached)
        const string panel = "UI_EmbattleControl/_JewelStrength";
        // Moves from the level-up tab to the wash tab, switches the wash to coins with
        // On_ToggleValue true, then washes.
        Play.Run("click " + panel + "/_ToggleLevelUp", "click " + panel + "/_ToggleChange", "call " + panel + " On_ToggleValue true", "call " + panel + " ChangeBtnDown");
        // The preview line shows the jewel's 40 at +2 plus the roll of 25, 65, with the roll in
        // brackets.
        Assert.True(Play.Until(() => Play.Get<UILabel>(panel + "/m_LabelChangeAfter").text == "[ffe400]Physical Attack +65 (+25)[-]\n"));
        Play.Run("call " + panel + " SaveBtnDown");
        // After saving, the current line carries the 65 without the bracket.
        Assert.True(Play.Until(() => Play.Get<UILabel>(panel + "/m_LabelLevelUpBefore").text == "[ffe400]Physical Attack +65[-]\n"));
        Play.Run("call " + panel + " BtnJewelAward");
        // Three award tiers: the first two read Max, and the third stands at 25 of 30, so the
        // saved roll counts toward it.
        Assert.Equal(new[] { "Max", "Max", "25/30" }, Enumerable.Range(0, 3).Select(i => Play.Get<UILabel>(panel + "/m_JewelAward/m_lstJewelAwardIcon[" + i + "]/m_LabelSliderNum").text));
        // the inlaid jewels' attributes, summed: 40 at +2, the saved 25 and its two tiers' 5 and 10
        Play.Run("call UI_EmbattleControl/m_EquipMgr/_Jewel BtnAttribute", "wait 0.5");
        Assert.Equal("[ffe400]Physical Attack +80[-]\n", Play.Get<UILabel>("UI_EmbattleControl/m_EquipMgr/_Jewel/_DesTextList").text);
        MessageDispatcher.msgAckFuseJewel -= h3;
        // Grid 8 is emptied; the fuse may already have used up the bag Ruby, and a count of 0
        // passes for an empty slot either way.
        Bag((8, 50001, 0));
        MessageDispatcher.msgAckEquipJewel -= h1;
        MessageDispatcher.msgAckStrJewel -= h2;
        SeedCoins();
        Play.Run("call UI_EmbattleControl BtnEquioClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    // the Knight's HP from his job at the seed's level 12 (HP 2 str + int + 10 con + spt + agt, each 10/5 + level), as his attribute tab and bond show it
    [Fact]
    public void HeroAttributeTabShowsTheHpOfItsJobAndLevel()
    {
        Play.InCity();
        Open("Master", UIFlag.UI_Embattle);
        // The attribute tab shows the Knight's HP from his job and the seed's level 12.
        Assert.Equal("HP: 315", Play.Get<UILabel>("UI_EmbattleControl/m_HeroMgr/m_ContainerAttr/_labelHp").text);
        // The bond panel must show the same value as the attribute tab.
        Assert.Equal("HP: 315", Play.Get<UILabel>("UI_EmbattleControl/m_HeroMgr/m_Kizuna/m_LabelHp").text);
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void HeroRaisesASkillShowsItsBondAndStarsUp()
    {
        Play.InCity();
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgUserSkillUpRes skill = null;
        clientmsg.msgUserStarUpRes star = null;
        MessageHandler<clientmsg.msgUserSkillUpRes>.DelegateProcess h1 = m => skill = m;
        MessageHandler<clientmsg.msgUserStarUpRes>.DelegateProcess h2 = m => star = m;
        MessageDispatcher.msgUserSkillUpRes += h1;
        MessageDispatcher.msgUserStarUpRes += h2;
        // the Mage: Meteor at lv.1, the next level for 150 coins; the bond with the Knight teaches Mend
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5");
        // The first skill row of the Mage's list is Meteor.
        const string meteor = "UI_EmbattleControl/m_HeroMgr/m_ContainerSkill/m_SkillList[0]";
        // The cost is white while the seed's 50000 coins cover the 150.
        Assert.Equal("[ffffff]150[-]", Play.Get<UILabel>(meteor + "/m_LabelCost").text);
        Assert.True(Shows("UI_EmbattleControl/m_HeroMgr/m_Kizuna", "Mend"), "the bond's skill");
        // with 100 coins (the panel counts them as it opens) a tap on the skill opens the gold offer; with the coins back it buys a level
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        // Switching to hero 0 and back rebuilds the skill panel, so it counts the lowered coins;
        // the tap on Meteor then opens the gold offer.
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnBtnHero1", "wait 0.5", "click " + meteor + "/_ButtonSkill", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        // No skill-up answer may arrive while the offer stands in for it.
        Assert.Null(skill);
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        // The same switch again makes the panel count the restored coins before the tap.
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnBtnHero1", "wait 0.5", "click " + meteor + "/_ButtonSkill");
        Assert.True(Play.Until(() => skill != null));
        // The answer raises Meteor's row to lv.2.
        Assert.Equal("[de8623]lv.2", Play.Get<UILabel>(meteor + "/m_LabelLv").text);
        // star up: 1000 coins and 10 of the 20 Iron Ore; without the coins the gold offer and nothing sent
        Play.Run("call UI_EmbattleControl OnStarClick");
        // The star screen is a separate UI, so the test waits for its root object to exist.
        Assert.True(Play.Until(() => Play.Find("UI_StarControl") != null));
        Play.Run("wait 0.5");
        // Have over need for the star-up material: 20 Iron Ore against 10, in green.
        Assert.Equal("[00ff00]20[-]/10", Play.Get<UILabel>("UI_StarControl/m_GridConditions/m_HeroNumPanel/m_HeroNum").text);
        Assert.Equal("280", Play.Get<UILabel>("UI_StarControl/m_LabelNextPower").text); // the 5-star row grows faster
        // 100 coins is less than the star-up's 1000, so the confirm must open the purchase box.
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        Play.Run("call UI_StarControl OnConfirmClick", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        Assert.Null(star);
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        Play.Run("call UI_StarControl OnConfirmClick");
        Assert.True(Play.Until(() => star != null));
        // The Mage, read live, reaches 5 stars after the answer.
        Assert.Equal(5, PlayerData.Instance.GetRoleAttribute(5, 0).Star);
        // at the top star a tip, nothing sent
        star = null;
        // At the top star the confirm must be refused with the tip.
        Play.Run("wait 0.5", "call UI_StarControl OnConfirmClick", "wait 0.5");
        Assert.True(Tip("UI_StarControl4"));
        Assert.Null(star);
        MessageDispatcher.msgUserSkillUpRes -= h1;
        MessageDispatcher.msgUserStarUpRes -= h2;
        // the Mage as the seed has him
        server::Program.Push("msgUserStarUpRes", "{\"id\":5,\"back_id\":1002}");
        // Pushes Meteor (100202) back to lv.1, undoing the level the test bought.
        server::Program.Push("msgUserSkillUpRes", "{\"id\":5,\"skill_id\":100202,\"skill_lv\":1}");
        // Only the stars are waited on; the skill level comes in the push just before.
        Assert.True(Play.Until(() => PlayerData.Instance.GetRoleAttribute(5, 0).Star == 0));
        Play.Run("call UI_StarControl OnReturnClick", "wait 1");
        // the Knight stars up to his own next row: 5 stars for 10 of his 12 souls
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl OnStarClick");
        // The ?. keeps the poll from throwing until the star screen's label exists, then needs the
        // Knight's 12 souls against 10.
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_StarControl/m_GridConditions/m_HeroNumPanel/m_HeroNum")?.text == "[00ff00]12[-]/10"), "the Knight's souls");
        // The Knight's next row is 5 stars.
        Assert.Equal("5", Play.Get<UILabel>("UI_StarControl/m_LabelNextStar").text);
        Play.Run("call UI_StarControl OnReturnClick", "wait 1");
    }
    [Fact]
    public void MageAtLevelTenRaisesASkill()
    {
        Play.InCity();
        // the skill table has a row for each level the Mage reaches, not only the seed's 8
        server::Program.Push("msgUserdDataUpdata", "{\"data\":[{\"role\":false,\"index\":5,\"lv\":10,\"exp\":10}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetRoleAttribute(5, 0).Level == 10));
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgUserSkillUpRes skill = null;
        MessageHandler<clientmsg.msgUserSkillUpRes>.DelegateProcess h = m => skill = m;
        MessageDispatcher.msgUserSkillUpRes += h;
        // With the seed's 50000 coins a tap on Meteor's button buys the next level directly.
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "click UI_EmbattleControl/m_HeroMgr/m_ContainerSkill/m_SkillList[0]/_ButtonSkill");
        Assert.True(Play.Until(() => skill != null), "Meteor's next level is bought");
        MessageDispatcher.msgUserSkillUpRes -= h;
        // the Mage as the seed has him
        server::Program.Push("msgUserSkillUpRes", "{\"id\":5,\"skill_id\":100202,\"skill_lv\":1}");
        server::Program.Push("msgUserdDataUpdata", "{\"data\":[{\"role\":false,\"index\":5,\"lv\":8,\"exp\":10}]}");
        // Both values have to match before the screen closes, so the next test finds the Mage as
        // the seed has him.
        Assert.True(Play.Until(() => PlayerData.Instance.GetRoleAttribute(5, 0).Level == 8 && PlayerData.Instance.GetRoleAttribute(5, 0).SkillDict[100202] == 1));
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void ProfessionUnlocksWithEnoughHeroSouls()
    {
        Play.InCity();
        // Adds 5 Hero Souls (item 52) in grid 9, half of the 10 the Mage's node asks for.
        Bag((9, 52, 5));
        // the city's door, open once the table's level has stars
        Play.Tap("zhucheng_wuqijia");
        // The door is tapped with Play.Tap, and the wait is written out here rather than left to
        // Open, with its own message.
        Assert.True(Play.Until(() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID == UIFlag.UI_Profession), "the door opens the professions");
        Play.Run("wait 1");
        // The unlock label reads Lv8.
        Assert.Equal("Lv8 to unlock", Play.Get<UILabel>("UI_Profession/m_UnlockLevel").text);
        clientmsg.msgUnlockJobRes res = null;
        MessageHandler<clientmsg.msgUnlockJobRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUnlockJobRes += h;
        // the Mage's node asks for 10 Hero Souls: with 5 the box of the missing souls, nothing sent
        Play.Find("UI_Profession").GetComponentsInChildren<ProfessionToggleIcon>().Single(i => i.Type == 2).SetToggle(true);
        Play.Run("wait 0.5", "click UI_Profession/_ProfessionNodes[0]/_Button", "wait 0.5");
        // With too few souls an items box lists what is missing and no request goes out.
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxItems"));
        Play.Run("call SceneCommon/m_MessageBoxItems OnButtonNo", "wait 0.5");
        Assert.Null(res);
        // 12 souls cover the 10 needed, so the next click asks for confirmation.
        Bag((9, 52, 12));
        Play.Run("click UI_Profession/_ProfessionNodes[0]/_Button", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => res != null));
        // The answer names job index 2.
        Assert.Equal(2u, res.job_proindex);
        MessageDispatcher.msgUnlockJobRes -= h;
        // Grid 9 is emptied before the job's show is dismissed.
        Bag((9, 52, 0));
        // the new job's show, once over, is tapped away; then the screen closes
        Assert.True(Play.Until(() => Play.Find("UI_Profession/_ShowPro") != null), "the new job's show");
        // Waits two seconds before the show is tapped away, then closes the profession screen.
        Play.Run("wait 2", "call UI_Profession/_ShowPro OnBtnDestroyHeroShow", "call UI_Profession OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Profession"));
    }

    [Fact]
    public void PetIsFedButNotWhenFullAndSeeksNotWithoutTries()
    {
        Play.InCity();
        // a sheep in the first place, 3 Hay in the bag
        server::Program.Push("msgNotifyUpdatePet", "{\"pet_data\":{\"pet_index\":1,\"table_id\":901,\"love\":50,\"hungry\":40,\"level\":2,\"exp\":10}}");
        // msgAckUpDownPet with up_pet puts pet 1 out, in the first place.
        server::Program.Push("msgAckUpDownPet", "{\"up_pet\":[{\"pet_index\":1}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.DicOnArray.ContainsKey(1)));
        // Puts 3 Hay (item 41) in grid 10.
        Bag((10, 41, 3));
        // the valley's pet door, open from the table's level; the sheep shows its skill
        Play.Tap("TYyang");
        // The valley shows its main info first; its Pet button opens the pet screen.
        Assert.True(Play.Until(() => Play.Find("UI_Farm/MainInfo") != null), "the valley opens");
        Play.Run("click UI_Farm/_Farm/Pet");
        Assert.True(Play.Until(() => Play.Find("UI_Pet") != null), "the pets open");
        Play.Run("wait 1");
        // The first pet's skill icon shows the sheep's skill by name.
        Assert.Equal("Sure Foot", Play.Get<UILabel>("UI_Pet/_ListPetIcons[0]/_SkillIcon/_LabelName").text);
        clientmsg.msgAckFeedPet fed = null;
        MessageHandler<clientmsg.msgAckFeedPet>.DelegateProcess h = m => fed = m;
        MessageDispatcher.msgAckFeedPet += h;
        // The first food icon is clicked straight away, and feeding the out pet is answered with
        // pet_index 1.
        Assert.True(EngineHost.Call(Play.Find("UI_Pet/_listFoodIcons[0]"), "OnClick", null));
        Assert.True(Play.Until(() => fed != null));
        Assert.Equal(1u, fed.pet_index);
        // a full sheep eats nothing
        fed = null;
        // Hunger 100 marks the sheep as full.
        server::Program.Push("msgNotifyUpdatePet", "{\"pet_data\":{\"pet_index\":1,\"table_id\":901,\"love\":50,\"hungry\":100,\"level\":2,\"exp\":10}}");
        // InitHungry must read 100 before the click, or the refusal below would not be tested.
        Assert.True(Play.Until(() => CsharpSingleton<PetData>.Instance.GetPetFromIndex(1).InitHungry == 100));
        Assert.True(EngineHost.Call(Play.Find("UI_Pet/_listFoodIcons[0]"), "OnClick", null));
        // Feeding a full sheep gives the tip and sends nothing.
        Assert.True(Tip("UI_Pet6"));
        Assert.Null(fed);
        // a day later the same sheep is hungry again and eats
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        try
        {
            // One day ahead the sheep counts as hungry again, though nothing was pushed.
            DateTimeHelper.Now = DateTimeHelper.Now.AddDays(1);
            Assert.True(EngineHost.Call(Play.Find("UI_Pet/_listFoodIcons[0]"), "OnClick", null));
            Assert.True(Play.Until(() => fed != null), "a day later the sheep eats");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
        }
        // no hunts left today
        server::Program.Push("msgAckSeekPet", "{\"seek_remain\":0,\"last_seek_time\":" + DateTimeHelper.ToTimestamp(DateTimeHelper.Now) + "}");
        Assert.True(Play.Until(() => CsharpSingleton<PetData>.Instance.SeekLeftTimes == 0));
        Play.Run("call UI_Pet OnBtnSeek");
        // The hunt button then gives the tip in place of a hunt.
        Assert.True(Tip("UI_Pet9"));
        MessageDispatcher.msgAckFeedPet -= h;
        // down_pet_index takes pet 1 back in, and the wait confirms it has left the out places.
        server::Program.Push("msgAckUpDownPet", "{\"down_pet_index\":1}");
        Assert.True(Play.Until(() => !PlayerData.Instance.DicOnArray.ContainsKey(1)));
        Bag((10, 41, 0));
        // The pet screen is closed through UIManager because the test never reaches its close
        // button.
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Pet);
        Play.Run("wait 1");
    }

    [Fact]
    public void TalentIsUnlockedForScrollsRaisedAndSlotted()
    {
        Play.InCity();
        Open("zhucheng_wuqijia", UIFlag.UI_Profession);
        // The talent tab is both clicked and told through OnToggleTalent, and the wait lets it
        // build.
        Play.Run("click UI_Profession/m_ToggleTenlet", "call UI_Profession OnToggleTalent", "wait 0.5"); // the talents' tab
        // The current talent's panel, used for every read and click below.
        const string cur = "UI_Profession/_ProTalentsControl/_IconCurTanlentSkill";
        clientmsg.msgUnlockSkillRes unlocked = null;
        clientmsg.msgUserTalentSkillUpRes up = null;
        clientmsg.msgSetSkillRes set = null;
        MessageHandler<clientmsg.msgUnlockSkillRes>.DelegateProcess h1 = m => unlocked = m;
        MessageHandler<clientmsg.msgUserTalentSkillUpRes>.DelegateProcess h2 = m => up = m;
        MessageHandler<clientmsg.msgSetSkillRes>.DelegateProcess h3 = m => set = m;
        MessageDispatcher.msgUnlockSkillRes += h1;
        MessageDispatcher.msgUserTalentSkillUpRes += h2;
        MessageDispatcher.msgSetSkillRes += h3;
        // the Knight's talent Valor takes 2 Talent Scrolls: with none the box of the missing scrolls, nothing sent
        Assert.Equal("Valor", Play.Get<UILabel>(cur + "/m_LabelName").text);
        // The unlock cost reads 2 scrolls.
        Assert.Equal("2", Play.Get<UILabel>(cur + "/_LabelItemCost").text);
        Play.Run("call " + cur + " OnBtnUnLockTalentSkill", "wait 0.5");
        // With no scrolls the items box opens and the unlock is not sent.
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxItems"));
        Play.Run("call SceneCommon/m_MessageBoxItems OnButtonNo", "wait 0.5");
        Assert.Null(unlocked);
        // Puts 2 Talent Scrolls (item 53) in grid 21, exactly the cost.
        Bag((21, 53, 2));
        Play.Run("call " + cur + " OnBtnUnLockTalentSkill", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => unlocked != null));
        // The unlock answer names job type 1.
        Assert.Equal(1u, unlocked.job_type);
        // the server's word: Valor at lv.1 for the Knights; the panel draws it again
        server::Program.Push("msgUpdateCommonSkill", "{\"commonskill\":{\"skillid\":100105,\"level\":1,\"job_type\":1,\"unlock_num\":1}}");
        // The test pushes its own unlock answer after the skill update, and the panel's lv.1 must
        // follow from these.
        server::Program.Push("msgUnlockSkillRes", "{\"job_type\":1}");
        Assert.True(Play.Until(() => Play.Get<UILabel>(cur + "/m_LabelLv").text == "[de8623]lv.1"));
        // lv.2 costs 120 coins: with 100 the gold offer, nothing sent; with the coins back a tap buys it
        server::Program.Push("msgRefreshResource", "{\"money\":100,\"diamond\":300,\"guild\":120,\"honor\":120}");
        Assert.True(Play.Until(() => PlayerData.Instance.Money == 100));
        // The cost is red because 100 coins are less than the 120.
        Assert.Equal("[ff0000]120[-]", Play.Get<UILabel>(cur + "/m_LabelCost").text);
        Play.Run("click " + cur + "/_ButtonSkill", "wait 0.5");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo");
        SeedCoins();
        // Checked after the restore to show the declined offer sent nothing.
        Assert.Null(up);
        Play.Run("click " + cur + "/_ButtonSkill");
        Assert.True(Play.Until(() => up != null));
        // The answer raises Valor to lv.2.
        Assert.Equal("[de8623]lv.2", Play.Get<UILabel>(cur + "/m_LabelLv").text);
        // the slots: Valor picked from the list goes into the first
        Play.Run("call UI_Profession/_ProTalentsControl OnBtnSlotesSelect", "wait 0.5");
        // First throws if Valor (100105) is not in the slot list.
        SkillIcon valor = Play.Find("UI_Profession/_ProTalentsControl/_GridSlote").GetComponentsInChildren<SkillIcon>().First(i => i.SkillId == 100105);
        // OnIconClik picks it for the first slot, then confirm sends the slots.
        valor.OnIconClik();
        Play.Run("call UI_Profession/_ProTalentsControl OnBtnSlotesConfirm");
        Assert.True(Play.Until(() => set != null));
        Assert.Equal(100105u, set.slot_one);
        // The client records Valor in slot position 1.
        Assert.Equal(1u, PlayerData.Instance.UsedCommSkillInfo[100105].slot_pos);
        MessageDispatcher.msgUnlockSkillRes -= h1;
        MessageDispatcher.msgUserTalentSkillUpRes -= h2;
        MessageDispatcher.msgSetSkillRes -= h3;
        // An empty msgSetSkillRes clears the used talents, and the wait checks that none are left.
        server::Program.Push("msgSetSkillRes", "{}");
        Assert.True(Play.Until(() => PlayerData.Instance.UsedCommSkillInfo.Count == 0));
        // Grid 21 is emptied.
        Bag((21, 53, 0));
        Play.Run("call UI_Profession OnBtnClose", "wait 1");
    }

    [Fact]
    public void AdvancedJobWaitsForTheHerosLevel()
    {
        Play.InCity();
        Open("zhucheng_wuqijia", UIFlag.UI_Profession);
        clientmsg.msgUnlockJobRes res = null;
        MessageHandler<clientmsg.msgUnlockJobRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgUnlockJobRes += h;
        // the Knight's advanced job, the Paladin, asks for a Knight at level 15: at 12 the exp feeding opens instead, nothing sent
        const string paladin = "UI_Profession/_ProfessionNodes[1]";
        // The Paladin node asks for Lv15.
        Assert.Equal("Lv15 to unlock", Play.Get<UILabel>(paladin + "/_Btnlabel").text);
        Assert.Null(Play.Find("UI_Profession/_ProEatExpWaterControl"));
        // At the Knight's 12 the button opens the exp feeding and does not send an unlock.
        Play.Run("click " + paladin + "/_Button", "wait 0.5");
        Assert.NotNull(Play.Find("UI_Profession/_ProEatExpWaterControl"));
        Assert.Null(res);
        Play.Run("call UI_Profession/_ProEatExpWaterControl OnBtnClose");
        // Sets the master (role true, index 1001) to level 15 with 30 exp.
        server::Program.Push("msgUserdDataUpdata", "{\"data\":[{\"role\":true,\"index\":1001,\"lv\":15,\"exp\":30}]}");
        // GetMasterFromType(1)[0] is the Knight master that the node checks.
        Assert.True(Play.Until(() => PlayerData.Instance.GetMasterFromType(1)[0].Level == 15));
        Play.Run("wait 0.5", "click " + paladin + "/_Button", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => res != null));
        // The unlock answer names job index 3.
        Assert.Equal(3u, res.job_proindex);
        MessageDispatcher.msgUnlockJobRes -= h;
        // Level back to 12 before the show is dismissed, as the seed has it.
        server::Program.Push("msgUserdDataUpdata", "{\"data\":[{\"role\":true,\"index\":1001,\"lv\":12,\"exp\":30}]}");
        Assert.True(Play.Until(() => PlayerData.Instance.GetMasterFromType(1)[0].Level == 12));
        Play.Run("wait 2", "call UI_Profession/_ShowPro OnBtnDestroyHeroShow", "call UI_Profession OnBtnClose", "wait 1");
    }

    [Fact]
    public void PetHuntsFindBerriesABoxAndAMonsterAndTheSheepLevelsUp()
    {
        Play.InCity();
        Play.Tap("TYyang"); // the valley's pet door
        Assert.True(Play.Until(() => Play.Find("UI_Farm/MainInfo") != null), "the valley opens");
        Play.Run("click UI_Farm/_Farm/Pet");
        Assert.True(Play.Until(() => Play.Find("UI_Pet") != null), "the pets open");
        Play.Run("wait 1");
        // no pet out: a tip, no hunt
        Play.Run("call UI_Pet OnBtnSeek");
        // With no pet out the hunt gives the tip, and the hunt panel is not created.
        Assert.True(Tip("UI_Pet8"));
        Assert.Null(Play.Find("UI_Pet/_PetSeek"));
        // the sheep at level 2 with 10 of 200 exp goes out; one hunt left today
        server::Program.Push("msgNotifyUpdatePet", "{\"pet_data\":{\"pet_index\":1,\"table_id\":901,\"love\":50,\"hungry\":40,\"level\":2,\"exp\":10}}");
        server::Program.Push("msgAckUpDownPet", "{\"up_pet\":[{\"pet_index\":1}]}");
        // One hunt left, stamped now, so the button is allowed once.
        server::Program.Push("msgAckSeekPet", "{\"seek_remain\":1,\"last_seek_time\":" + DateTimeHelper.ToTimestamp(DateTimeHelper.Now) + "}");
        // Both must hold before the hunt: the sheep is out and the count reads 1.
        Assert.True(Play.Until(() => PlayerData.Instance.DicOnArray.ContainsKey(1) && CsharpSingleton<PetData>.Instance.SeekLeftTimes == 1));
        Play.Run("wait 0.5");
        clientmsg.msgAckSeekPet found = null;
        MessageHandler<clientmsg.msgAckSeekPet>.DelegateProcess h = m => found = m;
        MessageDispatcher.msgAckSeekPet += h;
        Play.Run("call UI_Pet OnBtnSeek");
        Assert.True(Play.Until(() => found != null));
        // The first hunt finds index 1, the berries.
        Assert.Equal(1u, found.seek_index);
        // the walk-in ends (its animation's event); the berries give 200 exp: the sheep reaches level 3, 10 hungrier and 5 fonder
        const string won = "UI_Pet/_PetSeek/_Settlement";
        // OnWalkCom is called directly in place of the walk-in animation ending.
        Play.Run("wait 0.5", "call UI_Pet/_PetSeek OnWalkCom");
        // 10 + 200 exp passes the 200 that level 2 needs, so the row reads Lv3; the limit of 15
        // covers the settlement's build.
        Assert.True(Play.Until(() => Play.Get<UILabel>(won + "/_ListPetSeekIcon[0]/_LabelLv")?.text == "Lv3", 15));
        // Hunger and love labels read as a pair: -10 and 5.
        Assert.Equal(("-10", "5"), (Play.Get<UILabel>(won + "/_LabelHungry").text, Play.Get<UILabel>(won + "/_LabelLove").text));
        // the server's next hunts find a box, then a monster; each settles by its name
        foreach ((uint index, string name) in new[] { (2u, "Old Chest"), (3u, "Forest Knight") })
        {
            // Close is called on every poll until the result is gone, because one call may land
            // before it can close.
            Assert.True(Play.Until(() => { Play.Run("call " + won + " OnBtnClose"); return Play.Find(won) == null; }));
            server::Program.Push("msgAckSeekPet", "{\"seek_remain\":1,\"last_seek_time\":" + DateTimeHelper.ToTimestamp(DateTimeHelper.Now) + "}");
            // Each round gets one hunt back before it asks.
            Assert.True(Play.Until(() => CsharpSingleton<PetData>.Instance.SeekLeftTimes == 1));
            found = null;
            Play.Run("call UI_Pet OnBtnSeek");
            Assert.True(Play.Until(() => found != null));
            // The server's answers find index 2, then 3.
            Assert.Equal(index, found.seek_index);
            Play.Run("wait 0.5", "call UI_Pet/_PetSeek OnWalkCom");
            // Each result must show the found thing's name.
            Assert.True(Play.Until(() => Play.Get<UILabel>(won + "/_LabelSeekName").text == name, 15));
        }
        // the sheep with 150 of 200 exp: the result shows its 150, as its bar does
        Assert.True(Play.Until(() => { Play.Run("call " + won + " OnBtnClose"); return Play.Find(won) == null; }));
        // The sheep's exp is set to 150, and its level stays at 2.
        server::Program.Push("msgNotifyUpdatePet", "{\"pet_data\":{\"pet_index\":1,\"table_id\":901,\"love\":50,\"hungry\":40,\"level\":2,\"exp\":150}}");
        server::Program.Push("msgAckSeekPet", "{\"seek_remain\":1,\"last_seek_time\":" + DateTimeHelper.ToTimestamp(DateTimeHelper.Now) + "}");
        // The hunt waits until the client holds both the hunt count and the new exp.
        Assert.True(Play.Until(() => CsharpSingleton<PetData>.Instance.SeekLeftTimes == 1 && CsharpSingleton<PetData>.Instance.GetPetFromIndex(1).EXP == 150));
        found = null;
        Play.Run("call UI_Pet OnBtnSeek");
        Assert.True(Play.Until(() => found != null));
        Play.Run("wait 0.5", "call UI_Pet/_PetSeek OnWalkCom");
        // _Show2 is the part of the result that lists the pets.
        Assert.True(Play.Until(() => Play.Find(won + "/_Show2") != null, 15), "the result's pets");
        Play.Run("wait 0.5");
        // The pet's row must read 150 of 200, not a stale value.
        Assert.Equal("150/200", Play.Get<UILabel>(won + "/_ListPetSeekIcon[0]/_LabelExp").text);
        // Waits three seconds before closing.
        Play.Run("wait 3", "call " + won + " OnBtnClose");
        Assert.Null(Play.Find("UI_Pet/_PetSeek")); // closing the result ends the hunt
        MessageDispatcher.msgAckSeekPet -= h;
        // The sheep goes back in, and the wait checks that it has left the out places.
        server::Program.Push("msgAckUpDownPet", "{\"down_pet_index\":1}");
        Assert.True(Play.Until(() => !PlayerData.Instance.DicOnArray.ContainsKey(1)));
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Pet);
        Play.Run("wait 1");
    }

    [Fact]
    public void KnightSwitchesToAnUnlockedJob()
    {
        Play.InCity();
        // the Paladin is unlocked (the server's word after its unlock)
        server::Program.Push("msgInitMaster", "{\"master_init\":{\"pro\":1003,\"level\":12}}");
        Assert.True(Play.Until(() => PlayerData.Instance.IsMasterUnLock(3)));
        Open("zhucheng_wuqijia", UIFlag.UI_Profession);
        clientmsg.msgChangeJobRes res = null;
        MessageHandler<clientmsg.msgChangeJobRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgChangeJobRes += h;
        // The second node's label shows the unlocked job's name in place of its level requirement.
        Assert.Equal("Paladin", Play.Get<UILabel>("UI_Profession/_ProfessionNodes[1]/_Btnlabel").text);
        // Clicking the avatar of an unlocked job sends the change, answered with id 1003.
        Play.Run("click UI_Profession/_ProfessionNodes[1]/_TextureAvtar");
        Assert.True(Play.Until(() => res != null));
        Assert.Equal(1003u, res.id);
        MessageDispatcher.msgChangeJobRes -= h;
        // Removes the entry under key -3 from the client's master list, which takes the Paladin
        // away without a server message.
        PlayerData.Instance.MasterList.Remove(-3);
        Play.Run("call UI_Profession OnBtnClose", "wait 1");
    }

    [Fact]
    public void JewelIsWashedForCoinsAndRecastToLevelZero()
    {
        Play.InCity();
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgAckWashJewel wash = null;
        clientmsg.msgAckRecoinJewel recast = null;
        MessageHandler<clientmsg.msgAckWashJewel>.DelegateProcess h1 = m => wash = m;
        MessageHandler<clientmsg.msgAckRecoinJewel>.DelegateProcess h2 = m => recast = m;
        MessageDispatcher.msgAckWashJewel += h1;
        MessageDispatcher.msgAckRecoinJewel += h2;
        // the Mage's Ruby at level 0 on the wash tab: 100 coins a wash, but a level 0 jewel is not washed
        const string panel = "UI_EmbattleControl/_JewelStrength";
        Play.Run("call UI_EmbattleControl OnBtnHero1", "wait 0.5", "call UI_EmbattleControl OnWeaponClick", "wait 0.5", "click UI_EmbattleControl/m_EquipMgr/m_ToggleJewel", "wait 0.5",
            "call UI_EmbattleControl/m_EquipMgr/_Jewel BtnJewelDown 1", "wait 0.5", "call UI_EmbattleControl/m_EquipMgr/_Jewel BtnDetialDown 50001", "wait 0.5");
        // The test pushes the Ruby's strength level down to 0.
        server::Program.Push("msgAckStrJewel", "{\"id\":5,\"jewelID\":50001,\"curStrengthLv\":0}");
        // The level label must show 0 before the wash is tried.
        Assert.True(Play.Until(() => Play.Get<UILabel>(panel + "/m_LabelJewelLevel").text == "0"));
        // Moves to the wash tab and switches the wash to coins.
        Play.Run("click " + panel + "/_ToggleLevelUp", "click " + panel + "/_ToggleChange", "call " + panel + " On_ToggleValue true", "wait 0.5");
        // A coin wash costs 100.
        Assert.Equal("100", Play.Get<UILabel>(panel + "/m_LabelGold").text);
        Play.Run("call " + panel + " ChangeBtnDown", "wait 0.5");
        // A level 0 jewel is not washed: the tip, and no wash is sent.
        Assert.True(Tip("UI_JewelStrengthAndlevelUp20"));
        Assert.Null(wash);
        // at level 1 the wash is sent and its roll shown
        server::Program.Push("msgAckStrJewel", "{\"id\":5,\"jewelID\":50001,\"curStrengthLv\":1}");
        Assert.True(Play.Until(() => Play.Get<UILabel>(panel + "/m_LabelJewelLevel").text == "1"));
        Play.Run("call " + panel + " ChangeBtnDown");
        Assert.True(Play.Until(() => wash != null));
        // The answer's type is the gold wash.
        Assert.Equal(clientmsg.WashJewelType.Wash_Gold, wash.type);
        // The roll's preview label must be filled in.
        Assert.False(string.IsNullOrEmpty(Play.Get<UILabel>(panel + "/m_LabelChangeAfter").text));
        // the recast, on yes, takes the Ruby back to level 0 and closes the panel
        Play.Run("call " + panel + " BtnReCast", "wait 0.5", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => recast != null));
        // The recast closes the jewel panel.
        Assert.True(Play.Until(() => Play.Find(panel) == null));
        // GetRoleAttributeNotClone returns the Mage's live data for the current formation, where
        // the Ruby must hold strength level 0.
        Assert.Equal(0u, PlayerData.Instance.GetRoleAttributeNotClone(5, CsharpSingleton<EmbattleData>.Instance.FormationIndex).m_lstJewelInfo.Single(j => j.jewelID == 50001).strengthLv);
        MessageDispatcher.msgAckWashJewel -= h1;
        MessageDispatcher.msgAckRecoinJewel -= h2;
        Play.Run("call UI_EmbattleControl BtnEquioClose", "call UI_EmbattleControl OnBtnClose", "wait 1");
    }

    [Fact]
    public void RelicSkillIsStrengthenedToItsTop()
    {
        Play.InCity();
        // Puts 5 crystals (item 20) in grid 6 for the skill's cost.
        Bag((6, 20, 5));
        Open("Master", UIFlag.UI_Embattle);
        clientmsg.msgAckStrRelic res = null;
        MessageHandler<clientmsg.msgAckStrRelic>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgAckStrRelic += h;
        // the Knight's Iron Charm with its skill Guard at level 0: the next level for 100 coins and 2 of the 5 crystals
        Play.Run("call UI_EmbattleControl OnBtnHero0", "wait 0.5", "call UI_EmbattleControl BtnAmulet", "wait 0.5");
        // The test pushes the Iron Charm as compounded with relic index 1 and one strengthening
        // entry, so the skill row appears.
        server::Program.Push("msgAckCompoundRelic", "{\"relicInfo\":{\"itemid\":60001,\"relicindex\":1,\"lststrindex\":[1]}}");
        const string guard = "UI_EmbattleControl/_Amulet/m_lstSkillIcon[0]";
        // The first skill row must name Guard once the push is read.
        Assert.True(Play.Until(() => Play.Get<UILabel>(guard + "/m_LabelName").text == "Guard"));
        // Have over need: 5 crystals against 2, in green.
        Assert.Equal("[4eff00]5[-]/2", Play.Get<UILabel>(guard + "/m_LabelCost2").text);
        Play.Run("click " + guard + "/_ButtonSkill");
        Assert.True(Play.Until(() => res != null));
        // The answer raises Guard to lv.1.
        Assert.Equal("[de8623]lv.1", Play.Get<UILabel>(guard + "/m_LabelLv").text);
        // lv.1 is the charm's top: a tip, nothing sent
        res = null;
        Play.Run("wait 0.5", "click " + guard + "/_ButtonSkill", "wait 0.5");
        // lv.1 is the charm's top, so the button gives the tip.
        Assert.True(Tip("UI_Amulet6"));
        Assert.Null(res);
        MessageDispatcher.msgAckStrRelic -= h;
        Play.Run("call UI_EmbattleControl/_Amulet TakeOffAmulet");
        // Taking the charm off leaves the Knight with no relics, and the wait confirms it.
        Assert.True(Play.Until(() => PlayerData.Instance.GetRoleAttribute(-1, 1).m_lstAmuletInfo.Count == 0));
        // Grid 6 is emptied, which takes back the crystals this test added.
        Bag((6, 20, 0));
        Play.Run("call UI_EmbattleControl OnBtnClose", "wait 1");
    }
}
