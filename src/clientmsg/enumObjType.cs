/*
 * Defines a protobuf enum with one member. default(enumObjType) is 0, which names no member.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "enumObjType")]
	public enum enumObjType
	{
		[ProtoEnum(Name = "TYPE_ELITE", Value = 1)] TYPE_ELITE = 1
	}
}
