/*
 * Character attribute ids for protobuf and XML, numbered 0 to 38 with no gaps, where each
 * ProtoEnum Value equals the member's implicit value. CharAttr_Max sits at 34 even though four
 * members follow it.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ECharAttr"), XmlType(TypeName = "ECharAttr")]
	public enum ECharAttr
	{
		/// <summary>
		/// Value 0, so default(ECharAttr) is CharAttr_Invalid rather than a real attribute.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_Invalid", Value = 0), XmlEnum("CharAttr_Invalid")]
		CharAttr_Invalid,
		/// <summary>
		/// HP and MP take 1 and 2, and their maxima MaxHP and MaxMP take 3 and 4.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_HP", Value = 1), XmlEnum("CharAttr_HP")]
		CharAttr_HP,
		[ProtoEnum(Name = "CharAttr_MP", Value = 2), XmlEnum("CharAttr_MP")]
		CharAttr_MP,
		[ProtoEnum(Name = "CharAttr_MaxHP", Value = 3), XmlEnum("CharAttr_MaxHP")]
		CharAttr_MaxHP,
		[ProtoEnum(Name = "CharAttr_MaxMP", Value = 4), XmlEnum("CharAttr_MaxMP")]
		CharAttr_MaxMP,
		[ProtoEnum(Name = "CharAttr_HPRecover", Value = 5), XmlEnum("CharAttr_HPRecover")]
		CharAttr_HPRecover,
		[ProtoEnum(Name = "CharAttr_HitOdds", Value = 6), XmlEnum("CharAttr_HitOdds")]
		CharAttr_HitOdds,
		[ProtoEnum(Name = "CharAttr_AttackSpeed", Value = 7), XmlEnum("CharAttr_AttackSpeed")]
		CharAttr_AttackSpeed,
		[ProtoEnum(Name = "CharAttr_AttackRange", Value = 8), XmlEnum("CharAttr_AttackRange")]
		CharAttr_AttackRange,
		[ProtoEnum(Name = "CharAttr_MPRecover", Value = 9), XmlEnum("CharAttr_MPRecover")]
		CharAttr_MPRecover,
		[ProtoEnum(Name = "CharAttr_Dodge", Value = 10), XmlEnum("CharAttr_Dodge")]
		CharAttr_Dodge,
		/// <summary>
		/// Strength through Energy form the contiguous block 11 to 15.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_Strength", Value = 11), XmlEnum("CharAttr_Strength")]
		CharAttr_Strength,
		[ProtoEnum(Name = "CharAttr_Constitution", Value = 12), XmlEnum("CharAttr_Constitution")]
		CharAttr_Constitution,
		[ProtoEnum(Name = "CharAttr_Agility", Value = 13), XmlEnum("CharAttr_Agility")]
		CharAttr_Agility,
		[ProtoEnum(Name = "CharAttr_Intelligence", Value = 14), XmlEnum("CharAttr_Intelligence")]
		CharAttr_Intelligence,
		[ProtoEnum(Name = "CharAttr_Energy", Value = 15), XmlEnum("CharAttr_Energy")]
		CharAttr_Energy,
		[ProtoEnum(Name = "CharAttr_CriticalOdds", Value = 16), XmlEnum("CharAttr_CriticalOdds")]
		CharAttr_CriticalOdds,
		[ProtoEnum(Name = "CharAttr_CriticalOddsSub", Value = 17), XmlEnum("CharAttr_CriticalOddsSub")]
		CharAttr_CriticalOddsSub,
		/// <summary>
		/// The attack members take 18 to 22, and the defence members PhysicsDef, MagicDef and
		/// ElemDef take 23 to 25.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_PhysicsAttack", Value = 18), XmlEnum("CharAttr_PhysicsAttack")]
		CharAttr_PhysicsAttack,
		[ProtoEnum(Name = "CharAttr_MagicAttack", Value = 19), XmlEnum("CharAttr_MagicAttack")]
		CharAttr_MagicAttack,
		[ProtoEnum(Name = "CharAttr_FireAttack", Value = 20), XmlEnum("CharAttr_FireAttack")]
		CharAttr_FireAttack,
		[ProtoEnum(Name = "CharAttr_FrostAttack", Value = 21), XmlEnum("CharAttr_FrostAttack")]
		CharAttr_FrostAttack,
		[ProtoEnum(Name = "CharAttr_DarkAttack", Value = 22), XmlEnum("CharAttr_DarkAttack")]
		CharAttr_DarkAttack,
		[ProtoEnum(Name = "CharAttr_PhysicsDef", Value = 23), XmlEnum("CharAttr_PhysicsDef")]
		CharAttr_PhysicsDef,
		[ProtoEnum(Name = "CharAttr_MagicDef", Value = 24), XmlEnum("CharAttr_MagicDef")]
		CharAttr_MagicDef,
		[ProtoEnum(Name = "CharAttr_ElemDef", Value = 25), XmlEnum("CharAttr_ElemDef")]
		CharAttr_ElemDef,
		[ProtoEnum(Name = "CharAttr_ResistancePhysics", Value = 26), XmlEnum("CharAttr_ResistancePhysics")]
		CharAttr_ResistancePhysics,
		[ProtoEnum(Name = "CharAttr_ResistanceMagic", Value = 27), XmlEnum("CharAttr_ResistanceMagic")]
		CharAttr_ResistanceMagic,
		[ProtoEnum(Name = "CharAttr_RaceHurt", Value = 28), XmlEnum("CharAttr_RaceHurt")]
		CharAttr_RaceHurt,
		[ProtoEnum(Name = "CharAttr_RaceDef", Value = 29), XmlEnum("CharAttr_RaceDef")]
		CharAttr_RaceDef,
		[ProtoEnum(Name = "CharAttr_Shield", Value = 30), XmlEnum("CharAttr_Shield")]
		CharAttr_Shield,
		/// <summary>
		/// The three GemPer members hold 31, 32 and 33, directly before Max.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_AttackGemPer", Value = 31), XmlEnum("CharAttr_AttackGemPer")]
		CharAttr_AttackGemPer,
		[ProtoEnum(Name = "CharAttr_DefGemPer", Value = 32), XmlEnum("CharAttr_DefGemPer")]
		CharAttr_DefGemPer,
		[ProtoEnum(Name = "CharAttr_HpGemPer", Value = 33), XmlEnum("CharAttr_HpGemPer")]
		CharAttr_HpGemPer,
		/// <summary>
		/// Max is 34, which equals the count of members from 0 to 33. A range that ends before Max
		/// covers those 34 values and does not include 35 to 38.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_Max", Value = 34), XmlEnum("CharAttr_Max")]
		CharAttr_Max,
		/// <summary>
		/// Numbering continues past Max, from MoneyEarn at 35 up to RescuePower at 38.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_MoneyEarn", Value = 35), XmlEnum("CharAttr_MoneyEarn")]
		CharAttr_MoneyEarn,
		[ProtoEnum(Name = "CharAttr_CriticalHurt", Value = 36), XmlEnum("CharAttr_CriticalHurt")]
		CharAttr_CriticalHurt,
		[ProtoEnum(Name = "CharAttr_SkillAbsoluteHurt", Value = 37), XmlEnum("CharAttr_SkillAbsoluteHurt")]
		CharAttr_SkillAbsoluteHurt,
		/// <summary>
		/// Last member, at 38. A member added after it takes 39 implicitly, and its ProtoEnum Value
		/// needs the same number so that the wire value and the C# value stay equal.
		/// </summary>
		[ProtoEnum(Name = "CharAttr_RescuePower", Value = 38), XmlEnum("CharAttr_RescuePower")]
		CharAttr_RescuePower
	}
}
