/*
 * Protobuf message that carries two unsigned fields, current_rank and power, under tags 1 and 2.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleGuildOrderInfo")]
	public class SingleGuildOrderInfo : IExtensible
	{
		[ProtoMember(1, Name = "current_rank", DataFormat = DataFormat.TwosComplement)] public uint current_rank { get; set; }
		[ProtoMember(2, Name = "power", DataFormat = DataFormat.TwosComplement)] public uint power { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
