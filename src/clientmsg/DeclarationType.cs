/*
 * Declaration kinds for protobuf and XML messages: NONE is 0, followed by three kinds numbered 1
 * to 3.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "DeclarationType"), XmlType(TypeName = "DeclarationType")]
	public enum DeclarationType
	{
		/// <summary>
		/// Because this member is 0, default(DeclarationType) equals DeclarationType_NONE.
		/// </summary>
		[ProtoEnum(Name = "DeclarationType_NONE", Value = 0), XmlEnum("DeclarationType_NONE")]
		DeclarationType_NONE,
		[ProtoEnum(Name = "DeclarationType_BOSS", Value = 1), XmlEnum("DeclarationType_BOSS")]
		DeclarationType_BOSS,
		[ProtoEnum(Name = "DeclarationType_JJC", Value = 2), XmlEnum("DeclarationType_JJC")]
		DeclarationType_JJC,
		[ProtoEnum(Name = "DeclarationType_GUILD", Value = 3), XmlEnum("DeclarationType_GUILD")]
		DeclarationType_GUILD
	}
}
