/*
 * Carries a single unsigned type code at tag 1. Nothing in the class restricts which values may be
 * sent.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqBuyPartyFund")]
	public class msgReqBuyPartyFund : IExtensible
	{
		[ProtoMember(1, Name = "type", DataFormat = DataFormat.TwosComplement)] public uint type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
