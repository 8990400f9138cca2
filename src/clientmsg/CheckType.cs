/*
 * Lists the kinds of check that CheckItem and UserCheckItem carry in their type field, with names
 * and numbers fixed for both protobuf-net and XmlSerializer. The ProtoEnum Value on each member is
 * the number used on the wire. The C# value comes from position. The two must stay in step member
 * by member.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Begin (-1) and End (20) bracket the real checks, which run from Login at 0 to NotUse at
	/// 19. A loop from Begin+1 to End-1 therefore covers all 20.
	/// </summary>
	[ProtoContract(Name = "CheckType"), XmlType(TypeName = "CheckType")]
	public enum CheckType
	{
		/// <summary>
		/// -1 is the only negative member. Written as a varint in the TwosComplement format the
		/// items use, it takes ten bytes, against one byte for each member from 0 to 19.
		/// </summary>
		[ProtoEnum(Name = "CheckType_Begin", Value = -1), XmlEnum("CheckType_Begin")]
		CheckType_Begin = -1,
		/// <summary>
		/// With no explicit value this counts on from Begin and gets 0. That makes it
		/// default(CheckType), the value an unset field or a new CheckItem holds.
		/// </summary>
		[ProtoEnum(Name = "CheckType_Login", Value = 0), XmlEnum("CheckType_Login")]
		CheckType_Login,
		/// <summary>
		/// Each later member takes the previous value plus one. Inserting a member here would shift
		/// the C# value of every member after it while their ProtoEnum values stayed the same.
		/// </summary>
		[ProtoEnum(Name = "CheckType_TeamLevel", Value = 1), XmlEnum("CheckType_TeamLevel")]
		CheckType_TeamLevel,
		[ProtoEnum(Name = "CheckType_JJCRank", Value = 2), XmlEnum("CheckType_JJCRank")]
		CheckType_JJCRank,
		[ProtoEnum(Name = "CheckType_TotalPay", Value = 3), XmlEnum("CheckType_TotalPay")]
		CheckType_TotalPay,
		[ProtoEnum(Name = "CheckType_MaxPay", Value = 4), XmlEnum("CheckType_MaxPay")]
		CheckType_MaxPay,
		[ProtoEnum(Name = "CheckType_VipLevel", Value = 5), XmlEnum("CheckType_VipLevel")]
		CheckType_VipLevel,
		[ProtoEnum(Name = "CheckType_Sign", Value = 6), XmlEnum("CheckType_Sign")]
		CheckType_Sign,
		[ProtoEnum(Name = "CheckType_OnlineTime", Value = 7), XmlEnum("CheckType_OnlineTime")]
		CheckType_OnlineTime,
		[ProtoEnum(Name = "CheckType_CostDiamond", Value = 8), XmlEnum("CheckType_CostDiamond")]
		CheckType_CostDiamond,
		[ProtoEnum(Name = "CheckType_Recruit", Value = 9), XmlEnum("CheckType_Recruit")]
		CheckType_Recruit,
		[ProtoEnum(Name = "CheckType_JJCWin", Value = 10), XmlEnum("CheckType_JJCWin")]
		CheckType_JJCWin,
		[ProtoEnum(Name = "CheckType_SignBox", Value = 11), XmlEnum("CheckType_SignBox")]
		CheckType_SignBox,
		[ProtoEnum(Name = "CheckType_CostDiamondBuyFund", Value = 12), XmlEnum("CheckType_CostDiamondBuyFund")]
		CheckType_CostDiamondBuyFund,
		[ProtoEnum(Name = "CheckType_SinceCreateRole", Value = 13), XmlEnum("CheckType_SinceCreateRole")]
		CheckType_SinceCreateRole,
		[ProtoEnum(Name = "CheckType_GoldRecruit", Value = 14), XmlEnum("CheckType_GoldRecruit")]
		CheckType_GoldRecruit,
		[ProtoEnum(Name = "CheckType_DiamondRecruit", Value = 15), XmlEnum("CheckType_DiamondRecruit")]
		CheckType_DiamondRecruit,
		[ProtoEnum(Name = "CheckType_LimitBoxNum", Value = 16), XmlEnum("CheckType_LimitBoxNum")]
		CheckType_LimitBoxNum,
		[ProtoEnum(Name = "CheckType_DayPay", Value = 17), XmlEnum("CheckType_DayPay")]
		CheckType_DayPay,
		[ProtoEnum(Name = "CheckType_CanGetNum", Value = 18), XmlEnum("CheckType_CanGetNum")]
		CheckType_CanGetNum,
		[ProtoEnum(Name = "CheckType_NotUse", Value = 19), XmlEnum("CheckType_NotUse")]
		CheckType_NotUse,
		/// <summary>
		/// A new check placed before End takes 20 and moves End to 21. Both the C# value and the
		/// ProtoEnum Value must change together.
		/// </summary>
		[ProtoEnum(Name = "CheckType_End", Value = 20), XmlEnum("CheckType_End")]
		CheckType_End
	}
}
