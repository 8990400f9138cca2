/*
 * Character ordering kinds for protobuf and XML, numbered 0 to 4, where each attribute Value
 * equals the member's implicit number.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "CharacterOrder"), XmlType(TypeName = "CharacterOrder")]
	public enum CharacterOrder
	{
		[ProtoEnum(Name = "None", Value = 0), XmlEnum("None")]
		None,
		[ProtoEnum(Name = "All", Value = 1), XmlEnum("All")]
		All,
		[ProtoEnum(Name = "FivePVPOrder", Value = 2), XmlEnum("FivePVPOrder")]
		FivePVPOrder,
		[ProtoEnum(Name = "OnePVPOrder", Value = 3), XmlEnum("OnePVPOrder")]
		OnePVPOrder,
		/// <summary>
		/// Max takes 4, which equals the count of members declared before it.
		/// </summary>
		[ProtoEnum(Name = "Max", Value = 4), XmlEnum("Max")]
		Max
	}
}
