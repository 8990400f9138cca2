/*
 * Protobuf message that joins a player ranking list, rank_in, with a SinglePlayerOrderInfo named
 * self. Neither has an initializer, so each is null when it is not sent.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "PlayerOrderBriefInfoForShow")]
	public class PlayerOrderBriefInfoForShow : IExtensible
	{
		[ProtoMember(1, Name = "rank_in", DataFormat = DataFormat.Default)] public PlayerOrderBriefInfo rank_in { get; set; }
		[ProtoMember(2, Name = "self", DataFormat = DataFormat.Default)] public SinglePlayerOrderInfo self { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
