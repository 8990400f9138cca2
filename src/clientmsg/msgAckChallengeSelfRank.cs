/*
 * Carries a history max rank and a nested ChallengeOrderBriefInfo. brief_info stays null if field
 * 2 was not sent, and a history_max_rank of 0 reads the same as unset.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckChallengeSelfRank")]
	public class msgAckChallengeSelfRank : IExtensible
	{
		[ProtoMember(1, Name = "history_max_rank", DataFormat = DataFormat.TwosComplement)] public uint history_max_rank { get; set; }
		[ProtoMember(2, Name = "brief_info", DataFormat = DataFormat.Default)] public ChallengeOrderBriefInfo brief_info { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
