/*
 * Wraps a single pet index in a protobuf-net message as an unsigned varint under field 1. Unknown
 * received fields are kept through the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleUpPet")]
	public class SingleUpPet : IExtensible
	{
		[ProtoMember(1, Name = "pet_index", DataFormat = DataFormat.TwosComplement)] public uint pet_index { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
