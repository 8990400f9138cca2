/*
 * Holds one unsigned subtype under tag 1, written as a plain varint. The class does not validate
 * the value.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqChallengeOrderInfo")]
	public class msgReqChallengeOrderInfo : IExtensible
	{
		[ProtoMember(1, Name = "subtype", DataFormat = DataFormat.TwosComplement)] public uint subtype { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
