/*
 * Carries a single unsigned type number under field 1 as a varint. Fields this class does not
 * declare survive a read-then-write round trip.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckBuyPartyFund")]
	public class msgAckBuyPartyFund : IExtensible
	{
		[ProtoMember(1, Name = "type", DataFormat = DataFormat.TwosComplement)] public uint type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
