/*
 * Declares the numeric codes that client and server share in messages: award results, formation,
 * ranking order, owner kind, skill kind, instance kind, event kind, item action, material kind,
 * order database action, rank movement and reward source. Each enum is tagged for both
 * protobuf-net and System.Xml.Serialization, so one type can travel either as a protobuf varint or
 * as XML text. On the protobuf side the ProtoEnum Value is what gets written, and on the XML side
 * the XmlEnum string is what gets written. In every member here both of these match the C#
 * identifier and its number. The file holds no methods and no state, only closed value sets.
 */
using UnityEngine;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Outcome of an award-code request. Value 0 is the one success code, and 1 to 6 each name a
	/// separate refusal, so a check against eResult_Succ is enough to tell success from failure.
	/// The names in the attributes are plain strings, so renaming the C# type or a member does not
	/// change what is serialized unless the attribute text is edited as well. Changing a ProtoEnum
	/// Value does change the protobuf encoding.
	/// </summary>
	[XmlTypeAttribute(TypeName = "ECodeAwardResult")]
	[ProtoContractAttribute(Name = "ECodeAwardResult")]
	public enum ECodeAwardResult
	{
		/// <summary>
		/// Zero is also the C# default, so an unset result field of this type reads as success.
		/// </summary>
		[XmlEnum("eResult_Succ")]
		[ProtoEnum(Name = "eResult_Succ", Value = 0)]
		eResult_Succ = 0, 
		[XmlEnum("eResult_Error_Invalid")]
		[ProtoEnum(Name = "eResult_Error_Invalid", Value = 1)]
		eResult_Error_Invalid = 1, 
		[XmlEnum("eResult_Error_TimeLimit")]
		[ProtoEnum(Name = "eResult_Error_TimeLimit", Value = 2)]
		eResult_Error_TimeLimit = 2, 
		[XmlEnum("eResult_Error_CountLimit")]
		[ProtoEnum(Name = "eResult_Error_CountLimit", Value = 3)]
		eResult_Error_CountLimit = 3, 
		[XmlEnum("eResult_Error_SystemError")]
		[ProtoEnum(Name = "eResult_Error_SystemError", Value = 4)]
		eResult_Error_SystemError = 4, 
		[XmlEnum("eResult_Error_ReqTooFast")]
		[ProtoEnum(Name = "eResult_Error_ReqTooFast", Value = 5)]
		eResult_Error_ReqTooFast = 5, 
		[XmlEnum("eResult_Error_TypeLimit")]
		[ProtoEnum(Name = "eResult_Error_TypeLimit", Value = 6)]
		eResult_Error_TypeLimit = 6, 
	}
	

	/// <summary>
	/// Selects which saved lineup a message refers to. The values run from 0 to 2 with no gaps.
	/// </summary>
	[ProtoContractAttribute(Name = "EFormationType")]
	[XmlTypeAttribute(TypeName = "EFormationType")]
	public enum EFormationType
	{
		/// <summary>
		/// Being 0, PVE is what an unset field of this type holds.
		/// </summary>
		[XmlEnum("eFormationType_PVE")]
		[ProtoEnum(Name = "eFormationType_PVE", Value = 0)]
		eFormationType_PVE = 0, // PVE间的阵容
		[XmlEnum("eFormationType_PVPOne")]
		[ProtoEnum(Name = "eFormationType_PVPOne", Value = 1)]
		eFormationType_PVPOne = 1, //单人PVP阵容
		[XmlEnum("eFormationType_PVPFive")]
		[ProtoEnum(Name = "eFormationType_PVPFive", Value = 2)]
		eFormationType_PVPFive = 2, //5人PVP阵容
	}
	

	/// <summary>
	/// Sort key for a ranking list. Numbering starts at 1, so the C# default value 0 of a field of
	/// this type matches none of the three members, and a switch over it falls to its default
	/// branch for that value.
	/// </summary>
	[ProtoContractAttribute(Name = "EOrderType")]
	[XmlTypeAttribute(TypeName = "EOrderType")]
	public enum EOrderType
	{
		[XmlEnum("eOrderType_Power")]
		[ProtoEnum(Name = "eOrderType_Power", Value = 1)]
		eOrderType_Power = 1, 
		[XmlEnum("eOrderType_Star")]
		[ProtoEnum(Name = "eOrderType_Star", Value = 2)]
		eOrderType_Star = 2, 
		[XmlEnum("eOrderType_Guild")]
		[ProtoEnum(Name = "eOrderType_Guild", Value = 3)]
		eOrderType_Guild = 3, 
	}
	

	/// <summary>
	/// Kind of owner, player or guild. Like EOrderType it starts at 1, so 0 again names no member.
	/// </summary>
	[XmlTypeAttribute(TypeName = "EParentType")]
	[ProtoContractAttribute(Name = "EParentType")]
	public enum EParentType
	{
		[XmlEnum("eParentType_Player")]
		[ProtoEnum(Name = "eParentType_Player", Value = 1)]
		eParentType_Player = 1, 
		[XmlEnum("eParentType_Guild")]
		[ProtoEnum(Name = "eParentType_Guild", Value = 2)]
		eParentType_Guild = 2, 
	}
	

	/// <summary>
	/// Classifies a skill in combat messages. The values 0 to 6 are contiguous, and each skill
	/// family gets its own number rather than a combination of bits, because the enum carries no
	/// Flags attribute.
	/// </summary>
	[ProtoContractAttribute(Name = "ESkillAttackType")]
	[XmlTypeAttribute(TypeName = "ESkillAttackType")]
	public enum ESkillAttackType
	{
		[XmlEnum("eSkillAttackType_NormalAttack")]
		[ProtoEnum(Name = "eSkillAttackType_NormalAttack", Value = 0)]
		eSkillAttackType_NormalAttack = 0, //普通攻击
		[XmlEnum("eSkillAttackType_NormalSkill")]
		[ProtoEnum(Name = "eSkillAttackType_NormalSkill", Value = 1)]
		eSkillAttackType_NormalSkill = 1, //无消耗的普通技能
		[XmlEnum("eSkillAttackType_AoyiSkill")]
		[ProtoEnum(Name = "eSkillAttackType_AoyiSkill", Value = 2)]
		eSkillAttackType_AoyiSkill = 2,
		[XmlEnum("eSkillAttackType_ChgJobSkill")]
		[ProtoEnum(Name = "eSkillAttackType_ChgJobSkill", Value = 3)]
		eSkillAttackType_ChgJobSkill = 3,
		[XmlEnum("eSkillAttackType_GeniusSkill")]
		[ProtoEnum(Name = "eSkillAttackType_GeniusSkill", Value = 4)]
		eSkillAttackType_GeniusSkill = 4,
		[XmlEnum("eSkillAttackType_PassivitySkill")]
		[ProtoEnum(Name = "eSkillAttackType_PassivitySkill", Value = 5)]
		eSkillAttackType_PassivitySkill = 5,
		/// <summary>
		/// BossAoyi is the highest value, 6, and is a separate code from the ordinary Aoyi value 2.
		/// </summary>
		[XmlEnum("eSkillAttackType_BossAoyiSkill")]
		[ProtoEnum(Name = "eSkillAttackType_BossAoyiSkill", Value = 6)]
		eSkillAttackType_BossAoyiSkill = 6, // BOSS精灵绝技     
	}
	

	/// <summary>
	/// Instance kind. The numbering skips 6: Activity is 5 and Encounter is 7. There are 12 members
	/// but the highest value is 12, so an array indexed directly by this enum needs 13 slots, one
	/// of them for the unused 6.
	/// </summary>
	[XmlTypeAttribute(TypeName = "EctypeType")]
	[ProtoContractAttribute(Name = "EctypeType")]
	public enum EctypeType
	{
		[XmlEnum("EctypeType_Normal")]
		[ProtoEnum(Name = "EctypeType_Normal", Value = 0)]
		EctypeType_Normal = 0, // 普通副本
		[XmlEnum("EctypeType_Elite")]
		[ProtoEnum(Name = "EctypeType_Elite", Value = 1)]
		EctypeType_Elite = 1, // 精英副本
		[XmlEnum("EctypeType_Team")]
		[ProtoEnum(Name = "EctypeType_Team", Value = 2)]
		EctypeType_Team = 2, // 组队副本
		[XmlEnum("EctypeType_Tower")]
		[ProtoEnum(Name = "EctypeType_Tower", Value = 3)]
		EctypeType_Tower = 3, // 爬塔副本
		[XmlEnum("EctypeType_MainCity")]
		[ProtoEnum(Name = "EctypeType_MainCity", Value = 4)]
		EctypeType_MainCity = 4, // 新手副本
		[XmlEnum("EctypeType_Activity")]
		[ProtoEnum(Name = "EctypeType_Activity", Value = 5)]
		EctypeType_Activity = 5, // 活动副本
		/// <summary>
		/// Encounter is 7, not 6. The gap after Activity means consecutive members do not always
		/// differ by one.
		/// </summary>
		[XmlEnum("EctypeType_Encounter")]
		[ProtoEnum(Name = "EctypeType_Encounter", Value = 7)]
		EctypeType_Encounter = 7, // 奇遇副本
		[XmlEnum("EctypeType_TowerPlayer")]
		[ProtoEnum(Name = "EctypeType_TowerPlayer", Value = 8)]
		EctypeType_TowerPlayer = 8, // 爬塔玩家
		[XmlEnum("EctypeType_GuildBoss")]
		[ProtoEnum(Name = "EctypeType_GuildBoss", Value = 9)]
		EctypeType_GuildBoss = 9, // 公会副本
		[XmlEnum("EctypeType_TeamTZ")]
		[ProtoEnum(Name = "EctypeType_TeamTZ", Value = 10)]
		EctypeType_TeamTZ = 10, // 组队过图
		[XmlEnum("EctypeType_Engagement")]
		[ProtoEnum(Name = "EctypeType_Engagement", Value = 11)]
		EctypeType_Engagement = 11, // 我要订婚副本
		[XmlEnum("EctypeType_Challenge")]
		[ProtoEnum(Name = "EctypeType_Challenge", Value = 12)]
		EctypeType_Challenge = 12, // 挑战副本
	}
	

	/// <summary>
	/// Kind of timed event or activity. Begin (-1) and End (49) are bounds, not events. The real
	/// kinds are exactly the values strictly between them, 0 to 48, which makes 49 in all. As the
	/// comment on End says, a new kind takes End's current number, 49, and End then moves to 50.
	/// This keeps the range contiguous for a walk from Begin+1 up to End-1.
	/// </summary>
	[XmlTypeAttribute(TypeName = "EventType")]
	[ProtoContractAttribute(Name = "EventType")]
	public enum EventType
	{
		/// <summary>
		/// Begin is the only negative value in the file. Protobuf encodes a negative int32 enum as
		/// a ten-byte varint, whereas the values 0 to 49 here each fit in one byte.
		/// </summary>
		[XmlEnum("EventType_Begin")]
		[ProtoEnum(Name = "EventType_Begin", Value = -1)]
		EventType_Begin = -1, 
		/// <summary>
		/// Login is the first real kind, directly after Begin, so Begin+1 lands on it.
		/// </summary>
		[XmlEnum("EventType_Login")]
		[ProtoEnum(Name = "EventType_Login", Value = 0)]
		EventType_Login = 0, 
		[XmlEnum("EventType_Level")]
		[ProtoEnum(Name = "EventType_Level", Value = 1)]
		EventType_Level = 1, 
		[XmlEnum("EventType_JJCRank")]
		[ProtoEnum(Name = "EventType_JJCRank", Value = 2)]
		EventType_JJCRank = 2, 
		[XmlEnum("EventType_NewbiePrivilege")]
		[ProtoEnum(Name = "EventType_NewbiePrivilege", Value = 3)]
		EventType_NewbiePrivilege = 3, 
		[XmlEnum("EventType_NewbieGrow")]
		[ProtoEnum(Name = "EventType_NewbieGrow", Value = 4)]
		EventType_NewbieGrow = 4, 
		[XmlEnum("EventType_Fund")]
		[ProtoEnum(Name = "EventType_Fund", Value = 5)]
		EventType_Fund = 5, 
		[XmlEnum("EventType_MonthSign")]
		[ProtoEnum(Name = "EventType_MonthSign", Value = 6)]
		EventType_MonthSign = 6, 
		[XmlEnum("EventType_OnlineTime")]
		[ProtoEnum(Name = "EventType_OnlineTime", Value = 7)]
		EventType_OnlineTime = 7, 
		[XmlEnum("EventType_GrowPay")]
		[ProtoEnum(Name = "EventType_GrowPay", Value = 8)]
		EventType_GrowPay = 8, 
		[XmlEnum("EventType_MonthLuxurySign")]
		[ProtoEnum(Name = "EventType_MonthLuxurySign", Value = 9)]
		EventType_MonthLuxurySign = 9, 
		[XmlEnum("EventType_DaySinglePay")]
		[ProtoEnum(Name = "EventType_DaySinglePay", Value = 10)]
		EventType_DaySinglePay = 10, 
		[XmlEnum("EventType_TotalPay")]
		[ProtoEnum(Name = "EventType_TotalPay", Value = 11)]
		EventType_TotalPay = 11, 
		[XmlEnum("EventType_FirstPay")]
		[ProtoEnum(Name = "EventType_FirstPay", Value = 12)]
		EventType_FirstPay = 12, 
		[XmlEnum("EventType_TotalCostDiamond")]
		[ProtoEnum(Name = "EventType_TotalCostDiamond", Value = 13)]
		EventType_TotalCostDiamond = 13, 
		[XmlEnum("EventType_LimitBox")]
		[ProtoEnum(Name = "EventType_LimitBox", Value = 14)]
		EventType_LimitBox = 14, 
		[XmlEnum("EventType_HitGoldDouble")]
		[ProtoEnum(Name = "EventType_HitGoldDouble", Value = 15)]
		EventType_HitGoldDouble = 15, 
		[XmlEnum("EventType_LuckyGirl")]
		[ProtoEnum(Name = "EventType_LuckyGirl", Value = 16)]
		EventType_LuckyGirl = 16, 
		[XmlEnum("EventType_FeedBackAction")]
		[ProtoEnum(Name = "EventType_FeedBackAction", Value = 17)]
		EventType_FeedBackAction = 17, 
		[XmlEnum("EventType_ActivityEctypeEnterDouble")]
		[ProtoEnum(Name = "EventType_ActivityEctypeEnterDouble", Value = 18)]
		EventType_ActivityEctypeEnterDouble = 18, 
		[XmlEnum("EventType_WinGirl")]
		[ProtoEnum(Name = "EventType_WinGirl", Value = 19)]
		EventType_WinGirl = 19, 
		[XmlEnum("EventType_TotalLogin")]
		[ProtoEnum(Name = "EventType_TotalLogin", Value = 20)]
		EventType_TotalLogin = 20, 
		[XmlEnum("EventType_ActionBuyCountAdd")]
		[ProtoEnum(Name = "EventType_ActionBuyCountAdd", Value = 21)]
		EventType_ActionBuyCountAdd = 21,
		/// <summary>
		/// Values 22 to 24 are three independent codes. Enabling drop doubling for two instance
		/// kinds means sending two separate values, not a combined one.
		/// </summary>
		[XmlEnum("EventType_NormalEctypeDropDouble")]
		[ProtoEnum(Name = "EventType_NormalEctypeDropDouble", Value = 22)]
		EventType_NormalEctypeDropDouble = 22,
		[XmlEnum("EventType_EliteEctypeDropDouble")]
		[ProtoEnum(Name = "EventType_EliteEctypeDropDouble", Value = 23)]
		EventType_EliteEctypeDropDouble = 23,
		[XmlEnum("EventType_ActivityEctypeDropDouble")]
		[ProtoEnum(Name = "EventType_ActivityEctypeDropDouble", Value = 24)]
		EventType_ActivityEctypeDropDouble = 24,
		[XmlEnum("EventType_ActivityEctypeAllOpen")]
		[ProtoEnum(Name = "EventType_ActivityEctypeAllOpen", Value = 25)]
		EventType_ActivityEctypeAllOpen = 25,
        [XmlEnum("EventType_LuckyGirl2")]
        [ProtoEnum(Name = "EventType_LuckyGirl2", Value = 26)]
        EventType_LuckyGirl2 = 26, 
        /// <summary>
        /// The identifier and both serialized names keep the capital Y exactly as written.
        /// XmlSerializer matches enum names by exact string, so XML text for this value must use
        /// that spelling.
        /// </summary>
        [XmlEnum("EventTYpe_LimitBoxFree")]
        [ProtoEnum(Name = "EventTYpe_LimitBoxFree", Value = 27)]
        EventTYpe_LimitBoxFree = 27, 
		[XmlEnum("EventType_JJCPowerRank")]
		[ProtoEnum(Name = "EventType_JJCPowerRank", Value = 28)]
		EventType_JJCPowerRank = 28,
		[XmlEnum("EventType_CostDiamond")]
		[ProtoEnum(Name = "EventType_CostDiamond", Value = 29)]
		EventType_CostDiamond = 29,
		[XmlEnum("EventType_NormalInstancePass")]
		[ProtoEnum(Name = "EventType_NormalInstancePass", Value = 30)]
		EventType_NormalInstancePass = 30,
		[XmlEnum("EventType_TeamLevel")]
		[ProtoEnum(Name = "EventType_TeamLevel", Value = 31)]
		EventType_TeamLevel = 31,
		[XmlEnum("EventType_LYGActive")]
		[ProtoEnum(Name = "EventType_LYGActive", Value = 32)]
		EventType_LYGActive = 32,
		[XmlEnum("EventType_CumulativeLogin")]
		[ProtoEnum(Name = "EventType_CumulativeLogin", Value = 33)]
		EventType_CumulativeLogin = 33,
		[XmlEnum("EventType_CountLoginDay")]
		[ProtoEnum(Name = "EventType_CountLoginDay", Value = 34)]
		EventType_CountLoginDay = 34,
		[XmlEnum("EventType_LevelUnLock")]
		[ProtoEnum(Name = "EventType_LevelUnLock", Value = 35)]
		EventType_LevelUnLock = 35,
		[XmlEnum("EventType_HuntRewardProb")]
		[ProtoEnum(Name = "EventType_HuntRewardProb", Value = 36)]
		EventType_HuntRewardProb = 36,
		[XmlEnum("EventType_SamurdCarnivalCount")]
		[ProtoEnum(Name = "EventType_SamurdCarnivalCount", Value = 37)]
		EventType_SamurdCarnivalCount = 37,
		[XmlEnum("EventType_TXDouble")]
		[ProtoEnum(Name = "EventType_TXDouble", Value = 38)]
		EventType_TXDouble = 38,
		[XmlEnum("EventType_HuntCount")]
		[ProtoEnum(Name = "EventType_HuntCount", Value = 39)]
		EventType_HuntCount = 39,
		[XmlEnum("EventType_SamuraiCarnivalCashCost")]
		[ProtoEnum(Name = "EventType_SamuraiCarnivalCashCost", Value = 40)]
		EventType_SamuraiCarnivalCashCost = 40,
		[XmlEnum("EventType_GembankRefreshCount")]
		[ProtoEnum(Name = "EventType_GembankRefreshCount", Value = 41)]
		EventType_GembankRefreshCount = 41,
		[XmlEnum("EventType_TaixuCount")]
		[ProtoEnum(Name = "EventType_TaixuCount", Value = 42)]
		EventType_TaixuCount = 42,
		[XmlEnum("EventType_GembankPurchase")]
		[ProtoEnum(Name = "EventType_GembankPurchase", Value = 43)]
		EventType_GembankPurchase = 43,
		[XmlEnum("EventType_BuyGemBankGiftType")]
		[ProtoEnum(Name = "EventType_BuyGemBankGiftType", Value = 44)]
		EventType_BuyGemBankGiftType = 44,
		[XmlEnum("EventType_CumulativeNonRacial")]
		[ProtoEnum(Name = "EventType_CumulativeNonRacial", Value = 45)]
		EventType_CumulativeNonRacial = 45,
		[XmlEnum("EventType_VipFuyou")]
		[ProtoEnum(Name = "EventType_VipFuyou", Value = 46)]
		EventType_VipFuyou = 46,
		[XmlEnum("EventType_CumulativeDayDiamondRecruit")]
		[ProtoEnum(Name = "EventType_CumulativeDayDiamondRecruit", Value = 47)]
		EventType_CumulativeDayDiamondRecruit = 47,
		/// <summary>
		/// NotUse still lies inside the Begin to End range, so a walk over that range visits it
		/// like any other kind.
		/// </summary>
		[XmlEnum("EventType_NotUse")]
		[ProtoEnum(Name = "EventType_NotUse", Value = 48)]
		EventType_NotUse = 48,
		[XmlEnum("EventType_End")]
		[ProtoEnum(Name = "EventType_End", Value = 49)]
		EventType_End = 49, // 如果增加类型时，把结束类型向后移动
	}
	

	/// <summary>
	/// Action applied to an item in a use request, numbered from 1, so 0 names no member. The
	/// OneKey members 10 to 12 are separate codes from the single-step forms they pair with (GROWTH
	/// 9, FM 5, SYNTHETIC 8). They are not flags combined with those forms.
	/// </summary>
	[XmlTypeAttribute(TypeName = "ItemUseType")]
	[ProtoContractAttribute(Name = "ItemUseType")]
	public enum ItemUseType
	{
		[XmlEnum("ItemUseType_USE")]
		[ProtoEnum(Name = "ItemUseType_USE", Value = 1)]
		ItemUseType_USE = 1, 
		[XmlEnum("ItemUseType_SELL")]
		[ProtoEnum(Name = "ItemUseType_SELL", Value = 2)]
		ItemUseType_SELL = 2, 
		[XmlEnum("ItemUseType_EQUIP")]
		[ProtoEnum(Name = "ItemUseType_EQUIP", Value = 3)]
		ItemUseType_EQUIP = 3, 
		[XmlEnum("ItemUseType_FENJIE")]
		[ProtoEnum(Name = "ItemUseType_FENJIE", Value = 4)]
		ItemUseType_FENJIE = 4, 
		[XmlEnum("ItemUseType_FM")]
		[ProtoEnum(Name = "ItemUseType_FM", Value = 5)]
		ItemUseType_FM = 5, 
		[XmlEnum("ItemUseType_TAKEOFF")]
		[ProtoEnum(Name = "ItemUseType_TAKEOFF", Value = 6)]
		ItemUseType_TAKEOFF = 6, 
		[XmlEnum("ItemUseType_FOOD")]
		[ProtoEnum(Name = "ItemUseType_FOOD", Value = 7)]
		ItemUseType_FOOD = 7, //精灵进食
		[XmlEnum("ItemUseType_SYNTHETIC")]
		[ProtoEnum(Name = "ItemUseType_SYNTHETIC", Value = 8)]
		ItemUseType_SYNTHETIC = 8, //装备打造
		[XmlEnum("ItemUseType_GROWTH")]
		[ProtoEnum(Name = "ItemUseType_GROWTH", Value = 9)]
		ItemUseType_GROWTH = 9, //装备成长
		/// <summary>
		/// GROWTH_OneKey is 10 while GROWTH is 9. Telling the two apart takes an exact comparison,
		/// not a range test.
		/// </summary>
		[XmlEnum("ItemUseType_GROWTH_OneKey")]
		[ProtoEnum(Name = "ItemUseType_GROWTH_OneKey", Value = 10)]
		ItemUseType_GROWTH_OneKey = 10, //装备成长(一键成长)
		[XmlEnum("ItemUseType_FM_OneKey")]
		[ProtoEnum(Name = "ItemUseType_FM_OneKey", Value = 11)]
		ItemUseType_FM_OneKey = 11, //精灵魔方(一键使用)
		[XmlEnum("ItemUseType_SYNTHETIC_OneKey")]
		[ProtoEnum(Name = "ItemUseType_SYNTHETIC_OneKey", Value = 12)]
		ItemUseType_SYNTHETIC_OneKey = 12, //装备打造(一键合成) 
	}
	

	/// <summary>
	/// Category of a material item. Because 0 is an explicit NONE, the default value of an unset
	/// field reads as having no category rather than as a real one. Values 1 to 11 are contiguous.
	/// </summary>
	[XmlTypeAttribute(TypeName = "MaterialType")]
	[ProtoContractAttribute(Name = "MaterialType")]
	public enum MaterialType
	{
		[XmlEnum("MaterialType_NONE")]
		[ProtoEnum(Name = "MaterialType_NONE", Value = 0)]
		MaterialType_NONE = 0, 
		[XmlEnum("MaterialType_FM")]
		[ProtoEnum(Name = "MaterialType_FM", Value = 1)]
		MaterialType_FM = 1, //精灵魔方
		[XmlEnum("MaterialType_STR")]
		[ProtoEnum(Name = "MaterialType_STR", Value = 2)]
		MaterialType_STR = 2, //强化石
		[XmlEnum("MaterialType_STAR")]
		[ProtoEnum(Name = "MaterialType_STAR", Value = 3)]
		MaterialType_STAR = 3, //升星石    
		[XmlEnum("MaterialType_FOOD")]
		[ProtoEnum(Name = "MaterialType_FOOD", Value = 4)]
		MaterialType_FOOD = 4, //食物
		[XmlEnum("MaterialType_SWEEP")]
		[ProtoEnum(Name = "MaterialType_SWEEP", Value = 5)]
		MaterialType_SWEEP = 5, //扫荡卷
		[XmlEnum("MaterialType_SOUL")]
		[ProtoEnum(Name = "MaterialType_SOUL", Value = 6)]
		MaterialType_SOUL = 6, //灵魂石
		[XmlEnum("MaterialType_TALENTMATERIAL")]
		[ProtoEnum(Name = "MaterialType_TALENTMATERIAL", Value = 7)]
		MaterialType_TALENTMATERIAL = 7, //精灵天赋
		[XmlEnum("MaterialType_CARDPIECES")]
		[ProtoEnum(Name = "MaterialType_CARDPIECES", Value = 8)]
		MaterialType_CARDPIECES = 8, //精灵能力碎片
		[XmlEnum("MaterialType_TenDrawDiamondCard")]
		[ProtoEnum(Name = "MaterialType_TenDrawDiamondCard", Value = 9)]
		MaterialType_TenDrawDiamondCard = 9, //十连抽钻石令牌
		[XmlEnum("MaterialType_MasterCardPieces")]
		[ProtoEnum(Name = "MaterialType_MasterCardPieces", Value = 10)]
		MaterialType_MasterCardPieces = 10, //精灵大师能力碎片
		/// <summary>
		/// The one-draw token is 11, after the ten-draw token at 9, so ordering by value does not
		/// follow the number of draws.
		/// </summary>
		[XmlEnum("MaterialType_OneDrawDiamondCard")]
		[ProtoEnum(Name = "MaterialType_OneDrawDiamondCard", Value = 11)]
		MaterialType_OneDrawDiamondCard = 11, //单抽钻石令牌
	}
	

	/// <summary>
	/// Database action for an order record: None, then Insert, Update and Delete as 1 to 3. With
	/// None at 0, an unset field of this type requests no action.
	/// </summary>
	[ProtoContractAttribute(Name = "OrderProcDBType")]
	[XmlTypeAttribute(TypeName = "OrderProcDBType")]
	public enum OrderProcDBType
	{
		[XmlEnum("enumOrderDB_None")]
		[ProtoEnum(Name = "enumOrderDB_None", Value = 0)]
		enumOrderDB_None = 0, 
		[XmlEnum("enumOrderDB_Insert")]
		[ProtoEnum(Name = "enumOrderDB_Insert", Value = 1)]
		enumOrderDB_Insert = 1, 
		[XmlEnum("enumOrderDB_Update")]
		[ProtoEnum(Name = "enumOrderDB_Update", Value = 2)]
		enumOrderDB_Update = 2, 
		[XmlEnum("enumOrderDB_Delete")]
		[ProtoEnum(Name = "enumOrderDB_Delete", Value = 3)]
		enumOrderDB_Delete = 3, 
	}
	

	/// <summary>
	/// Direction of a PVP rank change: 0 for none, 1 for up and 2 for down. The value records
	/// direction only, not how far the rank moved.
	/// </summary>
	[ProtoContractAttribute(Name = "PVPUpOrDown")]
	[XmlTypeAttribute(TypeName = "PVPUpOrDown")]
	public enum PVPUpOrDown
	{
		[XmlEnum("enumPVPUpOrDown_None")]
		[ProtoEnum(Name = "enumPVPUpOrDown_None", Value = 0)]
		enumPVPUpOrDown_None = 0,
		[XmlEnum("enumPVPUpOrDown_UP")]
		[ProtoEnum(Name = "enumPVPUpOrDown_UP", Value = 1)]
		enumPVPUpOrDown_UP = 1,
		[XmlEnum("enumPVPUpOrDown_DOWN")]
		[ProtoEnum(Name = "enumPVPUpOrDown_DOWN", Value = 2)]
		enumPVPUpOrDown_DOWN = 2,
	}
	

	/// <summary>
	/// Source that produced an item or reward. 0 means NONE and 1 to 25 are contiguous, so each
	/// grant can carry exactly one origin code. A new source would follow at 26.
	/// </summary>
	[ProtoContractAttribute(Name = "ProductionType")]
	[XmlTypeAttribute(TypeName = "ProductionType")]
	public enum ProductionType
	{
		[XmlEnum("ProductionType_NONE")]
		[ProtoEnum(Name = "ProductionType_NONE", Value = 0)]
		ProductionType_NONE = 0, 
		[XmlEnum("ProductionType_FUBEN")]
		[ProtoEnum(Name = "ProductionType_FUBEN", Value = 1)]
		ProductionType_FUBEN = 1, 
		[XmlEnum("ProductionType_TASK")]
		[ProtoEnum(Name = "ProductionType_TASK", Value = 2)]
		ProductionType_TASK = 2,
		[XmlEnum("ProductionType_SHOP")]
		[ProtoEnum(Name = "ProductionType_SHOP", Value = 3)]
		ProductionType_SHOP = 3, 
		[XmlEnum("ProductionType_PAY")]
		[ProtoEnum(Name = "ProductionType_PAY", Value = 4)]
		ProductionType_PAY = 4, 
		[XmlEnum("ProductionType_SPOTGOLD")]
		[ProtoEnum(Name = "ProductionType_SPOTGOLD", Value = 5)]
		ProductionType_SPOTGOLD = 5, 
		[XmlEnum("ProductionType_JJC")]
		[ProtoEnum(Name = "ProductionType_JJC", Value = 6)]
		ProductionType_JJC = 6, 
		[XmlEnum("ProductionType_JJCMAIL")]
		[ProtoEnum(Name = "ProductionType_JJCMAIL", Value = 7)]
		ProductionType_JJCMAIL = 7, 
		[XmlEnum("ProductionType_TOWER")]
		[ProtoEnum(Name = "ProductionType_TOWER", Value = 8)]
		ProductionType_TOWER = 8, 
		[XmlEnum("ProductionType_PET")]
		[ProtoEnum(Name = "ProductionType_PET", Value = 9)]
		ProductionType_PET = 9, 
		[XmlEnum("ProductionType_HURT")]
		[ProtoEnum(Name = "ProductionType_HURT", Value = 10)]
		ProductionType_HURT = 10, 
		[XmlEnum("ProductionType_BOSS")]
		[ProtoEnum(Name = "ProductionType_BOSS", Value = 11)]
		ProductionType_BOSS = 11, 
		/// <summary>
		/// The ordinary month card (12) and the senior month card (13) are separate sources rather
		/// than one source with a tier field.
		/// </summary>
		[XmlEnum("ProductionType_COMMON_MONTHCARD")]
		[ProtoEnum(Name = "ProductionType_COMMON_MONTHCARD", Value = 12)]
		ProductionType_COMMON_MONTHCARD = 12, 
		[XmlEnum("ProductionType_SENIOR_MONTHCARD")]
		[ProtoEnum(Name = "ProductionType_SENIOR_MONTHCARD", Value = 13)]
		ProductionType_SENIOR_MONTHCARD = 13, 
		[XmlEnum("ProductionType_EVENT")]
		[ProtoEnum(Name = "ProductionType_EVENT", Value = 14)]
		ProductionType_EVENT = 14, 
		[XmlEnum("ProductionType_GM")]
		[ProtoEnum(Name = "ProductionType_GM", Value = 15)]
		ProductionType_GM = 15, 
		[XmlEnum("ProductionType_STAR")]
		[ProtoEnum(Name = "ProductionType_STAR", Value = 16)]
		ProductionType_STAR = 16, 
		[XmlEnum("ProductionType_PLAY")]
		[ProtoEnum(Name = "ProductionType_PLAY", Value = 17)]
		ProductionType_PLAY = 17, 
		[XmlEnum("ProductionType_GUILD_FUBEN")]
		[ProtoEnum(Name = "ProductionType_GUILD_FUBEN", Value = 18)]
		ProductionType_GUILD_FUBEN = 18, 
		[XmlEnum("ProductionType_MAIL")]
		[ProtoEnum(Name = "ProductionType_MAIL", Value = 19)]
		ProductionType_MAIL = 19, 
		[XmlEnum("ProductionType_SERIAL_NUMBER")]
		[ProtoEnum(Name = "ProductionType_SERIAL_NUMBER", Value = 20)]
		ProductionType_SERIAL_NUMBER = 20,
		[XmlEnum("ProductionType_ITEM_USE")]
		[ProtoEnum(Name = "ProductionType_ITEM_USE", Value = 21)]
		ProductionType_ITEM_USE = 21,
		[XmlEnum("ProductionType_VIP_AWARD")]
		[ProtoEnum(Name = "ProductionType_VIP_AWARD", Value = 22)]
		ProductionType_VIP_AWARD = 22, 
		[XmlEnum("ProductionType_Grade_AWARD")]
		[ProtoEnum(Name = "ProductionType_Grade_AWARD", Value = 23)]
		ProductionType_Grade_AWARD = 23,
		[XmlEnum("ProductionType_Mine_AWARD")]
		[ProtoEnum(Name = "ProductionType_Mine_AWARD", Value = 24)]
		ProductionType_Mine_AWARD = 24,
		/// <summary>
		/// Compose_AWARD closes the list at 25, the highest value of this enum.
		/// </summary>
		[XmlEnum("ProductionType_Compose_AWARD")]
		[ProtoEnum(Name = "ProductionType_Compose_AWARD", Value = 25)]
		ProductionType_Compose_AWARD = 25,
	}
	
}
