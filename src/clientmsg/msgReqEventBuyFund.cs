/*
 * Carries one eventID as an unsigned varint under tag 1, the same tag the other event request
 * classes use for their eventID.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqEventBuyFund")]
	public class msgReqEventBuyFund : IExtensible
	{
		[ProtoMember(1, Name = "eventID", DataFormat = DataFormat.TwosComplement)] public uint eventID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
