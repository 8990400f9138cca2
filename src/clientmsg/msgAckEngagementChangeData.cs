/*
 * Carries a nested toUserPVPFightData under field 1 and a 64-bit lastChangeTime under field 2.
 * When absent, the nested message is null and the time is 0.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckEngagementChangeData")]
	public class msgAckEngagementChangeData : IExtensible
	{
		[ProtoMember(1, Name = "data", DataFormat = DataFormat.Default)] public toUserPVPFightData data { get; set; }
		[ProtoMember(2, Name = "lastChangeTime", DataFormat = DataFormat.TwosComplement)] public ulong lastChangeTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
