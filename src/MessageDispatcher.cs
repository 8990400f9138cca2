/// <summary>
/// Routes each incoming message, named by a string key and carried as a stream, to a handler object
/// looked up in one static dictionary. Handlers enter that dictionary only through Register, which
/// keys each one by its own MessageKey() result. Dispatch later uses the incoming name to find the
/// handler and passes it the stream. The public static MessageHandler&lt;T&gt; fields create one
/// handler object per clientmsg type when the class is initialized; most are given
/// NetProcess.Process as a constructor argument and the rest are built with no argument. Because
/// everything is static, all callers share one registry, and a message only reaches a handler whose
/// Register call has already run.
/// </summary>
public static class MessageDispatcher
{
	/// <summary>
	/// Shared registry from message key string to handler. The key is whatever MessageKey() returns
	/// at registration, so two handlers reporting the same key cannot both be stored. Dictionary is
	/// not synchronized, so Register and Dispatch need outside locking if they can run on different
	/// threads at once. It is declared before every handler field, and C# runs static field
	/// initializers in declaration order, so it already exists when any later initializer runs.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, IMessageHandler> s_Handlers = new System.Collections.Generic.Dictionary<string, IMessageHandler>();
	/// <summary>
	/// Built with the parameterless constructor, unlike most fields below, which pass
	/// NetProcess.Process. What a parameterless MessageHandler&lt;T&gt; does with a message is
	/// decided inside that class, not here. These fields are public, static and not readonly, so
	/// other code may reassign them. Reassigning a field does not change s_Handlers, which keeps
	/// whatever instance was passed to Register.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckCenterUserNum> msgAckCenterUserNum = new MessageHandler<clientmsg.msgAckCenterUserNum>();
	/// <summary>
	/// NetProcess.Process is passed as a method group, which can only convert to a delegate. The
	/// compiler binds it against the delegate type this constructor expects for
	/// clientmsg.LoginResponse. Each field in this list may therefore reach a different Process
	/// overload even though the text is identical. A new field written this way compiles only if a
	/// Process matching that message type's delegate exists.
	/// </summary>
	public static MessageHandler<clientmsg.LoginResponse> LoginResponse = new MessageHandler<clientmsg.LoginResponse>(NetProcess.Process);
	/// <summary>
	/// Every field from here through msgReqServerListRes takes NetProcess.Process. The handling for
	/// each type lives in whichever Process the compiler binds for it, so changing behaviour for
	/// one of them means changing that method, not this list.
	/// </summary>
	public static MessageHandler<clientmsg.msgLoginPlatformRes> msgLoginPlatformRes = new MessageHandler<clientmsg.msgLoginPlatformRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRegisteredPlatformRes> msgRegisteredPlatformRes = new MessageHandler<clientmsg.msgRegisteredPlatformRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgBindPlatformRes> msgBindPlatformRes = new MessageHandler<clientmsg.msgBindPlatformRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgPlatformAccountListRes> msgPlatformAccountListRes = new MessageHandler<clientmsg.msgPlatformAccountListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgPasswordbackRes> msgPasswordbackRes = new MessageHandler<clientmsg.msgPasswordbackRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgModifyPasswordRes> msgModifyPasswordRes = new MessageHandler<clientmsg.msgModifyPasswordRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgReqServerListRes> msgReqServerListRes = new MessageHandler<clientmsg.msgReqServerListRes>(NetProcess.Process);
	/// <summary>
	/// msgCloseUser uses the parameterless constructor, so unlike its neighbours it receives no
	/// NetProcess.Process callback from this declaration.
	/// </summary>
	public static MessageHandler<clientmsg.msgCloseUser> msgCloseUser = new MessageHandler<clientmsg.msgCloseUser>();
	public static MessageHandler<clientmsg.msgNotifySyncTime> msgNotifySyncTime = new MessageHandler<clientmsg.msgNotifySyncTime>(NetProcess.Process);
	public static MessageHandler<clientmsg.ClientInit> ClientInit = new MessageHandler<clientmsg.ClientInit>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCreatRoleRes> msgCreatRoleRes = new MessageHandler<clientmsg.msgCreatRoleRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgErrorResult> msgErrorResult = new MessageHandler<clientmsg.msgErrorResult>(NetProcess.Process);
	/// <summary>
	/// msgSetBaseInfoRes is parameterless while the fields on both sides of it pass
	/// NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgSetBaseInfoRes> msgSetBaseInfoRes = new MessageHandler<clientmsg.msgSetBaseInfoRes>();
	public static MessageHandler<clientmsg.msgClearDayDataNotify> msgClearDayDataNotify = new MessageHandler<clientmsg.msgClearDayDataNotify>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRefreshAction> msgRefreshAction = new MessageHandler<clientmsg.msgRefreshAction>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgFigthCheck> msgFigthCheck = new MessageHandler<clientmsg.msgFigthCheck>(NetProcess.Process);
	/// <summary>
	/// The three fields from here through msgFighterSweepRes are parameterless, while msgFigthCheck
	/// just above them takes NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgFightRequestRes> msgFightRequestRes = new MessageHandler<clientmsg.msgFightRequestRes>();
	public static MessageHandler<clientmsg.msgFightEndRes> msgFightEndRes = new MessageHandler<clientmsg.msgFightEndRes>();
	public static MessageHandler<clientmsg.msgFighterSweepRes> msgFighterSweepRes = new MessageHandler<clientmsg.msgFighterSweepRes>();
	public static MessageHandler<clientmsg.msgChangeJobRes> msgChangeJobRes = new MessageHandler<clientmsg.msgChangeJobRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUpdateCommonSkill> msgUpdateCommonSkill = new MessageHandler<clientmsg.msgUpdateCommonSkill>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserTalentSkillUpRes> msgUserTalentSkillUpRes = new MessageHandler<clientmsg.msgUserTalentSkillUpRes>(NetProcess.Process);
	/// <summary>
	/// msgUnlockJobRes and msgUnlockSkillRes interrupt the run of NetProcess.Process fields around
	/// them and use the parameterless constructor.
	/// </summary>
	public static MessageHandler<clientmsg.msgUnlockJobRes> msgUnlockJobRes = new MessageHandler<clientmsg.msgUnlockJobRes>();
	public static MessageHandler<clientmsg.msgUnlockSkillRes> msgUnlockSkillRes = new MessageHandler<clientmsg.msgUnlockSkillRes>();
	public static MessageHandler<clientmsg.msgSetSkillRes> msgSetSkillRes = new MessageHandler<clientmsg.msgSetSkillRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserdDataUpdata> msgUserdDataUpdata = new MessageHandler<clientmsg.msgUserdDataUpdata>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserSkillUpRes> msgUserSkillUpRes = new MessageHandler<clientmsg.msgUserSkillUpRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserGachaRes> msgUserGachaRes = new MessageHandler<clientmsg.msgUserGachaRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyLeftGachaHero> msgNotifyLeftGachaHero = new MessageHandler<clientmsg.msgNotifyLeftGachaHero>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserOperateItemRes> msgUserOperateItemRes = new MessageHandler<clientmsg.msgUserOperateItemRes>(NetProcess.Process);
	/// <summary>
	/// msgFenJieItemRes and msgAutoSellingItemRes are parameterless; the fields on either side of
	/// them pass NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgFenJieItemRes> msgFenJieItemRes = new MessageHandler<clientmsg.msgFenJieItemRes>();
	public static MessageHandler<clientmsg.msgAutoSellingItemRes> msgAutoSellingItemRes = new MessageHandler<clientmsg.msgAutoSellingItemRes>();
	public static MessageHandler<clientmsg.msgRefreshItem> msgRefreshItem = new MessageHandler<clientmsg.msgRefreshItem>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgInitCard> msgInitCard = new MessageHandler<clientmsg.msgInitCard>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgInitMaster> msgInitMaster = new MessageHandler<clientmsg.msgInitMaster>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserSetFormationRes> msgUserSetFormationRes = new MessageHandler<clientmsg.msgUserSetFormationRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserEquipSetRes> msgUserEquipSetRes = new MessageHandler<clientmsg.msgUserEquipSetRes>(NetProcess.Process);
	/// <summary>
	/// msgUserFormationUseRes and, two fields later, msgWorldBossDayResetRes are parameterless,
	/// each sitting between fields that take NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgUserFormationUseRes> msgUserFormationUseRes = new MessageHandler<clientmsg.msgUserFormationUseRes>();
	public static MessageHandler<clientmsg.msgHardDayResetRes> msgHardDayResetRes = new MessageHandler<clientmsg.msgHardDayResetRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgWorldBossDayResetRes> msgWorldBossDayResetRes = new MessageHandler<clientmsg.msgWorldBossDayResetRes>();
	public static MessageHandler<clientmsg.msgUserStarUpRes> msgUserStarUpRes = new MessageHandler<clientmsg.msgUserStarUpRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRefreshResource> msgRefreshResource = new MessageHandler<clientmsg.msgRefreshResource>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRankOtherDataRes> msgRankOtherDataRes = new MessageHandler<clientmsg.msgRankOtherDataRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRequestRankingRes> msgRequestRankingRes = new MessageHandler<clientmsg.msgRequestRankingRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRankRefreshRes> msgRankRefreshRes = new MessageHandler<clientmsg.msgRankRefreshRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgPVPFightRequestRes> msgPVPFightRequestRes = new MessageHandler<clientmsg.msgPVPFightRequestRes>(NetProcess.Process);
	/// <summary>
	/// msgPVPFightEndRes is the only parameterless field among the PVP declarations; the request,
	/// time refresh and record fields around it take NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgPVPFightEndRes> msgPVPFightEndRes = new MessageHandler<clientmsg.msgPVPFightEndRes>();
	public static MessageHandler<clientmsg.msgPVPFightTimeRefreshRes> msgPVPFightTimeRefreshRes = new MessageHandler<clientmsg.msgPVPFightTimeRefreshRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRefreshPVPFightRecord> msgRefreshPVPFightRecord = new MessageHandler<clientmsg.msgRefreshPVPFightRecord>(NetProcess.Process);
	/// <summary>
	/// msgViewOtherDataRes is parameterless, and so is msgCommShopbyDiamondRes among the shop
	/// fields below, while the other shop fields pass NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgViewOtherDataRes> msgViewOtherDataRes = new MessageHandler<clientmsg.msgViewOtherDataRes>();
	public static MessageHandler<clientmsg.msgCommShopRes> msgCommShopRes = new MessageHandler<clientmsg.msgCommShopRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCommShopBuyRes> msgCommShopBuyRes = new MessageHandler<clientmsg.msgCommShopBuyRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCommShopbyDiamondRes> msgCommShopbyDiamondRes = new MessageHandler<clientmsg.msgCommShopbyDiamondRes>();
	public static MessageHandler<clientmsg.msgCompleteTaskRes> msgCompleteTaskRes = new MessageHandler<clientmsg.msgCompleteTaskRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRefreshTaskData> msgRefreshTaskData = new MessageHandler<clientmsg.msgRefreshTaskData>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgTask> msgTask = new MessageHandler<clientmsg.msgTask>(NetProcess.Process);
	/// <summary>
	/// From msgAddToGuildRes through msgGuildMemberIsOnlineNotify, most guild fields pass
	/// NetProcess.Process. The seven parameterless exceptions are msgDealApplyRes,
	/// msgKickingGuildMembersRes, msgGuildUpRes, msgCreateGuildRes, msgGuildNestFightRes,
	/// msgGuildNestFightEndRes and msgGuildEctypeRankRes. Switching one type between the two
	/// constructor forms changes what its handler is constructed with.
	/// </summary>
	public static MessageHandler<clientmsg.msgAddToGuildRes> msgAddToGuildRes = new MessageHandler<clientmsg.msgAddToGuildRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyAddNewGuildRes> msgNotifyAddNewGuildRes = new MessageHandler<clientmsg.msgNotifyAddNewGuildRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgViewAddToGuildListRes> msgViewAddToGuildListRes = new MessageHandler<clientmsg.msgViewAddToGuildListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgDealApplyRes> msgDealApplyRes = new MessageHandler<clientmsg.msgDealApplyRes>();
	public static MessageHandler<clientmsg.msgDealApplyNotify> msgDealApplyNotify = new MessageHandler<clientmsg.msgDealApplyNotify>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgDestroyGuildRes> msgDestroyGuildRes = new MessageHandler<clientmsg.msgDestroyGuildRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgQuitFromGuildRes> msgQuitFromGuildRes = new MessageHandler<clientmsg.msgQuitFromGuildRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgUserGuildInfoRes> msgUserGuildInfoRes = new MessageHandler<clientmsg.msgUserGuildInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgKickingGuildMembersRes> msgKickingGuildMembersRes = new MessageHandler<clientmsg.msgKickingGuildMembersRes>();
	public static MessageHandler<clientmsg.msgCenterGuildQuitRes> msgCenterGuildQuitRes = new MessageHandler<clientmsg.msgCenterGuildQuitRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCenterGuildKitchRes> msgCenterGuildKitchRes = new MessageHandler<clientmsg.msgCenterGuildKitchRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildUpRes> msgGuildUpRes = new MessageHandler<clientmsg.msgGuildUpRes>();
	public static MessageHandler<clientmsg.msgGuildPositionSetRes> msgGuildPositionSetRes = new MessageHandler<clientmsg.msgGuildPositionSetRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildSignRes> msgGuildSignRes = new MessageHandler<clientmsg.msgGuildSignRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildInfoRes> msgGuildInfoRes = new MessageHandler<clientmsg.msgGuildInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgSendGuildMember> msgSendGuildMember = new MessageHandler<clientmsg.msgSendGuildMember>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildDescribeRes> msgGuildDescribeRes = new MessageHandler<clientmsg.msgGuildDescribeRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCreateGuildRes> msgCreateGuildRes = new MessageHandler<clientmsg.msgCreateGuildRes>();
	public static MessageHandler<clientmsg.msgGuildListRes> msgGuildListRes = new MessageHandler<clientmsg.msgGuildListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildMembersListRes> msgGuildMembersListRes = new MessageHandler<clientmsg.msgGuildMembersListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildNestInfoRes> msgGuildNestInfoRes = new MessageHandler<clientmsg.msgGuildNestInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgViewGuildNestInfoRes> msgViewGuildNestInfoRes = new MessageHandler<clientmsg.msgViewGuildNestInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildNestFightRes> msgGuildNestFightRes = new MessageHandler<clientmsg.msgGuildNestFightRes>();
	public static MessageHandler<clientmsg.msgGuildNestFightEndRes> msgGuildNestFightEndRes = new MessageHandler<clientmsg.msgGuildNestFightEndRes>();
	public static MessageHandler<clientmsg.msgSetAddToGuildTypeRes> msgSetAddToGuildTypeRes = new MessageHandler<clientmsg.msgSetAddToGuildTypeRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildEctypeRankRes> msgGuildEctypeRankRes = new MessageHandler<clientmsg.msgGuildEctypeRankRes>();
	public static MessageHandler<clientmsg.msgAckGuildItemList> msgAckGuildItemList = new MessageHandler<clientmsg.msgAckGuildItemList>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckAuctionGuildItem> msgAckAuctionGuildItem = new MessageHandler<clientmsg.msgAckAuctionGuildItem>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyCurDkp> msgNotifyCurDkp = new MessageHandler<clientmsg.msgNotifyCurDkp>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckOpenGuildBoss> msgAckOpenGuildBoss = new MessageHandler<clientmsg.msgAckOpenGuildBoss>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyGuildBossInfo> msgNotifyGuildBossInfo = new MessageHandler<clientmsg.msgNotifyGuildBossInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGuildMemberIsOnlineNotify> msgGuildMemberIsOnlineNotify = new MessageHandler<clientmsg.msgGuildMemberIsOnlineNotify>(NetProcess.Process);
	/// <summary>
	/// In the tower group, msgTowerFightEndRes, msgGetTowerRewardRes and msgTowerRankRes are
	/// parameterless. msgTowerUserDataRes, msgTowerFightRes, msgTowerSweepFightRes and
	/// msgTowerRefreshRes take NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgTowerFightEndRes> msgTowerFightEndRes = new MessageHandler<clientmsg.msgTowerFightEndRes>();
	public static MessageHandler<clientmsg.msgTowerUserDataRes> msgTowerUserDataRes = new MessageHandler<clientmsg.msgTowerUserDataRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgTowerFightRes> msgTowerFightRes = new MessageHandler<clientmsg.msgTowerFightRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgTowerSweepFightRes> msgTowerSweepFightRes = new MessageHandler<clientmsg.msgTowerSweepFightRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGetTowerRewardRes> msgGetTowerRewardRes = new MessageHandler<clientmsg.msgGetTowerRewardRes>();
	public static MessageHandler<clientmsg.msgTowerRankRes> msgTowerRankRes = new MessageHandler<clientmsg.msgTowerRankRes>();
	public static MessageHandler<clientmsg.msgTowerRefreshRes> msgTowerRefreshRes = new MessageHandler<clientmsg.msgTowerRefreshRes>(NetProcess.Process);
	/// <summary>
	/// The three mail fields from here take NetProcess.Process; msgSendMailRes after them does not.
	/// </summary>
	public static MessageHandler<clientmsg.msgGetMailListRes> msgGetMailListRes = new MessageHandler<clientmsg.msgGetMailListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgReadMailRes> msgReadMailRes = new MessageHandler<clientmsg.msgReadMailRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgDelMailRes> msgDelMailRes = new MessageHandler<clientmsg.msgDelMailRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgSendMailRes> msgSendMailRes = new MessageHandler<clientmsg.msgSendMailRes>();
	/// <summary>
	/// msgWorldBossFightRes and msgRequestWorldBossRes take NetProcess.Process; the fight-end and
	/// rank fields that follow are parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgWorldBossFightRes> msgWorldBossFightRes = new MessageHandler<clientmsg.msgWorldBossFightRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgRequestWorldBossRes> msgRequestWorldBossRes = new MessageHandler<clientmsg.msgRequestWorldBossRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgWorldBossFightEndRes> msgWorldBossFightEndRes = new MessageHandler<clientmsg.msgWorldBossFightEndRes>();
	public static MessageHandler<clientmsg.msgWorldBossRankRes> msgWorldBossRankRes = new MessageHandler<clientmsg.msgWorldBossRankRes>();
	public static MessageHandler<clientmsg.msgSendChatToUser> msgSendChatToUser = new MessageHandler<clientmsg.msgSendChatToUser>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckHorn> msgAckHorn = new MessageHandler<clientmsg.msgAckHorn>(NetProcess.Process);
	/// <summary>
	/// msgBuyActionRes is parameterless, between two fields that pass NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgBuyActionRes> msgBuyActionRes = new MessageHandler<clientmsg.msgBuyActionRes>();
	public static MessageHandler<clientmsg.msgSpotGoldRes> msgSpotGoldRes = new MessageHandler<clientmsg.msgSpotGoldRes>(NetProcess.Process);
	/// <summary>
	/// The friend fields alternate constructor forms. ResponseAddOtherRes, RequestAddFriendRes and
	/// FriendRecommendedRes are parameterless, and the other six in this group take
	/// NetProcess.Process. Several of these field names have no msg prefix; each matches its
	/// clientmsg type name exactly.
	/// </summary>
	public static MessageHandler<clientmsg.RequestUserFriendListRes> RequestUserFriendListRes = new MessageHandler<clientmsg.RequestUserFriendListRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.UpdateFriendNotify> UpdateFriendNotify = new MessageHandler<clientmsg.UpdateFriendNotify>(NetProcess.Process);
	public static MessageHandler<clientmsg.ResponseAddOtherRes> ResponseAddOtherRes = new MessageHandler<clientmsg.ResponseAddOtherRes>();
	public static MessageHandler<clientmsg.AddFriendNotify> AddFriendNotify = new MessageHandler<clientmsg.AddFriendNotify>(NetProcess.Process);
	public static MessageHandler<clientmsg.RequestAddFriendRes> RequestAddFriendRes = new MessageHandler<clientmsg.RequestAddFriendRes>();
	public static MessageHandler<clientmsg.msgNotifyRefuseFriend> msgNotifyRefuseFriend = new MessageHandler<clientmsg.msgNotifyRefuseFriend>(NetProcess.Process);
	public static MessageHandler<clientmsg.NotifyOnlineState> NotifyOnlineState = new MessageHandler<clientmsg.NotifyOnlineState>(NetProcess.Process);
	public static MessageHandler<clientmsg.FriendRecommendedRes> FriendRecommendedRes = new MessageHandler<clientmsg.FriendRecommendedRes>();
	public static MessageHandler<clientmsg.msgRequestFriendPlayRes> msgRequestFriendPlayRes = new MessageHandler<clientmsg.msgRequestFriendPlayRes>(NetProcess.Process);
	/// <summary>
	/// Both sign-in fields use the parameterless constructor.
	/// </summary>
	public static MessageHandler<clientmsg.msgSignInRes> msgSignInRes = new MessageHandler<clientmsg.msgSignInRes>();
	public static MessageHandler<clientmsg.msgSignInBoxRes> msgSignInBoxRes = new MessageHandler<clientmsg.msgSignInBoxRes>();
	public static MessageHandler<clientmsg.msgNotifyActivityCheckValue> msgNotifyActivityCheckValue = new MessageHandler<clientmsg.msgNotifyActivityCheckValue>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckActivityAward> msgAckActivityAward = new MessageHandler<clientmsg.msgAckActivityAward>(NetProcess.Process);
	/// <summary>
	/// CharActivityInfo is parameterless, while the activity fields before and after it pass
	/// NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.CharActivityInfo> CharActivityInfo = new MessageHandler<clientmsg.CharActivityInfo>();
	public static MessageHandler<clientmsg.msgAckActionAward> msgAckActionAward = new MessageHandler<clientmsg.msgAckActionAward>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckFirstRechargeAward> msgAckFirstRechargeAward = new MessageHandler<clientmsg.msgAckFirstRechargeAward>(NetProcess.Process);
	/// <summary>
	/// msgAckDecomposeHero and msgAckOneKeyFM are both parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckDecomposeHero> msgAckDecomposeHero = new MessageHandler<clientmsg.msgAckDecomposeHero>();
	public static MessageHandler<clientmsg.msgAckOneKeyFM> msgAckOneKeyFM = new MessageHandler<clientmsg.msgAckOneKeyFM>();
	/// <summary>
	/// The field name and the type argument differ in spelling: msgRandomBossNotify against
	/// clientmsg.msgRandomBossNotyfy. Renaming the field affects only C# code that references it.
	/// It has no effect on the key Dispatch looks up, because Register takes that key from
	/// MessageKey().
	/// </summary>
	public static MessageHandler<clientmsg.msgRandomBossNotyfy> msgRandomBossNotify = new MessageHandler<clientmsg.msgRandomBossNotyfy>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgGetHuntRewardRes> msgGetHuntRewardRes = new MessageHandler<clientmsg.msgGetHuntRewardRes>();
	/// <summary>
	/// From msgAckUpDownGuildPet to msgAckInitPet, three fields are parameterless:
	/// msgAckUpDownGuildPet, msgAckFeedPet and msgAckInitPet. The rest take NetProcess.Process.
	/// msgGetHuntRewardRes just above is also parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckUpDownGuildPet> msgAckUpDownGuildPet = new MessageHandler<clientmsg.msgAckUpDownGuildPet>();
	public static MessageHandler<clientmsg.msgAckUpDownPet> msgAckUpDownPet = new MessageHandler<clientmsg.msgAckUpDownPet>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckFeedPet> msgAckFeedPet = new MessageHandler<clientmsg.msgAckFeedPet>();
	public static MessageHandler<clientmsg.msgAckTouchPet> msgAckTouchPet = new MessageHandler<clientmsg.msgAckTouchPet>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckSeekPet> msgAckSeekPet = new MessageHandler<clientmsg.msgAckSeekPet>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyUpdatePet> msgNotifyUpdatePet = new MessageHandler<clientmsg.msgNotifyUpdatePet>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyTriggerSkillPet> msgNotifyTriggerSkillPet = new MessageHandler<clientmsg.msgNotifyTriggerSkillPet>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckInitPet> msgAckInitPet = new MessageHandler<clientmsg.msgAckInitPet>();
	/// <summary>
	/// msgAckCodeAward is parameterless, and so are msgAckChapterStarAward and msgNotifyOpenBox
	/// further down. The fields between them pass NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckCodeAward> msgAckCodeAward = new MessageHandler<clientmsg.msgAckCodeAward>();
	public static MessageHandler<clientmsg.msgRefreshDevelop> msgRefreshDevelop = new MessageHandler<clientmsg.msgRefreshDevelop>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyNewWing> msgNotifyNewWing = new MessageHandler<clientmsg.msgNotifyNewWing>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckChangeShowWing> msgAckChangeShowWing = new MessageHandler<clientmsg.msgAckChangeShowWing>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckChapterStarAward> msgAckChapterStarAward = new MessageHandler<clientmsg.msgAckChapterStarAward>();
	public static MessageHandler<clientmsg.msgAckOrderInfo> msgAckOrderInfo = new MessageHandler<clientmsg.msgAckOrderInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgSecretShopNotyfy> msgSecretShopNotyfy = new MessageHandler<clientmsg.msgSecretShopNotyfy>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckSetHeadFrame> msgAckSetHeadFrame = new MessageHandler<clientmsg.msgAckSetHeadFrame>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyNewHeadFrame> msgNotifyNewHeadFrame = new MessageHandler<clientmsg.msgNotifyNewHeadFrame>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyOpenBox> msgNotifyOpenBox = new MessageHandler<clientmsg.msgNotifyOpenBox>();
	/// <summary>
	/// The field ends in ContributeList while its type is msgAckGuildBossContributionList. Code
	/// that needs this handler must use the field name, and the lookup in Dispatch still goes by
	/// MessageKey().
	/// </summary>
	public static MessageHandler<clientmsg.msgAckGuildBossContributionList> msgAckGuildBossContributeList = new MessageHandler<clientmsg.msgAckGuildBossContributionList>();
	/// <summary>
	/// The field is named msgAckGuildBossTeamList but holds a handler for
	/// clientmsg.NotifyGuldBossTeamList, so a search by the type's name will not find this field.
	/// </summary>
	public static MessageHandler<clientmsg.NotifyGuldBossTeamList> msgAckGuildBossTeamList = new MessageHandler<clientmsg.NotifyGuldBossTeamList>(NetProcess.Process);
	/// <summary>
	/// The field spells Creat while the type spells Create. This field and the enter and exit team
	/// fields after it are parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckCreateGuildBossTeam> msgAckCreatGuildBossTeam = new MessageHandler<clientmsg.msgAckCreateGuildBossTeam>();
	public static MessageHandler<clientmsg.msgAckEnterGuildBossTeam> msgAckEnterGuildBossTeam = new MessageHandler<clientmsg.msgAckEnterGuildBossTeam>();
	public static MessageHandler<clientmsg.msgAckExitGuildBossTeam> msgAckExitGuildBossTeam = new MessageHandler<clientmsg.msgAckExitGuildBossTeam>();
	public static MessageHandler<clientmsg.msgAckGuildBossTeamFight> msgAckGuildBossTeamFight = new MessageHandler<clientmsg.msgAckGuildBossTeamFight>(NetProcess.Process);
	/// <summary>
	/// The field begins with lowercase mst while its type begins with Mst; otherwise the names
	/// match.
	/// </summary>
	public static MessageHandler<clientmsg.MstNotifyUserGuildBossTeamFightSelfResultForShow> mstNotifyUserGuildBossTeamFightSelfResultForShow = new MessageHandler<clientmsg.MstNotifyUserGuildBossTeamFightSelfResultForShow>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyGuilldBossAward> msgNotifyGuilldBossAward = new MessageHandler<clientmsg.msgNotifyGuilldBossAward>(NetProcess.Process);
	/// <summary>
	/// msgUserForgingRes and msgAckKickGuildBossTeamMember are parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgUserForgingRes> msgUserForgingRes = new MessageHandler<clientmsg.msgUserForgingRes>();
	public static MessageHandler<clientmsg.msgAckKickGuildBossTeamMember> msgAckKickGuildBossTeamMember = new MessageHandler<clientmsg.msgAckKickGuildBossTeamMember>();
	/// <summary>
	/// The field leaves out the Be that its type name msgNotifyBeKickGuildBossTeam contains. Like
	/// the field above it, it uses the parameterless constructor.
	/// </summary>
	public static MessageHandler<clientmsg.msgNotifyBeKickGuildBossTeam> msgNotifyKickGuildBossTeam = new MessageHandler<clientmsg.msgNotifyBeKickGuildBossTeam>();
	/// <summary>
	/// The five event notify fields from here through msgNotifyCheckEvent take NetProcess.Process.
	/// Of the event fields after them, only msgAckEventGetOnlineTimeAward and
	/// msgAckUserEventJJCRank do. msgAckGetEventAward, msgAckEventSign, msgAckEventBuyFund,
	/// msgAckEventLimitBoxNum, msgAckEventGetEventBox and msgAckGetEventJJCAward are parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgNotifyEvent> msgNotifyEvent = new MessageHandler<clientmsg.msgNotifyEvent>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyAddEvent> msgNotifyAddEvent = new MessageHandler<clientmsg.msgNotifyAddEvent>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyDelEvent> msgNotifyDelEvent = new MessageHandler<clientmsg.msgNotifyDelEvent>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyModifyEvent> msgNotifyModifyEvent = new MessageHandler<clientmsg.msgNotifyModifyEvent>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyCheckEvent> msgNotifyCheckEvent = new MessageHandler<clientmsg.msgNotifyCheckEvent>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckGetEventAward> msgAckGetEventAward = new MessageHandler<clientmsg.msgAckGetEventAward>();
	public static MessageHandler<clientmsg.msgAckEventSign> msgAckEventSign = new MessageHandler<clientmsg.msgAckEventSign>();
	public static MessageHandler<clientmsg.msgAckEventBuyFund> msgAckEventBuyFund = new MessageHandler<clientmsg.msgAckEventBuyFund>();
	public static MessageHandler<clientmsg.msgAckEventGetOnlineTimeAward> msgAckEventGetOnlineTimeAward = new MessageHandler<clientmsg.msgAckEventGetOnlineTimeAward>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEventLimitBoxNum> msgAckEventLimitBoxNum = new MessageHandler<clientmsg.msgAckEventLimitBoxNum>();
	public static MessageHandler<clientmsg.msgAckEventGetEventBox> msgAckEventGetEventBox = new MessageHandler<clientmsg.msgAckEventGetEventBox>();
	public static MessageHandler<clientmsg.msgAckUserEventJJCRank> msgAckUserEventJJCRank = new MessageHandler<clientmsg.msgAckUserEventJJCRank>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckGetEventJJCAward> msgAckGetEventJJCAward = new MessageHandler<clientmsg.msgAckGetEventJJCAward>();
	/// <summary>
	/// From here to msgAckSetGuildApplyLv, only msgAckGetEventNewbieGrowAward and msgNotifyBan are
	/// parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgNotifyPay> msgNotifyPay = new MessageHandler<clientmsg.msgNotifyPay>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckNormalMonthCardAward> msgAckNormalMonthCardAward = new MessageHandler<clientmsg.msgAckNormalMonthCardAward>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyNormalMonthCardEndDay> msgNotifyNormalMonthCardEndDay = new MessageHandler<clientmsg.msgNotifyNormalMonthCardEndDay>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckGetEventNewbieGrowAward> msgAckGetEventNewbieGrowAward = new MessageHandler<clientmsg.msgAckGetEventNewbieGrowAward>();
	public static MessageHandler<clientmsg.msgAckGetVipLvAward> msgAckGetVipLvAward = new MessageHandler<clientmsg.msgAckGetVipLvAward>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyShutup> msgNotifyShutup = new MessageHandler<clientmsg.msgNotifyShutup>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgNotifyBan> msgNotifyBan = new MessageHandler<clientmsg.msgNotifyBan>();
	public static MessageHandler<clientmsg.msgAckSetGuildApplyLv> msgAckSetGuildApplyLv = new MessageHandler<clientmsg.msgAckSetGuildApplyLv>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckRaceInfo> msgAckRaceInfo = new MessageHandler<clientmsg.msgAckRaceInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckBetRace> msgAckBetRace = new MessageHandler<clientmsg.msgAckBetRace>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckPraiseTrample> msgAckPraiseTrample = new MessageHandler<clientmsg.msgAckPraiseTrample>(NetProcess.Process);
	/// <summary>
	/// msgAckGuildApplyLv is parameterless, although msgAckSetGuildApplyLv a few fields above takes
	/// NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckGuildApplyLv> msgAckGuildApplyLv = new MessageHandler<clientmsg.msgAckGuildApplyLv>();
	public static MessageHandler<clientmsg.msgFunctionalManageRes> msgFunctionalManageRes = new MessageHandler<clientmsg.msgFunctionalManageRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgPayReturnInfoRes> msgPayReturnInfoRes = new MessageHandler<clientmsg.msgPayReturnInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgtoGameNotifyPayReturn> msgtoGameNotifyPayReturn = new MessageHandler<clientmsg.msgtoGameNotifyPayReturn>(NetProcess.Process);
	/// <summary>
	/// The field is msgWorldBossBuff, without the Res suffix that its type msgWorldBossBuffRes
	/// carries.
	/// </summary>
	public static MessageHandler<clientmsg.msgWorldBossBuffRes> msgWorldBossBuff = new MessageHandler<clientmsg.msgWorldBossBuffRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckArchievementReach> msgAckArchievementReach = new MessageHandler<clientmsg.msgAckArchievementReach>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckGradeShopAward> msgAckGradeShopAward = new MessageHandler<clientmsg.msgAckGradeShopAward>(NetProcess.Process);
	/// <summary>
	/// Every field from msgAckProduceInfo through msgAckComposeInfo takes NetProcess.Process;
	/// msgAckCompose after them is parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckProduceInfo> msgAckProduceInfo = new MessageHandler<clientmsg.msgAckProduceInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckMineInfo> msgAckMineInfo = new MessageHandler<clientmsg.msgAckMineInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckBuyProduceEnergy> msgAckBuyProduceEnergy = new MessageHandler<clientmsg.msgAckBuyProduceEnergy>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckMine> msgAckMine = new MessageHandler<clientmsg.msgAckMine>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckComposeInfo> msgAckComposeInfo = new MessageHandler<clientmsg.msgAckComposeInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckCompose> msgAckCompose = new MessageHandler<clientmsg.msgAckCompose>();
	/// <summary>
	/// In the camp group, msgReqPosInfoRes and msgReqCampAllPlayRes are parameterless, and the
	/// other four take NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgCampInfoRes> msgCampInfoRes = new MessageHandler<clientmsg.msgCampInfoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCampJoinRes> msgCampJoinRes = new MessageHandler<clientmsg.msgCampJoinRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgCampMoveRes> msgCampMoveRes = new MessageHandler<clientmsg.msgCampMoveRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgReqPosInfoRes> msgReqPosInfoRes = new MessageHandler<clientmsg.msgReqPosInfoRes>();
	public static MessageHandler<clientmsg.msgReqCampAllPlayRes> msgReqCampAllPlayRes = new MessageHandler<clientmsg.msgReqCampAllPlayRes>();
	public static MessageHandler<clientmsg.msgReqCampFuhuoRes> msgReqCampFuhuoRes = new MessageHandler<clientmsg.msgReqCampFuhuoRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgReqCampActionRes> msgReqCampActionRes = new MessageHandler<clientmsg.msgReqCampActionRes>(NetProcess.Process);
	/// <summary>
	/// All seven jewel fields from here through msgAckFuseJewel use the parameterless constructor.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckEquipJewel> msgAckEquipJewel = new MessageHandler<clientmsg.msgAckEquipJewel>();
	public static MessageHandler<clientmsg.msgAckUnEquipJewel> msgAckUnEquipJewel = new MessageHandler<clientmsg.msgAckUnEquipJewel>();
	public static MessageHandler<clientmsg.msgAckStrJewel> msgAckStrJewel = new MessageHandler<clientmsg.msgAckStrJewel>();
	public static MessageHandler<clientmsg.msgAckWashJewel> msgAckWashJewel = new MessageHandler<clientmsg.msgAckWashJewel>();
	public static MessageHandler<clientmsg.msgAckSaveWashJewel> msgAckSaveWashJewel = new MessageHandler<clientmsg.msgAckSaveWashJewel>();
	public static MessageHandler<clientmsg.msgAckRecoinJewel> msgAckRecoinJewel = new MessageHandler<clientmsg.msgAckRecoinJewel>();
	public static MessageHandler<clientmsg.msgAckFuseJewel> msgAckFuseJewel = new MessageHandler<clientmsg.msgAckFuseJewel>();
	/// <summary>
	/// The two activity info fields take NetProcess.Process; msgAckBuyPartyFund and
	/// msgAckGetNewActivityAward after them are parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgNotifySingleNewActivityInfo> msgNotifySingleNewActivityInfo = new MessageHandler<clientmsg.msgNotifySingleNewActivityInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckNewActivityInfo> msgAckNewActivityInfo = new MessageHandler<clientmsg.msgAckNewActivityInfo>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckBuyPartyFund> msgAckBuyPartyFund = new MessageHandler<clientmsg.msgAckBuyPartyFund>();
	public static MessageHandler<clientmsg.msgAckGetNewActivityAward> msgAckGetNewActivityAward = new MessageHandler<clientmsg.msgAckGetNewActivityAward>();
	public static MessageHandler<clientmsg.msgWexinRes> msgWexinRes = new MessageHandler<clientmsg.msgWexinRes>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckGuildBossTeamNum> msgAckGuildBossTeamNum = new MessageHandler<clientmsg.msgAckGuildBossTeamNum>(NetProcess.Process);
	/// <summary>
	/// msgAckGuildImpeach and msgAckSendHttps are parameterless; msgNotifyGuildImpeach between them
	/// takes NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckGuildImpeach> msgAckGuildImpeach = new MessageHandler<clientmsg.msgAckGuildImpeach>();
	public static MessageHandler<clientmsg.msgNotifyGuildImpeach> msgNotifyGuildImpeach = new MessageHandler<clientmsg.msgNotifyGuildImpeach>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckSendHttps> msgAckSendHttps = new MessageHandler<clientmsg.msgAckSendHttps>();
	/// <summary>
	/// The six engagement fields from here through msgAckEngagementChangeData all take
	/// NetProcess.Process.
	/// </summary>
	public static MessageHandler<clientmsg.msgNotifyEngagement> msgNotifyEngagement = new MessageHandler<clientmsg.msgNotifyEngagement>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEngagementHelp> msgAckEngagementHelp = new MessageHandler<clientmsg.msgAckEngagementHelp>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEngagementData> msgAckEngagementData = new MessageHandler<clientmsg.msgAckEngagementData>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEngagementFight> msgAckEngagementFight = new MessageHandler<clientmsg.msgAckEngagementFight>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEngagementFightEnd> msgAckEngagementFightEnd = new MessageHandler<clientmsg.msgAckEngagementFightEnd>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckEngagementChangeData> msgAckEngagementChangeData = new MessageHandler<clientmsg.msgAckEngagementChangeData>(NetProcess.Process);
	/// <summary>
	/// The four relic fields from here through msgAckEquipRelic all use the parameterless
	/// constructor.
	/// </summary>
	public static MessageHandler<clientmsg.msgAckCompoundRelic> msgAckCompoundRelic = new MessageHandler<clientmsg.msgAckCompoundRelic>();
	public static MessageHandler<clientmsg.msgAckStrRelic> msgAckStrRelic = new MessageHandler<clientmsg.msgAckStrRelic>();
	public static MessageHandler<clientmsg.msgAckUnEquipRelic> msgAckUnEquipRelic = new MessageHandler<clientmsg.msgAckUnEquipRelic>();
	public static MessageHandler<clientmsg.msgAckEquipRelic> msgAckEquipRelic = new MessageHandler<clientmsg.msgAckEquipRelic>();
	/// <summary>
	/// msgWaiGuaNotify and the two challenge fields after it take NetProcess.Process;
	/// msgAckChallengeOrderInfo is parameterless.
	/// </summary>
	public static MessageHandler<clientmsg.msgWaiGuaNotify> msgWaiGuaNotify = new MessageHandler<clientmsg.msgWaiGuaNotify>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckChallengeSubtype> msgAckChallengeSubtype = new MessageHandler<clientmsg.msgAckChallengeSubtype>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckChallengeSelfRank> msgAckChallengeSelfRank = new MessageHandler<clientmsg.msgAckChallengeSelfRank>(NetProcess.Process);
	public static MessageHandler<clientmsg.msgAckChallengeOrderInfo> msgAckChallengeOrderInfo = new MessageHandler<clientmsg.msgAckChallengeOrderInfo>();
	/// <summary>
	/// This is the last handler field. The class has no static constructor, so the runtime
	/// initializes all static fields, this one included, before any of them is first accessed. A
	/// field added after this one is therefore also created before Register or Dispatch reads
	/// s_Handlers.
	/// </summary>
	public static MessageHandler<clientmsg.msgChangeNameRes> msgChangeNameRes = new MessageHandler<clientmsg.msgChangeNameRes>(NetProcess.Process);
	/// <summary>
	/// Stores a handler under the key it reports about itself. Nothing here checks the handler or
	/// its key first, so every failure surfaces from the calls inside.
	/// </summary>
	public static void Register(IMessageHandler handler)
	{
		// MessageKey() is called first, so a null handler throws NullReferenceException before
		// anything is stored. Dictionary.Add throws ArgumentException if the key is already
		// present, so a second registration with the same key fails and the first handler stays. A
		// null key throws ArgumentNullException.
		MessageDispatcher.s_Handlers.Add(handler.MessageKey(), handler);
	}
	/// <summary>
	/// Handles one received message: msg selects the handler and char_message is its payload. Any
	/// exception from HideLoading, the lookup or the handler's Process call propagates to the
	/// caller, because nothing here catches it.
	/// </summary>
	public static void Dispatch(string msg, System.IO.Stream char_message)
	{
		// Runs before the lookup, so the loading state for msg is hidden for registered and
		// unregistered keys alike. Placed after the early return, it would run only for
		// unregistered keys.
		SceneCommon.Instance.HideLoading(msg);
		IMessageHandler messageHandler;
		// The default string comparer makes the match exact and case-sensitive, so a key that
		// differs from the registered one only in letter case takes the warning path. A null msg
		// throws ArgumentNullException here, after HideLoading has already been called with it.
		if (MessageDispatcher.s_Handlers.TryGetValue(msg, out messageHandler))
		{
			// The handler receives the stream at whatever position the caller left it. Dispatch
			// neither rewinds nor disposes it, so the stream stays the caller's to manage.
			messageHandler.Process(char_message);
			// Returning here keeps a handled message from falling through to the
			// unregistered-message warning.
			return;
		}
		// Logged only when no handler is registered for msg. The text reads "unregistered
		// message", followed by the key and the stream length. Stream.Length throws
		// NotSupportedException on a stream that cannot seek, so this path expects the caller to
		// pass a seekable stream such as a MemoryStream.
		UnityEngine.Debug.LogWarning("未注册消息：" + msg + "SerializedSize = " + char_message.Length);
	}
}
