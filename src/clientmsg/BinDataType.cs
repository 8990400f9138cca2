/*
 * Bin data kinds serialized by protobuf and XML under the names in their attributes. Values start
 * at 1, so no member maps to 0.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "BinDataType"), XmlType(TypeName = "BinDataType")]
	public enum BinDataType
	{
		[ProtoEnum(Name = "BinDataType_Race", Value = 1), XmlEnum("BinDataType_Race")]
		BinDataType_Race = 1,
		/// <summary>
		/// The implicit value 2 matches ProtoEnum Value 2, and the later members continue the same
		/// way up to 5.
		/// </summary>
		[ProtoEnum(Name = "BinDataType_Camp", Value = 2), XmlEnum("BinDataType_Camp")]
		BinDataType_Camp,
		[ProtoEnum(Name = "BinDataType_Camp_Chievement", Value = 3), XmlEnum("BinDataType_Camp_Chievement")]
		BinDataType_Camp_Chievement,
		[ProtoEnum(Name = "BinDataType_Engagement", Value = 4), XmlEnum("BinDataType_Engagement")]
		BinDataType_Engagement,
		[ProtoEnum(Name = "BinDataType_Challenge", Value = 5), XmlEnum("BinDataType_Challenge")]
		BinDataType_Challenge
	}
}
