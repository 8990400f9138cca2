/*
 * Protobuf message that carries one unsigned value under tag 1, sent as a varint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleChallengeOrderInfo")]
	public class SingleChallengeOrderInfo : IExtensible
	{
		[ProtoMember(1, Name = "value", DataFormat = DataFormat.TwosComplement)] public uint value { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
