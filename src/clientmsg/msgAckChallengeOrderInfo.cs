/*
 * Carries a subtype number and a nested ChallengeOrderBriefInfoForShow message. player_show is
 * null when field 2 is absent, so readers must check it before use.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckChallengeOrderInfo")]
	public class msgAckChallengeOrderInfo : IExtensible
	{
		[ProtoMember(1, Name = "subtype", DataFormat = DataFormat.TwosComplement)] public uint subtype { get; set; }
		[ProtoMember(2, Name = "player_show", DataFormat = DataFormat.Default)] public ChallengeOrderBriefInfoForShow player_show { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
