/*
 * Protobuf message that joins a guild ranking list, rank_in, with a SingleGuildOrderInfo named
 * self. Neither has an initializer, so each is null when it is absent from the input.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "GuildOrderBriefInfoForShow")]
	public class GuildOrderBriefInfoForShow : IExtensible
	{
		[ProtoMember(1, Name = "rank_in", DataFormat = DataFormat.Default)] public GuildOrderBriefInfo rank_in { get; set; }
		[ProtoMember(2, Name = "self", DataFormat = DataFormat.Default)] public SingleGuildOrderInfo self { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
