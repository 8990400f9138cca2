/*
 * Pairs a current rank with a value in a two-field protobuf-net message. Both are unsigned
 * varints, so a 0 reads back the same as a value the sender never set.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SinglePlayerOrderInfo")]
	public class SinglePlayerOrderInfo : IExtensible
	{
		[ProtoMember(1, Name = "current_rank", DataFormat = DataFormat.TwosComplement)] public uint current_rank { get; set; }
		[ProtoMember(2, Name = "value", DataFormat = DataFormat.TwosComplement)] public uint value { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
