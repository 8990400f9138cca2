extern alias server;
using System.Linq;
using clientmsg;
using Xunit;

// The player's data and managers (PlayerData, CPlayer, CItem, CShop, CTask, the *Data classes), fed by the server's messages.
public class PlayerDataTests
{
    static PlayerData P { get { return PlayerData.Instance; } }

    // Pushes a server message as the network does and runs frames until the client's state shows it.
    static void Push(string type, string json, System.Func<bool> done)
    {
        // Push returns false for a message it cannot send, so a misspelt type fails here rather
        // than as a timeout.
        Assert.True(server::Program.Push(type, json), type);
        Assert.True(Play.Until(done), type + " " + json);
    }

    [Fact]
    public void TheSeedShowsUpInThePlayersDataAfterLogin()
    {
        // The guild reply is the one this test waits for, so the seed's other data is checked only
        // after it is in.
        Play.InCity();
        Assert.True(Play.Until(() => CsharpSingleton<GuildData>.Instance.MemberList.Count > 0), "the guild reply arrives");
        Assert.Equal(new[] { 1, 2, 3, 4 }, P.ItemList.Keys.OrderBy(k => k));
        Assert.Equal(12, P.GetItemNumFromID(31001));
        // The master is held under the key -1 in MasterList, while the retinue heroes are held
        // under their own indexes (5 here).
        Assert.Equal(1001, P.MasterList[-1].Profession);
        Assert.Equal(12, P.MasterList[-1].Level);
        Assert.Equal(8, P.RetinueList[5].Level);
        // PartEquip maps a part to an item's grid index: place 0 of formation 1 carries grid 2 as
        // its weapon.
        Assert.Equal(2, P.m_ArrayList[1][0].PartEquip[enumPartsType.enumParts_Weapon]);
        Assert.True(P.IsPutOnArray(2));
        Assert.Equal("GM", CsharpSingleton<Maildata>.Instance.GetMailFromId(1).send_mail_name);
        Assert.Equal("Pal", CsharpSingleton<FriendData>.Instance.GetFriend(3003).Name);
        Assert.Equal("Asker", CsharpSingleton<FriendData>.Instance.GetApply(2002).Name);
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        Assert.Equal("Knights", guild.GuildName);
        Assert.Equal(120, guild.Contribute);
        Assert.Same(guild.SelfMember, guild.Chairman);
        Assert.Equal(new[] { 1, 2 }, P.m_MainTask.Keys.OrderBy(k => k));
        Assert.Equal(100, P.GetShop(enumShopType.enumShopType_Comm).GetGoods(1).Price);
        Assert.Equal("0/1200", Play.Get<UILabel>("PlayerIcon/m_LabelArrayExp").text); // the city's head: level 12's exp, not the last level
    }

    [Fact]
    public void ItemsAreGainedUpdatedAndLostAsTheRefreshSays()
    {
        Play.InCity();
        // Three entries: grid 901 is new, grid 1 is updated to 9, and grid 902 is not held and has
        // a count of 0.
        Push("msgRefreshItem", "{\"item_list\":[{\"grid_id\":901,\"item_id\":40001,\"item_num\":3},{\"grid_id\":1,\"item_id\":10001,\"item_num\":9},{\"grid_id\":902,\"item_id\":40001,\"item_num\":0}]}",
            () => P.GetItemFromIndex(901) != null);
        Assert.Equal(9, (int)P.GetItemFromIndex(1).ItemNum);
        Assert.Null(P.GetItemFromIndex(902)); // a count of 0 for a grid not held adds nothing
        // The new grid adds 3, so the seed holds 20 of item 40001 across its grids.
        Assert.Equal(23, P.GetItemNumFromID(40001));
        Assert.False(P.IsBagFull());
        // the bag is full at the table's ItemLimit slots
        int limit = CsharpSingleton<DataLoad>.Instance.enumValue("ItemLimit");
        // Fills the bag exactly from grid 1000 upward. With grids 1 to 4 and 901 held (5 in all)
        // and a limit of, say, 100, this adds grids 1000 to 1094.
        string fill = string.Join(",", Enumerable.Range(1000, limit - P.ItemList.Count).Select(i => "{\"grid_id\":" + i + ",\"item_id\":40001,\"item_num\":1}"));
        Push("msgRefreshItem", "{\"item_list\":[" + fill + "]}", () => P.ItemList.Count == limit);
        Assert.True(P.IsBagFull());
        // Zeroes exactly the grids added above (limit minus the 5 held), plus 901. A count of 0 on
        // a held grid removes it, leaving grids 1 to 4.
        string empty = string.Join(",", Enumerable.Range(1000, limit - 5).Select(i => "{\"grid_id\":" + i + ",\"item_id\":40001,\"item_num\":0}"));
        Push("msgRefreshItem", "{\"item_list\":[" + empty + ",{\"grid_id\":901,\"item_id\":40001,\"item_num\":0},{\"grid_id\":1,\"item_id\":10001,\"item_num\":7}]}",
            () => P.ItemList.Count == 4);
        Assert.Equal(7, (int)P.GetItemFromIndex(1).ItemNum);
    }

    [Fact]
    public void MoneyAndDailyCountsFollowTheResourcePushes()
    {
        Play.InCity();
        // The guild field updates GuildData's contribution, not PlayerData.
        Push("msgRefreshResource", "{\"diamond\":250,\"money\":40000,\"honor\":7,\"guild\":130}", () => P.Money == 40000);
        Assert.Equal(250, (int)P.Diamond);
        Assert.Equal(7, (int)P.Honor);
        Assert.Equal(130, CsharpSingleton<GuildData>.Instance.Contribute);
        Assert.Equal(40000, P.GetCoin(ResourceType.ResourceType_MONEY));
        Assert.Equal(250, P.GetCoin(ResourceType.ResourceType_DIAMOND));
        int bought = P.BuyMoneyTimes;
        // An empty spot-gold reply still counts one more purchase.
        Push("msgSpotGoldRes", "{}", () => P.BuyMoneyTimes == bought + 1);
        // Puts back the seed's resources, including the contribution of 120 that the seed test
        // expects.
        Push("msgRefreshResource", "{\"diamond\":300,\"money\":50000,\"guild\":120,\"honor\":120}", () => P.Money == 50000);
    }

    [Fact]
    public void HeroLevelsAndStarsChangeAsTheServerSays()
    {
        Play.InCity();
        int level = P.Level;
        float str = P.RetinueList[5].Strength;
        // The entry flagged role goes to the master (key -1) even though its index is 1001. Index
        // 777 is not held and must be ignored rather than added.
        Push("msgUserdDataUpdata", "{\"data\":[{\"role\":true,\"index\":1001,\"lv\":13,\"exp\":5},{\"role\":false,\"index\":5,\"lv\":9,\"exp\":1},{\"role\":false,\"index\":777,\"lv\":50}]}",
            () => P.MasterList[-1].Level == 13);
        Assert.Equal(5, P.MasterList[-1].Exp);
        Assert.Equal(9, P.RetinueList[5].Level);
        Assert.True(P.RetinueList[5].Strength > str); // the level-up recalculates the attributes
        Assert.False(P.RetinueList.ContainsKey(777));
        Assert.Equal(level, P.Level); // no charinfo, no change to the player
        Push("msgUserStarUpRes", "{\"role\":false,\"id\":5,\"back_id\":1001}", () => P.RetinueList[5].Profession == 1001);
        // A done of true returns before any frame runs, so this message is handled during the next
        // Push's wait and is checked after that.
        Push("msgUserStarUpRes", "{\"role\":false,\"id\":777,\"back_id\":1001}", () => true);
        Push("msgUserStarUpRes", "{\"role\":false,\"id\":5,\"back_id\":1002}", () => P.RetinueList[5].Profession == 1002);
        Assert.False(P.RetinueList.ContainsKey(777));
        // msgInitCard adds a hero under its own index, 601.
        Push("msgInitCard", "{\"card_init\":[{\"index\":601,\"id\":1002,\"level\":1}]}", () => P.RetinueList.ContainsKey(601));
        Assert.Equal(1, P.RetinueList[601].Level);
        // Removed on the client directly, without a server message, to restore the hero list.
        P.RemoveRetinues(new msgAckDecomposeHero { roleindex = { 601 } });
        // Puts back the seed's levels and exp for the master and hero 5.
        Push("msgUserdDataUpdata", "{\"data\":[{\"role\":true,\"index\":1001,\"lv\":12,\"exp\":30},{\"role\":false,\"index\":5,\"lv\":8,\"exp\":10}]}",
            () => P.MasterList[-1].Level == 12 && P.RetinueList[5].Level == 8);
    }

    [Fact]
    public void EquipmentGoesOnAndOffAFormationPlace()
    {
        Play.InCity();
        int before = P.GetRoleAttribute(5, 1).Power;
        // Puts grid 2, the weapon already on place 0, on place 1 of formation 1 as well.
        Push("msgUserEquipSetRes", "{\"formation_index\":1,\"b_up\":true,\"formation\":{\"team_pos\":1,\"equip_index\":[{\"equip_id\":2}]}}",
            () => P.m_ArrayList[1][1].PartEquip.ContainsKey(enumPartsType.enumParts_Weapon));
        Assert.Equal(2, P.m_ArrayList[1][1].PartEquip[enumPartsType.enumParts_Weapon]);
        Assert.True(P.GetRoleAttribute(5, 1).Power > before); // the sword adds its attack
        // an item not in the bag or a formation not held changes nothing
        Push("msgUserEquipSetRes", "{\"formation_index\":1,\"b_up\":true,\"formation\":{\"team_pos\":0,\"equip_index\":[{\"equip_id\":99}]}}", () => true);
        Push("msgUserEquipSetRes", "{\"formation_index\":9,\"b_up\":true,\"formation\":{\"team_pos\":0,\"equip_index\":[{\"equip_id\":2}]}}", () => true);
        Push("msgUserEquipSetRes", "{\"formation_index\":1,\"b_up\":false,\"formation\":{\"team_pos\":1,\"equip_index\":[{\"parts_type\":\"enumParts_Weapon\",\"equip_id\":2}]}}",
            () => P.m_ArrayList[1][1].PartEquip.Count == 0);
        // Taking the weapon off place 1 leaves the same grid on place 0.
        Assert.Equal(2, P.m_ArrayList[1][0].PartEquip[enumPartsType.enumParts_Weapon]);
        Assert.False(P.m_ArrayList.ContainsKey(9));
        Assert.Equal(before, P.GetRoleAttribute(5, 1).Power);
    }

    [Fact]
    public void TasksAreReplacedAndCompleted()
    {
        Play.InCity();
        // Quest 3 arrives complete and so stays out of the main tasks, and the repeat quest 9 goes
        // into the daily tasks.
        Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2},{\"quests_id\":3,\"b_complete\":true}],\"repeat_quests\":[{\"quests_id\":9}]}}",
            () => P.m_DailyTask.ContainsKey(9));
        Assert.Equal(new[] { 1, 2 }, P.m_MainTask.Keys.OrderBy(k => k));
        Push("msgCompleteTaskRes", "{\"task_id\":1}", () => !P.m_MainTask.ContainsKey(1));
        // Completing a daily task keeps it in the list, marked Completed, whereas a completed main
        // task is removed.
        Push("msgCompleteTaskRes", "{\"task_id\":9}", () => P.m_DailyTask[9].Completed);
        Assert.Equal("Grow Up", P.GetTask(2).TaskData.TaskName);
        // A task message without repeat quests empties the daily list, and this one also puts the
        // main tasks back to the seed's two.
        Push("msgTask", "{\"quests\":{\"only_quests\":[{\"quests_id\":1},{\"quests_id\":2}]}}", () => P.m_DailyTask.Count == 0 && P.m_MainTask.Count == 2);
    }

    [Fact]
    public void StaminaGrowsOnePointATimeUpToTheLevelsCap()
    {
        Play.InCity();
        // cap is the stamina ceiling of the player's level, and step is the number of seconds one
        // point takes.
        int cap = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(P.Level).ActionMax, step = CsharpSingleton<DataLoad>.Instance.enumValue("Action");
        long now = DateTimeHelper.ToTimestamp(DateTimeHelper.Now);
        // Checked 2 steps and 10 seconds ago: two whole points are gained (10 to 12), and the
        // leftover 10 seconds give none.
        Push("msgRefreshAction", "{\"action\":10,\"action_check_time\":" + (now - 2 * step - 10) + "}", () => P.Action == 12);
        // Ten steps have passed, but from cap - 1 only one point fits.
        Push("msgRefreshAction", "{\"action\":" + (cap - 1) + ",\"action_check_time\":" + (now - 10 * step) + "}", () => P.Action == cap);
        Push("msgRefreshAction", "{\"action\":" + (cap + 30) + ",\"action_check_time\":" + (now - 10 * step) + "}", () => P.Action == cap + 30); // above the cap it neither grows nor drops
        // Without a check time the update time falls to timestamp 0.
        Push("msgRefreshAction", "{\"action\":60}", () => P.ActionUpdateTime == DateTimeHelper.FromTimestamp(0));
    }

    [Fact]
    public void ShopGoodsAreMarkedBoughtAndTheDayResetsTheCounts()
    {
        Play.InCity();
        CShop shop = P.GetShop(enumShopType.enumShopType_Comm);
        // Set by hand so that the day's reset can be seen bringing them to 0.
        shop.RefreshNum = 3;
        P.BuyBreadTimes = 2;
        // Only good 2 is marked bought, and good 1 stays buyable.
        Push("msgCommShopBuyRes", "{\"shop_type\":\"enumShopType_Comm\",\"item_index\":2}", () => !shop.GetGoods(2).CanBuy);
        Assert.True(shop.GetGoods(1).CanBuy);
        Push("msgClearDayDataNotify", "{}", () => shop.RefreshNum == 0);
        Assert.Equal(0, (int)P.BuyBreadTimes);
        Assert.Equal(0, (int)P.BuyMoneyTimes);
        // Made buyable again for later tests.
        shop.GetGoods(2).CanBuy = true;
    }

    [Fact]
    public void MailIsListedReadAndDeleted()
    {
        Play.InCity();
        Maildata mail = CsharpSingleton<Maildata>.Instance;
        int unread = mail.UnreadMailCount;
        // Mail 501 is unread and carries a drop, so it also joins the attachment list. Mail 502
        // arrives read, so the unread count grows by one only.
        Push("msgGetMailListRes", "{\"mail_data\":[{\"mail_id\":501,\"drop\":[{\"id\":10001,\"num\":1}]},{\"mail_id\":502,\"isread\":1}]}", () => mail.GetMailFromId(502) != null);
        Assert.Equal(unread + 1, mail.UnreadMailCount);
        Assert.Contains(501, mail._listAccessoryUnRMails);
        // Mail 999 is not held and is ignored.
        Push("msgReadMailRes", "{\"mail_id\":[501,999]}", () => mail.GetMailFromId(501).isread == 1);
        Assert.Equal(unread, mail.UnreadMailCount);
        Assert.DoesNotContain(501, mail._listAccessoryUnRMails);
        Push("msgDelMailRes", "{\"mail_id\":[501,502]}", () => mail.GetMailFromId(501) == null);
        Assert.Null(mail.GetMailFromId(502));
    }

    [Fact]
    public void FriendsAreAddedUpdatedSparredAndRemoved()
    {
        Play.InCity();
        FriendData friends = CsharpSingleton<FriendData>.Instance;
        Push("UpdateFriendNotify", "{\"db_type\":\"enumOrderDB_Insert\",\"friendinfo\":{\"charid\":4004,\"name\":\"Neo\",\"lv\":3}}", () => friends.GetFriend(4004) != null);
        Assert.True(friends.IsFriendFromName("Neo"));
        Push("NotifyOnlineState", "{\"charid\":4004,\"name\":\"Neo\",\"online\":true}", () => friends.GetFriend(4004).Online);
        Assert.False(friends.IsWrestled(4004));
        // A first spar marks the friend as sparred, and as sparred first. The second spar clears
        // the first flag and makes play_num 2.
        Push("msgRequestFriendPlayRes", "{\"fd_char_id\":4004}", () => friends.IsWrestled(4004));
        Assert.True(friends.IsWrestleFirst(4004));
        Push("msgRequestFriendPlayRes", "{\"fd_char_id\":4004}", () => !friends.IsWrestleFirst(4004));
        Assert.Equal(2u, friends.GetWrestledatafromCharId(4004).play_num);
        Assert.True(friends.IsHaveWrestleNums(4004));
        Push("msgRequestFriendPlayRes", "{\"fd_char_id\":4004}", () => !friends.IsHaveWrestleNums(4004)); // BattleNumMax spars a day
        // The day's reset clears the spars.
        Push("msgClearDayDataNotify", "{}", () => !friends.IsWrestled(4004));
        Push("UpdateFriendNotify", "{\"db_type\":\"enumOrderDB_Delete\",\"friendinfo\":{\"charid\":4004}}", () => friends.GetFriend(4004) == null);
        Push("AddFriendNotify", "{\"friendinfo\":{\"charid\":4005,\"name\":\"Ask\"}}", () => friends.GetApply(4005) != null);
        // Declining is done on the client here, without a server message.
        friends.RemoveApply(4005);
        Assert.Null(friends.GetApply(4005));
        Assert.NotNull(friends.GetFriend(3003));
    }

    [Fact]
    public void GuildMembersJoinChangeOfficeAndLeave()
    {
        Play.InCity();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        Push("msgSendGuildMember", "{\"members\":{\"char_name\":\"Zed\",\"char_lv\":5,\"online\":true}}", () => guild.GetMember("Zed") != null);
        Push("msgGuildPositionSetRes", "{\"char_name\":\"Zed\",\"guild_position\":\"enumGuildPosition_Vice\"}", () => guild.ViceChairman.Count == 1);
        Push("msgGuildMemberIsOnlineNotify", "{\"name\":\"Zed\",\"isOnline\":false}", () => !guild.GetMember("Zed").Online);
        Push("msgCenterGuildKitchRes", "{\"mem_name\":\"Zed\"}", () => guild.GetMember("Zed") == null);
        Push("msgRefreshDevelop", "{\"develop\":1600}", () => guild.GuildDevelop == 1600);
        Push("msgQuitFromGuildRes", "{}", () => guild.GuildID == 0);
        Assert.Equal(string.Empty, guild.GuildName);
        Push("msgGuildInfoRes", null, () => guild.GuildID == 7);
        Assert.Equal(1500, guild.GuildDevelop);
        Assert.NotNull(guild.SelfMember);
    }

    [Fact]
    public void ChatCountsEachChannelScrollsTheSystemNoticesAndTheCampNoticesNameASender()
    {
        Play.InCity();
        ChatData chat = CsharpSingleton<ChatData>.Instance;
        int whisper = chat.WhisperChatNum;
        // A whisper from another player raises the unread count and puts the sender's name first.
        Push("msgSendChatToUser", "{\"chat_type\":\"ENUM_CHATTYPE_USER\",\"sender_name\":\"Pal\",\"recver_name\":\"Hero\",\"content\":\"hi\"}", () => chat.WhisperChatNum == whisper + 1);
        Assert.Equal("Pal", chat.WhisperName[0]);
        // One's own whisper puts the recipient first.
        Push("msgSendChatToUser", "{\"chat_type\":\"ENUM_CHATTYPE_USER\",\"sender_name\":\"Hero\",\"recver_name\":\"Asker\",\"content\":\"yo\"}", () => chat.WhisperName[0] == "Asker");
        Assert.Equal(whisper + 1, chat.WhisperChatNum); // one's own whisper is not unread
        // a system notice also scrolls across the screen
        Push("msgSendChatToUser", "{\"chat_type\":\"ENUM_CHATTYPE_SYS\",\"content\":\"Maintenance at ten\"}",
            () => Play.Find("SceneCommon/m_MessageNotice") != null && Play.Get<UILabel>("SceneCommon/m_MessageNotice/_LabelNotice").text == "Maintenance at ten");
        chat.AddBlackList("Troll", 1, 0);
        int world = chat.WorldChatNum;
        // The blacklisted sender's message gets a done of true, and the half-second wait that
        // follows gives it frames to be handled and dropped.
        Push("msgSendChatToUser", "{\"chat_type\":\"ENUM_CHATTYPE_WORLD\",\"sender_name\":\"Troll\",\"content\":\"spam\"}", () => true);
        Play.Run("wait 0.5");
        Assert.Equal(world, chat.WorldChatNum);
        chat.RemoveBlackList("Troll");
        int camp = chat.CampChatNum;
        // Built on the client, this camp notice counts like a camp chat message and still gets a
        // sender.
        chat.BuildCocNotices("The gates open");
        Assert.Equal(camp + 1, chat.CampChatNum);
        ChatMsg notice = chat.GetChatListLast(new System.Collections.Generic.List<enumChatType> { enumChatType.ENUM_CHATTYPE_CAMP })[0];
        Assert.Equal("The gates open", notice.Content);
        Assert.NotNull(notice.Sender);
    }

    [Fact]
    public void ArenaTakesOnlyTheOwnFiveVersusFiveRankAndCountsTheDaysFights()
    {
        Play.InCity();
        ArenaData arena = CsharpSingleton<ArenaData>.Instance;
        int rank = arena.m_SelfRank, fights = arena.m_FightNum;
        // Only the five-versus-five row named Hero counts, so the one-versus-one rank 1 and the
        // other player's rank 2 are ignored, giving 42.
        Push("msgRankRefreshRes", "{\"refresh\":{\"data\":[{\"type\":\"FivePVPOrder\",\"name\":\"Hero\",\"rank\":42},{\"type\":\"OnePVPOrder\",\"name\":\"Hero\",\"rank\":1},{\"type\":\"FivePVPOrder\",\"name\":\"Alice\",\"rank\":2}]}}",
            () => arena.m_SelfRank == 42);
        Push("msgPVPFightRequestRes", "{}", () => arena.m_FightNum == fights + 1);
        Push("msgClearDayDataNotify", "{}", () => arena.m_FightNum == 0);
        Push("msgRankRefreshRes", "{\"refresh\":{\"data\":[{\"type\":\"FivePVPOrder\",\"name\":\"Hero\",\"rank\":" + rank + "}]}}", () => arena.m_SelfRank == rank);
        // The day's reset set the count to 0, so the seed's count is put back by hand.
        arena.m_FightNum = fights;
    }

    [Fact]
    public void WorldBossPrayersCountUpAndTheBuffsArrive()
    {
        Play.InCity();
        SiegeData siege = CsharpSingleton<SiegeData>.Instance;
        // s_buff is a string holding a bracketed list, and it becomes the three prayer buff ids.
        Push("msgRequestWorldBossRes", "{\"index\":10001,\"curr_hp\":500,\"s_buff\":\"[11,12,13]\"}", () => siege.PrayBuffArry != null && siege.PrayBuffArry.Length == 3);
        Assert.Equal(500, (int)siege.BossCurHp);
        Push("msgWorldBossBuffRes", "{\"buff_id\":12}", () => siege.GetPrayData(12) != null);
        // A second prayer for the same buff raises its count to 2. Buff 11 is listed but never
        // prayed, so it has no data.
        Push("msgWorldBossBuffRes", "{\"buff_id\":12}", () => siege.GetPrayData(12).PrayNum == 2);
        Assert.Null(siege.GetPrayData(11));
    }
}
