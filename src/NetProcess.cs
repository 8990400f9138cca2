/*
 * Takes each incoming message type from the clientmsg namespace and passes it to the client-side
 * store that owns that part of the game state. Every handler is a static overload of Process, and
 * C# picks the overload from the argument's compile-time type, so each new message type needs its
 * own overload here. Most handlers forward the message unchanged to a singleton such as LoginData,
 * GuildData, ActivityData or FarmData, reached through CsharpSingleton<T>.Instance or through a
 * type's own Instance property. A few write fields directly: the clock in DateTimeHelper, wing and
 * head-frame values, month-card and shutup dates, and a purchase counter. The ClientInit handler
 * also sends follow-up requests for mail, friends and, when GuildID is nonzero, guild data.
 */
using clientmsg;

/// <summary>
/// The class has no fields, so every effect lands in the singletons and static members it calls.
/// The result of a handler therefore depends on what those objects already hold when the message
/// arrives.
/// </summary>
public static class NetProcess
{
	public static void Process(LoginResponse loginres)
	{
	}
	/// <summary>
	/// The platform login and account messages all go to LoginData. Some target names differ from
	/// the message names: msgPasswordbackRes goes to OnMsgPassWordback and msgModifyPasswordRes
	/// goes to OnMsgModifyPassword.
	/// </summary>
	public static void Process(msgLoginPlatformRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgLoginPlatformRes(msg);
	}
	public static void Process(msgRegisteredPlatformRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgRegisteredPlatformRes(msg);
	}
	public static void Process(msgBindPlatformRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgBindPlatformRes(msg);
	}
	public static void Process(msgPlatformAccountListRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgPlatformAccountListRes(msg);
	}
	public static void Process(msgReqServerListRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgReqServerListRes(msg);
	}
	public static void Process(msgPasswordbackRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgPassWordback(msg);
	}
	public static void Process(msgModifyPasswordRes msg)
	{
		CsharpSingleton<LoginData>.Instance.OnMsgModifyPassword(msg);
	}
	public static void Process(msgNotifySyncTime loginres)
	{
		// cursec is cast to long, converted by DateTimeHelper.FromTimestamp, and assigned to
		// DateTimeHelper.Now, so the helper's current time comes from the server's value.
		DateTimeHelper.Now = DateTimeHelper.FromTimestamp((long)loginres.cursec);
	}
	public static void Process(ClientInit msg)
	{
		// The init data reaches PlayerData before any follow-up request is sent, and GuildID is
		// read only after that call returns.
		PlayerData.Instance.OnMsgClientInit(msg);
		NetMsg.Instance.SendMailGetList();
		NetMsg.Instance.SendRequestFriendList();
		// A GuildID of 0u counts as having no guild, so no guild request is sent. Any nonzero id,
		// for example 17, sends one.
		if (CsharpSingleton<GuildData>.Instance.GuildID != 0u)
		{
			NetMsg.Instance.SendGuildRequest();
		}
	}
	public static void Process(msgCreatRoleRes msg)
	{
	}
	public static void Process(msgErrorResult msg)
	{
		// The ToString form of the result code is the key for DataLoad's text lookup.
		string text = CsharpSingleton<DataLoad>.Instance.GetText(msg.results.ToString());
		// A code with no text, or with text that is only whitespace, is dropped here and no
		// message box opens.
		if (StringHelper.IsNullOrBlank(text))
		{
			return;
		}
		SceneCommon.Instance.OpenMessageBox(text, null, null);
	}
	public static void Process(msgClearDayDataNotify msg)
	{
		// PlayerData handles the daily reset first, and ActivityData refreshes the online award
		// only after that.
		PlayerData.Instance.Process(msg);
		CsharpSingleton<ActivityData>.Instance.RefreshOnlineAward();
	}
	public static void Process(msgRefreshAction msg)
	{
		// PlayerData has its own Process overloads, one per message type, so handlers like this
		// only choose the receiving store. The overload matched inside PlayerData decides what
		// actually changes.
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgFigthCheck msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgChangeJobRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUpdateCommonSkill msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserTalentSkillUpRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgSetSkillRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserdDataUpdata msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserOperateItemRes msg)
	{
		// Only three use types have an effect. ItemUseType_FM sends the item index to
		// OnMsgEquipEnchant, and the two growth types pass it to PlayerData's Process(int)
		// overload. Any other type is ignored. The two checks are separate ifs, but one type can
		// match only one of them.
		if (msg.type == ItemUseType.ItemUseType_FM)
		{
			PlayerData.Instance.OnMsgEquipEnchant((int)msg.item_index);
		}
		if (msg.type == ItemUseType.ItemUseType_GROWTH || msg.type == ItemUseType.ItemUseType_GROWTH_OneKey)
		{
			PlayerData.Instance.Process((int)msg.item_index);
		}
	}
	public static void Process(msgRefreshItem msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgInitCard msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgInitMaster msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserSkillUpRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserGachaRes msg)
	{
		// Gacha results and the left-hero notice go to GachaDate under its own method names.
		CsharpSingleton<GachaDate>.Instance.OnGachaRes(msg);
	}
	public static void Process(msgNotifyLeftGachaHero msg)
	{
		CsharpSingleton<GachaDate>.Instance.OnMsgNotifyLeftGachaHero(msg);
	}
	public static void Process(msgUserSetFormationRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserEquipSetRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgHardDayResetRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgUserStarUpRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgRefreshResource msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgRequestRankingRes msg)
	{
		// Ranking results go to OnMsgRank and another player's data goes to OnMsgPvPPlayer. The
		// other arena messages use ArenaData's Process overloads.
		CsharpSingleton<ArenaData>.Instance.OnMsgRank(msg);
	}
	public static void Process(msgRankRefreshRes msg)
	{
		CsharpSingleton<ArenaData>.Instance.Process(msg);
	}
	public static void Process(msgPVPFightRequestRes msg)
	{
		CsharpSingleton<ArenaData>.Instance.Process(msg);
	}
	public static void Process(msgPVPFightTimeRefreshRes msg)
	{
		CsharpSingleton<ArenaData>.Instance.Process(msg);
	}
	public static void Process(msgRefreshPVPFightRecord msg)
	{
		CsharpSingleton<ArenaData>.Instance.Process(msg);
	}
	public static void Process(msgRankOtherDataRes msg)
	{
		CsharpSingleton<ArenaData>.Instance.OnMsgPvPPlayer(msg);
	}
	public static void Process(msgCommShopRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgCommShopBuyRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgCompleteTaskRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgRefreshTaskData msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgTask msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgAddToGuildRes msg)
	{
		// Guild membership, position, sign-in, develop, nest, boss and info messages all go to
		// GuildData's Process overloads.
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyAddNewGuildRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgViewAddToGuildListRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgDealApplyNotify msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgDestroyGuildRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgQuitFromGuildRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgUserGuildInfoRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgCenterGuildQuitRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgCenterGuildKitchRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildPositionSetRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildMemberIsOnlineNotify msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildSignRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgRefreshDevelop msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildInfoRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgSendGuildMember msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildDescribeRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildListRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildMembersListRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgGuildNestInfoRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgViewGuildNestInfoRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgSetAddToGuildTypeRes msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgAckSetGuildApplyLv msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgAckOpenGuildBoss msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyGuildBossInfo msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgAckGuildItemList msg)
	{
		// Guild item lists, auction results and msgNotifyCurDkp go to GuildAuctionData rather than
		// GuildData.
		CsharpSingleton<GuildAuctionData>.Instance.Process(msg);
	}
	public static void Process(msgAckAuctionGuildItem msg)
	{
		CsharpSingleton<GuildAuctionData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyCurDkp msg)
	{
		CsharpSingleton<GuildAuctionData>.Instance.Process(msg);
	}
	public static void Process(msgTowerUserDataRes msg)
	{
		// Each tower message has a matching OnMsg method on TowerData.
		CsharpSingleton<TowerData>.Instance.OnMsgTowerUserDataRes(msg);
	}
	public static void Process(msgTowerFightRes msg)
	{
		CsharpSingleton<TowerData>.Instance.OnMsgTowerFightRes(msg);
	}
	public static void Process(msgTowerRefreshRes msg)
	{
		CsharpSingleton<TowerData>.Instance.OnMsgTowerRefreshRes(msg);
	}
	public static void Process(msgTowerSweepFightRes msg)
	{
		CsharpSingleton<TowerData>.Instance.OnMsgTowerSweepFightRes(msg);
	}
	public static void Process(msgGetMailListRes msg)
	{
		// The mail list, read and delete results go to Maildata.
		CsharpSingleton<Maildata>.Instance.OnMsgGetMailList(msg);
	}
	public static void Process(msgReadMailRes msg)
	{
		CsharpSingleton<Maildata>.Instance.OnMsgReadMail(msg);
	}
	public static void Process(msgDelMailRes msg)
	{
		CsharpSingleton<Maildata>.Instance.OnMsgDelMail(msg);
	}
	public static void Process(msgWorldBossFightRes msg)
	{
		// World boss fight and request results go to SiegeData, and the buff result further down
		// goes there too.
		CsharpSingleton<SiegeData>.Instance.OnWorldBossFightRes(msg);
	}
	public static void Process(msgRequestWorldBossRes msg)
	{
		CsharpSingleton<SiegeData>.Instance.OnWorldBossRequestRes(msg);
	}
	public static void Process(msgSendChatToUser msg)
	{
		// Chat messages and horn acknowledgements go to ChatData's Process overloads.
		CsharpSingleton<ChatData>.Instance.Process(msg);
	}
	public static void Process(msgAckHorn msg)
	{
		CsharpSingleton<ChatData>.Instance.Process(msg);
	}
	public static void Process(msgSpotGoldRes msg)
	{
		// The message content is not read. Each msgSpotGoldRes adds one to BuyMoneyTimes, so three
		// responses raise it from 0 to 3.
		PlayerData playerData = PlayerData.Instance;
		playerData.BuyMoneyTimes += 1;
	}
	public static void Process(RequestUserFriendListRes msg)
	{
		// The friend list, updates, additions, online state, refusals and play results all go to
		// FriendData's Process overloads.
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(UpdateFriendNotify msg)
	{
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(AddFriendNotify msg)
	{
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(NotifyOnlineState msg)
	{
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyRefuseFriend msg)
	{
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(msgRequestFriendPlayRes msg)
	{
		CsharpSingleton<FriendData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyActivityCheckValue msg)
	{
		// The activity check value and the two award acknowledgements go to ActivityData, each
		// under its own method name.
		CsharpSingleton<ActivityData>.Instance.NotifyActivityCheckValue(msg);
	}
	public static void Process(msgAckActivityAward msg)
	{
		CsharpSingleton<ActivityData>.Instance.AckActivityAward(msg);
	}
	public static void Process(msgAckActionAward msg)
	{
		CsharpSingleton<ActivityData>.Instance.AckActionAward(msg);
	}
	public static void Process(msgAckFirstRechargeAward msg)
	{
	}
	public static void Process(msgRandomBossNotyfy msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgAckUpDownPet msg)
	{
		// Each pet message has a matching OnMsg method on PetData.
		CsharpSingleton<PetData>.Instance.OnMsgAckUpDownPet(msg);
	}
	public static void Process(msgAckTouchPet msg)
	{
		CsharpSingleton<PetData>.Instance.OnMsgAckTouchPet(msg);
	}
	public static void Process(msgAckSeekPet msg)
	{
		CsharpSingleton<PetData>.Instance.OnMsgAckSeekPet(msg);
	}
	public static void Process(msgNotifyUpdatePet msg)
	{
		CsharpSingleton<PetData>.Instance.OnMsgNotifyUpdatePet(msg);
	}
	public static void Process(msgNotifyTriggerSkillPet msg)
	{
	}
	public static void Process(msgNotifyNewWing msg)
	{
		// A notice with no wing entry returns early, leaving WingID and ShowWing as they were.
		if (msg.wing == null)
		{
			return;
		}
		// wing_id is cast to int, and both fields are taken from the same wing entry.
		PlayerData.Instance.WingID = (int)msg.wing.wing_id;
		PlayerData.Instance.ShowWing = msg.wing.show;
	}
	public static void Process(msgAckOrderInfo msg)
	{
		CsharpSingleton<RankData>.Instance.Process(msg);
	}
	public static void Process(msgAckChangeShowWing msg)
	{
		// The message content is not read. Each acknowledgement inverts the current ShowWing, so
		// two acknowledgements in a row bring it back to where it started.
		PlayerData.Instance.ShowWing = !PlayerData.Instance.ShowWing;
	}
	public static void Process(msgSecretShopNotyfy msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgAckSetHeadFrame msg)
	{
		// head_frame is cast to int and replaces HeadFrame. FrameList is not changed here.
		PlayerData.Instance.HeadFrame = (int)msg.head_frame;
	}
	public static void Process(msgNotifyNewHeadFrame msg)
	{
		// Each id in new_head_frame is cast to int and added to FrameList in message order. An
		// empty list adds nothing.
		for (int i = 0; i < msg.new_head_frame.Count; i++)
		{
			PlayerData.Instance.FrameList.Add((int)msg.new_head_frame[i]);
		}
	}
	public static void Process(NotifyGuldBossTeamList msg)
	{
		// The guild boss team list and team fight messages go to GuildData's Process overloads.
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgAckGuildBossTeamFight msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(MstNotifyUserGuildBossTeamFightSelfResultForShow msg)
	{
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyGuilldBossAward msg)
	{
		// The guild boss award notice goes to ChatData, not to GuildData.
		CsharpSingleton<ChatData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyEvent msg)
	{
		// The event add, delete, modify and check notices go to ActivityData methods that share
		// the message names.
		CsharpSingleton<ActivityData>.Instance.msgNotifyEvent(msg);
	}
	public static void Process(msgNotifyAddEvent msg)
	{
		CsharpSingleton<ActivityData>.Instance.msgNotifyAddEvent(msg);
	}
	public static void Process(msgNotifyDelEvent msg)
	{
		CsharpSingleton<ActivityData>.Instance.msgNotifyDelEvent(msg);
	}
	public static void Process(msgNotifyModifyEvent msg)
	{
		CsharpSingleton<ActivityData>.Instance.msgNotifyModifyEvent(msg);
	}
	public static void Process(msgNotifyCheckEvent msg)
	{
		CsharpSingleton<ActivityData>.Instance.msgNotifyCheckEvent(msg);
	}
	public static void Process(msgAckEventGetOnlineTimeAward msg)
	{
		CsharpSingleton<ActivityData>.Instance.msgAckEventGetOnlineTimeAward(msg);
	}
	public static void Process(msgAckUserEventJJCRank msg)
	{
		CsharpSingleton<ActivityData>.Instance.AckJJCrank(msg);
	}
	public static void Process(msgNotifyPay msg)
	{
		// PlayerData processes the payment before CanGetNewPeople is set to true. Nothing in this
		// class sets that flag back to false.
		PlayerData.Instance.Process(msg);
		CsharpSingleton<ActivityData>.Instance.CanGetNewPeople = true;
	}
	public static void Process(msgAckNormalMonthCardAward msg)
	{
		// awardtime is converted from a timestamp and stored as the date of the last month-card
		// award.
		PlayerData.Instance.ReceiveMonthCard = DateTimeHelper.FromTimestamp(msg.awardtime);
	}
	public static void Process(msgNotifyNormalMonthCardEndDay msg)
	{
		// end_day is converted the same way and becomes MonthCardTime.
		PlayerData.Instance.MonthCardTime = DateTimeHelper.FromTimestamp(msg.end_day);
	}
	public static void Process(msgAckGetVipLvAward msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgNotifyShutup msg)
	{
		// shutup_time is cast to long before conversion, then stored as ShutupTime.
		PlayerData.Instance.ShutupTime = DateTimeHelper.FromTimestamp((long)msg.shutup_time);
	}
	public static void Process(msgAckRaceInfo msg)
	{
		// The race info and bet acknowledgements go to HandbookingerData's Process overloads.
		CsharpSingleton<HandbookingerData>.Instance.Process(msg);
	}
	public static void Process(msgAckBetRace msg)
	{
		CsharpSingleton<HandbookingerData>.Instance.Process(msg);
	}
	public static void Process(msgAckPraiseTrample msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgFunctionalManageRes msg)
	{
		// This message goes to the static PSGameFunctionManager.Process rather than to a singleton
		// instance.
		PSGameFunctionManager.Process(msg);
	}
	public static void Process(msgPayReturnInfoRes msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgtoGameNotifyPayReturn msg)
	{
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgWorldBossBuffRes msg)
	{
		CsharpSingleton<SiegeData>.Instance.OnMsgWorldBossBuff(msg);
	}
	public static void Process(msgAckGradeShopAward msg)
	{
		// The grade shop and achievement acknowledgements go to AchievementData.
		CsharpSingleton<AchievementData>.Instance.AckGradeShopAward(msg);
	}
	public static void Process(msgAckArchievementReach msg)
	{
		CsharpSingleton<AchievementData>.Instance.AckArchievementReach(msg);
	}
	public static void Process(msgAckProduceInfo msg)
	{
		// The produce, mine, energy purchase and compose messages go to FarmData's Process
		// overloads.
		CsharpSingleton<FarmData>.Instance.Process(msg);
	}
	public static void Process(msgAckMineInfo msg)
	{
		CsharpSingleton<FarmData>.Instance.Process(msg);
	}
	public static void Process(msgAckMine msg)
	{
		CsharpSingleton<FarmData>.Instance.Process(msg);
	}
	public static void Process(msgAckBuyProduceEnergy msg)
	{
		CsharpSingleton<FarmData>.Instance.Process(msg);
	}
	public static void Process(msgAckComposeInfo msg)
	{
		CsharpSingleton<FarmData>.Instance.Process(msg);
	}
	public static void Process(msgCampInfoRes msg)
	{
		// The camp messages go to COCData under names that differ from the messages:
		// msgCampInfoRes goes to OnMsgCampFightData, and msgReqCampFuhuoRes goes to
		// OnMsgReqCampFuhuotRes.
		COCData.Instance.OnMsgCampFightData(msg);
	}
	public static void Process(msgCampJoinRes msg)
	{
		COCData.Instance.OnMsgCampJoinRes(msg);
	}
	public static void Process(msgCampMoveRes msg)
	{
		COCData.Instance.OnMsgCampMoveRes(msg);
	}
	public static void Process(msgReqCampFuhuoRes msg)
	{
		COCData.Instance.OnMsgReqCampFuhuotRes(msg);
	}
	public static void Process(msgReqCampActionRes msg)
	{
		COCData.Instance.OnMsgReqCampActionRes(msg);
	}
	public static void Process(msgNotifySingleNewActivityInfo msg)
	{
		// msgWexinRes goes to ActivityData.AckShare, and the two new-activity messages go to
		// NotifyNewActivity and AckNewActivityInfo.
		CsharpSingleton<ActivityData>.Instance.NotifyNewActivity(msg);
	}
	public static void Process(msgWexinRes msg)
	{
		CsharpSingleton<ActivityData>.Instance.AckShare(msg);
	}
	public static void Process(msgAckNewActivityInfo msg)
	{
		CsharpSingleton<ActivityData>.Instance.AckNewActivityInfo(msg);
	}
	public static void Process(msgAckGuildBossTeamNum msg)
	{
		// The guild boss team count goes to ActivityData.RefreshTeamNum, not to GuildData.
		CsharpSingleton<ActivityData>.Instance.RefreshTeamNum(msg);
	}
	public static void Process(msgNotifyGuildImpeach msg)
	{
		// The impeach notice goes to GuildData, like the other guild messages.
		CsharpSingleton<GuildData>.Instance.Process(msg);
	}
	public static void Process(msgNotifyEngagement msg)
	{
		// Each engagement message with a handler is passed to EncounterData's OnMsg method of the
		// matching name.
		CsharpSingleton<EncounterData>.Instance.OnMsgNotifyEngagement(msg);
	}
	public static void Process(msgAckEngagementHelp msg)
	{
		CsharpSingleton<EncounterData>.Instance.OnMsgAckEngagementHelp(msg);
	}
	public static void Process(msgAckEngagementData msg)
	{
		CsharpSingleton<EncounterData>.Instance.OnMsgAckEngagementData(msg);
	}
	public static void Process(msgAckEngagementFight msg)
	{
		CsharpSingleton<EncounterData>.Instance.OnMsgAckEngagementFight(msg);
	}
	public static void Process(msgAckEngagementFightEnd msg)
	{
	}
	public static void Process(msgAckEngagementChangeData msg)
	{
		CsharpSingleton<EncounterData>.Instance.OnMsgAckEngagementChangeData(msg);
	}
	public static void Process(msgWaiGuaNotify msg)
	{
		// msgWaiGuaNotify goes to PlayerData's Process overload, like the other player-state
		// messages.
		PlayerData.Instance.Process(msg);
	}
	public static void Process(msgAckChallengeSubtype msg)
	{
		// msgAckChallengeSubtype goes to OnMsgNotifyChallengeSubtype, so the method name does not
		// match the message name.
		CsharpSingleton<ChallengeData>.Instance.OnMsgNotifyChallengeSubtype(msg);
	}
	public static void Process(msgAckChallengeSelfRank msg)
	{
		CsharpSingleton<ChallengeData>.Instance.OnMsgAckChallengeSelfRank(msg);
	}
	public static void Process(msgChangeNameRes msg)
	{
		// The name change result goes to PlayerData's Process overload.
		PlayerData.Instance.Process(msg);
	}
}
