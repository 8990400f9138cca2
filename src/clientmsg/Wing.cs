/*
 * Holds a wing id and a show flag in a protobuf-net message. A received message without field 2
 * leaves show false, the same as an explicit false.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "Wing")]
	public class Wing : IExtensible
	{
		[ProtoMember(1, Name = "wing_id", DataFormat = DataFormat.TwosComplement)] public uint wing_id { get; set; }
		[ProtoMember(2, Name = "show", DataFormat = DataFormat.Default)] public bool show { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
