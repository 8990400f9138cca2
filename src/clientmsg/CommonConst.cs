/*
 * Protobuf and XML constant enum with one member, MAX_NAMESIZE, set explicitly to 32.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "CommonConst"), XmlType(TypeName = "CommonConst")]
	public enum CommonConst
	{
		[ProtoEnum(Name = "MAX_NAMESIZE", Value = 32), XmlEnum("MAX_NAMESIZE")]
		MAX_NAMESIZE = 32
	}
}
