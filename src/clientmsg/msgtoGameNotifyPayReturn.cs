/*
 * Protobuf-net contract of two uint fields, pay_amount at tag 1 and pay_rate at tag 2, both
 * written as varints; unknown fields are stored in the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgtoGameNotifyPayReturn")]
	public class msgtoGameNotifyPayReturn : IExtensible
	{
		[ProtoMember(1, Name = "pay_amount", DataFormat = DataFormat.TwosComplement)] public uint pay_amount { get; set; }
		[ProtoMember(2, Name = "pay_rate", DataFormat = DataFormat.TwosComplement)] public uint pay_rate { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
