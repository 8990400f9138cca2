/*
 * Protobuf message that joins a challenge ranking list, rank_in, with a SingleChallengeOrderInfo
 * named self. Both are nested messages without initializers, so each stays null when it is absent
 * from the input.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeOrderBriefInfoForShow")]
	public class ChallengeOrderBriefInfoForShow : IExtensible
	{
		[ProtoMember(1, Name = "rank_in", DataFormat = DataFormat.Default)] public ChallengeOrderBriefInfo rank_in { get; set; }
		[ProtoMember(2, Name = "self", DataFormat = DataFormat.Default)] public SingleChallengeOrderInfo self { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
