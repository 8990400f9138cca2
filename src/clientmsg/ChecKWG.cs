/*
 * Protobuf message that carries one unsigned fight_power under tag 1 as a varint; undeclared
 * fields stay in the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChecKWG")]
	public class ChecKWG : IExtensible
	{
		[ProtoMember(1, Name = "fight_power", DataFormat = DataFormat.TwosComplement)] public uint fight_power { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
